/*
 * Shows a live, read-only view of the shared Program.EX35 device: one check box per output port,
 * plus the read and write pipe state and message counters of its UpPort in the status strip. The
 * constructor builds the designer controls, then maps each port index to the check box of the
 * matching name. It fills the view once and starts a timer that calls UpdateUI about three times a
 * second. UpdateUI only reads EX35 and copies values into the controls.
 */
using System;
using System.Windows.Forms;

namespace Simulator
{
    public class FormEX35 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Check boxes indexed by port number, so Y[ch] shows OutPorts[ch].
        /// </summary>
        private CheckBox[] Y;
        /// <summary>
        /// Drives the periodic refresh of the view from the EX35 state.
        /// </summary>
        private Timer m_timerDevice;

        private System.ComponentModel.IContainer components;
        private StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel labelNumofDownMessage;
        private System.Windows.Forms.ToolStripStatusLabel labelNumofUpMessage;
        private System.Windows.Forms.ToolStripStatusLabel labelUpQueueLength;
        private System.Windows.Forms.CheckBox Y04;
        private System.Windows.Forms.CheckBox Y05;
        private System.Windows.Forms.CheckBox Y06;
        private System.Windows.Forms.CheckBox Y00;
        private System.Windows.Forms.CheckBox Y01;
        private System.Windows.Forms.CheckBox Y02;
        private System.Windows.Forms.CheckBox Y03;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox Comm;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.CheckBox Y09;
        private System.Windows.Forms.CheckBox Y08;
        private System.Windows.Forms.CheckBox Y07;
        private System.Windows.Forms.CheckBox Y10;
        private System.Windows.Forms.CheckBox Y12;
        private System.Windows.Forms.CheckBox Y11;
        private System.Windows.Forms.CheckBox Y13;
        private System.Windows.Forms.CheckBox Y14;
        private System.Windows.Forms.CheckBox Y15;
        private System.Windows.Forms.CheckBox Y16;
        private System.Windows.Forms.CheckBox Y17;
        private System.Windows.Forms.CheckBox Y18;
        private System.Windows.Forms.CheckBox Y19;
        private System.Windows.Forms.CheckBox Y20;
        private System.Windows.Forms.CheckBox Y21;
        private System.Windows.Forms.CheckBox Y22;
        private System.Windows.Forms.CheckBox Y23;
        private System.Windows.Forms.CheckBox Y24;
        private System.Windows.Forms.CheckBox Y25;
        private System.Windows.Forms.CheckBox Y26;
        private System.Windows.Forms.CheckBox Y27;
        private System.Windows.Forms.CheckBox Y28;
        private System.Windows.Forms.CheckBox Y29;
        private System.Windows.Forms.CheckBox Y30;
        private System.Windows.Forms.CheckBox Y31;

        public FormEX35()
        {
                InitializeComponent();

            // Each port index needs a designer control with the matching name; the designer
            // creates Y00 through Y31.
            int length_ch = Program.EX35.OutPorts.Length;
            Y = new CheckBox[length_ch];
            for (int ch = 0; ch < length_ch; ch++)
            {
                // Pads to two digits, so ch 7 gives "Y07" and ch 12 gives "Y12", matching the
                // designer names.
                string PVname_ch = String.Format("Y{0:d2}", ch);
                // Searches child controls too, because the Y check boxes sit inside groupBox4 and
                // not directly on the form.
                Control[] conrols = this.Controls.Find(PVname_ch, true);

                Y[ch] = (CheckBox)(conrols[0]);
            }

            // Fills the view before the timer starts, so the form shows the current state without
            // waiting for the first tick.
            UpdateUI(true);

            // A Windows Forms timer raises Tick on the UI thread, so UpdateUI can set control
            // properties directly.
            m_timerDevice = new Timer();
            m_timerDevice.Enabled = true;
            m_timerDevice.Interval = 333;
            m_timerDevice.Tick += new EventHandler(OnTimerTick);
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
                UpdateUI(false);
            }

