/*
 * Rereads the current device's parameters over Modbus, doing nothing when the parameter is null or
 * the device has no ModbusRtu instance.
 */
using System;
using System.Windows;
using System.Windows.Input;
using WSMBS;

namespace ModBus
{
	public class RefreshCommand : ICommand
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
			if (parameter == null || ModBusView.DeviceM.CurDevice.ModbusRtu == null)
			{
				return;
			}
			
			ModBusView.DeviceM.CurDevice.ModbusRtu.ReadParamInfo(ModBusView.DeviceM.CurDevice);

		}
	}
}
