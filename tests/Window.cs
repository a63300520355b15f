using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

// 每个测试在自己的线程上建窗口，一次只跑一个。
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace 试验版.Tests
{
    /// <summary>
    /// 像程序那样建出显示着的主窗口，用它自己的鼠标和重画处理函数操作画布。
    /// </summary>
    static class Window
    {
        public static Form1 Create()
        {
            Form1 f = new Form1();
            f.Show();
            return f;
        }

        public static void Press(Form1 f, int x, int y) { f.canvas_MouseDown(f.canvas, Mouse(x, y)); }
        public static void MoveTo(Form1 f, int x, int y) { f.canvas_MouseMove(f.canvas, Mouse(x, y)); }
        public static void Release(Form1 f, int x, int y) { f.canvas_MouseUp(f.canvas, Mouse(x, y)); }
        public static void Click(Form1 f, int x, int y) { Press(f, x, y); Release(f, x, y); }
        public static void Drag(Form1 f, int x, int y, int x2, int y2) { Press(f, x, y); MoveTo(f, x2, y2); Release(f, x2, y2); }

        public static Bitmap Repaint(Form1 f)
        {
            Bitmap bmp = new Bitmap(800, 600);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                f.canvas_Paint(f.canvas, new PaintEventArgs(g, new Rectangle(0, 0, 800, 600)));
            }
            return bmp;
        }

        public static string SampleDiagram { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "试验版", "示例图.txt"); } }

        private static MouseEventArgs Mouse(int x, int y) { return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0); }
    }
}
