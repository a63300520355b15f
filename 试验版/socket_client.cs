/*
 * A chat client that connects over TCP to a server on the local machine, announces a user name,
 * and shows sent and received text in a RichTextBox. StartClient has to run first, because it
 * creates the Client socket used by SendMessage and by the receive thread. That thread reads until
 * the server closes the connection or a read fails. All text goes through LogMessage so that
 * output from worker threads reaches the control on its UI thread.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;

namespace 试验版
{
    class socket_client
    {
        private Socket Client;
        private RichTextBox logTextBox;
        private string name;
        public socket_client(RichTextBox logBox)
        {
            logTextBox = logBox;
        }
        public void StartClient()
        {
            try
            {
                Client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                Client.Connect("127.0.0.1", 12345);
                LogMessage("已连接，注册名字");
                name = "测试用户";
                Client.Send(Encoding.UTF8.GetBytes(name + string.Format("({0})已连接", Client.RemoteEndPoint)));
                // The new thread is a foreground thread by default, so Program calls
                // Environment.Exit after the form closes.
                Thread thread = new Thread(new ThreadStart(ReceiveMsg));
                thread.Start();
            }
            catch (Exception ex)
            {
                LogMessage("连接失败: " + ex.Message);
            }
        }
        private void ReceiveMsg()
        {
            byte[] buffer = new byte[1024];
            try
            {
                while (true)
                {
                    // Each Receive result of up to 1024 bytes is decoded and logged on its own.
                    // One sent message can therefore show up split across lines, or joined with
                    // another.
                    int bytesRead = Client.Receive(buffer);
                    if (bytesRead == 0)
                    {
                        // 对方关闭连接
                        break;
                    }

                    string message = Encoding.UTF8.GetString(buffer, 0, bytesRead);
                    LogMessage(message);
                }
            }
            catch (Exception ex)
            {
                LogMessage("接收失败: " + ex.Message);
            }
            finally
            {
                Client.Close();
                LogMessage("连接已关闭");
            }
        }
        public void SendMessage(string message)
        {
            LogMessage(message);
            // The text is logged locally even without a connection. Only a connected socket sends
            // it, prefixed with the name and a full-width colon.
            if (Client != null && Client.Connected)
            {
                byte[] messageBytes = Encoding.UTF8.GetBytes(name+"："+message);
                Client.Send(messageBytes);
            }
        }

        private void ReceiveMessages()
        {
            byte[] buffer = new byte[1024];
            while (true)
            {
                int bytesRead = Client.Receive(buffer);
                if (bytesRead > 0)
                {
                    string message = Encoding.UTF8.GetString(buffer, 0, bytesRead);
                    LogMessage("服务端接收: " + message);
                }
            }
        }
        // 线程安全 的 方式 来 记录 信息 到 日志 文本 框中
        private void LogMessage(string message)
        {
            if (logTextBox.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has appended the text.
                logTextBox.Invoke(new Action<string>(LogMessage), message);
            }
            else
            {
                logTextBox.AppendText(message + Environment.NewLine);
            }
        }
        private void CloseClient()
        {
            if (Client != null && Client.Connected)
            {
                // Shutdown ends both directions of the connection before Close releases the
                // socket.
                Client.Shutdown(SocketShutdown.Both);
                Client.Close();
            }
        }
        private void ClientForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseClient();
        }
    }
}
