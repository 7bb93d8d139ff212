/*
 * Drives the monitor pad. It builds one Info per axis, all sharing one option list and one
 * MonitorDelegate, starts and stops data collection, and keeps bindings current. CollectStart
 * writes each flagged axis's four item options, then starts the monitor before the MonitorFile
 * collector. CollectStop and the window-closed handler stop the collector first, then the monitor.
 * The major timer's tick re-raises the live values, since their getters never notify by
 * themselves. Options come from MonitorOptions.xml beside the assembly, or from a built-in list if
 * reading that file throws.
 */
namespace NcTune.Monitor
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using System.Windows;
	using System.Windows.Input;
	using System.Windows.Threading;

	using GalaSoft.MvvmLight;
	using GalaSoft.MvvmLight.Command;
	using GalaSoft.MvvmLight.Messaging;

	using ICSharpCode.Core;
	using ICSharpCode.SharpDevelop;
	using ICSharpCode.SharpDevelop.Commands;
	using ICSharpCode.SharpDevelop.Gui;
	using ICSharpCode.SharpDevelop.NcAdapter;
	using ICSharpCode.SharpDevelop.Project;
	using ICSharpCode.SharpDevelop.Refactoring;

	using NcTune.Delegate;
	using NcTune.Properties;

	using Bravevia.Phoenix.Framework;
	using Runtime = Bravevia.Phoenix.Framework.Runtime;

	public class MonitorViewModel : ViewModelBase
	{
		private ICommand collectStartCommand;
		private ICommand collectStopCommand;
		private MonitorDelegate monitor;
		private MonitorFile collector;

		private const string cfgFile = "MonitorOptions.xml";

		public MonitorViewModel()
		{
			List<SelectOption> selectOptions = new List<SelectOption>();
			// The list is filled before the rows are built because every Info holds this same
			// instance.
			this.LoadOptionList(selectOptions);

			monitor = new MonitorDelegate();
			this.AxesInfo = new List<Info>();
			for (int index = 0; index < Axes.Instance.Length; index++)
			{
				var info = new Info(selectOptions, index, monitor);
				this.AxesInfo.Add(info);
			}

			collector = new MonitorFile(monitor);
			var timer = Runtime.Instance.Application.MajorTimer;
			timer.Tick += this.MajorTimer_Tick;
			SD.ResourceService.LanguageChanged += this.ResourceService_LanguageChanged;
			NcAdapter.NcTunesWindow.Closed -= this.NcTunesWindow_Closed;
			NcAdapter.NcTunesWindow.Closed += this.NcTunesWindow_Closed;
		}

		public string FilePath
		{
			get { return collector.FilePath; }
		}

		public bool IsCollectActive
		{
			get { return monitor.IsBusy; }
		}

		/// <summary>
		/// Hidden rather than Collapsed, so the element keeps its layout space while collection is
		/// idle.
		/// </summary>
		public Visibility IsVisit
		{
			get
			{
				return this.IsCollectActive ? Visibility.Visible : Visibility.Hidden;
			}
		}

		public int MaxCollectTime
		{
			get { return collector.MaxCollectTime; }
			set
			{
				collector.MaxCollectTime = value;
				RaisePropertyChanged("MaxCollectTime");
			}
		}

		public List<Info> AxesInfo { get; set; }

		public double ProgressValue
		{
			get { return collector.ProgressValue; }
		}
		
		public ICommand CollectStart
		{
			get
			{
				return collectStartCommand ?? (collectStartCommand = new RelayCommand(
					() =>
					{
						if (!IsCollectActive)
						{
							monitor.Reset();
							// The flags are indexed by axis index, so each Info.Index must be
							// below monitor.Axes.Length.
							var flag = new bool[monitor.Axes.Length];
							foreach (var info in AxesInfo)
							{
								flag[info.Index] = info.Flag;
								if (info.Flag)
								{
									// Items 0 and 1 get the fixed codes 161 and 160, while items 2
									// and 3 take the codes chosen for that axis (255 unless
									// changed).
									monitor.Axes[info.Index].Items[0].Option = 161;
									monitor.Axes[info.Index].Items[1].Option = 160;
									monitor.Axes[info.Index].Items[2].Option = info.OptionValue2;
									monitor.Axes[info.Index].Items[3].Option = info.OptionValue3;
								}
							}

							monitor.Start();
							collector.Start(flag);
						}
					},
					() =>
					{
						// Enabled only while idle; CollectStop uses the opposite condition.
						if (IsCollectActive)
						{
							return false;
						}
						return true;
					}));
			}
		}

		public ICommand CollectStop
		{
			get
			{
				return collectStopCommand ?? (collectStopCommand = new RelayCommand(
					() =>
					{
						if (IsCollectActive)
						{
							collector.Stop();
							monitor.Stop();
						}
					},
					() =>
					{
						if (!IsCollectActive)
						{
							return false;
						}
						return true;
					}));
			}
		}

		private Dictionary<int, double> WorkCoor
		{
			get
			{
				Dictionary<int, double> dict = new Dictionary<int, double>();
				var channels = ChannelManager.Channels;
				for (int index = 0; index < this.AxesInfo.Count; index++)
				{
					for (int channelIndex = 0; channelIndex < channels.Count; channelIndex++)
					{
						for (int axisIndex = 0; axisIndex < channels[channelIndex].Axes.Length; axisIndex++)
						{
							if (channels[channelIndex].Axes[axisIndex].Index == index)
							{
								var value = channels[channelIndex].WorkCoor.Current.WorkCoor[axisIndex];
								dict.Add(index, value);
							}
						}
					}
				}

				return dict;
			}
		}

		/// <summary>
		/// Each tick re-raises the per-axis live values and the collection status, so bindings read
		/// them again at the timer's rate.
		/// </summary>
		private void MajorTimer_Tick(object sender, EventArgs e)
		{
			foreach (var info in this.AxesInfo)
			{
				info.RaisePropertyChanged("Option0");
				info.RaisePropertyChanged("Option1");
				info.RaisePropertyChanged("Option2");
				info.RaisePropertyChanged("Option3");
			}

			RaisePropertyChanged("ProgressValue");
			RaisePropertyChanged("ButtonContent");
			RaisePropertyChanged("IsCollectActive");
			RaisePropertyChanged("IsVisit");
		}

		/// <summary>
		/// Stops in the same order as CollectStop, but without checking IsCollectActive first.
		/// </summary>
		private void NcTunesWindow_Closed(object sender, EventArgs e)
		{
			this.collector.Stop();
			this.monitor.Stop();
		}

		/// <summary>
		/// Option and Mon texts are resolved through ResourceService on every read, so raising
		/// PropertyChanged makes bindings fetch strings in the new language.
		/// </summary>
		private void ResourceService_LanguageChanged(object sender, EventArgs e)
		{
			foreach (var info in AxesInfo)
			{
				foreach (var option in info.Mon3)
				{
					option.RaisePropertyChanged("Option");
				}
				foreach (var option in info.Mon4)
				{
					option.RaisePropertyChanged("Option");
				}
				info.RaisePropertyChanged("Mon1");
				info.RaisePropertyChanged("Mon2");
				info.RaisePropertyChanged("Mon3");
				info.RaisePropertyChanged("Mon4");
				info.RaisePropertyChanged("OptionValue2");
				info.RaisePropertyChanged("OptionValue3");
			}
		}

		private void LoadOptionList(List<SelectOption> selectOptions)
		{
			selectOptions.Clear();
			// The placeholder with value 255 comes first on every path, matching Info's default
			// OptionValue2 and OptionValue3.
			selectOptions.Add(new SelectOption("NcTune.Monitor.SelectOption", 255));
			string file = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), cfgFile);
			try
			{
				DynamicXml root = new DynamicXml(file);
				// A root not named Options (case-insensitive), or one with no children, leaves
				// only the placeholder.
				if (string.Compare(root.LocalName, "Options", true) != 0)
				{
					return;
				}

				if (root.Items.Count == 0)
				{
					return;
				}

				foreach (DynamicXml item in root.Items)
				{
					int key;
					// A child becomes an entry only if it is named Option and has an integer Key
					// and a non-blank Name; for example, Key="3" yields an entry with value 3.
					if (string.Compare(item.LocalName, "Option", true) == 0
						&& int.TryParse(item.Attributes["Key"].ToString(), out key))
					{
						string name = item.Attributes["Name"];
						if (!string.IsNullOrWhiteSpace(name))
						{
							selectOptions.Add(new SelectOption(name, key));
						}
					}
				}
			}
			catch (System.Exception)
			{
				// Any exception from reading or parsing discards the entries already added and
				// substitutes the built-in list.
				selectOptions.Clear();

				// 采用默认配置
				selectOptions.Add(new SelectOption("NcTune.Monitor.SelectOption", 255));
				selectOptions.Add(new SelectOption("NcTune.Monitor.CommandPositionOfCommandCoor", 0));
				selectOptions.Add(new SelectOption("NcTune.Monitor.CommandPositionOfMachCoor", 1));
				selectOptions.Add(new SelectOption("NcTune.Monitor.PositionDifference", 2));
				selectOptions.Add(new SelectOption("NcTune.Monitor.FeedbackOfMachCoor", 3));
				selectOptions.Add(new SelectOption("NcTune.Monitor.LatchFeedbackOfMachCoor", 4));
				selectOptions.Add(new SelectOption("NcTune.Monitor.InnerCommandPositionOfCommandCoor", 5));
				selectOptions.Add(new SelectOption("NcTune.Monitor.TargetPositionOfCommandPosition", 6));
				selectOptions.Add(new SelectOption("NcTune.Monitor.FeedbackVelocity", 8));
				selectOptions.Add(new SelectOption("NcTune.Monitor.CommandVelocity", 9));
				selectOptions.Add(new SelectOption("NcTune.Monitor.TargetVelocity", 10));
				selectOptions.Add(new SelectOption("NcTune.Monitor.CommandMoment", 11));
				selectOptions.Add(new SelectOption("NcTune.Monitor.CustomizeItem1", 14));
				selectOptions.Add(new SelectOption("NcTune.Monitor.CustomizeItem2", 15));
			}
		}
	}
}
