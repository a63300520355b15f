using System.Drawing;
using System.Linq;
using Xunit;

namespace 试验版.Tests
{
    /// <summary>
    /// 主窗口的各项操作：放置、重画、选中拖动、旋转缩放、删除、取消选择。
    /// </summary>
    public class WindowTests
    {
        [Fact]
        public void EachButtonPlacesItsPart_AddedToGraphsLikeOpenfile()
        {
            using (Form1 f = Window.Create())
            {
                foreach (var b in new[] { f.btnElement, f.btnBreak, f.btnDbreak, f.btnErby, f.btnTriby, f.btnMuxian, f.btnGenerator })
                    b.PerformClick();

                Assert.Equal(new[] { "el", "br", "bbr", "er", "tri", "mx" }, f.Elements.Select(e => e.sbname));
                Assert.IsType<Break>(f.Elements[1]);
                Assert.Single(f.generators);
                Assert.Equal(12, f.DList.Count);
                Assert.Equal(f.DList.Select(d => d.line1), f.lines);
                Assert.Equal(f.DList, f.graph.adjList.Keys);
                Assert.Equal(f.DList, f.graphll.adjList.Keys);
                element br = f.Elements[1], tri = f.Elements[4];
                Assert.Equal(new[] { br.dian2 }, f.graph.adjList[br.dian1]);
                Assert.Equal(new[] { tri.dian2, tri.dian3 }, f.graphll.adjList[tri.dian1]);
                Assert.Empty(f.graph.adjList[f.Elements[0].dian1]);
            }
        }

        [Fact]
        public void RepaintDrawsEachPart_PoweredInRed_TerminalsFollowPart()
        {
            using (Form1 f = Window.Create())
            {
                f.btnElement.PerformClick();
                f.btnBreak.PerformClick();
                using (Bitmap bmp = Window.Repaint(f))
                {
                    Assert.Equal(new PointF(150, 75), f.Elements[0].dian1.pos);
                    Assert.Equal(new PointF(160, 72.5f), f.Elements[1].dian2.pos);
                    Color source = bmp.GetPixel(75, 50), breaker = bmp.GetPixel(85, 60);
                    Assert.True(source.R > 200 && source.G < 100, "电源通电，画成红色");
                    Assert.True(breaker.R < 100 && breaker.G < 100, "断路器没通电，画成黑色");
                }
            }
        }

        [Fact]
        public void DragPickedPart_ThreeRectsAndGeneratorMoveWithTerminals()
        {
            using (Form1 f = Window.Create())
            {
                f.btnElement.PerformClick();
                element el = f.Elements[0];
                Window.Drag(f, 75, 75, 175, 275);
                Assert.Same(el, f.selected);
                Assert.Equal(new PointF(150, 250), el.rect.Location);
                Assert.Equal(new PointF(160, 260), el.rect2.Location);
                Assert.Equal(new PointF(180, 290), el.rect5.Location);
                Window.Repaint(f).Dispose();
                Assert.Equal(new PointF(250, 275), el.dian1.pos);

                f.btnGenerator.PerformClick();
                发电厂.Generator gen = f.generators[0];
                Window.Drag(f, 75, 75, 85, 95);
                Assert.Same(gen, f.selectedGenerator);
                Assert.Equal(new PointF(60, 70), new PointF(gen.X, gen.Y));
                Assert.Equal(new PointF(135, 95), new PointF(gen.Nodes[0].X, gen.Nodes[0].Y));
            }
        }

        [Fact]
        public void SelectedPartRotatesAndScales()
        {
            using (Form1 f = Window.Create())
            {
                f.btnBreak.PerformClick();
                element br = f.Elements[0];
                Window.Click(f, 85, 72);
                f.btnRotate.PerformClick();
                Assert.Equal(1, br.direction);
                f.btnBigger.PerformClick();
                Assert.Equal(new SizeF(62.5f, 31.25f), br.rect2.Size);
                f.btnSmaller.PerformClick();
                Assert.Equal(new SizeF(50, 25), br.rect2.Size);

                f.btnGenerator.PerformClick();
                发电厂.Generator gen = f.generators[0];
                Window.Click(f, 75, 75);
                f.btnRotate.PerformClick();
                Assert.Equal(90, gen.Angle);
                Assert.Equal(75, gen.Nodes[0].X, 3);
                Assert.Equal(125, gen.Nodes[0].Y, 3);
                f.btnBigger.PerformClick();
                Assert.Equal(31.25f, gen.Radius);
            }

            // 变压器转成竖的，线圈也竖着画，接上引线：双绕组转一次后左边线圈的边在 (80,190)，三绕组转三次后第三个线圈的边在 (92,115)。
            foreach (int turns in new[] { 1, 3 })
                using (Form1 f = Window.Create())
                {
                    (turns == 1 ? f.btnErby : f.btnTriby).PerformClick();
                    Window.Click(f, 90, 115);
                    for (int i = 0; i < turns; i++) f.btnRotate.PerformClick();
                    using (Bitmap bmp = Window.Repaint(f))
                    {
                        Color edge = turns == 1 ? bmp.GetPixel(80, 190) : bmp.GetPixel(92, 115);
                        Assert.True(edge.R < 100, "方向 " + turns + " 的线圈接上引线");
                    }
                }
        }

        [Fact]
        public void DeletePart_LeavesListsGraphsAndOtherTerminalsLinkpoints()
        {
            using (Form1 f = Window.Create())
            {
                f.btnElement.PerformClick();
                f.btnBreak.PerformClick();
                element el = f.Elements[0], br = f.Elements[1];
                Window.Repaint(f).Dispose();
                Window.Drag(f, 148, 75, 167, 72);
                Assert.Equal(new[] { br.dian2 }, el.dian1.linkpoints);

                Window.Click(f, 85, 72);
                Assert.Same(br, f.selected);
                f.btnDelete.PerformClick();
                Assert.Equal(new[] { el }, f.Elements);
                Assert.Equal(new[] { el.dian1 }, f.DList);
                Assert.Equal(new[] { el.dian1.line1 }, f.lines);
                Assert.Equal(new[] { el.dian1 }, f.graph.adjList.Keys);
                Assert.Equal(new[] { el.dian1 }, f.graphll.adjList.Keys);
                Assert.Empty(f.graph.adjList[el.dian1]);
                Assert.Empty(el.dian1.linkpoints);
                Assert.Null(f.selected);

                f.btnGenerator.PerformClick();
                Window.Click(f, 75, 75);
                f.btnDelete.PerformClick();
                Assert.Empty(f.generators);
                Assert.Equal(new[] { el }, f.Elements);
            }
        }

        [Fact]
        public void ClickOnEmptyCanvasDeselects_ButtonsDoNothingWithoutSelection()
        {
            using (Form1 f = Window.Create())
            {
                f.btnBreak.PerformClick();
                element br = f.Elements[0];
                Window.Click(f, 85, 72);
                Assert.Same(br, f.selected);
                Window.Click(f, 700, 500);
                Assert.Null(f.selected);

                foreach (var b in new[] { f.btnRotate, f.btnBigger, f.btnSmaller, f.btnDelete, f.btnSwitch })
                    b.PerformClick();
                Assert.Equal(0, br.direction);
                Assert.Equal(new SizeF(50, 25), br.rect2.Size);
                Assert.False(br.edgesRemoved);
                Assert.Equal(new[] { br }, f.Elements);
                Assert.Equal(2, f.graph.adjList.Count);
            }
        }
    }
}
