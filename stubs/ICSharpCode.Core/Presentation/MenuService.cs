// Stand-in for SharpDevelop 5's ICSharpCode.Core.Presentation menu support (MenuService,
// MenuItemDoozer/MenuItemDescriptor, CommandWrapper, IStatusUpdate, SDMenuCommand), written from
// the add-in parts' menu items: it turns a `.addin` path of MenuItem codons into WPF menu items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ICSharpCode.Core.Presentation
{
    public interface IStatusUpdate
    {
        void UpdateText();
        void UpdateStatus();
    }

    /// <summary>What a MenuItem codon builds; MenuService turns it into a WPF item.</summary>
    public sealed class MenuItemDescriptor
    {
        public MenuItemDescriptor(object caller, Codon codon, IList subItems, IReadOnlyCollection<ICondition> conditions)
        {
            Caller = caller;
            Codon = codon;
            SubItems = subItems;
            Conditions = conditions;
        }

        public object Caller { get; private set; }
        public Codon Codon { get; private set; }
        public IList SubItems { get; private set; }
        public IReadOnlyCollection<ICondition> Conditions { get; private set; }
    }

    public class MenuItemDoozer : IDoozer
    {
        public bool HandleConditions { get { return true; } }

        public object BuildItem(BuildItemArgs args)
        {
            return new MenuItemDescriptor(args.Caller, args.Codon, args.BuildSubItems<object>(), args.Conditions);
        }
    }

    /// <summary>Builds menu items itself (codon type "Builder").</summary>
    public interface IMenuItemBuilder
    {
        IEnumerable<object> BuildItems(Codon codon, object parameter);
    }

    public static class MenuService
    {
        public static ContextMenu CreateContextMenu(object owner, string addInTreePath)
        {
            var menu = new ContextMenu { ItemsSource = CreateMenuItems(null, owner, addInTreePath) };
            menu.Opened += (s, e) => UpdateStatus(menu.ItemsSource);
            return menu;
        }

        public static IList CreateMenuItems(UIElement inputBindingOwner, object owner, string addInTreePath)
        {
            return CreateMenuItems(inputBindingOwner, AddInTree.BuildItems<object>(addInTreePath, owner, false));
        }

        static IList CreateMenuItems(UIElement inputBindingOwner, IEnumerable descriptors)
        {
            var result = new List<object>();
            foreach (var item in descriptors)
            {
                var descriptor = item as MenuItemDescriptor;
                if (descriptor == null) { if (item != null) result.Add(item); continue; }
                var codon = descriptor.Codon;
                switch (codon.Properties["type"])
                {
                    case "Separator":
                        result.Add(new ConditionalSeparator(codon, descriptor.Caller, descriptor.Conditions));
                        break;
                    case "Builder":
                        var builder = (IMenuItemBuilder)codon.AddIn.CreateObject(codon.Properties["class"]);
                        result.AddRange(builder.BuildItems(codon, descriptor.Caller));
                        break;
                    case "Menu":
                        var menu = new CoreMenuItem(codon, descriptor.Caller, descriptor.Conditions)
                        {
                            ItemsSource = CreateMenuItems(inputBindingOwner, descriptor.SubItems)
                        };
                        menu.SubmenuOpened += (s, e) => { if (e.OriginalSource == menu) UpdateStatus(menu.ItemsSource); };
                        result.Add(menu);
                        break;
                    default:
                        var menuItem = new CoreMenuItem(codon, descriptor.Caller, descriptor.Conditions);
                        menuItem.Command = CommandWrapper.CreateCommand(codon, descriptor.Conditions);
                        menuItem.CommandParameter = descriptor.Caller;
                        if (codon.Properties["type"] == "CheckBox")
                        {
                            var checkable = CommandWrapper.Unwrap(menuItem.Command) as ICheckableMenuCommand;
                            if (checkable != null)
                            {
                                menuItem.IsChecked = checkable.IsChecked(descriptor.Caller);
                                checkable.IsCheckedChanged += (s, e) => menuItem.IsChecked = checkable.IsChecked(descriptor.Caller);
                            }
                        }
                        if (!string.IsNullOrEmpty(codon.Properties["shortcut"]))
                        {
                            var gesture = ParseShortcut(codon.Properties["shortcut"]);
                            SDMenuCommand.AddGestureToInputBindingOwner(inputBindingOwner, gesture, menuItem.Command, null);
                            menuItem.InputGestureText = GetDisplayStringForShortcut(gesture);
                        }
                        result.Add(menuItem);
                        break;
                }
            }
            return result;
        }

        public static void UpdateStatus(IEnumerable menuItems)
        {
            if (menuItems == null) return;
            foreach (var item in menuItems)
            {
                (item as IStatusUpdate)?.UpdateStatus();
            }
        }

        /// <summary>"&amp;File" becomes "_File" (WPF access key); "&amp;&amp;" stays one "&amp;".</summary>
        public static string ConvertLabel(string label)
        {
            return label?.Replace("_", "__").Replace("&&", "\0").Replace("&", "_").Replace("\0", "&");
        }

        /// <summary>"Ctrl+Shift+S" (or "Control|Shift|S") to a KeyGesture.</summary>
        public static KeyGesture ParseShortcut(string text)
        {
            return (KeyGesture)new KeyGestureConverter().ConvertFromInvariantString(text.Replace('|', '+').Replace("Control", "Ctrl"));
        }

        public static string GetDisplayStringForShortcut(KeyGesture kg)
        {
            return kg.GetDisplayStringForCulture(System.Globalization.CultureInfo.CurrentUICulture);
        }
    }

    /// <summary>A menu item built from a codon: "label" (with ${res:..}), conditions on each update.</summary>
    public class CoreMenuItem : MenuItem, IStatusUpdate
    {
        protected readonly Codon codon;
        protected readonly object caller;
        protected readonly IReadOnlyCollection<ICondition> conditions;

        public CoreMenuItem(Codon codon, object caller, IReadOnlyCollection<ICondition> conditions)
        {
            this.codon = codon;
            this.caller = caller;
            this.conditions = conditions;
            UpdateText();
            UpdateStatus();
        }

        /// <summary>
        /// Only "label" is read in this stub. SharpDevelop's CoreMenuItem also shows the codon's
        /// "icon" and "tooltip", which are ignored here.
        /// </summary>
        public void UpdateText()
        {
            Header = MenuService.ConvertLabel(StringParser.Parse(codon.Properties["label"]));
        }

        public void UpdateStatus()
        {
            var action = Condition.GetFailedAction(conditions, caller);
            Visibility = action == ConditionFailedAction.Exclude ? Visibility.Collapsed : Visibility.Visible;
            IsEnabled = action != ConditionFailedAction.Disable;
        }
    }

    class ConditionalSeparator : Separator, IStatusUpdate
    {
        readonly object caller;
        readonly IReadOnlyCollection<ICondition> conditions;

        public ConditionalSeparator(Codon codon, object caller, IReadOnlyCollection<ICondition> conditions)
        {
            this.caller = caller;
            this.conditions = conditions;
        }

        public void UpdateText() { }

        public void UpdateStatus()
        {
            Visibility = Condition.GetFailedAction(conditions, caller) == ConditionFailedAction.Exclude ? Visibility.Collapsed : Visibility.Visible;
        }
    }

    /// <summary>
    /// The WPF command of a codon: creates the codon's "class" on first use, and is disabled while
    /// a condition fails with Disable.
    /// </summary>
    public sealed class CommandWrapper : ICommand
    {
        readonly Codon codon;
        readonly IReadOnlyCollection<ICondition> conditions;
        ICommand command;
        bool created;

        CommandWrapper(Codon codon, IReadOnlyCollection<ICondition> conditions)
        {
            this.codon = codon;
            this.conditions = conditions;
        }

        public static ICommand CreateCommand(Codon codon, IReadOnlyCollection<ICondition> conditions)
        {
            return new CommandWrapper(codon, conditions);
        }

        /// <summary>The command a wrapper stands for (created now if not yet); other commands as they are.</summary>
        public static object Unwrap(ICommand command)
        {
            var wrapper = command as CommandWrapper;
            return wrapper == null ? command : wrapper.GetCommand();
        }

        /// <summary>Created once; a class that fails to construct is reported once and stays disabled.</summary>
        ICommand GetCommand()
        {
            if (!created && codon.Properties.Contains("class"))
            {
                created = true;
                try
                {
                    command = (ICommand)codon.AddIn.CreateObject(codon.Properties["class"]);
                }
                catch (Exception ex)
                {
                    var inner = ex is System.Reflection.TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                    MessageBox.Show(inner.Message, codon.Id);
                }
            }
            return command;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            if (Condition.GetFailedAction(conditions, parameter) != ConditionFailedAction.Nothing) return false;
            var cmd = GetCommand();
            return cmd != null && cmd.CanExecute(parameter);
        }

        public void Execute(object parameter)
        {
            GetCommand()?.Execute(parameter);
        }
    }

    public static class SDMenuCommand
    {
        public static void AddGestureToInputBindingOwner(UIElement inputBindingOwner, KeyGesture kg, ICommand command, string gestureText)
        {
            if (inputBindingOwner != null && kg != null && command != null)
                inputBindingOwner.InputBindings.Add(new InputBinding(command, kg));
        }
    }
}
