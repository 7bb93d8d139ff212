using System;
using System.Drawing;
using System.Windows.Forms;

namespace Simulator
{
    public partial class FormLambda5M
    {
        /// <summary>
        /// The form's controls: inputs, outputs and follow ports on the first page, eight axes
        /// per page after it, handwheel, servo type and counters on the last; hidden ports are shown
        /// by VisualSpecialControl for the boards that have them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new TabControl { Dock = DockStyle.Fill };
            this.statusStrip1 = new StatusStrip();
            this.tabPage1 = NewPage("IO");
            this.tabPage2 = NewPage("Axis 1-8");
            this.tabPage3 = NewPage("Axis 9-16");
            this.tabPage4 = NewPage("Axis 17-24");
            this.tabPage5 = NewPage("Handwheel");
            this.flowLayoutPanel1 = NewPanel(this.tabPage1);
            this.flowLayoutPanel9 = NewPanel(this.tabPage1);
            this.flowLayoutPanel13 = NewPanel(this.tabPage1);
            this.flowLayoutPanel14 = NewPanel(this.tabPage1);
            this.X00 = NewCheck("X00", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X01 = NewCheck("X01", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X02 = NewCheck("X02", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X03 = NewCheck("X03", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X04 = NewCheck("X04", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X05 = NewCheck("X05", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X06 = NewCheck("X06", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X07 = NewCheck("X07", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X08 = NewCheck("X08", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X09 = NewCheck("X09", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X10 = NewCheck("X10", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X11 = NewCheck("X11", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X12 = NewCheck("X12", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X13 = NewCheck("X13", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X14 = NewCheck("X14", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X15 = NewCheck("X15", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X16 = NewCheck("X16", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X17 = NewCheck("X17", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X18 = NewCheck("X18", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X19 = NewCheck("X19", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X20 = NewCheck("X20", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X21 = NewCheck("X21", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X22 = NewCheck("X22", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X23 = NewCheck("X23", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X24 = NewCheck("X24", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X25 = NewCheck("X25", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X26 = NewCheck("X26", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X27 = NewCheck("X27", this.flowLayoutPanel1, InPort_CheckedChanged);
            this.X28 = NewCheck("X28", this.flowLayoutPanel1, InPort_CheckedChanged, false);
            this.X29 = NewCheck("X29", this.flowLayoutPanel1, InPort_CheckedChanged, false);
            this.X30 = NewCheck("X30", this.flowLayoutPanel1, InPort_CheckedChanged, false);
            this.X31 = NewCheck("X31", this.flowLayoutPanel1, InPort_CheckedChanged, false);
            this.X32 = NewCheck("X32", this.flowLayoutPanel1, InPort_CheckedChanged, false);
            this.X33 = NewCheck("X33", this.flowLayoutPanel1, InPort_CheckedChanged, false);
            this.X34 = NewCheck("X34", this.flowLayoutPanel1, InPort_CheckedChanged, false);
            this.X35 = NewCheck("X35", this.flowLayoutPanel1, InPort_CheckedChanged, false);
            this.X36 = NewCheck("X36", this.flowLayoutPanel1, InPort_CheckedChanged, false);
            this.X37 = NewCheck("X37", this.flowLayoutPanel1, InPort_CheckedChanged, false);
            this.Y00 = NewCheck("Y00", this.flowLayoutPanel9, null);
            this.Y01 = NewCheck("Y01", this.flowLayoutPanel9, null);
            this.Y02 = NewCheck("Y02", this.flowLayoutPanel9, null);
            this.Y03 = NewCheck("Y03", this.flowLayoutPanel9, null);
            this.Y04 = NewCheck("Y04", this.flowLayoutPanel9, null);
            this.Y05 = NewCheck("Y05", this.flowLayoutPanel9, null);
            this.Y06 = NewCheck("Y06", this.flowLayoutPanel9, null);
            this.Y07 = NewCheck("Y07", this.flowLayoutPanel9, null);
            this.Y08 = NewCheck("Y08", this.flowLayoutPanel9, null, false);
            this.Y09 = NewCheck("Y09", this.flowLayoutPanel9, null, false);
            this.Y10 = NewCheck("Y10", this.flowLayoutPanel9, null, false);
            this.Y11 = NewCheck("Y11", this.flowLayoutPanel9, null, false);
            this.Y12 = NewCheck("Y12", this.flowLayoutPanel9, null, false);
            this.Y13 = NewCheck("Y13", this.flowLayoutPanel9, null, false);
            this.Y14 = NewCheck("Y14", this.flowLayoutPanel9, null, false);
            this.Y15 = NewCheck("Y15", this.flowLayoutPanel9, null, false);
            this.Y16 = NewCheck("Y16", this.flowLayoutPanel9, null, false);
            this.Y17 = NewCheck("Y17", this.flowLayoutPanel9, null, false);
            this.FIn00 = NewCheck("FIn00", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn01 = NewCheck("FIn01", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn02 = NewCheck("FIn02", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn03 = NewCheck("FIn03", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn04 = NewCheck("FIn04", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn05 = NewCheck("FIn05", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn06 = NewCheck("FIn06", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn07 = NewCheck("FIn07", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn08 = NewCheck("FIn08", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn09 = NewCheck("FIn09", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn10 = NewCheck("FIn10", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn11 = NewCheck("FIn11", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn12 = NewCheck("FIn12", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn13 = NewCheck("FIn13", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn14 = NewCheck("FIn14", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn15 = NewCheck("FIn15", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn16 = NewCheck("FIn16", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn17 = NewCheck("FIn17", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn18 = NewCheck("FIn18", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn19 = NewCheck("FIn19", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn20 = NewCheck("FIn20", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn21 = NewCheck("FIn21", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn22 = NewCheck("FIn22", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FIn23 = NewCheck("FIn23", this.flowLayoutPanel13, FInPort_CheckedChanged, false);
            this.FOut00 = NewCheck("FOut00", this.flowLayoutPanel14, null, false);
            this.FOut01 = NewCheck("FOut01", this.flowLayoutPanel14, null, false);
            this.FOut02 = NewCheck("FOut02", this.flowLayoutPanel14, null, false);
            this.FOut03 = NewCheck("FOut03", this.flowLayoutPanel14, null, false);
            this.FOut04 = NewCheck("FOut04", this.flowLayoutPanel14, null, false);
            this.FOut05 = NewCheck("FOut05", this.flowLayoutPanel14, null, false);
            this.FOut06 = NewCheck("FOut06", this.flowLayoutPanel14, null, false);
            this.FOut07 = NewCheck("FOut07", this.flowLayoutPanel14, null, false);
            this.flowLayoutPanel2 = NewPanel(this.tabPage2);
            this.flowLayoutPanel3 = NewPanel(this.tabPage3);
            this.flowLayoutPanel4 = NewPanel(this.tabPage4);
            GroupBox axis0 = NewAxisGroup("Axis 1", this.flowLayoutPanel2);
            this.AxisText0 = NewLabel("AxisText0", axis0);
            this.ADDRESS1 = NewLabel("ADDRESS1", axis0);
            this.AxisEnable0 = NewCheck("Enable", axis0, null);
            this.ServoOn0 = NewCheck("ServoOn", axis0, null);
            this.AlarmReset0 = NewCheck("AlarmReset", axis0, null);
            this.AxisAlarm0 = NewCheck("Alarm", axis0, AxisAlarm_CheckedChanged);
            this.AxisAlarm0.Tag = 0;
            GroupBox axis1 = NewAxisGroup("Axis 2", this.flowLayoutPanel2);
            this.AxisText1 = NewLabel("AxisText1", axis1);
            this.ADDRESS2 = NewLabel("ADDRESS2", axis1);
            this.AxisEnable1 = NewCheck("Enable", axis1, null);
            this.ServoOn1 = NewCheck("ServoOn", axis1, null);
            this.AlarmReset1 = NewCheck("AlarmReset", axis1, null);
            this.AxisAlarm1 = NewCheck("Alarm", axis1, AxisAlarm_CheckedChanged);
            this.AxisAlarm1.Tag = 1;
            GroupBox axis2 = NewAxisGroup("Axis 3", this.flowLayoutPanel2);
            this.AxisText2 = NewLabel("AxisText2", axis2);
            this.ADDRESS3 = NewLabel("ADDRESS3", axis2);
            this.AxisEnable2 = NewCheck("Enable", axis2, null);
            this.ServoOn2 = NewCheck("ServoOn", axis2, null);
            this.AlarmReset2 = NewCheck("AlarmReset", axis2, null);
            this.AxisAlarm2 = NewCheck("Alarm", axis2, AxisAlarm_CheckedChanged);
            this.AxisAlarm2.Tag = 2;
            GroupBox axis3 = NewAxisGroup("Axis 4", this.flowLayoutPanel2);
            this.AxisText3 = NewLabel("AxisText3", axis3);
            this.ADDRESS4 = NewLabel("ADDRESS4", axis3);
            this.AxisEnable3 = NewCheck("Enable", axis3, null);
            this.ServoOn3 = NewCheck("ServoOn", axis3, null);
            this.AlarmReset3 = NewCheck("AlarmReset", axis3, null);
            this.AxisAlarm3 = NewCheck("Alarm", axis3, AxisAlarm_CheckedChanged);
            this.AxisAlarm3.Tag = 3;
            GroupBox axis4 = NewAxisGroup("Axis 5", this.flowLayoutPanel2);
            this.AxisText4 = NewLabel("AxisText4", axis4);
            this.ADDRESS5 = NewLabel("ADDRESS5", axis4);
            this.AxisEnable4 = NewCheck("Enable", axis4, null);
            this.ServoOn4 = NewCheck("ServoOn", axis4, null);
            this.AlarmReset4 = NewCheck("AlarmReset", axis4, null);
            this.AxisAlarm4 = NewCheck("Alarm", axis4, AxisAlarm_CheckedChanged);
            this.AxisAlarm4.Tag = 4;
            GroupBox axis5 = NewAxisGroup("Axis 6", this.flowLayoutPanel2);
            this.AxisText5 = NewLabel("AxisText5", axis5);
            this.ADDRESS6 = NewLabel("ADDRESS6", axis5);
            this.AxisEnable5 = NewCheck("Enable", axis5, null);
            this.ServoOn5 = NewCheck("ServoOn", axis5, null);
            this.AlarmReset5 = NewCheck("AlarmReset", axis5, null);
            this.AxisAlarm5 = NewCheck("Alarm", axis5, AxisAlarm_CheckedChanged);
            this.AxisAlarm5.Tag = 5;
            GroupBox axis6 = NewAxisGroup("Axis 7", this.flowLayoutPanel2);
            this.AxisText6 = NewLabel("AxisText6", axis6);
            this.ADDRESS7 = NewLabel("ADDRESS7", axis6);
            this.AxisEnable6 = NewCheck("Enable", axis6, null);
            this.ServoOn6 = NewCheck("ServoOn", axis6, null);
            this.AlarmReset6 = NewCheck("AlarmReset", axis6, null);
            this.AxisAlarm6 = NewCheck("Alarm", axis6, AxisAlarm_CheckedChanged);
            this.AxisAlarm6.Tag = 6;
            GroupBox axis7 = NewAxisGroup("Axis 8", this.flowLayoutPanel2);
            this.AxisText7 = NewLabel("AxisText7", axis7);
            this.ADDRESS8 = NewLabel("ADDRESS8", axis7);
            this.AxisEnable7 = NewCheck("Enable", axis7, null);
            this.ServoOn7 = NewCheck("ServoOn", axis7, null);
            this.AlarmReset7 = NewCheck("AlarmReset", axis7, null);
            this.AxisAlarm7 = NewCheck("Alarm", axis7, AxisAlarm_CheckedChanged);
            this.AxisAlarm7.Tag = 7;
            GroupBox axis8 = NewAxisGroup("Axis 9", this.flowLayoutPanel3);
            this.AxisText8 = NewLabel("AxisText8", axis8);
            this.ADDRESS9 = NewLabel("ADDRESS9", axis8);
            this.AxisEnable8 = NewCheck("Enable", axis8, null);
            this.ServoOn8 = NewCheck("ServoOn", axis8, null);
            this.AlarmReset8 = NewCheck("AlarmReset", axis8, null);
            this.AxisAlarm8 = NewCheck("Alarm", axis8, AxisAlarm_CheckedChanged);
            this.AxisAlarm8.Tag = 8;
            GroupBox axis9 = NewAxisGroup("Axis 10", this.flowLayoutPanel3);
            this.AxisText9 = NewLabel("AxisText9", axis9);
            this.ADDRESS10 = NewLabel("ADDRESS10", axis9);
            this.AxisEnable9 = NewCheck("Enable", axis9, null);
            this.ServoOn9 = NewCheck("ServoOn", axis9, null);
            this.AlarmReset9 = NewCheck("AlarmReset", axis9, null);
            this.AxisAlarm9 = NewCheck("Alarm", axis9, AxisAlarm_CheckedChanged);
            this.AxisAlarm9.Tag = 9;
            GroupBox axis10 = NewAxisGroup("Axis 11", this.flowLayoutPanel3);
            this.AxisText10 = NewLabel("AxisText10", axis10);
            this.ADDRESS11 = NewLabel("ADDRESS11", axis10);
            this.AxisEnable10 = NewCheck("Enable", axis10, null);
            this.ServoOn10 = NewCheck("ServoOn", axis10, null);
            this.AlarmReset10 = NewCheck("AlarmReset", axis10, null);
            this.AxisAlarm10 = NewCheck("Alarm", axis10, AxisAlarm_CheckedChanged);
            this.AxisAlarm10.Tag = 10;
            GroupBox axis11 = NewAxisGroup("Axis 12", this.flowLayoutPanel3);
            this.AxisText11 = NewLabel("AxisText11", axis11);
            this.ADDRESS12 = NewLabel("ADDRESS12", axis11);
            this.AxisEnable11 = NewCheck("Enable", axis11, null);
            this.ServoOn11 = NewCheck("ServoOn", axis11, null);
            this.AlarmReset11 = NewCheck("AlarmReset", axis11, null);
            this.AxisAlarm11 = NewCheck("Alarm", axis11, AxisAlarm_CheckedChanged);
            this.AxisAlarm11.Tag = 11;
            GroupBox axis12 = NewAxisGroup("Axis 13", this.flowLayoutPanel3);
            this.AxisText12 = NewLabel("AxisText12", axis12);
            this.ADDRESS13 = NewLabel("ADDRESS13", axis12);
            this.AxisEnable12 = NewCheck("Enable", axis12, null);
            this.ServoOn12 = NewCheck("ServoOn", axis12, null);
            this.AlarmReset12 = NewCheck("AlarmReset", axis12, null);
            this.AxisAlarm12 = NewCheck("Alarm", axis12, AxisAlarm_CheckedChanged);
            this.AxisAlarm12.Tag = 12;
            GroupBox axis13 = NewAxisGroup("Axis 14", this.flowLayoutPanel3);
            this.AxisText13 = NewLabel("AxisText13", axis13);
            this.ADDRESS14 = NewLabel("ADDRESS14", axis13);
            this.AxisEnable13 = NewCheck("Enable", axis13, null);
            this.ServoOn13 = NewCheck("ServoOn", axis13, null);
            this.AlarmReset13 = NewCheck("AlarmReset", axis13, null);
            this.AxisAlarm13 = NewCheck("Alarm", axis13, AxisAlarm_CheckedChanged);
            this.AxisAlarm13.Tag = 13;
            GroupBox axis14 = NewAxisGroup("Axis 15", this.flowLayoutPanel3);
            this.AxisText14 = NewLabel("AxisText14", axis14);
            this.ADDRESS15 = NewLabel("ADDRESS15", axis14);
            this.AxisEnable14 = NewCheck("Enable", axis14, null);
            this.ServoOn14 = NewCheck("ServoOn", axis14, null);
            this.AlarmReset14 = NewCheck("AlarmReset", axis14, null);
            this.AxisAlarm14 = NewCheck("Alarm", axis14, AxisAlarm_CheckedChanged);
            this.AxisAlarm14.Tag = 14;
            GroupBox axis15 = NewAxisGroup("Axis 16", this.flowLayoutPanel3);
            this.AxisText15 = NewLabel("AxisText15", axis15);
            this.ADDRESS16 = NewLabel("ADDRESS16", axis15);
            this.AxisEnable15 = NewCheck("Enable", axis15, null);
            this.ServoOn15 = NewCheck("ServoOn", axis15, null);
            this.AlarmReset15 = NewCheck("AlarmReset", axis15, null);
            this.AxisAlarm15 = NewCheck("Alarm", axis15, AxisAlarm_CheckedChanged);
            this.AxisAlarm15.Tag = 15;
            GroupBox axis16 = NewAxisGroup("Axis 17", this.flowLayoutPanel4);
            this.AxisText16 = NewLabel("AxisText16", axis16);
            this.ADDRESS17 = NewLabel("ADDRESS17", axis16);
            this.AxisEnable16 = NewCheck("Enable", axis16, null);
            this.ServoOn16 = NewCheck("ServoOn", axis16, null);
            this.AlarmReset16 = NewCheck("AlarmReset", axis16, null);
            this.AxisAlarm16 = NewCheck("Alarm", axis16, AxisAlarm_CheckedChanged);
            this.AxisAlarm16.Tag = 16;
            GroupBox axis17 = NewAxisGroup("Axis 18", this.flowLayoutPanel4);
            this.AxisText17 = NewLabel("AxisText17", axis17);
            this.ADDRESS18 = NewLabel("ADDRESS18", axis17);
            this.AxisEnable17 = NewCheck("Enable", axis17, null);
            this.ServoOn17 = NewCheck("ServoOn", axis17, null);
            this.AlarmReset17 = NewCheck("AlarmReset", axis17, null);
            this.AxisAlarm17 = NewCheck("Alarm", axis17, AxisAlarm_CheckedChanged);
            this.AxisAlarm17.Tag = 17;
            GroupBox axis18 = NewAxisGroup("Axis 19", this.flowLayoutPanel4);
            this.AxisText18 = NewLabel("AxisText18", axis18);
            this.ADDRESS19 = NewLabel("ADDRESS19", axis18);
            this.AxisEnable18 = NewCheck("Enable", axis18, null);
            this.ServoOn18 = NewCheck("ServoOn", axis18, null);
            this.AlarmReset18 = NewCheck("AlarmReset", axis18, null);
            this.AxisAlarm18 = NewCheck("Alarm", axis18, AxisAlarm_CheckedChanged);
            this.AxisAlarm18.Tag = 18;
            GroupBox axis19 = NewAxisGroup("Axis 20", this.flowLayoutPanel4);
            this.AxisText19 = NewLabel("AxisText19", axis19);
            this.ADDRESS20 = NewLabel("ADDRESS20", axis19);
            this.AxisEnable19 = NewCheck("Enable", axis19, null);
            this.ServoOn19 = NewCheck("ServoOn", axis19, null);
            this.AlarmReset19 = NewCheck("AlarmReset", axis19, null);
            this.AxisAlarm19 = NewCheck("Alarm", axis19, AxisAlarm_CheckedChanged);
            this.AxisAlarm19.Tag = 19;
            GroupBox axis20 = NewAxisGroup("Axis 21", this.flowLayoutPanel4);
            this.AxisText20 = NewLabel("AxisText20", axis20);
            this.ADDRESS21 = NewLabel("ADDRESS21", axis20);
            this.AxisEnable20 = NewCheck("Enable", axis20, null);
            this.ServoOn20 = NewCheck("ServoOn", axis20, null);
            this.AlarmReset20 = NewCheck("AlarmReset", axis20, null);
            this.AxisAlarm20 = NewCheck("Alarm", axis20, AxisAlarm_CheckedChanged);
            this.AxisAlarm20.Tag = 20;
            GroupBox axis21 = NewAxisGroup("Axis 22", this.flowLayoutPanel4);
            this.AxisText21 = NewLabel("AxisText21", axis21);
            this.ADDRESS22 = NewLabel("ADDRESS22", axis21);
            this.AxisEnable21 = NewCheck("Enable", axis21, null);
            this.ServoOn21 = NewCheck("ServoOn", axis21, null);
            this.AlarmReset21 = NewCheck("AlarmReset", axis21, null);
            this.AxisAlarm21 = NewCheck("Alarm", axis21, AxisAlarm_CheckedChanged);
            this.AxisAlarm21.Tag = 21;
            GroupBox axis22 = NewAxisGroup("Axis 23", this.flowLayoutPanel4);
            this.AxisText22 = NewLabel("AxisText22", axis22);
            this.ADDRESS23 = NewLabel("ADDRESS23", axis22);
            this.AxisEnable22 = NewCheck("Enable", axis22, null);
            this.ServoOn22 = NewCheck("ServoOn", axis22, null);
            this.AlarmReset22 = NewCheck("AlarmReset", axis22, null);
            this.AxisAlarm22 = NewCheck("Alarm", axis22, AxisAlarm_CheckedChanged);
            this.AxisAlarm22.Tag = 22;
            GroupBox axis23 = NewAxisGroup("Axis 24", this.flowLayoutPanel4);
            this.AxisText23 = NewLabel("AxisText23", axis23);
            this.ADDRESS24 = NewLabel("ADDRESS24", axis23);
            this.AxisEnable23 = NewCheck("Enable", axis23, null);
            this.ServoOn23 = NewCheck("ServoOn", axis23, null);
            this.AlarmReset23 = NewCheck("AlarmReset", axis23, null);
            this.AxisAlarm23 = NewCheck("Alarm", axis23, AxisAlarm_CheckedChanged);
            this.AxisAlarm23.Tag = 23;
            this.flowLayoutPanel5 = NewPanel(this.tabPage5);
            this.lblTypeName = NewLabel("TypeName: ", this.flowLayoutPanel5);
            this.AVC = NewLabel("AVC", this.flowLayoutPanel5);
            this.CYCLE = NewLabel("CYCLE", this.flowLayoutPanel5);
            this.Comm = NewCheck("通讯", this.flowLayoutPanel5, null);
            this.communication = NewLabel("SN", this.flowLayoutPanel5);
            this.communication.Click += new EventHandler(this.ShowListSN);
            this.flowLayoutPanel5.SetFlowBreak(this.communication, true);
            this.HandWheelCounter = NewLabel("手轮计数: 0", this.flowLayoutPanel5);
            this.HandWheelCounter.MouseDown += new MouseEventHandler(this.HandWheelCounter_MouseDown);
            this.HandWheelCounter.Enter += new EventHandler(this.HandWheelCounter_Enter);
            this.HandWheelCounter.Leave += new EventHandler(this.HandWheelCounter_Leave);
            this.flowLayoutPanel11 = NewPanel(this.tabPage5);
            this.HW_NONE = NewRadio("NONE", 0, this.flowLayoutPanel11, HW_AxisNo_CheckedChanged);
            this.HW_X = NewRadio("X", 1, this.flowLayoutPanel11, HW_AxisNo_CheckedChanged);
            this.HW_Y = NewRadio("Y", 2, this.flowLayoutPanel11, HW_AxisNo_CheckedChanged);
            this.HW_Z = NewRadio("Z", 4, this.flowLayoutPanel11, HW_AxisNo_CheckedChanged);
            this.HW_4 = NewRadio("4", 8, this.flowLayoutPanel11, HW_AxisNo_CheckedChanged);
            this.flowLayoutPanel10 = NewPanel(this.tabPage5);
            this.HW_X1 = NewRadio("X1", 1, this.flowLayoutPanel10, HW_Ratio_CheckedChanged);
            this.HW_X10 = NewRadio("X10", 2, this.flowLayoutPanel10, HW_Ratio_CheckedChanged);
            this.HW_X100 = NewRadio("X100", 4, this.flowLayoutPanel10, HW_Ratio_CheckedChanged);
            this.flowLayoutPanel12 = NewPanel(this.tabPage5);
            this.ServoTypeWise = NewRadio("Wise", null, this.flowLayoutPanel12, ServoType_CheckedChanged);
            this.ServoTypeWise.TabIndex = (int)ServoType.SERVO_TYPE_WISE;
            this.ServoTypeYaskawa_7 = NewRadio("Yaskawa 7", null, this.flowLayoutPanel12, ServoType_CheckedChanged);
            this.ServoTypeYaskawa_7.TabIndex = (int)ServoType.SERVO_TYPE_YASKAWA_7;
            this.flowLayoutPanel6 = NewPanel(this.tabPage5);
            this.Parameters = new Button { Text = "Parameters", AutoSize = true };
            this.Parameters.Click += new EventHandler(this.Parameters_Click);
            this.servosButton = new Button { Text = "Servos", AutoSize = true };
            this.servosButton.Click += new EventHandler(this.ServosButton_Click);
            this.flowLayoutPanel6.Controls.Add(this.Parameters);
            this.flowLayoutPanel6.Controls.Add(this.servosButton);
            this.toolStripStatusLabel2 = new ToolStripStatusLabel("下行:");
            this.labelNumofDownMessage = new ToolStripStatusLabel("0");
            this.toolStripStatusLabel1 = new ToolStripStatusLabel("上行:");
            this.labelNumofUpMessage = new ToolStripStatusLabel("0");
            this.toolStripStatusLabel3 = new ToolStripStatusLabel("上行队列:");
            this.labelUpQueueLength = new ToolStripStatusLabel("0");
            this.toolStripStatusLabel4 = new ToolStripStatusLabel("脉冲队列:");
            this.labelPulseQueueLength = new ToolStripStatusLabel("0");
            this.toolStripStatusLabel5 = new ToolStripStatusLabel("丢失:");
            this.labelLosingMessage = new ToolStripStatusLabel("0");
            this.toolStripStatusLabelError = new ToolStripStatusLabel("");
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel2, this.labelNumofDownMessage, this.toolStripStatusLabel1, this.labelNumofUpMessage, this.toolStripStatusLabel3, this.labelUpQueueLength, this.toolStripStatusLabel4, this.labelPulseQueueLength, this.toolStripStatusLabel5, this.labelLosingMessage, this.toolStripStatusLabelError });
            this.tabControl1.TabPages.AddRange(new TabPage[] { this.tabPage1, this.tabPage2, this.tabPage3, this.tabPage4, this.tabPage5 });
            this.ClientSize = new Size(900, 560);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "FormLambda5M";
            this.Text = "Lambda仿真器";
            this.FormClosed += new FormClosedEventHandler(this.FormLambda5M_Close);
        }

        private static TabPage NewPage(string text)
        {
            return new TabPage(text) { AutoScroll = true };
        }

        private static FlowLayoutPanel NewPanel(Control parent)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            parent.Controls.Add(panel);
            panel.BringToFront();
            return panel;
        }

        private static GroupBox NewAxisGroup(string text, Control parent)
        {
            GroupBox group = new GroupBox { Text = text, Size = new Size(200, 190) };
            group.Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown });
            parent.Controls.Add(group);
            return group;
        }

        private static Control Content(Control parent)
        {
            return parent is GroupBox ? parent.Controls[0] : parent;
        }

        private static CheckBox NewCheck(string text, Control parent, EventHandler changed, bool visible = true)
        {
            CheckBox check = new CheckBox { Name = text, Text = text, AutoSize = true, Visible = visible };
            if (changed != null)
                check.CheckedChanged += changed;
            Content(parent).Controls.Add(check);
            return check;
        }

        private static Label NewLabel(string text, Control parent)
        {
            Label label = new Label { Name = text, Text = text, AutoSize = true };
            Content(parent).Controls.Add(label);
            return label;
        }

        private static RadioButton NewRadio(string text, object tag, Control parent, EventHandler changed)
        {
            RadioButton radio = new RadioButton { Text = text, Tag = tag, AutoSize = true };
            radio.CheckedChanged += changed;
            parent.Controls.Add(radio);
            return radio;
        }
    }
}
