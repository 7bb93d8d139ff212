/*
 * Code-behind for a topology editing dialog. It creates its own DeviceConfigViewModel, makes it
 * the data context, and turns clicks and double-clicks into calls on that view model, passing the
 * controller currently selected in the tree. The tree selection is copied into the view model's
 * SelectedItem, either a Controller or a bus entry, and the view model uses it to choose the link
 * that additions go to. Nothing is written until OK is confirmed; that applies the edits and
 * closes the window.
 */
using ICSharpCode.Core;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;



namespace NcConfig
{
    /// <summary>
    /// Interaction logic for DeviceConfig.xaml
    /// </summary>
    public partial class DeviceConfig : UserControl
    {
        readonly DeviceConfigViewModel deviceConfigViewModel;
        public DeviceConfig()
        {
            deviceConfigViewModel = new DeviceConfigViewModel();
            // Set before InitializeComponent so bindings in the markup resolve against the view
            // model from the start.
            DataContext = deviceConfigViewModel;
            InitializeComponent();
            Loaded += DeviceConfig_Loaded;
        }

        private void DeviceConfig_Loaded(object sender, RoutedEventArgs e)
        {
            //默认选中第一个Controller
            if (tree.Items.Count > 0)
            {
                // ContainerFromIndex returns null while the item containers are not yet generated;
                // in that case nothing is selected.
                var item = tree.ItemContainerGenerator.ContainerFromIndex(0) as TreeViewItem;
                if (item != null)
                {
                    item.IsSelected = true;
                }
            }
        }

        private void DeviceOK_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(ResourceService.GetString("NcConfig.Topolgy.SaveFile"), "NcConfig", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // Apply saves the files and rebuilds the configuration tree. Cancel keeps the
                // dialog open with its edits.
                deviceConfigViewModel.Apply();

                Window.GetWindow(this).Close();
            }
        }
        //从控制器列表点击移除
        private void RemoveController_Click(object sender, RoutedEventArgs e)
        {
            var changeController = tree.SelectedItem as Controller;
            if (changeController == null)
            {
                return;
            }
            deviceConfigViewModel.RemoveController(changeController);
        }

        private void UpMoveController_Click(object sender, RoutedEventArgs e)
        {
            var changeController = tree.SelectedItem as Controller;
            if (changeController == null)
            {
                return;
            }
            deviceConfigViewModel.MoveController(changeController, true);
        }

        private void DownMoveController_Click(object sender, RoutedEventArgs e)
        {
            var changeController = tree.SelectedItem as Controller;
            if (changeController == null)
            {
                return;
            }
            deviceConfigViewModel.MoveController(changeController, false);
        }

        private void AddController_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ListBox cmb = sender as ListBox;
            if (cmb.SelectedItem == null)
            {
                return;
            }
            // The list's selected value is used as the key into the view model's controller
            // catalog.
            deviceConfigViewModel.AddController(cmb.SelectedValue.ToString());
        }
        private void Replace_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            //先选择要替换的，然后在替换列表双击选择，替换的控制器
            ListBox cmb = sender as ListBox;
            if (cmb.SelectedItem == null)
            {
                return;
            }
            // Replacing needs a controller already selected in the tree; a selected bus entry is
            // ignored here.
            var replaceController = tree.SelectedItem as Controller;
            if (replaceController == null)
            {
                return;
            }
            deviceConfigViewModel.ReplaceController(replaceController, cmb.SelectedValue.ToString());
        }

        private void Tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (tree.SelectedItem is Controller)
            {
                deviceConfigViewModel.SelectedItem = tree.SelectedItem as Controller;
            }
            else if (tree.SelectedItem is KeyValuePair<BusLink, Link>)
            {
                var link = (KeyValuePair<BusLink, Link>)tree.SelectedItem;
                deviceConfigViewModel.SelectedItem = link;
            }
        }
    }
}
