/*
 * Runs a loopback TCP server on port 12345 that writes whatever clients send into a RichTextBox.
 * StartServer opens the listener and starts a thread that accepts connections. Each accepted
 * socket gets its own thread, which reads and logs until the peer closes. Every message, from any
 * thread, goes through LogMessage, which moves the append onto the box's UI thread. CloseServer is
 * reached through the form-closing handler and ends the accept loop.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;

namespace 试验版.socket
{
    internal class socket_server
    {
        private TcpListener Server;
        private Thread listenerThread;
        private RichTextBox logTextBox;
        private Socket clientSocket;
        private volatile bool stopped;//CloseServer 停了监听，监听线程就退出

        public socket_server(RichTextBox logBox)
        {
            this.logTextBox = logBox;
        }

        // 启动服务端
        public void StartServer()
        {
            try
            {
                TcpListener listener = new TcpListener(IPAddress.Parse("127.0.0.1"), 12345); // 设置IP和端口
                listener.Start();  // 启动服务器
                Server = listener;//启动成功后才替换，第二次启动失败时原来的监听不受影响
                LogMessage("服务端已启动，等待客户端连接...");

                // Threads start as foreground threads by default, so this loop keeps running until
                // CloseServer stops the listener.
                listenerThread = new Thread(ListenForClients);  // 启动监听线程
                listenerThread.Start();
            }
            catch (Exception ex)
            {
                LogMessage("启动服务端失败: " + ex.Message);
            }
        }

        // 监听客户端连接（在线程中运行）
        private void ListenForClients()
        {
            while (true)
            {
                try
                {
                    // This local shadows the field of the same name, so each lambda below captures
                    // the socket for its own connection.
                    Socket clientSocket = Server.AcceptSocket(); // 等待客户端连接
                    LogMessage("客户端已连接.");

                    // 开启一个新线程处理客户端消息
                    Thread clientThread = new Thread(() => HandleClient(clientSocket));
                    clientThread.Start();
                }
                catch (Exception ex)
                {
                    if (stopped) break;//监听已停止，AcceptSocket 以后每次都会失败
                    LogMessage("等待连接失败: " + ex.Message);
                }
            }
        }

        // 处理客户端消息
        private void HandleClient(Socket clientSocket)
        {
            byte[] buffer = new byte[1024];
            try
            {
                while (true)
                {
                    // Receive blocks until data arrives and returns at most 1024 bytes, so a
                    // longer message is logged as several pieces.
                    int bytesRead = clientSocket.Receive(buffer); // 读取客户端数据
                    if (bytesRead == 0) break; // 连接已关闭，退出循环

                    string receivedMessage = Encoding.UTF8.GetString(buffer, 0, bytesRead); // 将接收到的数据转换为字符串
                    LogMessage(receivedMessage); // 显示接收到的消息
                }
            }
            catch (Exception ex)
            {
                LogMessage("处理客户端消息失败: " + ex.Message);
            }
            finally
            {
                clientSocket.Close(); // 关闭客户端连接
                LogMessage("客户端连接已关闭");
            }
        }

        // 在主线程中更新 UI 的方法
        public void LogMessage(string message)
        {
            if (logTextBox.InvokeRequired)
            {
                // Invoke re-enters this method on the UI thread, where InvokeRequired is false,
                // and the calling worker thread waits until the append has run.
                logTextBox.Invoke(new Action<string>(LogMessage), new object[] { message }); // 通过 Invoke 在主线程更新 UI
            }
            else
            {
                logTextBox.AppendText(message + Environment.NewLine); // 直接在主线程更新 UI
            }
        }

        // 关闭服务端
        private void CloseServer()
        {
            // If StartServer never succeeded, Server is null and closing does nothing.
            if (Server != null)
            {
                // This is set before Stop, so when Stop makes the pending AcceptSocket throw, the
                // catch already sees the flag and leaves the loop.
                stopped = true;
                Server.Stop();
            }
        }

        // 关闭窗口时停止服务端
        internal void ServerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseServer(); // 停止服务端
        }

    }
}
