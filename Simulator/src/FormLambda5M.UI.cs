/*
 * Mirrors the shared simulator state held in Program.lambda onto this form's WinForms controls,
 * and writes the user's edits back into it. UpdateUI refreshes outputs, axis counters, axis flags,
 * addresses and pipe statistics on every call. It loads inputs, alarms, hand-wheel settings and
 * servo type only when first_time is true; after that the CheckedChanged handlers below push
 * alarm, hand-wheel and servo-type changes back into Program.lambda. ControllerName decides which
 * extra controls are touched or shown: axes 16–23 for LDM3, follow I/O for LDNE-04, and extra X/Y
 * ports for LD21B and LD20B. The remaining handlers open the parameter and servo dialogs, list
 * serial numbers, drive the hand-wheel counter and record axis data when the form closes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Simulator
{
    public partial class FormLambda5M : Form
    {
        #region 对UI的直接操作
        /// <summary>
        /// Copies Program.lambda into the controls. It reads Axes[0] to Axes[15] unconditionally
        /// and Axes[16] to Axes[23] only for LDM3, so Axes must hold at least 16 entries, or 24
        /// under LDM3. When first_time is false, only the display-only values are rewritten.
        /// </summary>
        void UpdateUI(bool first_time)
        {
            // Y is indexed by OutPorts positions, so it must have at least OutPorts.Length check
            // boxes.
            for (int i = 0; i < Program.lambda.OutPorts.Length; i++)
            {
                Y[i].Checked = Program.lambda.OutPorts[i];
            }
            // Follow outputs exist only for LDNE-04. For other controllers FOut is never read
            // here, and VisualSpecialControl makes these boxes visible only for LDNE-04.
            if (Program.lambda.ControllerName == "LDNE-04")
            {
                for (int i = 0; i < Program.lambda.FollowOnOff.Length; i++)
                {
                    FOut[i].Checked = Program.lambda.FollowOnOff[i];
                }

            }
            // The first line shows the command pulse and the second the encoder pulse. "N0" rounds
            // to a whole number and adds group separators, so 1234567 shows as "1,234,567" under a
            // culture that uses commas.
            AxisText0.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[0].CommandPulse.ToString("N0"), Program.lambda.Axes[0].EncoderPulse.ToString("N0"));
            AxisText1.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[1].CommandPulse.ToString("N0"), Program.lambda.Axes[1].EncoderPulse.ToString("N0"));
            AxisText2.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[2].CommandPulse.ToString("N0"), Program.lambda.Axes[2].EncoderPulse.ToString("N0"));
            AxisText3.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[3].CommandPulse.ToString("N0"), Program.lambda.Axes[3].EncoderPulse.ToString("N0"));
            AxisText4.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[4].CommandPulse.ToString("N0"), Program.lambda.Axes[4].EncoderPulse.ToString("N0"));
            AxisText5.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[5].CommandPulse.ToString("N0"), Program.lambda.Axes[5].EncoderPulse.ToString("N0"));
            AxisText6.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[6].CommandPulse.ToString("N0"), Program.lambda.Axes[6].EncoderPulse.ToString("N0"));
            AxisText7.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[7].CommandPulse.ToString("N0"), Program.lambda.Axes[7].EncoderPulse.ToString("N0"));
            AxisText8.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[8].CommandPulse.ToString("N0"), Program.lambda.Axes[8].EncoderPulse.ToString("N0"));
            AxisText9.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[9].CommandPulse.ToString("N0"), Program.lambda.Axes[9].EncoderPulse.ToString("N0"));
            AxisText10.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[10].CommandPulse.ToString("N0"), Program.lambda.Axes[10].EncoderPulse.ToString("N0"));
            AxisText11.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[11].CommandPulse.ToString("N0"), Program.lambda.Axes[11].EncoderPulse.ToString("N0"));
            AxisText12.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[12].CommandPulse.ToString("N0"), Program.lambda.Axes[12].EncoderPulse.ToString("N0"));
            AxisText13.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[13].CommandPulse.ToString("N0"), Program.lambda.Axes[13].EncoderPulse.ToString("N0"));
            AxisText14.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[14].CommandPulse.ToString("N0"), Program.lambda.Axes[14].EncoderPulse.ToString("N0"));
            AxisText15.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[15].CommandPulse.ToString("N0"), Program.lambda.Axes[15].EncoderPulse.ToString("N0"));
            // Axes 16–23 are refreshed only for LDM3. Under any other controller these labels keep
            // whatever text they already had.
            if (Program.lambda.ControllerName == "LDM3")
            {
                AxisText16.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[16].CommandPulse.ToString("N0"), Program.lambda.Axes[16].EncoderPulse.ToString("N0"));
                AxisText17.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[17].CommandPulse.ToString("N0"), Program.lambda.Axes[17].EncoderPulse.ToString("N0"));
                AxisText18.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[18].CommandPulse.ToString("N0"), Program.lambda.Axes[18].EncoderPulse.ToString("N0"));
                AxisText19.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[19].CommandPulse.ToString("N0"), Program.lambda.Axes[19].EncoderPulse.ToString("N0"));
                AxisText20.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[20].CommandPulse.ToString("N0"), Program.lambda.Axes[20].EncoderPulse.ToString("N0"));
                AxisText21.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[21].CommandPulse.ToString("N0"), Program.lambda.Axes[21].EncoderPulse.ToString("N0"));
                AxisText22.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[22].CommandPulse.ToString("N0"), Program.lambda.Axes[22].EncoderPulse.ToString("N0"));
                AxisText23.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[23].CommandPulse.ToString("N0"), Program.lambda.Axes[23].EncoderPulse.ToString("N0"));
            }

            // Axis enable flags are rewritten on every refresh, so the simulator's value always
            // wins over the check box.
            AxisEnable0.Checked = Program.lambda.Axes[0].Enable;
            AxisEnable1.Checked = Program.lambda.Axes[1].Enable;
            AxisEnable2.Checked = Program.lambda.Axes[2].Enable;
            AxisEnable3.Checked = Program.lambda.Axes[3].Enable;
            AxisEnable4.Checked = Program.lambda.Axes[4].Enable;
            AxisEnable5.Checked = Program.lambda.Axes[5].Enable;
            AxisEnable6.Checked = Program.lambda.Axes[6].Enable;
            AxisEnable7.Checked = Program.lambda.Axes[7].Enable;
            AxisEnable8.Checked = Program.lambda.Axes[8].Enable;
            AxisEnable9.Checked = Program.lambda.Axes[9].Enable;
            AxisEnable10.Checked = Program.lambda.Axes[10].Enable;
            AxisEnable11.Checked = Program.lambda.Axes[11].Enable;
            AxisEnable12.Checked = Program.lambda.Axes[12].Enable;
            AxisEnable13.Checked = Program.lambda.Axes[13].Enable;
            AxisEnable14.Checked = Program.lambda.Axes[14].Enable;
            AxisEnable15.Checked = Program.lambda.Axes[15].Enable;

            if (Program.lambda.ControllerName == "LDM3")
            {
                AxisEnable16.Checked = Program.lambda.Axes[16].Enable;
                AxisEnable17.Checked = Program.lambda.Axes[17].Enable;
                AxisEnable18.Checked = Program.lambda.Axes[18].Enable;
                AxisEnable19.Checked = Program.lambda.Axes[19].Enable;
                AxisEnable20.Checked = Program.lambda.Axes[20].Enable;
                AxisEnable21.Checked = Program.lambda.Axes[21].Enable;
                AxisEnable22.Checked = Program.lambda.Axes[22].Enable;
                AxisEnable23.Checked = Program.lambda.Axes[23].Enable;
            }
            // Servo-on flags follow the same pattern: axes 0–15 always, axes 16–23 only under
            // LDM3.
            ServoOn0.Checked = Program.lambda.Axes[0].ServoOn;
            ServoOn1.Checked = Program.lambda.Axes[1].ServoOn;
            ServoOn2.Checked = Program.lambda.Axes[2].ServoOn;
            ServoOn3.Checked = Program.lambda.Axes[3].ServoOn;
            ServoOn4.Checked = Program.lambda.Axes[4].ServoOn;
            ServoOn5.Checked = Program.lambda.Axes[5].ServoOn;
            ServoOn6.Checked = Program.lambda.Axes[6].ServoOn;
            ServoOn7.Checked = Program.lambda.Axes[7].ServoOn;
            ServoOn8.Checked = Program.lambda.Axes[8].ServoOn;
            ServoOn9.Checked = Program.lambda.Axes[9].ServoOn;
            ServoOn10.Checked = Program.lambda.Axes[10].ServoOn;
            ServoOn11.Checked = Program.lambda.Axes[11].ServoOn;
            ServoOn12.Checked = Program.lambda.Axes[12].ServoOn;
            ServoOn13.Checked = Program.lambda.Axes[13].ServoOn;
            ServoOn14.Checked = Program.lambda.Axes[14].ServoOn;
            ServoOn15.Checked = Program.lambda.Axes[15].ServoOn;
            if (Program.lambda.ControllerName == "LDM3")
            {
                ServoOn16.Checked = Program.lambda.Axes[16].ServoOn;
                ServoOn17.Checked = Program.lambda.Axes[17].ServoOn;
                ServoOn18.Checked = Program.lambda.Axes[18].ServoOn;
                ServoOn19.Checked = Program.lambda.Axes[19].ServoOn;
                ServoOn20.Checked = Program.lambda.Axes[20].ServoOn;
                ServoOn21.Checked = Program.lambda.Axes[21].ServoOn;
                ServoOn22.Checked = Program.lambda.Axes[22].ServoOn;
                ServoOn23.Checked = Program.lambda.Axes[23].ServoOn;
            }

            // Alarm-reset flags are mirrored on every call. Alarm, by contrast, is loaded only on
            // the first call and is then driven by the user.
            AlarmReset0.Checked = Program.lambda.Axes[0].AlarmReset;
            AlarmReset1.Checked = Program.lambda.Axes[1].AlarmReset;
            AlarmReset2.Checked = Program.lambda.Axes[2].AlarmReset;
            AlarmReset3.Checked = Program.lambda.Axes[3].AlarmReset;
            AlarmReset4.Checked = Program.lambda.Axes[4].AlarmReset;
            AlarmReset5.Checked = Program.lambda.Axes[5].AlarmReset;
            AlarmReset6.Checked = Program.lambda.Axes[6].AlarmReset;
            AlarmReset7.Checked = Program.lambda.Axes[7].AlarmReset;
            AlarmReset8.Checked = Program.lambda.Axes[8].AlarmReset;
            AlarmReset9.Checked = Program.lambda.Axes[9].AlarmReset;
            AlarmReset10.Checked = Program.lambda.Axes[10].AlarmReset;
            AlarmReset11.Checked = Program.lambda.Axes[11].AlarmReset;
            AlarmReset12.Checked = Program.lambda.Axes[12].AlarmReset;
            AlarmReset13.Checked = Program.lambda.Axes[13].AlarmReset;
            AlarmReset14.Checked = Program.lambda.Axes[14].AlarmReset;
            AlarmReset15.Checked = Program.lambda.Axes[15].AlarmReset;
            if (Program.lambda.ControllerName == "LDM3")
            {
                AlarmReset16.Checked = Program.lambda.Axes[16].AlarmReset;
                AlarmReset17.Checked = Program.lambda.Axes[17].AlarmReset;
                AlarmReset18.Checked = Program.lambda.Axes[18].AlarmReset;
                AlarmReset19.Checked = Program.lambda.Axes[19].AlarmReset;
                AlarmReset20.Checked = Program.lambda.Axes[20].AlarmReset;
                AlarmReset21.Checked = Program.lambda.Axes[21].AlarmReset;
                AlarmReset22.Checked = Program.lambda.Axes[22].AlarmReset;
                AlarmReset23.Checked = Program.lambda.Axes[23].AlarmReset;
            }


            // Only the first AVC entry is shown. The cycle value gets a "us" suffix.
            AVC.Text = "AVC: " + Program.lambda.AVCs[0].ToString();
            CYCLE.Text = "CYCLE: " + Program.lambda.CYCLEs.ToString() + "us";
            // ID labels are 1-based while Axes is 0-based, so ID1 shows Axes[0]. "X2" gives at
            // least two uppercase hex digits, so an Address of 10 shows as "ID1: 0x0A".
            ADDRESS1.Text = "ID1: 0x" + Program.lambda.Axes[0].Address.ToString("X2");
            ADDRESS2.Text = "ID2: 0x" + Program.lambda.Axes[1].Address.ToString("X2");
            ADDRESS3.Text = "ID3: 0x" + Program.lambda.Axes[2].Address.ToString("X2");
            ADDRESS4.Text = "ID4: 0x" + Program.lambda.Axes[3].Address.ToString("X2");
            ADDRESS5.Text = "ID5: 0x" + Program.lambda.Axes[4].Address.ToString("X2");
            ADDRESS6.Text = "ID6: 0x" + Program.lambda.Axes[5].Address.ToString("X2");
            ADDRESS7.Text = "ID7: 0x" + Program.lambda.Axes[6].Address.ToString("X2");
            ADDRESS8.Text = "ID8: 0x" + Program.lambda.Axes[7].Address.ToString("X2");
            ADDRESS9.Text = "ID9: 0x" + Program.lambda.Axes[8].Address.ToString("X2");
            ADDRESS10.Text = "ID10: 0x" + Program.lambda.Axes[9].Address.ToString("X2");
            ADDRESS11.Text = "ID11: 0x" + Program.lambda.Axes[10].Address.ToString("X2");
            ADDRESS12.Text = "ID12: 0x" + Program.lambda.Axes[11].Address.ToString("X2");
            ADDRESS13.Text = "ID13: 0x" + Program.lambda.Axes[12].Address.ToString("X2");
            ADDRESS14.Text = "ID14: 0x" + Program.lambda.Axes[13].Address.ToString("X2");
            ADDRESS15.Text = "ID15: 0x" + Program.lambda.Axes[14].Address.ToString("X2");
            // Labels ID16 to ID24 (Axes[15] to Axes[23]) are updated only for LDM3, so under other
            // controllers Axes[15]'s address is not shown.
            if (Program.lambda.ControllerName == "LDM3")
            {
                ADDRESS16.Text = "ID16: 0x" + Program.lambda.Axes[15].Address.ToString("X2");
                ADDRESS17.Text = "ID17: 0x" + Program.lambda.Axes[16].Address.ToString("X2");
                ADDRESS18.Text = "ID18: 0x" + Program.lambda.Axes[17].Address.ToString("X2");
                ADDRESS19.Text = "ID19: 0x" + Program.lambda.Axes[18].Address.ToString("X2");
                ADDRESS20.Text = "ID20: 0x" + Program.lambda.Axes[19].Address.ToString("X2");
                ADDRESS21.Text = "ID21: 0x" + Program.lambda.Axes[20].Address.ToString("X2");
                ADDRESS22.Text = "ID22: 0x" + Program.lambda.Axes[21].Address.ToString("X2");
                ADDRESS23.Text = "ID23: 0x" + Program.lambda.Axes[22].Address.ToString("X2");
                ADDRESS24.Text = "ID24: 0x" + Program.lambda.Axes[23].Address.ToString("X2");
            }
            // The box is ticked only when both pipes exist and are connected. Each null test comes
            // before its IsConnected read, so short-circuit evaluation never dereferences a null
            // pipe.
            Comm.Checked = (Program.lambda.UpPort.m_WritePipe != null && Program.lambda.UpPort.m_WritePipe.IsConnected) && Program.lambda.UpPort.m_ReadPipe != null && Program.lambda.UpPort.m_ReadPipe.IsConnected;

            // The down label describes the read pipe. The prefix is "(连接)" when it is connected,
            // "(断开)" when it is disconnected and "(无效)" when it is null, followed by the grouped
            // count of messages read.
            labelNumofDownMessage.Text =
                ((Program.lambda.UpPort.m_ReadPipe != null) ? (Program.lambda.UpPort.m_ReadPipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ")
                + Program.lambda.UpPort.m_NumofReadMessage.ToString("N0");
            // The up label uses the same prefixes for the write pipe, followed by the count of
            // messages written.
            labelNumofUpMessage.Text = ((Program.lambda.UpPort.m_WritePipe != null) ? (Program.lambda.UpPort.m_WritePipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ")
                + Program.lambda.UpPort.m_NumofWrittenMessage.ToString("N0");
            // These three labels show the number of waiting up-messages, the pulse queue length
            // and the lost-message count, as plain numbers.
            labelUpQueueLength.Text = Program.lambda.UpPort.m_NumofWaittingMessage.ToString();
            labelPulseQueueLength.Text = Program.lambda.m_PulseQueue.Count.ToString();
            labelLosingMessage.Text = Program.lambda.NumofLosingMessage.ToString();
            // These values go into the controls only once. Afterwards the controls are the source:
            // the alarm, hand-wheel and servo-type handlers below write changes back into
            // Program.lambda.
            if (first_time)
            {
                // X must have at least InPorts.Length check boxes.
                for (int i = 0; i < Program.lambda.InPorts.Length; i++)
                {
                    X[i].Checked = Program.lambda.InPorts[i];
                }
                if (Program.lambda.ControllerName == "LDNE-04")
                {
                    for (int i = 0; i < Program.lambda.FollowStatu.Length; i++)
                    {
                        FIn[i].Checked = Program.lambda.FollowStatu[i];
                    }
                }
                // Per-axis alarms are seeded from the simulator. AxisAlarm_CheckedChanged writes
                // later clicks back, ignoring axes above 15 unless the controller is LDM3.
                AxisAlarm0.Checked = Program.lambda.Axes[0].Alarm;
                AxisAlarm1.Checked = Program.lambda.Axes[1].Alarm;
                AxisAlarm2.Checked = Program.lambda.Axes[2].Alarm;
                AxisAlarm3.Checked = Program.lambda.Axes[3].Alarm;
                AxisAlarm4.Checked = Program.lambda.Axes[4].Alarm;
                AxisAlarm5.Checked = Program.lambda.Axes[5].Alarm;
                AxisAlarm6.Checked = Program.lambda.Axes[6].Alarm;
                AxisAlarm7.Checked = Program.lambda.Axes[7].Alarm;
                AxisAlarm8.Checked = Program.lambda.Axes[8].Alarm;
                AxisAlarm9.Checked = Program.lambda.Axes[9].Alarm;
                AxisAlarm10.Checked = Program.lambda.Axes[10].Alarm;
                AxisAlarm11.Checked = Program.lambda.Axes[11].Alarm;
                AxisAlarm12.Checked = Program.lambda.Axes[12].Alarm;
                AxisAlarm13.Checked = Program.lambda.Axes[13].Alarm;
                AxisAlarm14.Checked = Program.lambda.Axes[14].Alarm;
                AxisAlarm15.Checked = Program.lambda.Axes[15].Alarm;
                if (Program.lambda.ControllerName == "LDM3")
                {
                    AxisAlarm16.Checked = Program.lambda.Axes[16].Alarm;
                    AxisAlarm17.Checked = Program.lambda.Axes[17].Alarm;
                    AxisAlarm18.Checked = Program.lambda.Axes[18].Alarm;
                    AxisAlarm19.Checked = Program.lambda.Axes[19].Alarm;
                    AxisAlarm20.Checked = Program.lambda.Axes[20].Alarm;
                    AxisAlarm21.Checked = Program.lambda.Axes[21].Alarm;
                    AxisAlarm22.Checked = Program.lambda.Axes[22].Alarm;
                    AxisAlarm23.Checked = Program.lambda.Axes[23].Alarm;
                }

                // AxisNo is matched against 0, 1, 2, 4 and 8, one radio button each. Any other
                // value leaves every axis radio button as it was.
                switch (Program.lambda.HandWheels[0].AxisNo)
                {
                    case 0:
                        HW_NONE.Checked = true;
                        break;
                    case 1:
                        HW_X.Checked = true;
                        break;
                    case 2:
                        HW_Y.Checked = true;
                        break;
                    case 4:
                        HW_Z.Checked = true;
                        break;
                    case 8:
                        HW_4.Checked = true;
                        break;
                }
                // A ratio of 0 or 1 selects X1, 2 selects X10 and 4 selects X100. Other values
                // select nothing.
                switch (Program.lambda.HandWheels[0].Ratio)
                {
                    case 0:
                    case 1:
                        HW_X1.Checked = true;
                        break;
                    case 2:
                        HW_X10.Checked = true;
                        break;
                    case 4:
                        HW_X100.Checked = true;
                        break;
                }
                // Only the Wise and Yaskawa 7 servo types are mapped. Any other ServoType leaves
                // both radio buttons unchanged.
                switch (Program.lambda.servoType)
                {
                    case ServoType.SERVO_TYPE_WISE:
                        ServoTypeWise.Checked = true;
                        break;
                    case ServoType.SERVO_TYPE_YASKAWA_7:
                        ServoTypeYaskawa_7.Checked = true;
                        break;
                }
            }
        }
        #endregion
        /// <summary>
        /// The check box's Tag holds the axis index. For controllers other than LDM3, indexes above
        /// 15 are ignored, so only axes 0–15 are written, which matches the axes UpdateUI shows.
        /// </summary>
        private void AxisAlarm_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            int i = Convert.ToInt32(cb.Tag);
            if (Program.lambda.ControllerName != "LDM3" && i > 15)
                return;
            Program.lambda.Axes[i].Alarm = cb.Checked;
            return;
        }
        /// <summary>
        /// Reads the checked radio button in flowLayoutPanel11 instead of using sender, because
        /// CheckedChanged fires both for the button being cleared and for the one being set.
        /// Hand-wheel mode is on exactly when the chosen AxisNo is not 0.
        /// </summary>
        private void HW_AxisNo_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = flowLayoutPanel11.Controls.OfType<RadioButton>().FirstOrDefault(b => b.Checked);
            Program.lambda.HandWheels[0].AxisNo = Convert.ToInt32(rb.Tag);
            Program.lambda.HandWheels[0].IsHandWheelMode = (Program.lambda.HandWheels[0].AxisNo != (0)) ? true : false;
        }
        /// <summary>
        /// Like the axis handler, this takes the Tag of whichever ratio button in flowLayoutPanel10
        /// is now checked and stores it as the hand-wheel ratio.
        /// </summary>
        private void HW_Ratio_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = flowLayoutPanel10.Controls.OfType<RadioButton>().FirstOrDefault(b => b.Checked);
            Program.lambda.HandWheels[0].Ratio = Convert.ToInt32(rb.Tag);
        }
        /// <summary>
        /// The wheel changes the counter only in hand-wheel mode. Each standard 120-unit notch adds
        /// 4 counts, so a Delta of 240 adds 8 and a Delta of -120 subtracts 4. Integer division
        /// drops partial deltas, so a Delta of 60 adds 0.
        /// </summary>
        private void HandWheelCounter_MouseWheel(object sender, MouseEventArgs e)
        {
            if (Program.lambda.HandWheels[0].IsHandWheelMode == true)
            {
                Program.lambda.HandWheels[0].Counter += (e.Delta / 120) * 4;
                HandWheelCounter.Text = "手轮计数: " + Program.lambda.HandWheels[0].Counter.ToString();
            }
        }
        /// <summary>
        /// Clicking focuses the counter so that WinForms routes later mouse-wheel events to it.
        /// </summary>
        private void HandWheelCounter_MouseDown(object sender, MouseEventArgs e)
        {
            HandWheelCounter.Focus();
        }
        /// <summary>
        /// A darker background shows that the counter has focus and will react to the wheel. Leave
        /// restores the normal colour.
        /// </summary>
        private void HandWheelCounter_Enter(object sender, EventArgs e)
        {
            HandWheelCounter.BackColor = SystemColors.ControlDark;
        }
        private void HandWheelCounter_Leave(object sender, EventArgs e)
        {
            HandWheelCounter.BackColor = SystemColors.Control;
        }
        /// <summary>
        /// Opens the parameter dialog modally on the live Axes collection. The call blocks until
        /// the dialog closes.
        /// </summary>
        private void Parameters_Click(object sender, EventArgs e)
        {
            ParameterBox pb = new ParameterBox(Program.lambda.Axes);
            pb.ShowDialog();
        }
        /// <summary>
        /// Opens the servo dialog modelessly. Each click creates a new, separate window.
        /// </summary>
        private void ServosButton_Click(object sender, EventArgs e)
        {
            CreateServoBox csb = new CreateServoBox();
            csb.Show();
        }
        /// <summary>
        /// Joins every entry of m_ListSN with a tab after each item, leaving a trailing tab. An
        /// empty list shows an empty message box.
        /// </summary>
        private void ShowListSN(object sender, EventArgs e)
        {
            string sn = string.Empty;
            foreach (var it in Program.lambda.m_ListSN)
            {
                sn += it.ToString() + "\t";
            }
            MessageBox.Show(sn);
        }
        /// <summary>
        /// When the form closes, axis information is handed to ProcessRecordAxeInfo.
        /// </summary>
        private void FormLambda5M_Close(object sender, EventArgs e)
        {
            Program.lambda.ProcessRecordAxeInfo();
        }
        /// <summary>
        /// Unlike the hand-wheel handlers, this uses the checked radio button's TabIndex, not its
        /// Tag, as the ServoType value. The TabIndex values of the buttons in flowLayoutPanel12
        /// must therefore equal the enum values.
        /// </summary>
        private void ServoType_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = flowLayoutPanel12.Controls.OfType<RadioButton>().FirstOrDefault(b => b.Checked);
            Program.lambda.servoType = (ServoType)Convert.ToInt32(rb.TabIndex);
        }
        /// <summary>
        /// Reveals the controls specific to a controller. It only sets Visible to true and never
        /// hides anything, so controls shown once stay visible.
        /// </summary>
        void VisualSpecialControl()
        {
            if (Program.lambda.ControllerName == "LDNE-04")
            {
                for (int i = 0; i < FIn.Length; i++)
                {
                    FIn[i].Visible = true;
                }
                for (int i = 0; i < FOut.Length; i++)
                {
                    FOut[i].Visible = true;
                }
            }
            else if (Program.lambda.ControllerName == "LD21B" || Program.lambda.ControllerName == "LD20B")
            {
                // For LD21B and LD20B, ten extra inputs X[28] to X[37] and ten extra outputs Y[8]
                // to Y[17] are shown. Both arrays must be long enough for these indexes.
                for (int i = 0; i < 10; i++)
                {
                    X[28 + i].Visible = true;
                }
                for (int i = 0; i < 10; i++)
                {
                    Y[8 + i].Visible = true;
                }
            }
        }
        /// <summary>
        /// Disposes the designer's components container only on an explicit dispose, then lets the
        /// base Form release the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
