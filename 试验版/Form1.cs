/*
 * Keeps a circuit diagram editable on a canvas and recolours it after every change to its
 * structure. Terminals (dian) are vertices in two graphs: graph drives power tracing and loses the
 * edges of open breakers, while graphll keeps every edge. Placing, wiring, deleting, switching and
 * opening a file all change Elements, DList, lines and both graphs together, then call
 * RefreshCanvas. RefreshCanvas re-runs TracePower before repainting, so the red and black colours
 * always match the current graph. Mouse down picks one target, move drags it, and up may finish a
 * wire; the buttons act on that selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace 试验版
{
    /// <summary>
    /// 主窗口：在画布上放置、拖动、旋转、缩放、删除部件，端子之间连线，追踪通电，分合断路器，
    /// 打开图文件；右侧是聊天日志。图的状态与 Openfile.FileDataResult 所带的一致。
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// These collections are replaced wholesale by OpenDiagram, so other code must not hold on
        /// to the old list or graph references.
        /// </summary>
        internal List<element> Elements = new List<element>();
        internal List<dian> DList = new List<dian>();
        internal List<liness> lines = new List<liness>();
        /// <summary>
        /// Only graph is searched by TracePower, and btnSwitch_Click takes edges out of graph
        /// alone.
        /// </summary>
        internal Graph graph = new Graph();
        internal Graph graphll = new Graph();
        internal List<发电厂.Generator> generators = new List<发电厂.Generator>();

        // 选中的部件、发电机，或从 selectedFrom 到 selectedTo 的连线，同一时刻只有一个。
        internal element selected;
        internal 发电厂.Generator selectedGenerator;
        internal dian selectedFrom, selectedTo;
        private dian wireStart;//按下时所在的端子，松开在另一端子上即连线
        private Point lastMouse;
        /// <summary>
        /// A 200x200 in-memory surface handed to each new part's constructor, so parts can be built
        /// without the canvas being painted.
        /// </summary>
        private readonly Graphics gra = Graphics.FromImage(new Bitmap(200, 200));//部件构造用的绘画引用，与 Openfile 相同

        private socket.socket_server server;
        private socket_client client;

        public Form1()
        {
            InitializeComponent();
            server = new socket.socket_server(logBox);
            client = new socket_client(logBox);
            // Hooks the server's own handler so it runs when this window closes.
            FormClosing += server.ServerForm_FormClosing;
        }

        // 部件的端子，与 Openfile 相同：el 一个，tri 三个，其余两个。
        private static dian[] Terminals(element e)
        {
            // The count matters to PlaceElement: one terminal gives no internal edge, two give one
            // edge, three give three.
            if (e.sbname == "el") return new[] { e.dian1 };
            if (e.sbname == "tri") return new[] { e.dian1, e.dian2, e.dian3 };
            return new[] { e.dian1, e.dian2 };
        }

        // 新部件像 Openfile 那样加入：端子、端子的连线、两个图的顶点和部件内部的边。
        private void PlaceElement(element e)
        {
            Elements.Add(e);
            dian[] ds = Terminals(e);
            foreach (dian d in ds)
            {
                DList.Add(d); lines.Add(d.line1);
                graph.AddVertex(d); graphll.AddVertex(d);
            }
            // Joins every pair of the part's terminals; for a tri the pairs are 0-1, 0-2 and 1-2,
            // so current entering any terminal reaches the others.
            for (int i = 0; i < ds.Length; i++)
                for (int j = i + 1; j < ds.Length; j++)
                {
                    graph.AddEdge(ds[i], ds[j]); graphll.AddEdge(ds[i], ds[j]);
                }
            RefreshCanvas();
        }

        // 清掉通电标记，再从每个电源（el）的端子沿 graph 做 BFS，到达的端子和它的部件都通电。
        private void TracePower()
        {
            // Every flag is cleared first, so anything cut off since the last trace (by deletion
            // or an open breaker) turns black again.
            foreach (element e in Elements) e.isPowered = false;
            foreach (dian d in DList) d.ispower = false;
            // Each el source is searched separately; a terminal reached from any source stays
            // powered.
            foreach (element e in Elements.Where(x => x.sbname == "el"))
                foreach (dian d in graph.BFS(e.dian1))
                {
                    d.ispower = true;
                    d.fatherelement.isPowered = true;
                }
        }

        private void RefreshCanvas()
        {
            TracePower();
            canvas.Invalidate();
        }

        private void ClearSelection()
        {
            selected = null; selectedGenerator = null; selectedFrom = null; selectedTo = null;
        }

        private void btnElement_Click(object sender, EventArgs e) { PlaceElement(new element(gra)); }
        private void btnBreak_Click(object sender, EventArgs e) { PlaceElement(new Break(gra)); }
        private void btnDbreak_Click(object sender, EventArgs e) { PlaceElement(new dbreak(gra)); }
        private void btnErby_Click(object sender, EventArgs e) { PlaceElement(new erby(gra)); }
        private void btnTriby_Click(object sender, EventArgs e) { PlaceElement(new triby(gra)); }
        private void btnMuxian_Click(object sender, EventArgs e) { PlaceElement(new muxian(gra)); }
        private void btnGenerator_Click(object sender, EventArgs e)
        {
            // Generators are kept outside both graphs, so they never take part in TracePower or
            // wiring.
            generators.Add(new 发电厂.Generator(50, 50, 25, 25));
            canvas.Invalidate();
        }

        // 通电的部件和连线用红笔，其余黑笔；draw 顺带刷新端子位置。
        internal void canvas_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The width argument is always 1 here.
            foreach (element el in Elements) el.draw(g, el.isPowered ? Pens.Red : Pens.Black, 1);
            foreach (发电厂.Generator gen in generators) gen.Draw(g);
            foreach (dian d in DList)
                foreach (dian next in d.linkpoints)
                    d.DrawLine(next, g, d.ispower && next.ispower ? Pens.Red : Pens.Black);
        }

        // 先试端子（开始连线），再按画的先后从上往下试发电机、部件，最后试连线；都没点中就取消选择。
        internal void canvas_MouseDown(object sender, MouseEventArgs e)
        {
            ClearSelection();
            lastMouse = e.Location;
            // Terminal hit-testing comes first, so a press on a terminal always starts a wire
            // instead of selecting the part under it.
            wireStart = DList.FirstOrDefault(d => d.IsSelect(e.Location));
            if (wireStart == null)
                selectedGenerator = generators.LastOrDefault(x => x.Contains(e.Location));
            if (wireStart == null && selectedGenerator == null)
                selected = Elements.LastOrDefault(x => x.ispick(e.Location));
            if (wireStart == null && selected == null && selectedGenerator == null)
                foreach (dian d in DList)
                    foreach (dian next in d.linkpoints)
                    {
                        // 与 DrawLine 一样把两端写进 line1，再判断点击是否在线附近。
                        d.line1.pos = d.pos; d.line1.pos2 = next.pos;
                        // The loop does not stop at the first hit, so when wires overlap the last
                        // one scanned is selected; this also leaves each line1 holding the last
                        // pair written into it.
                        if (d.line1.IsPointNearLine(e.Location)) { selectedFrom = d; selectedTo = next; }
                    }
            canvas.Invalidate();
        }

        internal void canvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // The offset is measured from the previous move event, not from the press, so each
            // event moves the target by just the step since the last one.
            float dx = e.X - lastMouse.X, dy = e.Y - lastMouse.Y;
            lastMouse = e.Location;
            if (selected != null)
            {
                // Only the three rectangles move; the terminal positions catch up the next time
                // draw runs.
                selected.rect.Offset(dx, dy); selected.rect2.Offset(dx, dy); selected.rect5.Offset(dx, dy);
            }
            else if (selectedGenerator != null)
            {
                selectedGenerator.X += dx; selectedGenerator.Y += dy;
                foreach (发电厂.Node node in selectedGenerator.Nodes) { node.X += dx; node.Y += dy; }
            }
            canvas.Invalidate();
        }

        // 在另一个端子上松开：它加入起点的 linkpoints，两个图里加一条边。
        internal void canvas_MouseUp(object sender, MouseEventArgs e)
        {
            // Excluding wireStart stops a press and release on the same terminal from linking it
            // to itself.
            dian end = DList.FirstOrDefault(d => d != wireStart && d.IsSelect(e.Location));
            if (wireStart != null && end != null)
            {
                wireStart.linkpoints.Add(end);
                graph.AddEdge(wireStart, end); graphll.AddEdge(wireStart, end);
                // Power is traced again because the new edge can carry current to parts that were
                // dead.
                RefreshCanvas();
            }
            wireStart = null;
        }

        private void btnRotate_Click(object sender, EventArgs e)
        {
            // Parts turn one direction step per click, while generators turn by 90 degrees.
            if (selected != null) selected.direction += 1;
            else if (selectedGenerator != null) selectedGenerator.Rotate(90);
            canvas.Invalidate();
        }

        private void ScaleSelected(float scale)
        {
            if (selected != null) selected.Resize(scale);
            else if (selectedGenerator != null) selectedGenerator.Resize(scale);
            canvas.Invalidate();
        }
        private void btnBigger_Click(object sender, EventArgs e) { ScaleSelected(1.25f); }
        /// <summary>
        /// 0.8 is the inverse of 1.25 (1.25 × 0.8 = 1), so one Bigger followed by one Smaller gives
        /// back the same factor.
        /// </summary>
        private void btnSmaller_Click(object sender, EventArgs e) { ScaleSelected(0.8f); }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (selected != null)
            {
                Elements.Remove(selected);
                foreach (dian d in Terminals(selected))
                {
                    // Each terminal is removed from DList before the scan below, so the scan only
                    // clears links held by the other terminals that pointed at it.
                    DList.Remove(d); lines.Remove(d.line1);
                    graph.RemoveVertex(d); graphll.RemoveVertex(d);
                    foreach (dian other in DList) other.linkpoints.RemoveAll(x => x == d);
                }
            }
            else if (selectedGenerator != null) generators.Remove(selectedGenerator);
            else if (selectedFrom != null)
            {
                // List.Remove drops only the first matching entry, so if the same wire was drawn
                // twice, one copy stays in linkpoints.
                selectedFrom.linkpoints.Remove(selectedTo);
                // The edge also leaves graphll here, unlike an open breaker, because the wire
                // itself is gone.
                graph.RemoveEdge(selectedFrom, selectedTo); graphll.RemoveEdge(selectedFrom, selectedTo);
            }
            ClearSelection();
            RefreshCanvas();
        }

        // 分闸把断路器两端之间的边从 graph 拿出，存进 removedEdges/removedEdges2；合闸放回。graphll 不变。
        private void btnSwitch_Click(object sender, EventArgs e)
        {
            element b = selected;
            // Only parts named br or bbr can be switched; any other selection is ignored.
            if (b == null || (b.sbname != "br" && b.sbname != "bbr")) return;
            if (!b.edgesRemoved)
            {
                while (graph.adjList[b.dian1].Remove(b.dian2)) b.removedEdges.Add(b.dian2);
                while (graph.adjList[b.dian2].Remove(b.dian1)) b.removedEdges2.Add(b.dian1);
            }
            else
            {
                // The stored neighbours are appended at the end of the lists, so adjacency order
                // can change after a close, but the set of edges is restored.
                graph.adjList[b.dian1].AddRange(b.removedEdges);
                graph.adjList[b.dian2].AddRange(b.removedEdges2);
                b.removedEdges.Clear(); b.removedEdges2.Clear();
            }
            // The flag flips only after the edge lists have changed, so it always matches whether
            // the edges are out of graph.
            b.edgesRemoved = !b.edgesRemoved;
            RefreshCanvas();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK) OpenDiagram(dialog.FileName);
            }
        }

        internal void OpenDiagram(string filepath)
        {
            Openfile.FileDataResult result = Openfile.openfiledata(filepath);
            if (result == null)
            {
                // On failure the current diagram is left untouched.
                MessageBox.Show("无法打开文件：" + filepath);
                return;
            }
            Elements = result.Elements; DList = result.DList; lines = result.lines;
            graph = result.graph; graphll = result.graphll;
            // Generators are cleared because the loaded file result carries none, and a stale
            // selection could point into the old lists.
            generators.Clear();
            ClearSelection();
            graph.PrintGraph();
            RefreshCanvas();
        }

        private void btnServer_Click(object sender, EventArgs e) { server.StartServer(); }
        private void btnConnect_Click(object sender, EventArgs e) { client.StartClient(); }
        /// <summary>
        /// The message text is sent through the client as it stands.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e) { client.SendMessage(msgBox.Text); }
    }
}
