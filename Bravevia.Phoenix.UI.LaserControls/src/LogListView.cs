/*
 * Log list that shows log entries whose Flag is one of the comma-separated DefaultType values,
 * excluding the DefaultSource values. On initialization it parses both lists, builds the view
 * filter, loads the newest rows from the Log table and binds ItemsSource to the default collection
 * view. New entries arrive through Log.LogItemCallBack, are marshalled to the UI dispatcher and
 * inserted at the top, and the list is trimmed when it grows too large. Unloading drops the
 * subscription and the next load reloads from the database. Double-clicking a row opens a modal
 * detail window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Controls;
using Bravevia.Phoenix.UI.Interactions;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Documents;

namespace Bravevia.Phoenix.UI.LaserControls
{
	/// <summary>
	/// 自定义日志ListView，实现分类筛选及双击查看详细信息
	/// </summary>
	public class LogListView : ListView
	{
		/// <summary>
		/// LogLimit caps the initial query and the size the list is trimmed back to. OverflowLimit
		/// lets it grow to 2400 before trimming, so rows are removed in batches rather than on
		/// every insert.
		/// </summary>
		private const int LogLimit = 2000;//日志限额
		private const int OverflowLimit = 400;//溢出限额
		/// <summary>
		/// 日志源属性
		/// </summary>
		public static readonly DependencyProperty DefaultSourceProperty =
			DependencyProperty.Register("DefaultSource", typeof(string), typeof(LogListView));
		/// <summary>
		/// 日志类别属性
		/// </summary>
		public static readonly DependencyProperty DefaultTypeProperty =
			DependencyProperty.Register("DefaultType", typeof(string), typeof(LogListView));
		public static readonly DependencyProperty LogWindowStyleProperty =
			DependencyProperty.Register("LogWindowStyle", typeof(Style), typeof(LogListView), new UIPropertyMetadata(null));


		/// <summary>
		/// 从日志库中自动加载出来的日志
		/// </summary>
		private List<LogElement> LogCollection { get; set; }
		/// <summary>
		/// 日志源
		/// </summary>
		public string DefaultSource
		{
			get { return (string)GetValue(DefaultSourceProperty); }
			set { SetValue(DefaultSourceProperty, value); }
		}
		/// <summary>
		/// 日志类别
		/// </summary>
		public string DefaultType
		{
			get { return (string)GetValue(DefaultTypeProperty); }
			set { SetValue(DefaultTypeProperty, value); }
		}
		/// <summary>
		/// 日志详情弹窗的样式
		/// </summary>
		public Style LogWindowStyle
		{
			get { return (Style)GetValue(LogWindowStyleProperty); }
			set { SetValue(LogWindowStyleProperty, value); }
		}
		/// <summary>
		/// 筛选过滤器
		/// </summary>
		private Predicate<object> ViewFilter { get; set; }
		/// <summary>
		/// 用于显示的日志类别集合
		/// </summary>
		private Collection<string> DisplaydTypes { get; set; }
		/// <summary>
		/// 需排除的日志源集合
		/// </summary>
		private Collection<string> DisplaydSource { get; set; }
		/// <summary>
		/// 默认加载出来的日志类别集合
		/// </summary>
		private Collection<string> disfaultCollection { get; set; }
		/// <summary>
		/// 视图手柄
		/// </summary>
		private ICollectionView view;
		/// <summary>
		/// 视图域词典
		/// </summary>
		Dictionary<string, ViewScope> scopeDictionary = new Dictionary<string, ViewScope>();

		public LogListView()
		{
			DisplaydTypes = new Collection<string>();
			DisplaydSource = new Collection<string>();
			LogCollection = new List<LogElement>();
			disfaultCollection = new Collection<string>();
		}
		/// <summary>
		/// 执行绑定操作
		/// </summary>
		private void DoBinding()
		{
			// LogCollection is a plain List, which raises no change notifications, so every change
			// to it must be followed by Refresh for the view to show it.
			view = CollectionViewSource.GetDefaultView(LogCollection);
			view.Filter = ViewFilter;
			Binding binding = new Binding();
			binding.Source = view;
			BindingOperations.SetBinding(this, ItemsControl.ItemsSourceProperty, binding);
		}
		protected override void OnInitialized(EventArgs e)
		{
			base.OnInitialized(e);

			if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
			{
				return;//设计模式下
			}

			// With no DefaultType there is no filter, subscription, loading or binding, so the
			// list stays empty.
			if (DefaultType == null)//未配置源
			{
				return;
			}

			// For example, "Error, Warning" yields "Error" and "Warning". The same values go into
			// disfaultCollection, which AddLog checks.
			string[] types = DefaultType.Split(',');
			foreach (string type in types)
			{
				string str = type.Trim();
				DisplaydTypes.Add(str);
				disfaultCollection.Add(str);
			}
			// DefaultSource is optional; without it no source is excluded.
			string[] Sources = DefaultSource != null ? DefaultSource.Split(',') : new string[0];
			foreach (string Source in Sources)
			{
				string str = Source.Trim();
				DisplaydSource.Add(str);
			}
			// Keeps only LogElement rows that are not history logs and whose Flag is a displayed
			// type.
			ViewFilter = item =>
			{
				LogElement element = item as LogElement;
				if (element == null)
				{
					return false;
				}
				if (element.IsHistoryLog)//过滤偶尔从数据库中读取的历史日志
				{
					return false;
				}
				if (DisplaydTypes.Contains(element.Flag))//过滤内容
				{
					return true;
				}
				else
				{
					return false;
				}
			};

			// Removing before adding keeps a single subscription, even if initialization runs
			// again.
			Log.LogItemCallBack -= CaseLog;
			Log.LogItemCallBack += CaseLog;//确保只有单个响应
			Loaded -= OnLoadedSubscribe;
			Loaded += OnLoadedSubscribe;
			Unloaded -= OnUnloadedUnsubscribe;
			Unloaded += OnUnloadedUnsubscribe;

			// The list is filled before DoBinding, so the view is created over the loaded rows.
			IniteLogCollection();
			DoBinding();
		}
		/// <summary>
		/// 初始化日志集合
		/// </summary>
		private void IniteLogCollection()
		{
			// Types are joined with "or", and single quotes are doubled for SQL literals. Types A
			// and B give "Flag = 'A'or Flag = 'B'".
			string sql = string.Empty;
			foreach (string type in DisplaydTypes)
			{
				if (string.IsNullOrWhiteSpace(sql))
				{
					sql += "Flag = '" + type.Replace("'", "''") + "'";
				}
				else
				{
					sql += "or Flag = '" + type.Replace("'", "''") + "'";
				}
			}
			// Source exclusions are joined with "and". If there are none, "1 = 1" is used, so the
			// clause matches every row.
			string srcsql = string.Empty;
			foreach (string type in DisplaydSource)
			{
				if (string.IsNullOrWhiteSpace(srcsql))
				{
					srcsql += "Source <> '" + type.Replace("'", "''") + "'";
				}
				else
				{
					srcsql += " and Source <> '" + type.Replace("'", "''") + "'";
				}
			}
			IEnumerable<LogItem> items = Log.Query(string.Format(
				"select * from Log where ({0}) and ({1}) order by ID desc limit {2} ",
				sql, string.IsNullOrEmpty(srcsql) ? "1 = 1" : srcsql, LogLimit));

			foreach (LogItem item in items)
			{
				// Rows come newest first by ID, so the first history row ends the load. Neither it
				// nor any older row is added.
				if (item.IsHistory)//碰到历史记录就算到头，因为是降序的
				{
					return;
				}
				LogCollection.Add(new LogElement(item));
			}
		}

		private bool wasUnloaded;

		private void OnLoadedSubscribe(object sender, RoutedEventArgs e)
		{
			Log.LogItemCallBack -= CaseLog;
			Log.LogItemCallBack += CaseLog;
			// Entries logged while unloaded were not received, so the list is rebuilt from the
			// database.
			if (wasUnloaded)
			{
				// Entries written while unloaded were not received, so the list is read again.
				wasUnloaded = false;
				LogCollection.Clear();
				IniteLogCollection();
				Refresh();
			}
		}

		private void OnUnloadedUnsubscribe(object sender, RoutedEventArgs e)
		{
			Log.LogItemCallBack -= CaseLog;
			wasUnloaded = true;
		}

		private void CaseLog(LogItem item)
		{
			// BeginInvoke queues AddLog on the application dispatcher, so the list and view are
			// changed on the UI thread whatever thread calls back.
			Application.Current.Dispatcher.BeginInvoke(new SendOrPostCallback(AddLog), new object[] { item });//UI显示
		}
		private void AddLog(object item)
		{
			LogItem logItem = (LogItem)item;//强制转换类型
			// Live entries are accepted by the configured types, then empty text and excluded
			// sources are dropped, matching the query's conditions.
			if (!disfaultCollection.Contains(logItem.Flag))//未勾选分类
			{
				return;
			}
			if (string.IsNullOrWhiteSpace(logItem.Text))//排除空信息
			{
				return;
			}
			if (DisplaydSource.Contains(logItem.Source))//排除源信息
			{
				return;
			}
			// Inserting at index 0 keeps newest-first order, the same as the initial query.
			LogCollection.Insert(0, new LogElement(logItem));
			// For example, at 2401 entries the loop removes index 2000 until 2000 remain, dropping
			// the 401 oldest.
			if (LogCollection.Count > LogLimit + OverflowLimit)//越界限溢出
			{
				while (LogCollection.Count > LogLimit)//精简到限额
				{
					LogCollection.RemoveAt(LogLimit);
				}
			}
			Refresh();//过一遍过滤器
		}

		protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			if (ItemContainerGenerator == null)
			{
				return;
			}
			// The detail window opens only if the pointer is over the selected row's container, so
			// double-clicking empty space does nothing.
			UIElement item = ItemContainerGenerator.ContainerFromItem(SelectedItem) as UIElement;
			if (item != null && item.IsMouseOver)
			{
				ShowDetail();
			}
		}
		/// <summary>
		/// 显示详情
		/// </summary>
		private void ShowDetail()
		{
			object selectedItem = SelectedItem;
			if (selectedItem == null)
			{
				return;
			}
			LogElement element = selectedItem as LogElement;
			if (element == null)
			{
				return;
			}
			Window activeWindow = Window.GetWindow(this);
			LogListDetail detail = new LogListDetail();
			if (activeWindow != null)
			{
				// Owning the dialog by the hosting window keeps it tied to that window while it is
				// shown modally.
				detail.Owner = activeWindow;
			}
			if (LogWindowStyle != null)
			{
				detail.Style = LogWindowStyle;
			}
			else
			{
				// Without LogWindowStyle, only a light grey background is applied.
				detail.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFF0F0F0"));//默认颜色
			}
			detail.Icon = Application.Current.MainWindow.Icon;
			detail.txtTime.Text = element.CreateTime;
			detail.txtFlag.Text = element.Flag;
			detail.txtType.Text = element.Type.ToString();
			detail.txtContent.Text = element.Text;
			detail.txtSource.Text = element.Source;
			detail.ShowDialog();
		}

		private void Refresh()
		{
			// view is created in DoBinding. This is reached only through handlers that
			// OnInitialized subscribes after binding.
			view.Refresh();
		}
	}
}
