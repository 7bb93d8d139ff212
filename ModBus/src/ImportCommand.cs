/*
 * A WPF command that reads a CSV of parameter rows chosen by the user and writes changed values to
 * the connected device, one register at a time. Each row is matched to the current device's
 * ParamInfos by RegAddr. Only rows whose CurValue text differs are written. A failed write marks
 * the whole import as failed, but the remaining rows are still processed.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using System.IO;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace ModBus
{
	public class ImportCommand : ICommand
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

			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Title = Localizer.LS("ModBus.UI.Import","导入");
			ofd.Filter = "*.csv|*.csv";
			if (ofd.ShowDialog() == true)
			{
				string fileName = ofd.FileName;
				if (File.Exists(fileName) == false)
				{
					return;
				}

				// The connection is checked only after a file is chosen; if the device is not
				// connected, nothing is read from the file.
				if (ModBusView.DeviceM.CurDevice.IsConnected == false)
				{
					Log.Information(string.Format(Localizer.LS("ModBus.UI.ConnectFail", "[{0}]{1}:变频器连接失败!"),
						                        ModBusView.DeviceM.CurDevice.DeviceNo, ModBusView.DeviceM.CurDevice.DeviceName));
					return;
				}

				bool importFailed = false;
				using (StreamReader sw = new StreamReader(fileName, System.Text.Encoding.Default, false))
				{
					int lineCount = 0;
					int header = 1;
					sw.Peek();
					while (sw.Peek() > 0)
					{
						lineCount++;
						string[] data = sw.ReadLine().Trim().Split(',');
						if (lineCount >= header + 1 && data.Length > 10)
						{
							ParamViewModel pvm = new ParamViewModel();
							pvm.RegAddr = data[0];
							pvm.ParamNo = data[1];
							pvm.Name = data[2];
							pvm.CurValue = data[3];
							pvm.DefaultV = data[4];
							pvm.MinV = data[5];
							pvm.MaxV = data[6];
							pvm.Unit = data[7];
							pvm.Attri = data[8];
							pvm.Multiple = data[9];
							pvm.Desc = data[10];

							// This is a linear search where the first matching RegAddr wins; if no
							// register matches, the row is dropped silently.
							int index = -1;
							for (int i = 0; i < ModBusView.DeviceM.CurDevice.ParamInfos.Count; i++)
							{
								if (ModBusView.DeviceM.CurDevice.ParamInfos[i].RegAddr == pvm.RegAddr)
								{
									index = i;
									break;
								}
							}
							if (index >= 0)
							{
								// The values are compared as text, so "1.0" against "1" counts as
								// a change and is written.
								if (string.Compare(ModBusView.DeviceM.CurDevice.ParamInfos[index].CurValue, pvm.CurValue) != 0)
								{
									//写入寄存器
									if (ModBusView.DeviceM.CurDevice.ModbusRtu.ExecuteFunction(ModBusView.DeviceM.CurDevice, FunctionCodeFlag.WriteSingleRegisters, pvm) == ErrorCodeFlag.SUCCESS)
									{
										// The in-memory value changes only after the device
										// confirms the write, so the list stays in step with the
										// device.
										ModBusView.DeviceM.CurDevice.ParamInfos[index].CurValue = pvm.CurValue;
									}
									else
									{
										importFailed = true;
									}
								}
							}
						}
					}
				}


				if (importFailed)
				{
					Log.Information(string.Format(Localizer.LS("ModBus.UI.ImportFail", "[{0}]{1}:导入失败!"),
						                       ModBusView.DeviceM.CurDevice.DeviceNo, ModBusView.DeviceM.CurDevice.DeviceName));
					return;
				}
				Log.Information(string.Format(Localizer.LS("ModBus.UI.ImportOk", "[{0}]{1}:导入成功."),
						                       ModBusView.DeviceM.CurDevice.DeviceNo, ModBusView.DeviceM.CurDevice.DeviceName));
			}
		}

		
	}
}
