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
    static class 窗口
    {
        public static Form1 新建()
        {
            Form1 f = new Form1();
            f.Show();
            return f;
        }

        public static void 按下(Form1 f, int x, int y) { f.canvas_MouseDown(f.canvas, 鼠标(x, y)); }
        public static void 移到(Form1 f, int x, int y) { f.canvas_MouseMove(f.canvas, 鼠标(x, y)); }
        public static void 松开(Form1 f, int x, int y) { f.canvas_MouseUp(f.canvas, 鼠标(x, y)); }
        public static void 点击(Form1 f, int x, int y) { 按下(f, x, y); 松开(f, x, y); }
        public static void 拖动(Form1 f, int x, int y, int x2, int y2) { 按下(f, x, y); 移到(f, x2, y2); 松开(f, x2, y2); }

        public static Bitmap 重画(Form1 f)
        {
            Bitmap bmp = new Bitmap(800, 600);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                f.canvas_Paint(f.canvas, new PaintEventArgs(g, new Rectangle(0, 0, 800, 600)));
            }
            return bmp;
        }

        public static string 示例图 { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "002_part", "示例图.txt"); } }

        private static MouseEventArgs 鼠标(int x, int y) { return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0); }
    }
}
