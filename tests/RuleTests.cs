using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace 试验版.Tests
{
    /// <summary>
    /// 窗口各项操作所依靠的规则：各方向的点选、缩放、发电机的旋转、图的删点和 BFS、图文件的连线下标。
    /// </summary>
    public class RuleTests
    {
        // 位图要留住：它被回收后再往 gra 上画，会写进已释放的内存，测试进程崩溃。
        private static readonly Bitmap image = new Bitmap(200, 200);
        private static readonly Graphics gra = Graphics.FromImage(image);

        [Fact]
        public void PickBoxTurnsWithDirection_HitsBetweenTerminals_MissesOutside()
        {
            foreach (element e in new element[] { new erby(gra), new triby(gra), new muxian(gra) })
                for (int d = 0; d < 4; d++)
                {
                    e.direction = d;
                    e.draw(gra, Pens.Black, 1);
                    PointF a = e.dian1.pos, b = e.dian2.pos;
                    PointF middle = new PointF((a.X + b.X) / 2, (a.Y + b.Y) / 2);
                    float length = (float)Math.Sqrt((a.X - middle.X) * (a.X - middle.X) + (a.Y - middle.Y) * (a.Y - middle.Y));
                    PointF outside = new PointF(a.X + (a.X - middle.X) * 30 / length, a.Y + (a.Y - middle.Y) * 30 / length);
                    Assert.True(e.ispick(Point.Round(middle)), e.sbname + " 方向 " + d);
                    Assert.False(e.ispick(Point.Round(outside)), e.sbname + " 方向 " + d);
                }
        }

        [Fact]
        public void ResizeScalesPart_GeneratorTerminalStaysAtLeadEnd()
        {
            foreach (element e in new element[] { new Break(gra), new dbreak(gra), new erby(gra), new triby(gra), new muxian(gra) })
            {
                e.draw(gra, Pens.Black, 1);
                float original = Math.Abs(e.dian1.pos.X - e.dian2.pos.X);
                e.Resize(2);
                e.draw(gra, Pens.Black, 1);
                Assert.Equal(original * 2, Math.Abs(e.dian1.pos.X - e.dian2.pos.X), 3);
            }

            发电厂.Generator gen = new 发电厂.Generator(0, 0, 10, 5);
            Assert.Equal(new PointF(25, 10), new PointF(gen.Nodes[0].X, gen.Nodes[0].Y));
            gen.Resize(2);
            Assert.Equal(new PointF(50, 20), new PointF(gen.Nodes[0].X, gen.Nodes[0].Y));
            Assert.Equal(5f, gen.Nodes[0].Size);
            Assert.True(gen.Contains(new PointF(35, 20)));
            Assert.False(gen.Contains(new PointF(45, 20)));
        }

        [Fact]
        public void GeneratorTurnsTerminalsAboutCentre_PickOnlyOnCircle()
        {
            发电厂.Generator gen = new 发电厂.Generator(0, 0, 10, 5);
            gen.Rotate(90);
            Assert.Equal(10, gen.Nodes[0].X, 3);
            Assert.Equal(25, gen.Nodes[0].Y, 3);
            gen.Rotate(90);
            Assert.Equal(180, gen.Angle);
            Assert.Equal(-5, gen.Nodes[0].X, 3);
            Assert.True(gen.Contains(new PointF(10, 19)));
            Assert.False(gen.Contains(new PointF(-5, 10)));
        }

        private static dian[] Terminals(int n)
        {
            return Enumerable.Range(0, n).Select(i => new element(gra).dian1).ToArray();
        }

        [Fact]
        public void RemoveVertexLeavesEveryAdjacencyList_EvenWhenNotAVertex()
        {
            dian[] d = Terminals(4);
            Graph g = new Graph();
            g.AddEdge(d[0], d[1]); g.AddEdge(d[1], d[2]); g.AddEdge(d[0], d[2]);
            g.adjList[d[0]].Add(d[3]);
            g.RemoveVertex(d[1]);
            Assert.Equal(new[] { d[0], d[2] }, g.adjList.Keys);
            Assert.Equal(new[] { d[2], d[3] }, g.adjList[d[0]]);
            Assert.Equal(new[] { d[0] }, g.adjList[d[2]]);
            g.RemoveVertex(d[3]);
            Assert.Equal(new[] { d[2] }, g.adjList[d[0]]);
        }

        [Fact]
        public void BFSStartsOnlyFromSource_EachTerminalOnceWithCyclesAndRepeatedEdges()
        {
            dian[] d = Terminals(4);
            Break br = new Break(gra);
            d[1] = br.dian1; d[2] = br.dian2;
            Graph g = new Graph();
            g.AddEdge(d[0], d[1]); g.AddEdge(d[0], d[1]);
            g.AddEdge(d[1], d[2]); g.AddEdge(d[2], d[3]); g.AddEdge(d[3], d[0]);
            Assert.Empty(g.BFS(d[1]));
            Assert.Equal(new[] { d[0], d[1], d[3], d[2] }, g.BFS(d[0]));
        }

        private static string FileLine(string sbname, params int[] linksAndCounts)
        {
            return sbname + "," + string.Join(",", Enumerable.Repeat("50", 31)) + "," + string.Join(",", linksAndCounts);
        }

        [Fact]
        public void FileLinkIndicesSplitByDian1Dian2Dian3Counts_MissingFileGivesNull()
        {
            // 端子下标：el 0；tri 1、2、3；mx 4、5。
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            File.WriteAllLines(path, new[] { FileLine("el", 1, 1, 0, 0), FileLine("tri", 4, 5, 0, 0, 1, 2), FileLine("mx", 0, 0, 0) });
            Openfile.FileDataResult r = Openfile.openfiledata(path);
            // 只写文件名、不带文件夹时，按当前目录打开。
            string current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.GetDirectoryName(path);
            Assert.Equal(3, Openfile.openfiledata(Path.GetFileName(path)).Elements.Count);
            Environment.CurrentDirectory = current;
            File.Delete(path);
            element el = r.Elements[0], tri = r.Elements[1], mx = r.Elements[2];
            Assert.Equal(new[] { tri.dian1 }, el.dian1.linkpoints);
            Assert.Empty(tri.dian1.linkpoints);
            Assert.Equal(new[] { mx.dian1 }, tri.dian2.linkpoints);
            Assert.Equal(new[] { mx.dian2, el.dian1 }, tri.dian3.linkpoints);
            Assert.Equal(new[] { tri.dian1, tri.dian2, mx.dian2, el.dian1 }, r.graph.adjList[tri.dian3]);
            Assert.Equal(6, r.graph.BFS(el.dian1).Count);

            Assert.Null(Openfile.openfiledata(path));
        }
    }
}
