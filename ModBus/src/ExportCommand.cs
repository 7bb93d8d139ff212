/*
 * A WPF command that saves the current device's parameters to a CSV file the user picks, then logs
 * whether the save succeeded.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using System.IO;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace ModBus
{
	public class ExportCommand : ICommand
	{
		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			if (parameter == null)
			{
				return false;
			}
			return true;
		}

		public void Execute(object parameter)
		{
			if (parameter == null)
			{
				return;
			}

			string DeviceType = (string)parameter;

			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Title = Localizer.LS("ModBus.UI.Export","导出");
			// The command parameter must be a string; its final path segment becomes the suggested
			// file name.
			sfd.FileName = Path.GetFileName(DeviceType);
			sfd.Filter = "*.csv|*.csv";
			// ShowDialog returns a nullable bool, so cancelling or closing the dialog skips the
			// save entirely.
			if (sfd.ShowDialog() == true)
			{
				if (ModBusView.DeviceM.CurDevice.SaveParam(sfd.FileName))
				{
					Log.Information(string.Format(Localizer.LS("ModBus.UI.ExportOk", "[{0}]{1}:导出成功."),
						                         ModBusView.DeviceM.CurDevice.DeviceNo, ModBusView.DeviceM.CurDevice.DeviceName));
				}
				else
				{
					Log.Warning(string.Format(Localizer.LS("ModBus.UI.ExportFail", "[{0}]{1}:导出失败！"),
							                         ModBusView.DeviceM.CurDevice.DeviceNo, ModBusView.DeviceM.CurDevice.DeviceName));
				}
				
			}
		}
	}
}
