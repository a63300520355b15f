/*
 * Runs the Windows Forms message loop on Form1 and ends the whole process once that window closes.
 */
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
            Application.Run(new Form1());
            Environment.Exit(0);//聊天的监听、收发线程是前台线程，窗口关了也结束整个进程
        }
    }
}
