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
        private static readonly Graphics gra = Graphics.FromImage(new Bitmap(200, 200));

        [Fact]
        public void 点选框随方向转动_点中两端子之间_点不中端子外侧()
        {
            foreach (element e in new element[] { new erby(gra), new triby(gra), new muxian(gra) })
                for (int d = 0; d < 4; d++)
                {
                    e.direction = d;
                    e.draw(gra, Pens.Black, 1);
                    PointF a = e.dian1.pos, b = e.dian2.pos;
                    PointF 中间 = new PointF((a.X + b.X) / 2, (a.Y + b.Y) / 2);
                    float 长 = (float)Math.Sqrt((a.X - 中间.X) * (a.X - 中间.X) + (a.Y - 中间.Y) * (a.Y - 中间.Y));
                    PointF 外侧 = new PointF(a.X + (a.X - 中间.X) * 30 / 长, a.Y + (a.Y - 中间.Y) * 30 / 长);
                    Assert.True(e.ispick(Point.Round(中间)), e.sbname + " 方向 " + d);
                    Assert.False(e.ispick(Point.Round(外侧)), e.sbname + " 方向 " + d);
                }
        }

        [Fact]
        public void 缩放按比例改变部件_发电机的端子留在引线端()
        {
            foreach (element e in new element[] { new Break(gra), new dbreak(gra), new erby(gra), new triby(gra), new muxian(gra) })
            {
                e.draw(gra, Pens.Black, 1);
                float 原来 = Math.Abs(e.dian1.pos.X - e.dian2.pos.X);
                e.Resize(2);
                e.draw(gra, Pens.Black, 1);
                Assert.Equal(原来 * 2, Math.Abs(e.dian1.pos.X - e.dian2.pos.X), 3);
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
        public void 发电机绕圆心旋转端子_点选只看圆()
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

        private static dian[] 端子(int n)
        {
            return Enumerable.Range(0, n).Select(i => new element(gra).dian1).ToArray();
        }

        [Fact]
        public void 删点从所有邻接表里去掉_不在图里的点也从邻接表里去掉()
        {
            dian[] d = 端子(4);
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
        public void BFS只从电源出发_有环和重复边时每个端子只算一次()
        {
            dian[] d = 端子(4);
            Break br = new Break(gra);
            d[1] = br.dian1; d[2] = br.dian2;
            Graph g = new Graph();
            g.AddEdge(d[0], d[1]); g.AddEdge(d[0], d[1]);
            g.AddEdge(d[1], d[2]); g.AddEdge(d[2], d[3]); g.AddEdge(d[3], d[0]);
            Assert.Empty(g.BFS(d[1]));
            Assert.Equal(new[] { d[0], d[1], d[3], d[2] }, g.BFS(d[0]));
        }

        private static string 行(string sbname, params int[] 连线和个数)
        {
            return sbname + "," + string.Join(",", Enumerable.Repeat("50", 31)) + "," + string.Join(",", 连线和个数);
        }

        [Fact]
        public void 图文件的连线下标按dian1_dian2_dian3的个数依次分段_缺文件返回null()
        {
            // 端子下标：el 0；tri 1、2、3；mx 4、5。
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            File.WriteAllLines(path, new[] { 行("el", 1, 1, 0, 0), 行("tri", 4, 5, 0, 0, 1, 2), 行("mx", 0, 0, 0) });
            Openfile.FileDataResult r = Openfile.openfiledata(path);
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
