using System;
using System.Windows.Forms;

namespace 试验版
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs the main window on the STA thread that Windows Forms requires.
            Application.Run(new Form1());
        }
    }
}
