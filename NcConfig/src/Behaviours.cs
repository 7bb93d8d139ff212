using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interactivity;
using NcConfig.Controls;

namespace NcConfig
{
    /// <summary>
    /// Implements <see cref="System.Windows.Interactivity.Behavior{T}"/> to provide a behaviour for a <see cref="DataGrid"/>.
    /// </summary>
    public class DataGridBehaviour : Behavior<UIElement>
    {
        /// <summary>
        /// The main window is captured once, when the behaviour is constructed, so the same window
        /// is unhooked in OnDetaching even if Application.Current.MainWindow changes later.
        /// </summary>
        private readonly Window mainWindow = Application.Current.MainWindow;

        /// <summary>
        /// Initialize a new instance of the <see cref="NcConfig.DataGridBehaviour"/> class.
        /// </summary>
        public DataGridBehaviour() : base() { }

        private DataGrid dataGrid;

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        /// <remarks>Override this to hook up functionality to the AssociatedObject.</remarks>
        protected override void OnAttached()
        {
            base.OnAttached();

            ///window动作，退出编辑状态
            mainWindow.Deactivated += OnMainWindowDeactivated;
            // Moving the window or letting it lose focus leaves an open cell editor out of place,
            // so every such event cancels the edit.
            mainWindow.LocationChanged += OnMainWindowLocationChanged;
            mainWindow.PreviewMouseWheel += OnMainWindowPreviewMouseWheel;

            ///滚动DataGrid退出编辑状态
            dataGrid = AssociatedObject as DataGrid;
            if (dataGrid != null)
            {
                // The scroll bar exists only after the template is applied, so it is looked up in
                // Loaded rather than here.
                dataGrid.Loaded += (o, arg) =>
                      {
                          ScrollBar scrollBar = dataGrid.FindVisualChild<ScrollBar>();
                          // Only the vertical scroll bar is hooked; if the first ScrollBar found
                          // is the horizontal one, scrolling does not cancel edits.
                          if (scrollBar != null && scrollBar.Name == "PART_VerticalScrollBar")
                          {
                              // This handler and the Loaded handler are lambdas and are never
                              // removed in OnDetaching.
                              scrollBar.Scroll += (oo, e) =>
                                 {
                                     dataGrid?.CancelEdit();
                                 };
                          }
                      };
            }
        }

        /// <summary>
        /// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// </summary>
        /// <remarks>Override this to unhook functionality from the AssociatedObject.</remarks>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            mainWindow.Deactivated -= OnMainWindowDeactivated;
            mainWindow.LocationChanged -= OnMainWindowLocationChanged;
            mainWindow.PreviewMouseWheel -= OnMainWindowPreviewMouseWheel;
        }

        private void OnMainWindowDeactivated(object o, EventArgs e)
        {
            dataGrid?.CancelEdit();
        }

        private void OnMainWindowLocationChanged(object o, EventArgs e)
        {
            dataGrid?.CancelEdit();
        }

        /// <summary>
        /// Not subscribed in OnAttached, so this handler never runs unless it is hooked up from
        /// elsewhere.
        /// </summary>
        private void OnMainWindowPreviewMouseDown(object o, MouseButtonEventArgs e)
        {
            if (dataGrid != null)
            {
                //如果DataGrid存在且当前行正在编辑状态且鼠标不在该行，则退出行编辑状态
                DataGridRow row = dataGrid.ItemContainerGenerator.ContainerFromItem(dataGrid.SelectedItem) as DataGridRow;
                // Only the row of the selected item is checked; a click inside that same row keeps
                // the edit open.
                if (row != null && row.IsEditing && !row.IsMouseOver)
                {
                    dataGrid.CancelEdit();
                }
            }
        }

