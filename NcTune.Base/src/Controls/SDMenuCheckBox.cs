/*
 * Builds WPF menu items from add-in codons. SDCoreMenuItem takes its header, optional icon and
 * display conditions from a codon. SDMenuCheckBox adds a command and mirrors that command's
 * checked state. Callers run UpdateText to rebuild the header and UpdateStatus to re-evaluate
 * conditions against the stored caller. The check box also registers the codon's shortcut with an
 * input-binding owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using ICSharpCode.Core;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl;
using Bravevia.Phoenix.Framework;
using ICSharpCode.SharpDevelop;
using System.Windows.Input;
using ICSharpCode.Core.Presentation;
using Condition = ICSharpCode.Core.Condition;

namespace NcTune.Controls
{
    public class SDCoreMenuItem : MenuItem, IStatusUpdate
    {
        /// <summary>
        /// Kept for the item's lifetime because UpdateText and UpdateStatus re-read them on every
        /// call, not just in the constructor.
        /// </summary>
        protected readonly Codon Codon;
        protected readonly object Caller;
        protected readonly IReadOnlyCollection<ICondition> Conditions;
        protected readonly object[] FormatItems;

        /// <summary>
        /// With false, UpdateStatus changes only Visibility; with true, IsEnabled also follows the
        /// condition result.
        /// </summary>
        internal bool SetEnabled = false;

        public SDCoreMenuItem(Codon codon, object caller, IReadOnlyCollection<ICondition> conditions, params object[] formatitems)
        {
            this.Codon = codon;
            this.Caller = caller;
            this.Conditions = conditions;
            this.FormatItems = formatitems;

            // The icon is optional; a missing resource is swallowed, so the item is still built,
            // just without an icon.
            if (codon.Properties.Contains("icon"))
            {
                try
                {
                    Image image = new Image();
                    image.Source = PresentationResourceService.GetBitmapSource(codon.Properties["icon"]);
                    image.Height = 16d;                    
                    this.Icon = image;
                }
                catch (ResourceNotFoundException)
                {
                }
            }

            // Run once here so the header exists before the first display; callers run it again to
            // refresh the label text.
            UpdateText();
        }

        public void UpdateStatus()
        {
            // Exclude collapses the item; every other failed action, including Nothing, leaves it
            // visible.
            var action = Condition.GetFailedAction(Conditions, Caller);
            if (action == ConditionFailedAction.Exclude)
            {
                Visibility = Visibility.Collapsed;
            }
            else
            {
                Visibility = Visibility.Visible;
            }

            if (SetEnabled)
                IsEnabled = action == ConditionFailedAction.Nothing;
        }

        public void UpdateText()
        {
            if (Codon != null)
            {
                // The label is parsed for tags first, then its placeholders are filled from
                // FormatItems, then it is passed to ConvertLabel.
                Header = MenuService.ConvertLabel(StringParser.Format(StringParser.Parse(Codon.Properties["label"]), FormatItems));
            }
        }
    }

    public class SDMenuCheckBox:SDCoreMenuItem
    {
        ICheckableMenuCommand cmd;
        EventHandler IsCheckedChangedHandler;
        public SDMenuCheckBox(UIElement inputBindingOwner, Codon codon, object caller, IReadOnlyCollection<ICondition> conditions, params object[] formatitems)
            :base(codon,caller,conditions,formatitems)
        {                
            this.Command = CommandWrapper.CreateCommand(codon, conditions);
            // The caller becomes the command parameter, so the command runs against the same
            // object the conditions were checked with.
            this.CommandParameter = caller;
            // Checked-state tracking only happens for checkable commands; for any other command
            // IsChecked keeps its default.
            cmd = CommandWrapper.Unwrap(this.Command) as ICheckableMenuCommand;
            if (cmd != null)
            {
                IsCheckedChangedHandler = new EventHandler(IsCheckedChanged);
                cmd.IsCheckedChanged += IsCheckedChangedHandler;
                this.IsChecked = cmd.IsChecked(caller);
            }

            // SharpDevelop behavior: display shortcut texts in menu even when menu service doesn't handle the shorcuts
            if (!string.IsNullOrEmpty(codon.Properties["shortcut"])) {
                // Adding the gesture to the owner's input bindings makes the key run the command;
                // InputGestureText only shows it in the menu.
                KeyGesture g = MenuService.ParseShortcut(codon.Properties["shortcut"]);
                SDMenuCommand.AddGestureToInputBindingOwner(inputBindingOwner, g, this.Command, null);
                this.InputGestureText = MenuService.GetDisplayStringForShortcut(g);
            }
        }

        void IsCheckedChanged(object sender, EventArgs e)
        {
            // Re-queries the command instead of toggling, so the item always matches the command's
            // own state for this caller.
            this.IsChecked = cmd.IsChecked(Caller);            
        }
    }
}
