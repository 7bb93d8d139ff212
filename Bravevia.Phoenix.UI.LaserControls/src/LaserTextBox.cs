/*
 * Shows a scripted value as text and writes edits back to it. When `Source` is set at
 * initialization, the control creates a `UISource` from that string and copies its value into
 * `Text` through `Refresh`. Each loss of focus writes `Text` back to the same source as a string.
 * With no `Source`, it behaves as a plain `TextBox`.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using static Bravevia.Phoenix.UI.Interactions.Scripts;
using Bravevia.Phoenix.Localization.Resource;
using Bravevia.Phoenix.UI.Interactions.Behaviors;
using WaterJetControls;

namespace Bravevia.Phoenix.UI.LaserControls
{
    public class LaserTextBox : TextBox, ILaserElement, IDisposable
    {
        /// <summary>
        /// Stays null unless `Source` held non-blank text at initialization, and then `Refresh` and
        /// the focus write-back do nothing.
        /// </summary>
        DynamicBindingForUIBehavior.UISource BindingSource = null;
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(string), typeof(LaserTextBox));
        private bool isDisposed;

        public LaserTextBox()
        {
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // `Source` is read once here, so setting it after initialization creates no binding.
            if (!string.IsNullOrWhiteSpace(Source))
            {
                BindingSource = GetSource();
                this.Refresh();
            }
        }

        public void Refresh()
        {
            // A missing binding or a null value leaves the current `Text` untouched rather than
            // clearing it.
            if (BindingSource == null || BindingSource.Value == null)
            {
                return;
            }
            this.Text = BindingSource.Value.ToString();
        }

        private DynamicBindingForUIBehavior.UISource GetSource()
        {
            if (string.IsNullOrEmpty(this.Source))
            {
                return null;
            }

            return new DynamicBindingForUIBehavior.UISource(this.Source);
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            if (BindingSource != null)
            {
                // The text is stored as a string with no conversion or validation.
                BindingSource.Value = this.Text;
            }            
            base.OnLostFocus(e);
            // Marked handled after the base handler runs, so the event stops bubbling past this
            // control.
            e.Handled = true;
        }


        public string Source
        {
            get
            {
                return (string)GetValue(SourceProperty);
            }
            set
            {
                SetValue(SourceProperty, value);
            }
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (this.isDisposed)
            {
                return;
            }
            this.isDisposed = true;
        }
    }
}
