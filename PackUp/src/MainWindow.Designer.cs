namespace PackUp
{
    partial class MainWindow
    {
        private System.Windows.Forms.Label lblConfig;
        private System.Windows.Forms.TextBox txtConfig;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.TextBox txtLog;

        private void InitializeComponent()
        {
            this.lblConfig = new System.Windows.Forms.Label();
            this.txtConfig = new System.Windows.Forms.TextBox();
            this.lblPath = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // lblConfig
            this.lblConfig.Location = new System.Drawing.Point(12, 15);
            this.lblConfig.Size = new System.Drawing.Size(90, 20);
            this.lblConfig.Text = "打包配置文件";
            // txtConfig
            this.txtConfig.Location = new System.Drawing.Point(108, 12);
            this.txtConfig.Size = new System.Drawing.Size(464, 21);
            // lblPath
            this.lblPath.Location = new System.Drawing.Point(12, 44);
            this.lblPath.Size = new System.Drawing.Size(90, 20);
            this.lblPath.Text = "安装包路径";
            // txtPath
            this.txtPath.Location = new System.Drawing.Point(108, 41);
            this.txtPath.Size = new System.Drawing.Size(464, 21);
            // btnStart
            this.btnStart.Location = new System.Drawing.Point(497, 70);
            this.btnStart.Size = new System.Drawing.Size(75, 25);
            this.btnStart.Text = "开始打包";
            this.btnStart.Click += new System.EventHandler(this.BtnStart_Click);
            // progressBar
            this.progressBar.Location = new System.Drawing.Point(12, 72);
            this.progressBar.Size = new System.Drawing.Size(479, 21);
            // txtLog
            this.txtLog.Location = new System.Drawing.Point(12, 101);
            this.txtLog.Multiline = true;
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(560, 248);
            // MainWindow
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.lblConfig);
            this.Controls.Add(this.txtConfig);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.txtLog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PackUp";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
