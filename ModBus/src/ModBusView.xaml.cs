/*
 * Shows the parameter grid for one device picked from a combo box, using the DeviceManager
 * singleton stored in the static DeviceM that the settings window also reads. Editing a cell first
 * records the old value. When the edit ends, non-numeric input or a change to a read-only
 * parameter is reverted, and a committed change to a writable parameter is queued in the device's
 * WriteControls. Switching devices rebinds the grid and re-reads the parameters if the device is
 * connected.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace ModBus
{
    /// <summary>
    /// ModBusView.xaml 的交互逻辑
    /// </summary>
    public partial class ModBusView : UserControl
    {
        /// <summary>
        /// Assigned in the constructor; ModBusSetting relies on it being set before it opens.
        /// </summary>
        public static DeviceManager DeviceM;
        private string oldValue = string.Empty;

        public ModBusView()
        {
            InitializeComponent();
            DeviceM = DeviceManager.Instance;
            this.DataContext = ModBusView.DeviceM;
            // With no devices the combo box and grid stay unbound and CurDevice is not set here.
            if (DeviceM.UsedDevices.Count < 1) return;
            this.cmbDeviceNames.ItemsSource = DeviceM.UsedDevices;
            if (DeviceM.UsedDevices.Count > 0 && this.cmbDeviceNames.SelectedIndex < DeviceM.UsedDevices.Count)
            {
                this.cmbDeviceNames.SelectedIndex = 0;
                DeviceM.CurDevice = DeviceM.UsedDevices[this.cmbDeviceNames.SelectedIndex];
            }
            this.dgParams.ItemsSource = DeviceM.CurDevice.ParamInfos;
        }

        private void dgParams_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                string inputValue = ((e.EditingElement as TextBox).Text);
                // Parsed only to validate the input: a non-numeric entry throws, and the catch
                // puts oldValue back.
                float.Parse(inputValue);
                DeviceM.CurDevice.CurParam = this.dgParams.SelectedItem as ParamViewModel;

                // Only Attri "0" accepts writes; any other value reverts a changed entry and logs
                // it as read-only.
                if (DeviceM.CurDevice.CurParam.Attri != "0" && String.Compare(inputValue, oldValue) != 0)
                {
                    (e.EditingElement as TextBox).Text = oldValue;
                    Log.Warning(String.Format(Localizer.LS("ModBus.UI.ReadOnly", "[{0}]{1}:只读."), DeviceM.CurDevice.DeviceNo, DeviceM.CurDevice.DeviceName));
                    return;
                }
                else if (e.EditAction == DataGridEditAction.Commit && String.Compare(inputValue, oldValue) != 0 && DeviceM.CurDevice.CurParam.Attri == "0")
                {
                    // PreValue keeps the text from before the edit, and the parameter is added to
                    // WriteControls.
                    DeviceM.CurDevice.CurParam.PreValue = oldValue;
                    DeviceM.CurDevice.CurParam.CurValue = inputValue;
                    DeviceM.CurDevice.WriteControls.Add(DeviceM.CurDevice.CurParam);
                }
            }
            catch
            {
                (e.EditingElement as TextBox).Text = oldValue;
            }
        }

        private void dgParams_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Saves the value before editing so that CellEditEnding can detect a change and revert
            // to it.
            oldValue = (this.dgParams.SelectedItem as ParamViewModel).CurValue.ToString();
        }

        private void cmbDeviceNames_DropDownClosed(object sender, EventArgs e)
        {
            if (DeviceM.UsedDevices.Count > 0 && 
                cmbDeviceNames.SelectedIndex > -1 && 
                cmbDeviceNames.SelectedIndex < DeviceM.UsedDevices.Count)
            {
                DeviceM.CurDevice = DeviceM.UsedDevices[cmbDeviceNames.SelectedIndex];
                this.dgParams.ItemsSource = DeviceM.CurDevice.ParamInfos;
                // Parameters are re-read only for a connected device; otherwise the grid shows the
                // values it already holds.
                if (DeviceM.CurDevice.IsConnected)
                {
                    DeviceM.CurDevice.ModbusRtu.ReadParamInfo(DeviceM.CurDevice);
                }
            }
        }
    }
}
