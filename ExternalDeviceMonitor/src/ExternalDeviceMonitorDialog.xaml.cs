/*
 * Settings panel for an external device monitor. It fills combo boxes for the serial port, the
 * baud rate and eight channel selectors from the stored settings in
 * Phoenix.G.ExternalDeviceMonitor, and writes the user's channel choices back to both those
 * settings and ExternalDeviceManage.Instance. It also runs a two-click lower/upper calibration
 * whose state (isLowValueSet, showValueLow, sensorValueLow) is filled by the first click, used by
 * the second, and reset when the correction type changes. Port, baud rate and monitor-enable
 * changes only store the value and warn that a restart is needed. Unloading flags the settings for
 * saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using System.Runtime.InteropServices;
using System.Windows.Media;
using System.Windows.Interop;

namespace ExternalDeviceMonitor
{
    /// <summary>
    /// ExternalDeviceMonitorDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ExternalDeviceMonitorDialog : UserControl
    {
        /// <summary>
        /// Win32 SendMessage, used by CloseContainingWindow to deliver WM_CLOSE to the outermost
        /// native window.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Win32 message code for WM_CLOSE.
        /// </summary>
        private static uint WM_CLOSE = 16;

        /// <summary>
        /// Win32 GetParent, called repeatedly by CloseContainingWindow until it returns
        /// IntPtr.Zero, which marks the top of the window chain.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr GetParent(IntPtr hWnd);

        /// <summary>
        /// 串口名称
        /// </summary>
        List<string> serialComList = new List<string>()
        {
            Localizer.LS("UI.portNameCom1","COM1"),
            Localizer.LS("UI.portNameCom2","COM2"),
            Localizer.LS("UI.portNameCom3","COM3"),
            Localizer.LS("UI.portNameCom4","COM4"),
            Localizer.LS("UI.portNameCom5","COM5"),
            Localizer.LS("UI.portNameCom6","COM6"),
            Localizer.LS("UI.portNameCom7","COM7"),
            Localizer.LS("UI.portNameCom8","COM8")
        };

        /// <summary>
        /// 波特率
        /// </summary>
        List<int> boudRateList = new List<int>()
        {
             4800,
             9600,
             19200,
             38400
        };

        /// <summary>
        /// Shared by all eight channel combos. Index 0 means "not used" and index n+1 means channel
        /// n, so SelectedIndex = Passageway + 1 and Passageway = SelectedIndex - 1 throughout this
        /// class; for example, Passageway -1 shows index 0 and Passageway 2 shows index 3.
        /// </summary>
        List<string> passageWayList = new List<string>()
        {
            Localizer.LS("UI.portNamePassageWayN", "不使用"),
            Localizer.LS("UI.portNamePassageWay0", "通道0"),
            Localizer.LS("UI.portNamePassageWay1", "通道1"),
            Localizer.LS("UI.portNamePassageWay2", "通道2"),
            Localizer.LS("UI.portNamePassageWay3", "通道3"),
            Localizer.LS("UI.portNamePassageWay4", "通道4"),
            Localizer.LS("UI.portNamePassageWay5", "通道5"),
            Localizer.LS("UI.portNamePassageWay6", "通道6"),
            Localizer.LS("UI.portNamePassageWay7", "通道7")
        };

        /// <summary>
        /// 锁定下限的值
        /// </summary>
        private bool isLowValueSet = false;
        /// <summary>
        /// 输入窗口中下校正的数据
        /// </summary>
        private double showValueLow = 0;
        /// <summary>
        /// 传感器上下限的数据
        /// </summary>
        private double sensorValueLow = 0;
        
        public ExternalDeviceMonitorDialog()
        {
            InitializeComponent();

            ExternalDeviceManage.Initialize();

            // Port names come from the machine, not from the fixed COM list above. If the stored
            // PortName is absent, IndexOf gives -1 and the combo shows no selection.
            List<string> portNames = SerialPortHelper.GetPortNames().ToList();
            portCombo.ItemsSource = portNames;

            // With no ports found, SelectedIndex is left untouched rather than set to -1.
            if (portNames.Count > 0)
            {
                portCombo.SelectedIndex = portNames.IndexOf(Phoenix.G.ExternalDeviceMonitor.PortName);
            }

            rateCombo.ItemsSource = boudRateList;
            // A stored rate outside 4800/9600/19200/38400 makes IndexOf return -1, leaving the
            // rate combo with no selection.
            rateCombo.SelectedIndex = boudRateList.IndexOf(Phoenix.G.ExternalDeviceMonitor.BoudRate);

            combo0.ItemsSource = passageWayList;
            combo1.ItemsSource = passageWayList;
            combo2.ItemsSource = passageWayList;
            combo3.ItemsSource = passageWayList;
            combo4.ItemsSource = passageWayList;
            combo5.ItemsSource = passageWayList;
            combo6.ItemsSource = passageWayList;
            combo7.ItemsSource = passageWayList;

            // Each combo shows its entry's stored channel, shifted by one so that an unused entry
            // (-1) lands on the "not used" item.
            combo0.SelectedIndex = Phoenix.G.ExternalDeviceMonitor[0].Passageway + 1;
            combo1.SelectedIndex = Phoenix.G.ExternalDeviceMonitor[1].Passageway + 1;
            combo2.SelectedIndex = Phoenix.G.ExternalDeviceMonitor[2].Passageway + 1;
            combo3.SelectedIndex = Phoenix.G.ExternalDeviceMonitor[3].Passageway + 1;
            combo4.SelectedIndex = Phoenix.G.ExternalDeviceMonitor[4].Passageway + 1;
            combo5.SelectedIndex = Phoenix.G.ExternalDeviceMonitor[5].Passageway + 1;
            combo6.SelectedIndex = Phoenix.G.ExternalDeviceMonitor[6].Passageway + 1;
            combo7.SelectedIndex = Phoenix.G.ExternalDeviceMonitor[7].Passageway + 1;
        }

        /// <summary>
        /// 校正按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LimitCorrection_Click(object sender, RoutedEventArgs e)
        {
            // This index selects which of the ExternalDeviceMonitor entries is calibrated and
            // whose live SensorValue is read.
            int correctionTypeSelected = correctionTypeCombo.SelectedIndex;
            if (isLowValueSet)
            {
                // Text that is not a plain numeric value is ignored, and the click does nothing.
                double highShowValue;
                // Second click: the text box now holds the displayed value for the upper point.
                if (!double.TryParse(correctionTextBox.Text, out highShowValue))
                {
                    return;
                }
                // Both the displayed values and the sensor readings must differ between the two
                // points. Example: a lower point of display 0 at sensor 100 and an upper point of
                // display 50 at sensor 600 passes and calls CalcMeasureCoefficient(type, 0, 50,
                // 100, 600), while equal readings fall to the error branch.
                if (showValueLow != highShowValue && sensorValueLow != Phoenix.G.ExternalDeviceMonitor[correctionTypeSelected].SensorValue)
                {

                    ExternalDeviceManage.CalcMeasureCoefficient(correctionTypeSelected, showValueLow, highShowValue, sensorValueLow, Phoenix.G.ExternalDeviceMonitor[correctionTypeSelected].SensorValue);
                    // After success or error alike, the state returns to "lower limit" so the next
                    // click starts a new calibration. sensorValueLow is not cleared but is
                    // overwritten by the next first click.
                    correctionTextBox.Text = "0";
                    showValueLow = 0;
                    isLowValueSet = false;
                    correctionButton.Content = Localizer.LS("UI.LowerLimitCorrection","下限校正");
                    MessageBox.Show(Localizer.LS("UI.CorrectionSettingSuccess", "校正成功！"), "", MessageBoxButton.OK, MessageBoxImage.Warning);

                }
                else
                {
                    correctionTextBox.Text = "0";
                    showValueLow = 0;
                    isLowValueSet = false;
                    correctionButton.Content = Localizer.LS("UI.LowerLimitCorrection", "下限校正");
                    MessageBox.Show(Localizer.LS("UI.CorrectionSettingError", "校正错误，请选取正确的值并重新校正！"), "", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            else
            {
                // First click: TryParse writes straight into showValueLow. On failure it leaves 0
                // there and returns with isLowValueSet still false.
                if (!double.TryParse(correctionTextBox.Text, out showValueLow))
                {
                    return;
                }
                // The sensor reading is captured at the moment of the click and paired with the
                // typed lower value.
                sensorValueLow = Phoenix.G.ExternalDeviceMonitor[correctionTypeSelected].SensorValue;
                isLowValueSet = true;
                correctionButton.Content = Localizer.LS("UI.HighLimitCorrection", "上限校正");
            }
        }

        /// <summary>
        /// 选择项发生变化的回调事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips selections made from no previous selection, such as the first assignment in
            // the constructor. Only real changes from one item to another are handled.
            if (e.RemovedItems.Count > 0)
            {
                int item = -1;
                int pos = -1;
                // The sender's Name maps it to its entry index pos, and its selection maps to a
                // channel number item, where -1 means "not used".
                switch (((ComboBox)sender).Name)
                {
                    case "combo0":
                        pos = 0;
                        item = combo0.SelectedIndex - 1;
                        break;
                    case "combo1":
                        pos = 1;
                        item = combo1.SelectedIndex - 1;
                        break;
                    case "combo2":
                        pos = 2;
                        item = combo2.SelectedIndex - 1;
                        break;
                    case "combo3":
                        pos = 3;
                        item = combo3.SelectedIndex - 1;
                        break;
                    case "combo4":
                        pos = 4;
                        item = combo4.SelectedIndex - 1;
                        break;
                    case "combo5":
                        pos = 5;
                        item = combo5.SelectedIndex - 1;
                        break;
                    case "combo6":
                        pos = 6;
                        item = combo6.SelectedIndex - 1;
                        break;
                    case "combo7":
                        pos = 7;
                        item = combo7.SelectedIndex - 1;
                        break;
                    default:
                        break;
                }

                // "Not used" is never a conflict. Any other channel is accepted only if no other
                // entry's stored channel already equals it. Accepted values go to both the live
                // manager item and the stored settings.
                if (item == -1 || IsDuplicatedPassageWay(item, pos) == false)
                {
                    // 修改通讯参数
                    ExternalDeviceManage.Instance.ExternalDeviceDataItems[pos].Passageway = item;

                    Phoenix.G.ExternalDeviceMonitor[pos].Passageway = item;

                    return;
                }

                // The localization key gets the channel number appended, for example
                // "UI.PassageWayDuplicated3".
                MessageBox.Show(Localizer.LS("UI.PassageWayDuplicated" + item.ToString(),"通道" + item.ToString() + "已使用。"), "", MessageBoxButton.OK, MessageBoxImage.Error);
                ComboBox comboBox = (ComboBox)sender;
                // Reverts the combo to the stored channel. This raises SelectionChanged again,
                // which then rewrites the stored value.
                comboBox.SelectedIndex = Phoenix.G.ExternalDeviceMonitor[pos].Passageway + 1;
            }
        }

        /// <summary>
        /// 是否重复的通道
        /// </summary>
        /// <param name="passageWay"></param>
        /// <returns></returns>
        private bool IsDuplicatedPassageWay(int passageWay, int deviceType)
        {
            // Compares against the stored channels of all eight entries except deviceType, not
            // against the combos' current selections. Because -1 would match every other unused
            // entry, callers skip this check for "not used".
            for (int i = 0; i < 8; i++)
            {
                if (i != deviceType)
                {
                    if (passageWay == Phoenix.G.ExternalDeviceMonitor[i].Passageway)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 串口发生变化的回调事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PortCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The stored port is updated, and the restart warning shown, only when the new choice
            // differs. The constructor's initial selection of the stored port therefore shows no
            // warning.
            if (e.AddedItems[0].ToString() != Phoenix.G.ExternalDeviceMonitor.PortName)
            {
                Phoenix.G.ExternalDeviceMonitor.PortName = e.AddedItems[0].ToString();

                ShowRestartDialog();
            }
        }

        /// <summary>
        /// 校正选项发生变化的回调事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Correction_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changing the correction type abandons a half-finished calibration, so a lower point
            // taken for one type is never paired with an upper point of another.
            if (e.RemovedItems.Count > 0)
            {
                // 清空数据
                correctionTextBox.Text = "0";
                showValueLow = 0;
                isLowValueSet = false;
                correctionButton.Content = Localizer.LS("UI.LowerLimitCorrection", "下限校正");
            }
        }

        /// <summary>
        /// 波特率选项发生变化的回调事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RateCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                // rateCombo's items are boudRateList itself, so its SelectedIndex indexes that
                // list directly.
                Phoenix.G.ExternalDeviceMonitor.BoudRate = boudRateList[rateCombo.SelectedIndex];

                ShowRestartDialog();
            }
        }

        /// <summary>
        /// 输入框失去焦点的回调事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiUnitTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Pushes any edited values into the device manager when the text box loses focus.
            ExternalDeviceManage.Instance.Update();
        }

        /// <summary>
        /// CheckBox状态改变的回调事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_CheckChanged(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;

            // Acts only while the box has keyboard focus, so state set from code without the user
            // touching the box does not trigger an update or resize.
            if (checkBox.IsFocused)
            {
                ExternalDeviceManage.Instance.Update();

                // Runs after Update so that the monitor window is resized for the updated
                // settings.
                MonitorWindow.Resize();
            }
        }

        /// <summary>
        /// UsingMonitor状态改变的回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UsingMonitor_CheckChanged(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;

            // As in CheckBox_CheckChanged, only changes made while the box has focus show the
            // restart warning.
            if (checkBox.IsFocused)
            {
                ShowRestartDialog();
            }
        }

        /// <summary>
        /// 显示软件重启的消息窗口
        /// </summary>
        private void ShowRestartDialog()
        {
            MessageBox.Show(Localizer.LS("UI.RestartWarning", "重新启动软件后该参数的修改才有效，请重启软件！"), "", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Sets the Save flag on the global monitor settings and then on each of the eight
            // channel entries.
            Phoenix.G.ExternalDeviceMonitor.Save = true;

            // 通道设置
            for (int i = 0; i < 8; i++)
            {
                Phoenix.G.ExternalDeviceMonitor[i].Save = true;
            }
        }

        private void ScriptButton_Click(object sender, RoutedEventArgs e)
        {
            // CloseContainingWindow finds the window from this control itself, not from the Visual
            // it is handed.
            CloseContainingWindow(MonitorSettings);
        }

        private void CloseContainingWindow(Visual visual)
        {
            //deduce the containing (WPF) window handle
            var window = PresentationSource.FromVisual(this) as HwndSource;
            // The control has no HwndSource until it is shown inside a window. Before that there
            // is no handle to close, so an exception is thrown.
            if (window == null)
            {
                throw new Exception("Could not find Window handle");
            }
            var handle = window.Handle;

            //find the outter most window
            while (true)
            {
                // Climbs parent handles until GetParent returns zero. The last non-zero handle is
                // the outermost window, which may host this control through several nested native
                // windows.
                var parent = GetParent(handle);
                if (parent == IntPtr.Zero)
                {
                    break;
                }
                handle = parent;
            }

            //Close Window
            SendMessage(handle, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
