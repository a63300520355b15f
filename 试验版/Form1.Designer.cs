namespace 试验版
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.toolPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnElement = new System.Windows.Forms.Button();
            this.btnBreak = new System.Windows.Forms.Button();
            this.btnDbreak = new System.Windows.Forms.Button();
            this.btnErby = new System.Windows.Forms.Button();
            this.btnTriby = new System.Windows.Forms.Button();
            this.btnMuxian = new System.Windows.Forms.Button();
            this.btnGenerator = new System.Windows.Forms.Button();
            this.btnRotate = new System.Windows.Forms.Button();
            this.btnBigger = new System.Windows.Forms.Button();
            this.btnSmaller = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSwitch = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.chatPanel = new System.Windows.Forms.Panel();
            this.logBox = new System.Windows.Forms.RichTextBox();
            this.msgBox = new System.Windows.Forms.TextBox();
            this.chatButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnServer = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.canvas = new System.Windows.Forms.PictureBox();
            this.toolPanel.SuspendLayout();
            this.chatPanel.SuspendLayout();
            this.chatButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.canvas)).BeginInit();
            this.SuspendLayout();
            // 
            // toolPanel
            // 
            this.toolPanel.AutoSize = true;
            this.toolPanel.Controls.Add(this.btnElement);
            this.toolPanel.Controls.Add(this.btnBreak);
            this.toolPanel.Controls.Add(this.btnDbreak);
            this.toolPanel.Controls.Add(this.btnErby);
            this.toolPanel.Controls.Add(this.btnTriby);
            this.toolPanel.Controls.Add(this.btnMuxian);
            this.toolPanel.Controls.Add(this.btnGenerator);
            this.toolPanel.Controls.Add(this.btnRotate);
            this.toolPanel.Controls.Add(this.btnBigger);
            this.toolPanel.Controls.Add(this.btnSmaller);
            this.toolPanel.Controls.Add(this.btnDelete);
            this.toolPanel.Controls.Add(this.btnSwitch);
            this.toolPanel.Controls.Add(this.btnOpen);
            this.toolPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolPanel.Name = "toolPanel";
            // 
            // btnElement
            // 
            this.btnElement.AutoSize = true;
            this.btnElement.Name = "btnElement";
            this.btnElement.Text = "电源";
            this.btnElement.Click += new System.EventHandler(this.btnElement_Click);
            // 
            // btnBreak
            // 
            this.btnBreak.AutoSize = true;
            this.btnBreak.Name = "btnBreak";
            this.btnBreak.Text = "断路器";
            this.btnBreak.Click += new System.EventHandler(this.btnBreak_Click);
            // 
            // btnDbreak
            // 
            this.btnDbreak.AutoSize = true;
            this.btnDbreak.Name = "btnDbreak";
            this.btnDbreak.Text = "双断路器";
            this.btnDbreak.Click += new System.EventHandler(this.btnDbreak_Click);
            // 
            // btnErby
            // 
            this.btnErby.AutoSize = true;
            this.btnErby.Name = "btnErby";
            this.btnErby.Text = "双绕组变压器";
            this.btnErby.Click += new System.EventHandler(this.btnErby_Click);
            // 
            // btnTriby
            // 
            this.btnTriby.AutoSize = true;
            this.btnTriby.Name = "btnTriby";
            this.btnTriby.Text = "三绕组变压器";
            this.btnTriby.Click += new System.EventHandler(this.btnTriby_Click);
            // 
            // btnMuxian
            // 
            this.btnMuxian.AutoSize = true;
            this.btnMuxian.Name = "btnMuxian";
            this.btnMuxian.Text = "母线";
            this.btnMuxian.Click += new System.EventHandler(this.btnMuxian_Click);
            // 
            // btnGenerator
            // 
            this.btnGenerator.AutoSize = true;
            this.btnGenerator.Name = "btnGenerator";
            this.btnGenerator.Text = "发电机";
            this.btnGenerator.Click += new System.EventHandler(this.btnGenerator_Click);
            // 
            // btnRotate
            // 
            this.btnRotate.AutoSize = true;
            this.btnRotate.Name = "btnRotate";
            this.btnRotate.Text = "旋转";
            this.btnRotate.Click += new System.EventHandler(this.btnRotate_Click);
            // 
            // btnBigger
            // 
            this.btnBigger.AutoSize = true;
            this.btnBigger.Name = "btnBigger";
            this.btnBigger.Text = "放大";
            this.btnBigger.Click += new System.EventHandler(this.btnBigger_Click);
            // 
            // btnSmaller
            // 
            this.btnSmaller.AutoSize = true;
            this.btnSmaller.Name = "btnSmaller";
            this.btnSmaller.Text = "缩小";
            this.btnSmaller.Click += new System.EventHandler(this.btnSmaller_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AutoSize = true;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSwitch
            // 
            this.btnSwitch.AutoSize = true;
            this.btnSwitch.Name = "btnSwitch";
            this.btnSwitch.Text = "分/合闸";
            this.btnSwitch.Click += new System.EventHandler(this.btnSwitch_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.AutoSize = true;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Text = "打开文件";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // chatPanel
            // 
            this.chatPanel.Controls.Add(this.logBox);
            this.chatPanel.Controls.Add(this.msgBox);
            this.chatPanel.Controls.Add(this.chatButtons);
            this.chatPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.chatPanel.Name = "chatPanel";
            this.chatPanel.Width = 280;
            // 
            // logBox
            // 
            this.logBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logBox.Name = "logBox";
            this.logBox.ReadOnly = true;
            // 
            // msgBox
            // 
            this.msgBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.msgBox.Name = "msgBox";
            // 
            // chatButtons
            // 
            this.chatButtons.AutoSize = true;
            this.chatButtons.Controls.Add(this.btnServer);
            this.chatButtons.Controls.Add(this.btnConnect);
            this.chatButtons.Controls.Add(this.btnSend);
            this.chatButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chatButtons.Name = "chatButtons";
            // 
            // btnServer
            // 
            this.btnServer.AutoSize = true;
            this.btnServer.Name = "btnServer";
            this.btnServer.Text = "启动服务端";
            this.btnServer.Click += new System.EventHandler(this.btnServer_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.AutoSize = true;
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Text = "连接";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnSend
            // 
            this.btnSend.AutoSize = true;
            this.btnSend.Name = "btnSend";
            this.btnSend.Text = "发送";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // canvas
            // 
            this.canvas.BackColor = System.Drawing.Color.White;
            this.canvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.canvas.Name = "canvas";
            this.canvas.TabStop = false;
            this.canvas.Paint += new System.Windows.Forms.PaintEventHandler(this.canvas_Paint);
            this.canvas.MouseDown += new System.Windows.Forms.MouseEventHandler(this.canvas_MouseDown);
            this.canvas.MouseMove += new System.Windows.Forms.MouseEventHandler(this.canvas_MouseMove);
            this.canvas.MouseUp += new System.Windows.Forms.MouseEventHandler(this.canvas_MouseUp);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(1100, 650);
            this.Controls.Add(this.canvas);
            this.Controls.Add(this.chatPanel);
            this.Controls.Add(this.toolPanel);
            this.Name = "Form1";
            this.Text = "发电厂主接线图";
            this.toolPanel.ResumeLayout(false);
            this.toolPanel.PerformLayout();
            this.chatPanel.ResumeLayout(false);
            this.chatPanel.PerformLayout();
            this.chatButtons.ResumeLayout(false);
            this.chatButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.canvas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel toolPanel;
        internal System.Windows.Forms.Button btnElement;
        internal System.Windows.Forms.Button btnBreak;
        internal System.Windows.Forms.Button btnDbreak;
        internal System.Windows.Forms.Button btnErby;
        internal System.Windows.Forms.Button btnTriby;
        internal System.Windows.Forms.Button btnMuxian;
        internal System.Windows.Forms.Button btnGenerator;
        internal System.Windows.Forms.Button btnRotate;
        internal System.Windows.Forms.Button btnBigger;
        internal System.Windows.Forms.Button btnSmaller;
        internal System.Windows.Forms.Button btnDelete;
        internal System.Windows.Forms.Button btnSwitch;
        internal System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Panel chatPanel;
        internal System.Windows.Forms.RichTextBox logBox;
        internal System.Windows.Forms.TextBox msgBox;
        private System.Windows.Forms.FlowLayoutPanel chatButtons;
        internal System.Windows.Forms.Button btnServer;
        internal System.Windows.Forms.Button btnConnect;
        internal System.Windows.Forms.Button btnSend;
        internal System.Windows.Forms.PictureBox canvas;
    }
}
