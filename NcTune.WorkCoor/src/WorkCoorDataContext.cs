/*
 * Backs a work-coordinate offset page. A view model keeps one data context per channel and swaps
 * to the cached or newly built context whenever the channel manager reports a new current channel.
 * Each context reads the channel's WorkCoor object and builds two lists of rows: a single
 * public-offset row and one row per coordinate system in WorkCoor.Coors. In every row, axis names
 * map to ParameterContext objects created from formatted parameter paths. Timer ticks and
 * coordinate-type events raise property changes so bindings refresh, and a grid-edit hook checks
 * each parameter's condition before an edit proceeds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using ICSharpCode.Core;
using System.Windows.Controls;
using System.Windows.Input;

using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;

namespace NcTune
{
	#region 模型
	
	// 工件坐标视图模型
	public class WorkCoorViewModel : INotifyPropertyChanged
	{
		/// 通道偏置数据字典
		Dictionary<Channel, WorkCoorDataContext> dataContexts;
		
		#region INotifyPropertyChanged 成员
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		public void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		#endregion
		
		
		public WorkCoorViewModel()
		{
			// Caches contexts by channel, so switching back to a channel reuses its lists and
			// event subscriptions instead of building new ones.
			dataContexts = new Dictionary<Channel, WorkCoorDataContext>();
			
			Delegate.ChannelManager.CurrentChannelChanged += ChannelManager_ChannelChangedEventHandler;			
			
			// With no current channel, the constructor logs and returns early, leaving the
			// context's fields and lists null; that context is not cached.
			this.DataContext = new WorkCoorDataContext(Delegate.ChannelManager.CurrentChannel);
			if (Delegate.ChannelManager.CurrentChannel != null)
			{
				dataContexts.Add(Delegate.ChannelManager.CurrentChannel, this.DataContext);
			}
		}
		
		void ChannelManager_ChannelChangedEventHandler(object o, Delegate.ChannelChangedEventArgs e)
		{
			Channel newChannel = e.NewChannel;
			
			if (dataContexts.ContainsKey(newChannel))
			{
				this.DataContext = dataContexts[newChannel];
			}
			else
			{
				var dataContext = new WorkCoorDataContext(newChannel);
				dataContexts.Add(newChannel, dataContext);
				this.DataContext = dataContext;
			}
			
			// DataContext is a plain auto-property, so this explicit notification is what lets
			// bindings pick up the switched context.
			this.OnPropertyChanged("DataContext");
		}
		
		/// <summary>
		/// 数据上下文相应于当前通道
		/// </summary>
		public WorkCoorDataContext DataContext { get; set; }
	}
	
	#region 数据上下文类
	
	/// <summary>
	/// 工件坐标页面数据上下文类
	/// </summary>
	public class WorkCoorDataContext : INotifyPropertyChanged
	{
	#region 私有字段
		
		internal Channel channel;
		private WorkCoor coor;
		string conditionTag;
		
		#endregion
		
	#region 构造函数

		// 构造函数
		public WorkCoorDataContext(Channel channel)
		{
			if (channel == null)
			{
				Log.Warning("当前通道为空！");
				return;
			}
			
			// Gives a tag such as "C_0" for channel index 0; OnBeginningEdit hands it to each
			// ParameterContext before checking its condition.
			this.conditionTag = "C_" + channel.Index.ToString();
			this.channel = channel;
			// The channel must expose a WorkCoor under the "WorkCoor" key; otherwise the as-cast
			// yields null and the subscription below throws NullReferenceException.
			this.coor = channel["WorkCoor"] as WorkCoor;
			
			coor.WorkCoorTypeChanged += new EventHandler<WorkCoorTypeEventArgs>(coor_WorkCoorTypeChanged);
			// Channel state changes raise no event here, so each tick of the application-wide
			// major timer re-raises CanChangeWorkCoorType instead.
			Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.Tick += new EventHandler(MajorTimer_Tick);
			
			// Both list builders and the OffsetEntity constructor read channel and coor, so the
			// lists must be built after those fields are set.
			this.PublicOffsetList = CreatePublicOffsetList();
			
			this.WorkCoorOffsetList = CreateWorkCoorOffsetList();
		}
		
		#endregion
		
#region 公共属性
		
		public bool CanChangeWorkCoorType
		{
			get
			{
				// The active coordinate system can be switched only while the channel is in the
				// Idle state.
				return this.channel.State == ChannelState.Idle;
			}
		}
		
		public string WorkCoorType
		{
			get
			{
				return this.coor.WorkCoorType;
			}
			set
			{
				this.coor.WorkCoorType = value;
				// Writes through to the WorkCoor model before notifying, so bindings read the
				// model's stored value back through the getter.
				this.OnPropertyChanged("WorkCoorType");
			}
		}
		
		public ObservableCollection<OffsetEntity> PublicOffsetList { get; private set;}
		
		public ObservableCollection<OffsetEntity> WorkCoorOffsetList { get; private set; }
		
	#endregion
		
	#region 公共事件
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		#endregion
		
	
		
		#region 公共方法	
		
		public void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// 绑定任何模型框开始编辑事件
		/// </summary>
		public void OnBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
		{
			DataGridCellInfo cell = ((DataGrid)sender).CurrentCell;
			object target = cell.Item;
			// The column header text is the key into OffsetDics, so headers must equal the axis
			// names exactly; otherwise the lookup throws KeyNotFoundException.
			string itemHeader = cell.Column.Header.ToString();
			
			ParameterContext context = (target as OffsetEntity).OffsetDics[itemHeader] as ParameterContext;
			
			string checkMessage = string.Empty;
			// The tag is assigned to the row's ParameterContext on every edit attempt, just before
			// its condition is checked.
			context.ConditionTag = conditionTag;
			
			if (!context.CheckCondition(ref checkMessage))
			{
				Bravevia.Phoenix.LogService.Log.Warning(checkMessage);
				e.Cancel = true;
			}
			
			((DataGrid)sender).Dispatcher.BeginInvoke((Action)(()=>
	        {
	          // BeginInvoke defers this until the grid has built the cell's editing content, then
	          // focuses and selects the TextBox named "value"; it is queued even when the edit was
	          // cancelled, and quietly does nothing if the presenter or box isn't found.
	          var content = e.Column.GetCellContent(e.Row) as ContentPresenter;
	          if (content == null) return;
	          var dataTemplate = content.ContentTemplate;
	          var textBox = dataTemplate.FindName("value", content) as TextBox;
	          if (textBox == null) return;
	          textBox.Focus();
	          textBox.SelectAll();
	        }));
			
		}
		
		#endregion
		
	#region 私有方法
		
	#region EventHanlder
		
		// 轻量级定时器事件处理方法
		public void MajorTimer_Tick(object sender, EventArgs e)
		{
			// 更新工件坐标系状态
			this.OnPropertyChanged("CanChangeWorkCoorType");
		}
		
		// 当坐标系变化时触发此事件
		void coor_WorkCoorTypeChanged(object sender, WorkCoorTypeEventArgs e)
		{
			OnPropertyChanged("WorkCoorType");
		}
		
	#endregion
		
	#region 方法
		
		private ObservableCollection<OffsetEntity> CreatePublicOffsetList()
		{
			ObservableCollection<OffsetEntity> offsetList = new ObservableCollection<OffsetEntity>();
			
			// 新建偏置实体，对应公有偏置数据
			OffsetEntity entity = new OffsetEntity(this);
			
			// 初始化公有偏置
			// 对应当前控制器数据
			string baseModeName = Phoenix.Prefix_Sharp + channel.Name + ".WorkCoor.PublicOffsetEx[{0}]";
			// 创建当前行数据上下文字典
			for (int i = 0; i < channel.Axes.Length; i ++)
			{
				string axisName = channel.Axes[i].Name;
				// 是旋转轴
				if(channel.Axes[i].Type == AxisType.Rotate)
				{
					entity.RotateAxisList.Add(axisName);
				}
				
				// The path index is the axis position, not its name. For example, the third axis
				// yields Prefix_Sharp + channel name + ".WorkCoor.PublicOffsetEx[2]".
				ParameterContext context = ParameterContext.Create( string.Format(baseModeName, new object[]{i}) );
				// Adding an axis name that is already in the dictionary throws ArgumentException,
				// so axis names within a channel must be distinct.
				entity.OffsetDics.Add(axisName, context);
			}
			
			// 绑定名称
			entity.CoorName = ResourceService.GetString("NcTune.WorkCoor.CommonBias");
	
			// The public list always holds exactly this one row.
			offsetList.Add(entity);
			
			return offsetList;
		}
		
		private ObservableCollection<OffsetEntity> CreateWorkCoorOffsetList()
		{
			ObservableCollection<OffsetEntity> offsetList = new ObservableCollection<OffsetEntity>();
			
			// 对应当前控制器数据
			string basicModeName = Phoenix.Prefix_Sharp + channel.Name + ".WorkCoor.{0}.OffsetEx[{1}]";
			// 创建当前行数据上下文字典
			foreach (var coorPair in coor.Coors)
			{
				OffsetEntity entity = new OffsetEntity(this);
				entity.CoorName = coorPair.Key;
				
				for (int i = 0; i < channel.Axes.Length; i ++)
				{
					string axisName = channel.Axes[i].Name;
					// 是旋转轴
					if(channel.Axes[i].Type == AxisType.Rotate)
					{
						entity.RotateAxisList.Add(axisName);
					}
					
					// The coordinate key fills {0} and the axis position fills {1}, so each row
					// addresses the OffsetEx array of its own coordinate system; rows follow the
					// enumeration order of coor.Coors.
					ParameterContext context = ParameterContext.Create( string.Format(basicModeName, new object[]{coorPair.Key, i}) );
					entity.OffsetDics.Add(axisName, context);
				}
				
				offsetList.Add(entity);
			}
			
			return offsetList;
		}

	#endregion
		
		#endregion
	}
	
	/// <summary>
	/// 偏置列表项实体类
	/// </summary>
	public class OffsetEntity : INotifyPropertyChanged
	{
		Channel channel;
		WorkCoor coor;
		
		// 构造函数
		public OffsetEntity(WorkCoorDataContext vm)
		{
			// Reads the context's internal channel field, so the context must have been built with
			// a non-null channel.
			this.channel = vm.channel;
			this.coor = channel["WorkCoor"] as WorkCoor;
			// The clear command is bound to this row alone, while the set command receives the
			// whole data context.
			this.WorkCoorClearCommand = new WorkCoorClearCommand(channel, this);
			this.SetWorkCoorCommand = new SetWorkCoorCommand(channel, vm);
			
			this.OffsetDics = new Dictionary<string, ParameterContext>();
			this.RotateAxisList = new List<string>();
		}
		
		#region 公共属性
		
		public string CoorName { get; set; }
		
		public bool IsCurrentCoor
		{
			get
			{
				// The value is recomputed on each read by comparing the active coordinate-type
				// string with this row's name.
				if(coor.WorkCoorType == this.CoorName)
					return true;
				else
					return false;
			}
		}
		
		// 存储当前是否为旋转轴，以在GUI里显示Degrees，否则显示mm
		public List<string> RotateAxisList{ get; set;}
		
		// 工件坐标系
		public ICommand WorkCoorClearCommand { get; set; }
		
		public ICommand SetWorkCoorCommand { get; set; }
		
		public Dictionary<string, ParameterContext> OffsetDics { get; private set; }
		
		#endregion
		
		#region INotifyPropertyChanged 成员
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		public void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		#endregion	
	}
	#endregion
	
	#endregion
}
