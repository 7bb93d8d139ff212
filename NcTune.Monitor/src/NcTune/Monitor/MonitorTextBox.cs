/*
 * Text box whose IsEdit dependency property (false by default) sets IsEnabled to the opposite
 * value, so setting IsEdit to true disables the box.
 */
namespace NcTune.Monitor
{
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;

	public class MonitorTextBox : CommonTextBox
	{
		public static readonly DependencyProperty IsEditProperty =
			DependencyProperty.Register("IsEdit", typeof(bool), typeof(MonitorTextBox), new PropertyMetadata(false, OnIsEditPropertyValueChanged));

		public bool IsEdit
		{
			get { return (bool)GetValue(IsEditProperty); }
			set { SetValue(IsEditProperty, value); }
		}

		private static void OnIsEditPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (DesignerProperties.GetIsInDesignMode(d))
			{
				return;
			}

			var monitorTextBox = d as MonitorTextBox;
			// Changes that arrive in the designer or before initialization leave IsEnabled
			// untouched.
			if (!monitorTextBox.IsInitialized)
			{
				return;
			}

			if (e.NewValue == null)
			{
				return;
			}

			if ((bool)e.NewValue)
			{
				monitorTextBox.IsEnabled = false;
			}
			else
			{
				monitorTextBox.IsEnabled = true;
			}
		}
	}
}
