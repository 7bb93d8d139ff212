/*
 * Handles a settings dialog for adding, renaming, removing, testing and disconnecting serial
 * Modbus devices. All state lives in the shared DeviceManager reached through ModBusView.DeviceM,
 * so the ModBusView constructor must have run before this window opens. Selecting a row in the
 * grid sets CurDevice, which the test, disconnect and rename handlers then act on. Adding or
 * deleting a device renumbers every entry so that DeviceNo matches its position in UsedDevices and
 * in the Devices slots. Loading and closing the window raise and clear the manager's IsEditing
 * flag.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Framework;

namespace ModBus
{
    /// <summary>
    /// ModBusSetting.xaml 的交互逻辑
    /// </summary>
    public partial class ModBusSetting : Window
    {
        public ModBusSetting()
        {
            InitializeComponent();
            // Binds the window to the same manager instance the main view uses, so edits here
            // change the live device list directly.
            this.DataContext = ModBusView.DeviceM;
            dgDevices.ItemsSource = ModBusView.DeviceM.UsedDevices;
            // Starts with the grid selection on the device already chosen in the main view.
            dgDevices.SelectedItem = ModBusView.DeviceM.CurDevice;
        }

        private void btnTestConnect_Click(object sender, RoutedEventArgs e)
        {
            // Returns without a status change when no device is chosen or it has no ModbusRtu
            // object.
            if (ModBusView.DeviceM.CurDevice == null || ModBusView.DeviceM.CurDevice.ModbusRtu == null) return;
            // The parameter table is read only after a successful connection test.
            if(ModBusView.DeviceM.CurDevice.ModbusRtu.TestConnect(ModBusView.DeviceM.CurDevice))
            {
                ModBusView.DeviceM.CurDevice.ModbusRtu.ReadParamInfo(ModBusView.DeviceM.CurDevice);
                // Localizer.LS takes a resource key and a fallback text, here the Chinese wording
                // for "normal".
                this.tbConnectState.Text = Localizer.LS("ModBus.UI.ConnectStateOK", "正常");
            }
            else
            { 
                this.tbConnectState.Text = Localizer.LS("ModBus.UI.ConnectStateFail", "失败"); 
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Saves the edited list and then reads it back, so the manager holds the settings as
            // stored.
            ModBusView.DeviceM.SaveDeviceSetting();
            ModBusView.DeviceM.ReadDeviceSetting();
            this.Close();
        }

        private void btAddDevice_Click(object sender, RoutedEventArgs e)
        {
            // Each required field is checked in on-screen order; the first empty one is logged as
            // a warning, focused, and stops the add.
            if(String.IsNullOrEmpty(this.cbDeviceName.Text))
            {
                Log.Warning(Localizer.LS("ModBus.UI.SelectDevice", "请先选择设备!"));
                this.cbDeviceName.Focus();
                return;
            }
            if(String.IsNullOrEmpty(this.cbPortName.Text))
            {
                Log.Warning(Localizer.LS("ModBus.UI.SelectPort", "请选择端口!"));
                this.cbPortName.Focus();
                return;
            }
            if (String.IsNullOrEmpty(this.cbBaudRate.Text))
            {
                Log.Warning(Localizer.LS("ModBus.UI.SelectBaudRate", "请选择波特率!"));
                this.cbBaudRate.Focus();
                return;
            }
            if (String.IsNullOrEmpty(this.cbDataBits.Text))
            {
                Log.Warning(Localizer.LS("ModBus.UI.SelectDataBits", "请选择数据位!"));
                this.cbDataBits.Focus();
                return;
            }
            if (String.IsNullOrEmpty(this.cbParity.Text))
            {
                Log.Warning(Localizer.LS("ModBus.UI.SelecParity", "请选择校验位!"));
                this.cbParity.Focus();
                return;
            }
            if (String.IsNullOrEmpty(this.cbStopBits.Text))
            {
                Log.Warning(Localizer.LS("ModBus.UI.SelecStopBits", "请选择停止位!"));
                this.cbStopBits.Focus();
                return;;
            }
            if (String.IsNullOrEmpty(this.tbSlaveAddress.Text))
            {
                Log.Warning(Localizer.LS("ModBus.UI.SelecSlaveAddress", "请选择从站地址!"));
                this.tbSlaveAddress.Focus();
                return;
            }
            // Rejects the add once the list is full: with MaxDeviceCount 8 the check fails when
            // Count is 8 or more, so at most 8 devices can be added here.
            if (ModBusView.DeviceM.UsedDevices.Count > ModBusView.DeviceM.MaxDeviceCount - 1)
            {
                Log.Warning(Localizer.LS("ModBus.UI.MaxDeviceCount", "不能超过最大设备数!"));
                return;
            }
            string Lang = Phoenix.G.Localizer.Lang;
            DeviceSettingViewModel setting = new DeviceSettingViewModel();
            byte addr = 0;
            // A slave address that does not fit in a byte or is not a number fails to parse.
            byte.TryParse(this.tbSlaveAddress.Text.Trim(), out addr);
            setting.SlaveAddress = addr;
            setting.PortName = this.cbPortName.Text.Trim();
            int baud = 9600;
            int.TryParse(this.cbBaudRate.Text.Trim(), out baud);
            setting.BaudRate = baud;
            setting.Parity = this.cbParity.Text.Trim();
            int databits = 8;
            int.TryParse(this.cbDataBits.Text.Trim(), out databits);
            setting.DataBits = databits;
            int stopbits = 2;
            int.TryParse(this.cbStopBits.Text.Trim(), out stopbits);
            setting.StopBits = stopbits;
            DeviceViewModel dev = new DeviceViewModel();
            // Uses the current count, which is the index the new device will take once appended.
            dev.DeviceNo = ModBusView.DeviceM.UsedDevices.Count;
            dev.DeviceName = this.cbDeviceName.Text.Trim();
            dev.CommMode = 1;
            dev.Enable = true;
            dev.DeviceSetting = setting;
            // When the device name has an entry in DeviceConfigs, its parameter and alarm file
            // paths are chosen by UI language: "zh-CN" takes ParamFile and AlarmFile, and any
            // other language, "en-US" included, takes the _Eng variants. ControlFile is copied
            // either way. Names with no entry leave all three paths unset.
            if (ModBusView.DeviceM.DeviceConfigs.Count > 0 && 
                ModBusView.DeviceM.DeviceConfigs.ContainsKey(dev.DeviceName))
            {
                switch (Lang)
                {
                    case "zh-CN":
                        {
                            dev.ParamFile = ModBusView.DeviceM.DeviceConfigs[dev.DeviceName].ParamFile;
                            dev.AlarmFile = ModBusView.DeviceM.DeviceConfigs[dev.DeviceName].AlarmFile;
                        } break;
                    case "en-US":
                    default:
                        {
                            dev.ParamFile = ModBusView.DeviceM.DeviceConfigs[dev.DeviceName].ParamFile_Eng;
                            dev.AlarmFile = ModBusView.DeviceM.DeviceConfigs[dev.DeviceName].AlarmFile_Eng;
                        }break;
                }
                dev.ControlFile = ModBusView.DeviceM.DeviceConfigs[dev.DeviceName].ControlFile;
            }
            // Init runs after the file paths are assigned, so it sees the chosen files.
            dev.Init();
            ModBusView.DeviceM.UsedDevices.Add(dev);
            // Renumbers the whole list and copies each entry into the matching Devices slot,
            // keeping DeviceNo equal to the list index.
            for (int i = 0; i < ModBusView.DeviceM.UsedDevices.Count; i++)
            {
                ModBusView.DeviceM.UsedDevices[i].DeviceNo = i;
                ModBusView.DeviceM.Devices[i] = ModBusView.DeviceM.UsedDevices[i];
            }
        }

        private void btDeleteDevice_Click(object sender, RoutedEventArgs e)
        {
            // Acts only when the grid selection points at an existing entry.
            if (this.dgDevices.SelectedIndex >= 0 && 
                ModBusView.DeviceM.UsedDevices.Count > 0 && 
                this.dgDevices.SelectedIndex < ModBusView.DeviceM.UsedDevices.Count)
            {
                ModBusView.DeviceM.UsedDevices.RemoveAt(this.dgDevices.SelectedIndex);
                // Example: with three devices, deleting index 1 leaves two. They are renumbered 0
                // and 1 and written to Devices[0] and Devices[1].
                for (int i = ModBusView.DeviceM.UsedDevices.Count - 1; i >= 0; i--)
                {
                    ModBusView.DeviceM.UsedDevices[i].DeviceNo = i;
                    ModBusView.DeviceM.Devices[i] = ModBusView.DeviceM.UsedDevices[i];
                }
                // Clears the slot that held the last device before the removal, Devices[2] in the
                // example, so no stale entry stays behind the list.
                ModBusView.DeviceM.Devices[ModBusView.DeviceM.UsedDevices.Count] = null;
                // Setting ItemsSource to null and back makes the grid rebuild its rows, so the new
                // DeviceNo values appear.
                this.dgDevices.ItemsSource = null;
                this.dgDevices.ItemsSource = ModBusView.DeviceM.UsedDevices;
            }
        }

        private void btnDisConnect_Click(object sender, RoutedEventArgs e)
        {
            if (ModBusView.DeviceM.CurDevice == null || ModBusView.DeviceM.CurDevice.ModbusRtu == null) return;
            ModBusView.DeviceM.CurDevice.ModbusRtu.DisConnect(ModBusView.DeviceM.CurDevice);
        }

        private void dgDevices_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.dgDevices.SelectedIndex >= 0 && 
                ModBusView.DeviceM.UsedDevices.Count > 0 && 
                this.dgDevices.SelectedIndex < ModBusView.DeviceM.UsedDevices.Count)
            {
                // Keeps CurDevice in step with the grid row that btSelect_Click, the connection
                // test and disconnect use.
                ModBusView.DeviceM.CurDevice = ModBusView.DeviceM.UsedDevices[this.dgDevices.SelectedIndex];
            }
        }

        /// <summary>
        /// Renames the selected device to the combo box text, then reloads its file paths by
        /// language in the same way as adding does. Init is run again and the grid is rebound to
        /// show the change.
        /// </summary>
        private void btSelect_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgDevices.SelectedIndex >= 0 &&
                ModBusView.DeviceM.UsedDevices.Count > 0 &&
                this.dgDevices.SelectedIndex < ModBusView.DeviceM.UsedDevices.Count)
            {
                // An empty name leaves the device unchanged.
                if (String.IsNullOrEmpty(this.cbDeviceName.Text)) return;
                ModBusView.DeviceM.CurDevice.DeviceName = this.cbDeviceName.Text;
                string Lang = Phoenix.G.Localizer.Lang;
                if (ModBusView.DeviceM.DeviceConfigs.Count > 0 &&
                    ModBusView.DeviceM.DeviceConfigs.ContainsKey(ModBusView.DeviceM.CurDevice.DeviceName))
                {
                    switch (Lang)
                    {
                        case "zh-CN":
                            {
                                ModBusView.DeviceM.CurDevice.ParamFile = ModBusView.DeviceM.DeviceConfigs[ModBusView.DeviceM.CurDevice.DeviceName].ParamFile;
                                ModBusView.DeviceM.CurDevice.AlarmFile = ModBusView.DeviceM.DeviceConfigs[ModBusView.DeviceM.CurDevice.DeviceName].AlarmFile;
                            } break;
                        case "en-US":
                        default:
                            {
                                ModBusView.DeviceM.CurDevice.ParamFile = ModBusView.DeviceM.DeviceConfigs[ModBusView.DeviceM.CurDevice.DeviceName].ParamFile_Eng;
                                ModBusView.DeviceM.CurDevice.AlarmFile = ModBusView.DeviceM.DeviceConfigs[ModBusView.DeviceM.CurDevice.DeviceName].AlarmFile_Eng;
                            } break;
                    }
                    ModBusView.DeviceM.CurDevice.ControlFile = ModBusView.DeviceM.DeviceConfigs[ModBusView.DeviceM.CurDevice.DeviceName].ControlFile;
                }
                ModBusView.DeviceM.CurDevice.Init();
                this.dgDevices.ItemsSource = null;
                this.dgDevices.ItemsSource = ModBusView.DeviceM.UsedDevices;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Set on load and cleared on close, so the flag is true only while this window is
            // open.
            DeviceManager.Instance.IsEditing = true;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            DeviceManager.Instance.IsEditing = false;
        }
    }
}
