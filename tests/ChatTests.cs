using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace 试验版.Tests
{
    /// <summary>
    /// 窗口里的聊天：服务端和客户端都写进同一个日志框，经本机回环地址收发。
    /// </summary>
    public class ChatTests
    {
        // 收发线程经 Invoke 写日志，要让窗口处理消息才能写进去。
        private static void 等到(Form1 f, string text)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!f.logBox.Text.Contains(text) && sw.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(f.logBox.Text.Contains(text), f.logBox.Text);
        }

        [Fact]
        public void 没有服务端时连接失败_启动服务端后连接发送_服务端收到()
        {
            using (Form1 f = 窗口.新建())
            {
                f.btnConnect.PerformClick();
                等到(f, "连接失败: ");
                f.msgBox.Text = "还没连上";
                f.btnSend.PerformClick();
                等到(f, "还没连上");

                f.btnServer.PerformClick();
                等到(f, "服务端已启动");
                f.btnServer.PerformClick();
                等到(f, "启动服务端失败: ");

                f.btnConnect.PerformClick();
                等到(f, "已连接，注册名字");
                等到(f, "测试用户(127.0.0.1:");
                f.msgBox.Text = "你好";
                f.btnSend.PerformClick();
                等到(f, "测试用户：你好");
                Assert.DoesNotContain("测试用户：还没连上", f.logBox.Text);
            }
        }
    }
}
