/*
 * Code-behind for a parameter view that builds a view model from a ServoManager and channels and
 * makes it the DataContext. It makes Return start a cell edit in either grid and turns a cell
 * chosen in the all-parameters grid into a driver entry on the view model. When the servo manager
 * reports a finished parameter action while the view model's Tag flag is up, it shows a modal
 * progress dialog and lowers the flag. DriverParameterInfo wraps one entry of a ServoParam for
 * binding: metadata comes from its ServoParamInfo, and the value is read and written through the
 * ServoParam indexer by parameter ID, with ApplyCheck checking type and range before a write.
 */
using ICSharpCode.Core;
using Microsoft.Win32;
using NcTune.DialogBox;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.BusServo;
namespace NcTune.BusAdjust
{
    /// <summary>
    /// DriverParameterView.xaml 的交互逻辑
    /// </summary>
    public partial class DriverParameterView : UserControl
    {
        DriverParameterViewModel viewModel;
        ServoManager servos;
        public DriverParameterView(ServoManager servos, Channels channels)
        {
            this.servos = servos;
            // The DataContext is set before InitializeComponent, so bindings created while the
            // markup loads already resolve against the view model.
            viewModel = new DriverParameterViewModel(servos, channels);
            this.DataContext = viewModel;
            InitializeComponent();
            gd.PreviewKeyDown += Gd_PreviewKeyDown;
            gdAll.PreviewKeyDown += Gd_PreviewKeyDown;
            // Removing before adding means this instance's handler is subscribed at most once on
            // the manager, even if this code runs again.
            servos.ParamExcuted -= OnServosParamExcuted;
            servos.ParamExcuted += OnServosParamExcuted;
        }

        /// <summary>
        /// Shared by both grids: Return on a row that is not already editing starts an edit of the
        /// current cell. Marking the key handled stops the grid's own Return handling from also
        /// running.
        /// </summary>
        void Gd_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                DataGrid g = (sender as DataGrid);
                if (g == null || g.CurrentItem==null)
                {
                    return;
                }
                // ContainerFromItem yields null when no row container has been generated for the
                // item, and an editing row is left to the grid's normal commit behaviour.
                DataGridRow row = g.ItemContainerGenerator.ContainerFromItem(g.CurrentItem) as DataGridRow;
                if (row == null || row.IsEditing)
                {
                    return;
                }
                g.BeginEdit();
                e.Handled = true;
            }
        }

        /// <summary>
        /// 获取驱动器参数完成事件
        /// </summary>
        void OnServosParamExcuted(ServoManager servos, string axisName, int action)
        {
            // Tag is raised by the import, export and factory-reset commands just before they
            // start their operation, and lowered in their finally blocks, so progress is shown
            // only for actions started from this view.
            if (viewModel.Tag)
            {
                // A blank axis name stands for an operation on all drivers, so the dialog gets a
                // null axis; otherwise the named axis is looked up on the manager.
                if (string.IsNullOrWhiteSpace(axisName))
                {
                    ServoParamProgress pg = new ServoParamProgress(servos, null, action);
                    pg.ShowDialog();
                }
                else
                {
                    ServoParamProgress pg = new ServoParamProgress(servos, servos[axisName], action);
                    pg.ShowDialog();
                }
                // Lowering the flag after the modal dialog closes keeps later events from opening
                // another dialog.
                viewModel.Tag = false;
            }
        }

        /// <summary>
        /// 文本框加载事件
        /// </summary>
        private void Value_Loaded(object sender, RoutedEventArgs e)
        {
            // Focusing and selecting all text when the edit box appears lets typing replace the
            // old value at once.
            TextBox txt = sender as TextBox;
            txt.Focus();
            txt.SelectAll();
        }

        private void gdAll_Loaded(object sender, RoutedEventArgs e)
        {
            // The view model gets a reference to this view before it fills the all-parameters grid
            // from resources.
            viewModel.OwnerView = this;
            viewModel.UpdateAllResource(sender as DataGrid);
        }

        /// <summary>
        /// 所有参数单元格选择改变
        /// </summary>
        private void gdAll_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            DataGrid g = sender as DataGrid;
            if (g == null || g.CurrentCell == null || g.CurrentColumn == null)
            {
                return;
            }
            ParamInfo item = gdAll.CurrentItem as ParamInfo;
            if (item == null)
            {
                return;
            }
            // The column header text is the lookup key into the row's Params dictionary, so a
            // header that does not exactly match a key, such as a fixed name or ID column, is
            // ignored and the selection is left unchanged.
            string driverHeader = g.CurrentColumn.Header.ToString();
            if (!item.Params.ContainsKey(driverHeader))
            {
                return;
            }
            viewModel.GdAllSelectedItem = item.Params[driverHeader];
        }
    }


    /// <summary>
    /// 驱动器参数信息类
    /// </summary>
    public class DriverParameterInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// The id argument selects the entry in param.Params, and key is that entry's own ID, which
        /// is what the ServoParam indexer uses for value reads and writes.
        /// </summary>
        int key;
        ServoParamInfo paramInfo;
        ServoParam param;
        bool isModify;
        public DriverParameterInfo(ServoParam param, int id)
        {
            this.param = param;
            this.paramInfo = param.Params[id];
            key = paramInfo.ID;
        }

        public string IDStr
        {
            get
            {
                return paramInfo.IDStr;
            }
        }

        public string Name
        {
            get
            {
                return paramInfo.Name;
            }
        }
        public string Unit
        {
            get
            {
                return paramInfo.Unit;
            }
        }
        /// <summary>
        /// The value lives in the ServoParam, not here; this property only forwards to it by key.
        /// </summary>
        public string ValStr
        {
            get
            {
                return param[key];
            }
            set
            {
                // Writing the same text is a no-op, so neither IsModify nor a change notification
                // fires. A different value marks the row modified and is written through before
                // the notification.
                if (value == param[key])
                {
                    return;
                }
                IsModify = true;
                param[key] = value;
                OnPropertyChanged("ValStr");
            }
        }
        public bool Visibility
        {
            get
            {
                return paramInfo.Visibility;
            }
        }
        public EffectType Effect
        {
            get
            {
                return paramInfo.Effect;
            }
        }
        public string Range
        {
            get
            {
                return paramInfo.RangeStr;
            }
        }
        public bool IsModify
        {
            get
            {
                return isModify;
            }
            set
            {
                isModify = value;
                OnPropertyChanged("IsModify");
            }
        }

        /// <summary>
        /// 是否允许写数据
        /// </summary>
        public bool ApplyCheck(object value, ref string msg)
        {
            if (value == null)
            {
                msg = ResourceService.GetString("NcTune.BusAdjust.CanNotNull");
                return false;
            }
            try
            {
                int val = 0;
                if (!int.TryParse(value.ToString(), out val))
                {
                    msg = ResourceService.GetString("NcTune.BusAdjust.WrongType");
                    return false;
                }
                if (val < paramInfo.Min || val > paramInfo.Max)
                {
                    msg = string.Format(ResourceService.GetString("NcTune.BusAdjust.ParameterRange"), paramInfo.Min, paramInfo.Max);
                    return false;
                }
                this.ValStr = val.ToString();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
