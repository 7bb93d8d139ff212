using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.Core;
using ICSharpCode.Core.Presentation;

namespace NcConfig.Controls.ConfigTree
{
    /// <summary>
    /// A node of the config tree built from a codon: id, label (${res:...} parsed), icon (an image
    /// resource name), contextmenu (an add-in path) and class (a command run with the node on
    /// double-click). The codon's conditions decide whether the node is shown or enabled.
    /// </summary>
    public class ConfigTreeItem : TreeViewItem
    {
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(ImageSource), typeof(ConfigTreeItem));

        private readonly Codon codon;
        private readonly IEnumerable<ICondition> conditions;

        public ConfigTreeItem(Codon codon, IEnumerable<ICondition> conditions)
        {
            this.codon = codon;
            this.conditions = conditions;
            Id = codon.Id;
            ContextMenuPath = codon.Properties["contextmenu"];
            Header = StringParser.Parse(codon.Properties["label"]);
            string icon = codon.Properties["icon"];
            if (!string.IsNullOrEmpty(icon))
            {
                Icon = PresentationResourceService.GetBitmapSource(icon);
            }
            // An empty menu keeps the ContextMenuOpening event coming; the real one is built then.
            if (!string.IsNullOrEmpty(ContextMenuPath)) ContextMenu = new ContextMenu();
            Loaded += (s, e) => UpdateStatus();
        }

        public string Id { get; private set; }

        public string ContextMenuPath { get; private set; }

        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public void UpdateStatus()
        {
            if (conditions == null) return;
            ConditionFailedAction action = ICSharpCode.Core.Condition.GetFailedAction(conditions, this);
            Visibility = action == ConditionFailedAction.Exclude ? Visibility.Collapsed : Visibility.Visible;
            IsEnabled = action != ConditionFailedAction.Disable;
        }

        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            ContextMenu menu = ConfigTreeService.CreateContextMenu(e.OriginalSource as DependencyObject);
            if (menu == null)
            {
                e.Handled = true;
                return;
            }
            ContextMenu = menu;
            base.OnContextMenuOpening(e);
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            string className = codon.Properties["class"];
            if (e.Handled || string.IsNullOrEmpty(className) || codon.AddIn == null || !IsSelected) return;
            e.Handled = true;
            var command = codon.AddIn.CreateObject(className) as System.Windows.Input.ICommand;
            if (command != null && command.CanExecute(this)) command.Execute(this);
        }
    }
}
