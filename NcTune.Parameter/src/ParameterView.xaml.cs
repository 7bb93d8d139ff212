/*
 * Code-behind for the parameter grid, its search box and a tag-filter popup. The constructor
 * builds the ParameterViewModel. On Loaded the view ties the model's ParameterSet to its window so
 * that loading starts, and hooks key, drop-down and window events, which Unloaded removes again
 * except for the Closing and Closed handlers. Search text goes to the view model's SearchCommand
 * and CancleCommand, while the modified-only check box and the tag buttons write filter settings
 * into the ParameterSet and refresh its view. Most handlers call CancelEdit first, so a pending
 * row edit is dropped before filtering or searching.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Microsoft.Win32;
using Clipboard = System.Windows.Clipboard;
using CheckBox = System.Windows.Controls.CheckBox;
using MessageBox = System.Windows.MessageBox;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using ComboBox = System.Windows.Controls.ComboBox;
using TextBox = System.Windows.Controls.TextBox;
using ICSharpCode.Core;
using Bravevia.Phoenix.LogService;

namespace NcTune
{
    public partial class ParameterView : UserControl
    {
        /// <summary>
        /// 数据
        /// </summary>
        ParameterViewModel viewModel;

        /// <summary>
        /// 所在窗口
        /// </summary>
        Window window;

        /// <summary>
        /// 视图
        /// </summary>
        /// <param name="conditionTag"></param>
        public ParameterView(string conditionTag = null)
        {

            // DataContext is set before InitializeComponent, so bindings declared in the XAML find
            // the view model as soon as they are created.
            viewModel = new ParameterViewModel( conditionTag);
            DataContext = viewModel;

            InitializeComponent();

            // Event hookup waits for Loaded because the hosting window, needed as the dispatcher
            // owner and for popup handling, is only reachable once the control is in a visual
            // tree.
            this.Loaded += ParameterView_Loaded;
            this.Unloaded += ParameterView_Unloaded;
        }

     

        /// <summary>
        /// 卸载。事件解绑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParameterView_Unloaded(object sender, RoutedEventArgs e)
        {
            //筛选框移除引用
            this.gd.PreviewKeyDown -= Gd_PreviewKeyDown;
            //移除绑定过滤
            this.cbx.DropDownClosed -= Cbx_DropDownClosed;
            this.cbx.PreviewKeyDown -= Cbx_PreviewKeyDown;

            //移除窗口相关的事件绑定
            if (this.window == null) return;
            // Removes the handlers that Loaded attached to the window found through togglebutton.
            this.window.PreviewMouseDown -= Window_PreviewMouseDown;
            this.window.Deactivated -= Window_Deactivated;
            this.window.LocationChanged -= Window_LocationChanged;
        }

        /// <summary>
        /// 回车编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Gd_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter opens the selected row for editing unless it is already editing or its row
                // container is not generated; marking the key handled keeps the grid's own Enter
                // handling from also running.
                if (e.Key == Key.Enter || e.Key == Key.Return)
                {
                    if (this.gd.SelectedItem == null)
                    {
                        return;
                    }
                    var row = this.gd.ItemContainerGenerator.ContainerFromItem(this.gd.SelectedItem) as DataGridRow;
                    if (row == null || row.IsEditing)
                    {
                        return;
                    }
                    this.gd.BeginEdit();  
                    e.Handled = true;

                }
            }
            catch
            {
            }
        }
       

        private void ParameterView_Loaded(object sender, RoutedEventArgs e)
        {
            // Loading starts only when the control has a window; OwnerWindow is set before
            // Initialize so that AddContext has a dispatcher.
            var window = Window.GetWindow(this);
            if (window != null)
            {
                viewModel.ParameterSet.OwnerWindow = window;
                viewModel.ParameterSet.Initialize();
                // Closing stops loading through the flag and Closed then waits for the task, so
                // closing does not wait out a full file load.
                window.Closing += (o, arg) =>
                {
                    viewModel.ParameterSet.Terminate();
                };

                window.Closed += (o, arg) =>
                {
                    viewModel.ParameterSet.Uninitialize();
                };
            }


            // A second lookup through the toggle button supplies the window used by the popup's
            // close and reposition handlers.
            this.window = Window.GetWindow(this.togglebutton);
            if (this.window != null)
            {
                this.window.PreviewMouseDown += Window_PreviewMouseDown;
                this.window.Deactivated += Window_Deactivated;
                this.window.LocationChanged += Window_LocationChanged;
            }

            //筛选框绑定搜索
            this.gd.PreviewKeyDown += Gd_PreviewKeyDown;
            //绑定过滤
            this.cbx.DropDownClosed += Cbx_DropDownClosed;
            this.cbx.PreviewKeyDown += Cbx_PreviewKeyDown;

            // Keyboard focus starts on the grid, so Enter editing works at once.
            gd.Focus();//默认的。
        }

        /// <summary>
        /// 回车搜索和ESC取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cbx_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter && e.Key != Key.Escape)
            {
                return;
            }
            // While the selected row is editing, Enter and Escape are left to the cell editor.
            if (this.gd.SelectedItem != null)
            {
                var row = this.gd.ItemContainerGenerator.ContainerFromItem(this.gd.SelectedItem) as DataGridRow;
                if (row != null && row.IsEditing)
                {
                    return;
                }
            }

            e.Handled = true;

            if (e.Key == Key.Enter)
            {
                // The box is then set to the view model's SearchValue, so it shows what the view
                // model holds after the search.
                viewModel.SearchCommand.Execute((object)this.cbx.Text);
                this.cbx.Text = viewModel.SearchValue;
                this.cbx.Focus();
            }

            if (e.Key == Key.Escape)
            {
                // Escape clears the search through CancleCommand and empties the box.
                viewModel.CancleCommand.Execute(null);
                this.cbx.Text = string.Empty;
            }
        }

        /// <summary>
        /// 关闭搜索页签事件，避免关闭后数据不更新的问题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cbx_DropDownClosed(object sender, EventArgs e)
        {
            // Picking an entry from the drop-down searches for it at once; an empty or unchanged
            // text triggers no search.
            if (!string.IsNullOrEmpty(this.cbx.Text) && this.cbx.Text != viewModel.SearchValue)
            {
                viewModel.SearchCommand.Execute((object)this.cbx.Text);
                this.cbx.Text = viewModel.SearchValue;
                this.cbx.Focus();
            }
        }


        /// <summary>
        /// 当窗体位置改变，重绘图层的位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_LocationChanged(object sender, EventArgs e)
        {
            if (this.pop.IsOpen)
            {
                //利用反射执行，刷新目标控件的的放置位置
                MethodInfo updateMethod = typeof(Popup).GetMethod("UpdatePosition", BindingFlags.NonPublic | BindingFlags.Instance);
                // Calls Popup's non-public UpdatePosition method through reflection, so that an
                // open popup follows the moved window.
                updateMethod.Invoke(this.pop, null);
            }
        }

        /// <summary>
        /// 窗口离开上层（关闭阻塞上层）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Deactivated(object sender, EventArgs e)
        {
            if (this.pop.IsOpen)
            {
                // Switching to another window closes the popup instead of leaving it floating
                // there.
                this.pop.IsOpen = false;
            }
        }

        /// <summary>
        ///关闭弹出框（阻塞在下层）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A click outside the open popup only closes it; marking it handled keeps that click
            // from also reaching the control underneath.
            if (!this.pop.IsMouseOver && this.pop.IsOpen)
            {
                this.pop.IsOpen = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// 勾选修改过的参数过滤器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Any row edit is cancelled before the modified-only filter is applied.
            this.CancelEdit();
            if (this.check.IsChecked == true)
            {
                // The flag is kept in both the view model and the ParameterSet; PredicateFilter
                // reads the ParameterSet copy.
                viewModel.IsFilterModify = true;
                viewModel.ParameterSet.IsFilterModify = true;
            }
            else
            {
                viewModel.IsFilterModify = false;
                viewModel.ParameterSet.IsFilterModify = false;
            }

            try
            {
                viewModel.ParameterSet.RefreshView();
            }
            catch
            {
                // On a failed refresh both flags are reset and the check box is flipped back,
                // while an indeterminate state is left as it is.
                Log.Warning(ResourceService.GetString("NcTune.Parameter.FilterFailed"));
                viewModel.IsFilterModify = false;
                viewModel.ParameterSet.IsFilterModify = false;
                var checkBox = sender as CheckBox;
                (sender as CheckBox).IsChecked = (sender as CheckBox).IsChecked == null ? (bool?)null : !(sender as CheckBox).IsChecked.Value;
            }
        }


        /// <summary>
        /// 参数列表中的参数值加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Value_Loaded(object sender, RoutedEventArgs e)
        {
            var txt = sender as TextBox;
            // Focusing the editor and selecting its text means typing replaces the old value.
            txt.Focus();
            txt.SelectAll();
        }


        /// <summary>
        /// The value combo box opens its list as soon as its editor appears.
        /// </summary>
        private void CbxValue_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as ComboBox).IsDropDownOpen = true;
        }


        /// <summary>
        /// 点击右侧透明区域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Arrow_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            // Toggles the popup; the return keeps the second test from closing the popup again
            // right after opening it.
            if (!this.pop.IsOpen)
            {
                this.pop.IsOpen = true;
                return;
            }
            if (this.pop.IsOpen)
            {
                this.pop.IsOpen = false;
            }
        }

        /// <summary>
        /// 过滤回车搜索的清除搜索按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Clears the search in the same way as Escape in the search box.
            this.CancelEdit();
            viewModel.CancleCommand.Execute(null);
            this.cbx.Text = string.Empty;
        }


        /// <summary>
        /// 点击打开标签过滤条件列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Togglebutton_Click(object sender, RoutedEventArgs e)
        {
            this.CancelEdit();
            if (this.pop.IsOpen)
            {
                this.pop.IsOpen = false;
            }
            else
            {
                this.pop.IsOpen = true;
            }
        }

        /// <summary>
        /// 标签筛选确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnTag_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.CancelEdit();
                // The string from UpdateFilterTags is split on semicolons by DataFilterStr; the
                // finally block closes the popup whether or not filtering succeeded.
                viewModel.SelectTag = viewModel.UpdateFilterTags(true);
                viewModel.ParameterSet.DataFilterStr = viewModel.SelectTag;
                viewModel.ParameterSet.RefreshView();
            }
            catch
            {
                Log.Warning(ResourceService.GetString("NcTune.Parameter.FilterFailed"));
            }
            finally
            {
                this.pop.IsOpen = false;
            }
        }

      

        /// <summary>
        /// 标签筛选取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.pop.IsOpen = false;
        }

        private void BtnAuth_Click(object sender, RoutedEventArgs e)
        {
            // Applies the tag selection as BtnTag_Click does but leaves the popup open; on failure
            // the clicked check box is flipped back.
            try
            {
                this.CancelEdit();
                viewModel.SelectTag = viewModel.UpdateFilterTags(true);
                viewModel.ParameterSet.DataFilterStr = viewModel.SelectTag;
                viewModel.ParameterSet.RefreshView();
            }
            catch (Exception)
            {
                Log.Warning(ResourceService.GetString("NcTune.Parameter.FilterFailed"));
                var checkBox = sender as CheckBox;
                (sender as CheckBox).IsChecked = (sender as CheckBox).IsChecked == null ? (bool?)null : !(sender as CheckBox).IsChecked.Value;
            }
        }


        #region 新过滤条件，待定
        private void Pop_Closed(object sender, EventArgs e)
        {

            // When the popup closes, the check box and the tag selections are reset from the
            // current filter state.
            check.IsChecked = viewModel.ParameterSet.IsFilterModify;
            if (this.togglebutton.Content== null)
            {
                return;
            }
            var all = ResourceService.GetString("NcTune.Parameter.All");            
            foreach (var tag in viewModel.Tags)
            {
                // If the toggle button's text contains the localized All string, every tag is
                // selected; otherwise a tag is selected when its Value appears in that text, e.g.
                // a text containing Axis selects the Axis tag.
                if (this.togglebutton.Content.ToString().Contains(all))
                {
                    tag.IsSelected = true;
                }
                else
                {
                    if (this.togglebutton.Content.ToString().Contains(tag.Value))
                    {
                        tag.IsSelected = true;
                    }
                    else
                    {
                        tag.IsSelected = false;
                    }
                }
                    
            }
        }

        private void Pop_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            
            this.CancelEdit();
            var selectCells = this.gd.SelectedCells;
            // Escape closes the popup; CancelEdit above runs for every key pressed in the popup.
            if (e.Key == Key.Escape)
            {
                this.pop.IsOpen = false;
                e.Handled = true;
                return;
            }
        }


        /// <summary>
        /// 解决值编辑现实问题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Value_Error(object sender, System.Windows.Controls.ValidationErrorEventArgs e)
        {
            // Only added validation errors are handled; removing an error needs no action.
            if (e.Action == ValidationErrorEventAction.Removed)
            {
                return;
            }
            // Deferred to the dispatcher so that it runs after the validation pass: the grid
            // re-enters edit mode, the text box is given its own current text again, and a second
            // queued step then selects all of that text.
            this.Dispatcher.BeginInvoke( 
                new System.Action(() =>
                {
                    gd.BeginEdit();
                    TextBox textbox = sender as TextBox;
                    string beforeText = textbox.Text;
                    textbox.Text = beforeText;
                    Dispatcher.BeginInvoke(new System.Action(() =>
                    {
                        textbox.SelectAll();
                    }), new object[] { });
                }) ,
                new object[] { });
        }

        /// <summary>
        /// 将光标放在参数编辑框内取消其他编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cbx_GotFocus(object sender, RoutedEventArgs e )
        {
            // Focusing the search box drops any open row edit.
            this.CancelEdit();
        }

        /// <summary>
        /// 指定取消当前行编辑
        /// </summary>
        private void CancelEdit()
        {
            // Calls the grid's CancelEdit when the selected row's container is not found or is
            // editing; a generated row that is not editing is left alone.
            var row = this.gd.ItemContainerGenerator.ContainerFromItem(this.gd.SelectedItem) as DataGridRow;
            if (row == null || row.IsEditing)
            {
                this.gd.CancelEdit();    // 取消编辑内容  
            }

        }

        #endregion

    }
}
