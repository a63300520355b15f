using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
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
        private static void WaitFor(Form1 f, string text)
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
        public void ConnectFailsWithoutServer_ConnectAndSendAfterServerStarts_ServerReceives()
        {
            using (Form1 f = Window.Create())
            {
                f.btnConnect.PerformClick();
                WaitFor(f, "连接失败: ");
                f.msgBox.Text = "还没连上";
                f.btnSend.PerformClick();
                WaitFor(f, "还没连上");

                f.btnServer.PerformClick();
                WaitFor(f, "服务端已启动");
                f.btnServer.PerformClick();
                WaitFor(f, "启动服务端失败: ");

                f.btnConnect.PerformClick();
                WaitFor(f, "已连接，注册名字");
                WaitFor(f, "测试用户(127.0.0.1:");
                f.msgBox.Text = "你好";
                f.btnSend.PerformClick();
                WaitFor(f, "测试用户：你好");
                Assert.DoesNotContain("测试用户：还没连上", f.logBox.Text);

                // 关窗口时停掉监听：端口空出来，监听线程退出，不再往日志里写“等待连接失败”。
                f.Close();
                for (int i = 0; i < 30; i++) { Application.DoEvents(); Thread.Sleep(10); }
                TcpListener again = new TcpListener(IPAddress.Parse("127.0.0.1"), 12345);
                again.Start();
                again.Stop();
                Assert.DoesNotContain("等待连接失败", f.logBox.Text);
            }
        }
    }
}
