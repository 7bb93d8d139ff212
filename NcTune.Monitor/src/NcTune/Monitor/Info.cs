/*
 * Per-axis row model for the monitor grid. The constructor takes an axis index, the shared option
 * list and the shared MonitorDelegate, and each getter reads a live value every time it is
 * accessed. Option0 and Option1 query PhoenixDelegate through an indexed DataCollector path.
 * Option2 and Option3 read items 2 and 3 of the monitor's axis. Values refresh only when a caller
 * raises PropertyChanged for them.
 */
namespace NcTune.Monitor
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;

	using GalaSoft.MvvmLight;

	using ICSharpCode.Core;

	using NcTune.Delegate;


	public class Info : ViewModelBase
	{
		List<SelectOption> options;
		private MonitorDelegate monitor;

		public Info(List<SelectOption> options, int index, MonitorDelegate monitor)
		{
			this.Index = index;
			this.Name = Axes.Instance[index].Name;
			this.options = options;
			this.monitor = monitor;
		}

		public int Index { get; set; }

		public bool IsEditable
		{
			get
			{
				// Editable only while no collection is running and the axis CommMode converts to
				// true.
				return !monitor.IsBusy && Convert.ToBoolean(Axes.Instance[Index].CommMode);
			}
		}

		public string Name { get; set; }

		public string Mon1
		{
			get
			{
				return ResourceService.GetString("NcTune.Monitor.FeedbackPosition");
			}
		}

		public string Mon2
		{
			get
			{
				return ResourceService.GetString("NcTune.Monitor.SendPosition");
			}
		}

		public List<SelectOption> Mon3
		{
			get
			{
				return options;
			}
		}

		public List<SelectOption> Mon4
		{
			get
			{
				return options;
			}
		}

		/// <summary>
		/// 255 matches the placeholder entry that the view model always puts first in the option
		/// list.
		/// </summary>
		public int OptionValue2 { get; set; } = 255;

		public int OptionValue3 { get; set; } = 255;

		public bool Flag { get; set; }

		/// <summary>
		/// Turns null into an empty string for Option2 and Option3.
		/// </summary>
		private string ToString(object data)
		{
			if (data == null)
			{
				return string.Empty;
			}
			return data.ToString();
		}

		public string Option0
		{
			get
			{
				// For example, Index 2 reads "#DataCollector[2].Option0", and a value of 1.5 shows
				// as "1.500".
				return PhoenixDelegate.Get<double>(string.Format("#DataCollector[{0}].Option0", this.Index), 0).ToString("F3");
			}
		}

		public string Option1
		{
			get
			{
				return PhoenixDelegate.Get<double>(string.Format("#DataCollector[{0}].Option1", this.Index), 0).ToString("F3");
			}
		}

		public string Option2
		{
			get
			{
				return ToString(this.monitor.Axes[this.Index].Items[2].Value);
			}
		}

		public string Option3
		{
			get
			{
				return ToString(this.monitor.Axes[this.Index].Items[3].Value);
			}
		}
	}
}