        /// <summary>
        /// Wheel events anywhere in the main window cancel the grid's edit, except while one of the
        /// two combo boxes has its drop-down open.
        /// </summary>
        private void OnMainWindowPreviewMouseWheel(object o, MouseWheelEventArgs e)
        {
            //当下拉框打开时，不退出
            var combo = dataGrid.FindVisualChild<Popup>();
            if (combo != null)
            {
                var ctrlCombo = combo.FindName("cbxcontroller") as ComboBox;
                var portCombo = combo.FindName("cbxPort") as ComboBox;
                // Both combo boxes must be found; if either is missing, the wheel cancels the edit
                // even when the other one is open.
                if (ctrlCombo != null && portCombo != null)
                {
                    if (ctrlCombo.IsDropDownOpen || portCombo.IsDropDownOpen)
                        return;
                }
            }
            dataGrid?.CancelEdit();
        }
    }

    /// <summary>
    /// Defines an implicit conversion of a bool object to a system string.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(object))]
    public class BoolToStringConverter : IValueConverter
    {
        /// <summary>
        /// Returns a bool value as a System.String.
        /// </summary>
        /// <param name="value">The bool value to convert.</param>
        /// <param name="targetType">The type of the target property, as a type reference.</param>
        /// <param name="parameter">An optional parameter to be used in the converter logic.</param>
        /// <param name="culture">The culture of the conversion.</param>
        /// <returns>A System.String representation of the passed <paramref name="value"/>.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ((bool)value).ToString();
        }

        /// <summary>
        /// Returns a System.String as a bool value.
        /// </summary>
        /// <param name="value">The string value to convert.</param>
        /// <param name="targetType">The type of the target property, as a type reference.</param>
        /// <param name="parameter">An optional parameter to be used in the converter logic.</param>
        /// <param name="culture">The culture of the conversion.</param>
        /// <returns>A System.Boolean representation of the passed <paramref name="value"/>.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool result;
            // Text that is not "True" or "False" (case-insensitive) is returned unchanged, so the
            // binding gets a string instead of a bool.
            if (bool.TryParse(value.ToString(), out result))
                return result;
            return value;
        }
    }

    /// <summary>
    /// Defines an implicit conversion of a bool object to NC or NO.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(object))]
    public class BoolToNCNOConverter : IValueConverter
    {
        /// <summary>
        /// Returns a bool value as a System.String.
        /// </summary>
        /// <param name="value">The bool value to convert.</param>
        /// <param name="targetType">The type of the target property, as a type reference.</param>
        /// <param name="parameter">An optional parameter to be used in the converter logic.</param>
        /// <param name="culture">The culture of the conversion.</param>
        /// <returns>A System.String representation of the passed <paramref name="value"/>.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // true is shown as "NC" and false as "NO".
            return ((bool)value) ? "NC" : "NO";
        }

        /// <summary>
        /// Returns a System.String as a bool value.
        /// </summary>
        /// <param name="value">The string value to convert.</param>
        /// <param name="targetType">The type of the target property, as a type reference.</param>
        /// <param name="parameter">An optional parameter to be used in the converter logic.</param>
        /// <param name="culture">The culture of the conversion.</param>
        /// <returns>A System.Boolean representation of the passed <paramref name="value"/>.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string str = value.ToString();
            if (str == "NC")
                return true;
            else if (str == "NO")
                return false;
            // Any text other than exactly "NC" or "NO" is returned unchanged.
            return value;
        }
    }

    [ValueConversion(typeof(int), typeof(int))]
    public class DataGridColumnWidthToComboBoxWidth : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only the whole part before the first '.' is parsed, so "350.7" becomes 350.
            // int.Parse throws on text that is not a number.
            int width = int.Parse(value.ToString().Split('.')[0]);
            // Widths up to 290 give 80; above that, half of the extra width is added. Example: 350
            // gives (350 - 290) / 2 + 80 = 110.
            if (width > 290)
            {
                return (width - 290) / 2 + 80;
            }
            else
                return 80;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Defines an implicit conversion of a <see cref="System.String"/> object to a <see cref="ControllerConfig"/>.
    /// </summary>
    [ValueConversion(typeof(string), typeof(ControllerConfig))]
    public class StringToControllerConfigConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;

            string str = value.ToString();
            // The first controller whose ControllerNameWithIndex matches is returned; if there is
            // no match, the result is null.
            foreach (var item in PortMappingManager.Instance.ControllerConfigs)
            {
                if (item.ControllerNameWithIndex == str)
                {
                    return item;
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ControllerConfig ctrl = value as ControllerConfig;
            if (ctrl != null)
                return ctrl.ControllerNameWithIndex;
            return null;
        }
    }

    /// <summary>
    /// Defines a conversion of a port protection type name to its localized display text.
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public class ProtectionTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string str = value.ToString();
            switch (str)
            {
                case "Hold":
                    // The port protection type name is turned into its localized text; "None"
                    // shows as empty text and unknown names give null.
                    return ICSharpCode.Core.ResourceService.GetString("NcConfig.Topology.PortProtectionType.Hold");
                case "Open":
                    return ICSharpCode.Core.ResourceService.GetString("NcConfig.Topology.PortProtectionType.Open");
                case "Close":
                    return ICSharpCode.Core.ResourceService.GetString("NcConfig.Topology.PortProtectionType.Close");
                case "Follow":
                    return ICSharpCode.Core.ResourceService.GetString("NcConfig.Topology.PortProtectionType.Follow");
                case "RFollow":
                    return ICSharpCode.Core.ResourceService.GetString("NcConfig.Topology.PortProtectionType.RFollow");
                case "None":
                    return string.Empty;
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast throws if value is not a string. A localized text that matches no type
            // gives null, and null input throws.
            string str = (string)value;
            if (str != null)
            {
                // The reverse mapping only works while each localized text is distinct and not
                // empty; "None" cannot be mapped back.
                if (str == ICSharpCode.Core.ResourceService.GetString("NcConfig.Topology.PortProtectionType.Hold"))
                {
                    return "Hold";
                }
                else if (str == ICSharpCode.Core.ResourceService.GetString("NcConfig.Topology.PortProtectionType.Open"))
                {
                    return "Open";
                }
                else if (str == ICSharpCode.Core.ResourceService.GetString("NcConfig.Topology.PortProtectionType.Close"))
                {
                    return "Close";
                }
                else if (str == ICSharpCode.Core.ResourceService.GetString("NcConfig.Topology.PortProtectionType.Follow"))
                {
                    return "Follow";
                }
                else if (str == ICSharpCode.Core.ResourceService.GetString("NcConfig.Topology.PortProtectionType.RFollow"))
                {
                    return "RFollow";
                }
                else
                    return null;
            }
            else
                throw new Exception(ICSharpCode.Core.ResourceService.GetString("NcConfig.Topology.ParameterTypeError"));
        }
    }

    /// <summary>
    /// Defines an implicit conversion of a <see cref="ProtectionType"/> value to a <see cref="ProtectionTypeItem"/>.
    /// </summary>
    [ValueConversion(typeof(ProtectionType), typeof(ProtectionTypeItem))]
    public class ProtectionTypeToProtectionTypeItem : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is ProtectionType)
            {
                // Values that are not a ProtectionType fall back to None.
                return new ProtectionTypeItem() { Type = (ProtectionType)value };
            }

            return new ProtectionTypeItem() { Type = ProtectionType.None };
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ComboBoxItem cbi = value as ComboBoxItem;
            ProtectionTypeItem pti;
            if (cbi != null)
            {
                // The binding is expected to pass the selected ComboBoxItem, with a
                // ProtectionTypeItem as its Content; anything else gives None.
                pti = cbi.Content as ProtectionTypeItem;
                if (pti != null)
                {
                    return pti.Type;
                }
            }

            return ProtectionType.None;
        }
    }

    [ValueConversion(typeof(string), typeof(bool))]
    public class StringIsNullOrWhiteSpaceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string str = value as string;
            // Non-string values count as empty and give true.
            if (str != null)
                return string.IsNullOrWhiteSpace(str);
            else
                return true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return string.Empty;
        }
    }

    [ValueConversion(typeof(object), typeof(bool))]
    public class ListViewGroupExpandedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CollectionViewGroup group = value as CollectionViewGroup;
            if (group != null)
            {
                bool b = false;

                ///group内任一元素为true，则group展开
                foreach (object item in group.Items.ToArray())
                {
                    var i = item as ILogicalPortNode;
                    if (i != null)
                        b |= i.IsExpanded;
                }

                return b;
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