        void UpdateUI(bool first_time)
        {
            int length_ch = Program.EX35.OutPorts.Length;
            for (int ch = 0; ch < length_ch; ch++)
            {
                // Each port value is converted to a bool to set its check box.
                Y[ch].Checked = Convert.ToBoolean(Program.EX35.OutPorts[ch]);
            }

            // The && chain stops at the first false part, so a null pipe is never dereferenced;
            // the box is checked only when both pipes exist and are connected.
            Comm.Checked = Program.EX35.UpPort.m_WritePipe != null
                && Program.EX35.UpPort.m_WritePipe.IsConnected
                && Program.EX35.UpPort.m_ReadPipe != null
                && Program.EX35.UpPort.m_ReadPipe.IsConnected;

            // The prefix has three states: null pipe, connected, or disconnected. N0 adds group
            // separators, so 12345 shows as "12,345" in a culture that uses commas.
            labelNumofDownMessage.Text = (Program.EX35.UpPort.m_ReadPipe != null ? (Program.EX35.UpPort.m_ReadPipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ")
                + Program.EX35.UpPort.m_NumofReadMessage.ToString("N0");

            labelNumofUpMessage.Text = (Program.EX35.UpPort.m_WritePipe != null ? (Program.EX35.UpPort.m_WritePipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ")
               + Program.EX35.UpPort.m_NumofWrittenMessage.ToString("N0");
            // The waiting-message count is shown without group separators.
            labelUpQueueLength.Text = Program.EX35.UpPort.m_NumofWaittingMessage.ToString();

        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container's components only on an explicit dispose, then lets the
            // base form release the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelNumofDownMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelNumofUpMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelUpQueueLength = new System.Windows.Forms.ToolStripStatusLabel();
            this.Y04 = new System.Windows.Forms.CheckBox();
            this.Y05 = new System.Windows.Forms.CheckBox();
            this.Y06 = new System.Windows.Forms.CheckBox();
            this.Y00 = new System.Windows.Forms.CheckBox();
            this.Y01 = new System.Windows.Forms.CheckBox();
            this.Y02 = new System.Windows.Forms.CheckBox();
            this.Y03 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.Y31 = new System.Windows.Forms.CheckBox();
            this.Y21 = new System.Windows.Forms.CheckBox();
            this.Y30 = new System.Windows.Forms.CheckBox();
            this.Y12 = new System.Windows.Forms.CheckBox();
            this.Y29 = new System.Windows.Forms.CheckBox();
            this.Y20 = new System.Windows.Forms.CheckBox();
            this.Y28 = new System.Windows.Forms.CheckBox();
            this.Y11 = new System.Windows.Forms.CheckBox();
            this.Y27 = new System.Windows.Forms.CheckBox();
            this.Y19 = new System.Windows.Forms.CheckBox();
            this.Y26 = new System.Windows.Forms.CheckBox();
            this.Y10 = new System.Windows.Forms.CheckBox();
            this.Y25 = new System.Windows.Forms.CheckBox();
            this.Y18 = new System.Windows.Forms.CheckBox();
            this.Y24 = new System.Windows.Forms.CheckBox();
            this.Y09 = new System.Windows.Forms.CheckBox();
            this.Y23 = new System.Windows.Forms.CheckBox();
            this.Y17 = new System.Windows.Forms.CheckBox();
            this.Y22 = new System.Windows.Forms.CheckBox();
            this.Y08 = new System.Windows.Forms.CheckBox();
            this.Y16 = new System.Windows.Forms.CheckBox();
            this.Y07 = new System.Windows.Forms.CheckBox();
            this.Y15 = new System.Windows.Forms.CheckBox();
            this.Y14 = new System.Windows.Forms.CheckBox();
            this.Y13 = new System.Windows.Forms.CheckBox();
            this.Comm = new System.Windows.Forms.CheckBox();
            this.statusStrip1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new System.Drawing.Font("宋体", 9F);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel2,
            this.labelNumofDownMessage,
            this.toolStripStatusLabel1,
            this.labelNumofUpMessage,
            this.toolStripStatusLabel3,
            this.labelUpQueueLength});
            this.statusStrip1.Location = new System.Drawing.Point(0, 245);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(523, 22);
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(59, 17);
            this.toolStripStatusLabel2.Text = "下传数据:";
            // 
            // labelNumofDownMessage
            // 
            this.labelNumofDownMessage.AutoSize = false;
            this.labelNumofDownMessage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.labelNumofDownMessage.Name = "labelNumofDownMessage";
            this.labelNumofDownMessage.Size = new System.Drawing.Size(100, 17);
            this.labelNumofDownMessage.Text = "0";
            this.labelNumofDownMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(59, 17);
            this.toolStripStatusLabel1.Text = "上传数据:";
            // 
            // labelNumofUpMessage
            // 
            this.labelNumofUpMessage.AutoSize = false;
            this.labelNumofUpMessage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.labelNumofUpMessage.Name = "labelNumofUpMessage";
            this.labelNumofUpMessage.Size = new System.Drawing.Size(100, 17);
            this.labelNumofUpMessage.Text = "0";
            this.labelNumofUpMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(107, 17);
            this.toolStripStatusLabel3.Text = "本地上传队列长度:";
            // 
            // labelUpQueueLength
            // 
            this.labelUpQueueLength.AutoSize = false;
            this.labelUpQueueLength.Name = "labelUpQueueLength";
            this.labelUpQueueLength.Size = new System.Drawing.Size(62, 17);
            this.labelUpQueueLength.Text = "0";
            this.labelUpQueueLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Y04
            // 
            this.Y04.AutoSize = true;
            this.Y04.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y04.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y04.Location = new System.Drawing.Point(112, 16);
            this.Y04.Margin = new System.Windows.Forms.Padding(1);
            this.Y04.Name = "Y04";
            this.Y04.Size = new System.Drawing.Size(27, 28);
            this.Y04.TabIndex = 0;
            this.Y04.Text = "Y04";
            this.Y04.UseVisualStyleBackColor = true;
            // 
            // Y05
            // 
            this.Y05.AutoSize = true;
            this.Y05.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y05.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y05.Location = new System.Drawing.Point(139, 16);
            this.Y05.Margin = new System.Windows.Forms.Padding(1);
            this.Y05.Name = "Y05";
            this.Y05.Size = new System.Drawing.Size(27, 28);
            this.Y05.TabIndex = 0;
            this.Y05.Text = "Y05";
            this.Y05.UseVisualStyleBackColor = true;
            // 
            // Y06
            // 
            this.Y06.AutoSize = true;
            this.Y06.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y06.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y06.Location = new System.Drawing.Point(166, 16);
            this.Y06.Margin = new System.Windows.Forms.Padding(1);
            this.Y06.Name = "Y06";
            this.Y06.Size = new System.Drawing.Size(27, 28);
            this.Y06.TabIndex = 0;
            this.Y06.Text = "Y06";
            this.Y06.UseVisualStyleBackColor = true;
            // 
            // Y00
            // 
            this.Y00.AutoSize = true;
            this.Y00.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y00.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y00.Location = new System.Drawing.Point(4, 16);
            this.Y00.Margin = new System.Windows.Forms.Padding(1);
            this.Y00.Name = "Y00";
            this.Y00.Size = new System.Drawing.Size(27, 28);
            this.Y00.TabIndex = 0;
            this.Y00.Text = "Y00";
            this.Y00.UseVisualStyleBackColor = true;
            // 
            // Y01
            // 
            this.Y01.AutoSize = true;
            this.Y01.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y01.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y01.Location = new System.Drawing.Point(31, 16);
            this.Y01.Margin = new System.Windows.Forms.Padding(1);
            this.Y01.Name = "Y01";
            this.Y01.Size = new System.Drawing.Size(27, 28);
            this.Y01.TabIndex = 0;
            this.Y01.Text = "Y01";
            this.Y01.UseVisualStyleBackColor = true;
            // 
            // Y02
            // 
            this.Y02.AutoSize = true;
            this.Y02.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y02.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y02.Location = new System.Drawing.Point(58, 16);
            this.Y02.Margin = new System.Windows.Forms.Padding(1);
            this.Y02.Name = "Y02";
            this.Y02.Size = new System.Drawing.Size(27, 28);
            this.Y02.TabIndex = 0;
            this.Y02.Text = "Y02";
            this.Y02.UseVisualStyleBackColor = true;
            // 
            // Y03
            // 
            this.Y03.AutoSize = true;
            this.Y03.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y03.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y03.Location = new System.Drawing.Point(85, 16);
            this.Y03.Margin = new System.Windows.Forms.Padding(1);
            this.Y03.Name = "Y03";
            this.Y03.Size = new System.Drawing.Size(27, 28);
            this.Y03.TabIndex = 0;
            this.Y03.Text = "Y03";
            this.Y03.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 22F);
            this.label2.ForeColor = System.Drawing.Color.SteelBlue;
            this.label2.Location = new System.Drawing.Point(34, 126);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 39);
            this.label2.TabIndex = 13;
            this.label2.Text = "EX35A";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.Y31);
            this.groupBox4.Controls.Add(this.Y21);
            this.groupBox4.Controls.Add(this.Y30);
            this.groupBox4.Controls.Add(this.Y12);
            this.groupBox4.Controls.Add(this.Y29);
            this.groupBox4.Controls.Add(this.Y20);
            this.groupBox4.Controls.Add(this.Y28);
            this.groupBox4.Controls.Add(this.Y11);
            this.groupBox4.Controls.Add(this.Y27);
            this.groupBox4.Controls.Add(this.Y19);
            this.groupBox4.Controls.Add(this.Y26);
            this.groupBox4.Controls.Add(this.Y10);
            this.groupBox4.Controls.Add(this.Y25);
            this.groupBox4.Controls.Add(this.Y18);
            this.groupBox4.Controls.Add(this.Y24);
            this.groupBox4.Controls.Add(this.Y09);
            this.groupBox4.Controls.Add(this.Y23);
            this.groupBox4.Controls.Add(this.Y17);
            this.groupBox4.Controls.Add(this.Y22);
            this.groupBox4.Controls.Add(this.Y08);
            this.groupBox4.Controls.Add(this.Y16);
            this.groupBox4.Controls.Add(this.Y07);
            this.groupBox4.Controls.Add(this.Y15);
            this.groupBox4.Controls.Add(this.Y06);
            this.groupBox4.Controls.Add(this.Y14);
            this.groupBox4.Controls.Add(this.Y05);
            this.groupBox4.Controls.Add(this.Y13);
            this.groupBox4.Controls.Add(this.Y04);
            this.groupBox4.Controls.Add(this.Y03);
            this.groupBox4.Controls.Add(this.Y02);
            this.groupBox4.Controls.Add(this.Y01);
            this.groupBox4.Controls.Add(this.Y00);
            this.groupBox4.Location = new System.Drawing.Point(9, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(480, 92);
            this.groupBox4.TabIndex = 14;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "数字量输入";
            // 
            // Y31
            // 
            this.Y31.AutoSize = true;
            this.Y31.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y31.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y31.Location = new System.Drawing.Point(447, 50);
            this.Y31.Name = "Y31";
            this.Y31.Size = new System.Drawing.Size(27, 28);
            this.Y31.TabIndex = 25;
            this.Y31.Text = "Y31";
            this.Y31.UseVisualStyleBackColor = true;
            // 
            // Y21
            // 
            this.Y21.AutoSize = true;
            this.Y21.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y21.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y21.Location = new System.Drawing.Point(139, 48);
            this.Y21.Name = "Y21";
            this.Y21.Size = new System.Drawing.Size(27, 28);
            this.Y21.TabIndex = 24;
            this.Y21.Text = "Y21";
            this.Y21.UseVisualStyleBackColor = true;
            // 
            // Y30
            // 
            this.Y30.AutoSize = true;
            this.Y30.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y30.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y30.Location = new System.Drawing.Point(416, 48);
            this.Y30.Name = "Y30";
            this.Y30.Size = new System.Drawing.Size(27, 28);
            this.Y30.TabIndex = 24;
            this.Y30.Text = "Y30";
            this.Y30.UseVisualStyleBackColor = true;
            // 
            // Y12
            // 
            this.Y12.AutoSize = true;
            this.Y12.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y12.Location = new System.Drawing.Point(350, 16);
            this.Y12.Name = "Y12";
            this.Y12.Size = new System.Drawing.Size(27, 28);
            this.Y12.TabIndex = 6;
            this.Y12.Text = "Y12";
            this.Y12.UseVisualStyleBackColor = true;
            // 
            // Y29
            // 
            this.Y29.AutoSize = true;
            this.Y29.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y29.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y29.Location = new System.Drawing.Point(383, 48);
            this.Y29.Name = "Y29";
            this.Y29.Size = new System.Drawing.Size(27, 28);
            this.Y29.TabIndex = 23;
            this.Y29.Text = "Y29";
            this.Y29.UseVisualStyleBackColor = true;
            // 
            // Y20
            // 
            this.Y20.AutoSize = true;
            this.Y20.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y20.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y20.Location = new System.Drawing.Point(112, 48);
            this.Y20.Name = "Y20";
            this.Y20.Size = new System.Drawing.Size(27, 28);
            this.Y20.TabIndex = 23;
            this.Y20.Text = "Y20";
            this.Y20.UseVisualStyleBackColor = true;
            // 
            // Y28
            // 
            this.Y28.AutoSize = true;
            this.Y28.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y28.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y28.Location = new System.Drawing.Point(350, 48);
            this.Y28.Name = "Y28";
            this.Y28.Size = new System.Drawing.Size(27, 28);
            this.Y28.TabIndex = 22;
            this.Y28.Text = "Y28";
            this.Y28.UseVisualStyleBackColor = true;
            // 
            // Y11
            // 
            this.Y11.AutoSize = true;
            this.Y11.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y11.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y11.Location = new System.Drawing.Point(317, 16);
            this.Y11.Name = "Y11";
            this.Y11.Size = new System.Drawing.Size(27, 28);
            this.Y11.TabIndex = 5;
            this.Y11.Text = "Y11";
            this.Y11.UseVisualStyleBackColor = true;
            // 
            // Y27
            // 
            this.Y27.AutoSize = true;
            this.Y27.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y27.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y27.Location = new System.Drawing.Point(317, 48);
            this.Y27.Name = "Y27";
            this.Y27.Size = new System.Drawing.Size(27, 28);
            this.Y27.TabIndex = 21;
            this.Y27.Text = "Y27";
            this.Y27.UseVisualStyleBackColor = true;
            // 
            // Y19
            // 
            this.Y19.AutoSize = true;
            this.Y19.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y19.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y19.Location = new System.Drawing.Point(85, 48);
            this.Y19.Name = "Y19";
            this.Y19.Size = new System.Drawing.Size(27, 28);
            this.Y19.TabIndex = 22;
            this.Y19.Text = "Y19";
            this.Y19.UseVisualStyleBackColor = true;
            // 
            // Y26
            // 
            this.Y26.AutoSize = true;
            this.Y26.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y26.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y26.Location = new System.Drawing.Point(284, 48);
            this.Y26.Name = "Y26";
            this.Y26.Size = new System.Drawing.Size(27, 28);
            this.Y26.TabIndex = 20;
            this.Y26.Text = "Y26";
            this.Y26.UseVisualStyleBackColor = true;
            // 
            // Y10
            // 
            this.Y10.AutoSize = true;
            this.Y10.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y10.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y10.Location = new System.Drawing.Point(284, 16);
            this.Y10.Name = "Y10";
            this.Y10.Size = new System.Drawing.Size(27, 28);
            this.Y10.TabIndex = 4;
            this.Y10.Text = "Y10";
            this.Y10.UseVisualStyleBackColor = true;
            // 
            // Y25
            // 
            this.Y25.AutoSize = true;
            this.Y25.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y25.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y25.Location = new System.Drawing.Point(253, 48);
            this.Y25.Name = "Y25";
            this.Y25.Size = new System.Drawing.Size(27, 28);
            this.Y25.TabIndex = 19;
            this.Y25.Text = "Y25";
            this.Y25.UseVisualStyleBackColor = true;
            // 
            // Y18
            // 
            this.Y18.AutoSize = true;
            this.Y18.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y18.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y18.Location = new System.Drawing.Point(58, 48);
            this.Y18.Name = "Y18";
            this.Y18.Size = new System.Drawing.Size(27, 28);
            this.Y18.TabIndex = 21;
            this.Y18.Text = "Y18";
            this.Y18.UseVisualStyleBackColor = true;
            // 
            // Y24
            // 
            this.Y24.AutoSize = true;
            this.Y24.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y24.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y24.Location = new System.Drawing.Point(224, 48);
            this.Y24.Name = "Y24";
            this.Y24.Size = new System.Drawing.Size(27, 28);
            this.Y24.TabIndex = 18;
            this.Y24.Text = "Y24";
            this.Y24.UseVisualStyleBackColor = true;
            // 
            // Y09
            // 
            this.Y09.AutoSize = true;
            this.Y09.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y09.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y09.Location = new System.Drawing.Point(253, 16);
            this.Y09.Margin = new System.Windows.Forms.Padding(1);
            this.Y09.Name = "Y09";
            this.Y09.Size = new System.Drawing.Size(27, 28);
            this.Y09.TabIndex = 3;
            this.Y09.Text = "Y09";
            this.Y09.UseVisualStyleBackColor = true;
            // 
            // Y23
            // 
            this.Y23.AutoSize = true;
            this.Y23.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y23.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y23.Location = new System.Drawing.Point(195, 48);
            this.Y23.Name = "Y23";
            this.Y23.Size = new System.Drawing.Size(27, 28);
            this.Y23.TabIndex = 17;
            this.Y23.Text = "Y23";
            this.Y23.UseVisualStyleBackColor = true;
            // 
            // Y17
            // 
            this.Y17.AutoSize = true;
            this.Y17.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y17.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y17.Location = new System.Drawing.Point(31, 48);
            this.Y17.Name = "Y17";
            this.Y17.Size = new System.Drawing.Size(27, 28);
            this.Y17.TabIndex = 20;
            this.Y17.Text = "Y17";
            this.Y17.UseVisualStyleBackColor = true;
            // 
            // Y22
            // 
            this.Y22.AutoSize = true;
            this.Y22.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y22.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y22.Location = new System.Drawing.Point(166, 48);
            this.Y22.Name = "Y22";
            this.Y22.Size = new System.Drawing.Size(27, 28);
            this.Y22.TabIndex = 16;
            this.Y22.Text = "Y22";
            this.Y22.UseVisualStyleBackColor = true;
            // 
            // Y08
            // 
            this.Y08.AutoSize = true;
            this.Y08.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y08.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y08.Location = new System.Drawing.Point(224, 16);
            this.Y08.Margin = new System.Windows.Forms.Padding(1);
            this.Y08.Name = "Y08";
            this.Y08.Size = new System.Drawing.Size(27, 28);
            this.Y08.TabIndex = 2;
            this.Y08.Text = "Y08";
            this.Y08.UseVisualStyleBackColor = true;
            // 
            // Y16
            // 
            this.Y16.AutoSize = true;
            this.Y16.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y16.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y16.Location = new System.Drawing.Point(4, 48);
            this.Y16.Name = "Y16";
            this.Y16.Size = new System.Drawing.Size(27, 28);
            this.Y16.TabIndex = 19;
            this.Y16.Text = "Y16";
            this.Y16.UseVisualStyleBackColor = true;
            // 
            // Y07
            // 
            this.Y07.AutoSize = true;
            this.Y07.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y07.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y07.Location = new System.Drawing.Point(195, 16);
            this.Y07.Margin = new System.Windows.Forms.Padding(1);
            this.Y07.Name = "Y07";
            this.Y07.Size = new System.Drawing.Size(27, 28);
            this.Y07.TabIndex = 1;
            this.Y07.Text = "Y07";
            this.Y07.UseVisualStyleBackColor = true;
            // 
            // Y15
            // 
            this.Y15.AutoSize = true;
            this.Y15.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y15.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y15.Location = new System.Drawing.Point(447, 16);
            this.Y15.Name = "Y15";
            this.Y15.Size = new System.Drawing.Size(27, 28);
            this.Y15.TabIndex = 18;
            this.Y15.Text = "Y15";
            this.Y15.UseVisualStyleBackColor = true;
            // 
            // Y14
            // 
            this.Y14.AutoSize = true;
            this.Y14.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y14.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y14.Location = new System.Drawing.Point(416, 16);
            this.Y14.Name = "Y14";
            this.Y14.Size = new System.Drawing.Size(27, 28);
            this.Y14.TabIndex = 17;
            this.Y14.Text = "Y14";
            this.Y14.UseVisualStyleBackColor = true;
            // 
            // Y13
            // 
            this.Y13.AutoSize = true;
            this.Y13.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y13.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y13.Location = new System.Drawing.Point(383, 16);
            this.Y13.Name = "Y13";
            this.Y13.Size = new System.Drawing.Size(27, 28);
            this.Y13.TabIndex = 16;
            this.Y13.Text = "Y13";
            this.Y13.UseVisualStyleBackColor = true;
            // 
            // Comm
            // 
            this.Comm.AutoCheck = false;
            this.Comm.AutoSize = true;
            this.Comm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Comm.Location = new System.Drawing.Point(148, 146);
            this.Comm.Name = "Comm";
            this.Comm.Size = new System.Drawing.Size(46, 16);
            this.Comm.TabIndex = 15;
            this.Comm.Text = "通讯";
            this.Comm.UseVisualStyleBackColor = true;
            // 
            // FormEX35
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(523, 267);
            this.Controls.Add(this.Comm);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "FormEX35";
            this.Text = "端子板EX35仿真器";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
