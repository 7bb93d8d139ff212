/*
 * Base window for parameter dialogs that opens centred over the application's main window and lets
 * a derived window push three optional styles onto its controls. ButtonStyle, TextBoxStyle and
 * RadioButtonStyle are dependency properties that default to null. SetStyles walks a panel tree
 * and assigns each non-null style to the matching Button, TextBox and RadioButton children.
 */
namespace WaterJetControls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// 参数窗口类。
    /// </summary>
    public class LaserParameterWindow : Window
    {
        /// <summary>
        /// 按钮样式依赖。
        /// </summary>
        public static readonly DependencyProperty ButtonStyleProperty = DependencyProperty.Register("ButtonStyle", typeof(Style), typeof(LaserParameterWindow), new UIPropertyMetadata(null));

        /// <summary>
        /// 输入框样式依赖。
        /// </summary>
        public static readonly DependencyProperty TextBoxStyleProperty = DependencyProperty.Register("TextBoxStyle", typeof(Style), typeof(LaserParameterWindow), new UIPropertyMetadata(null));

        /// <summary>
        /// 单选按钮样式依赖。
        /// </summary>
        public static readonly DependencyProperty RadioButtonStyleProperty = DependencyProperty.Register("RadioButtonStyle", typeof(Style), typeof(LaserParameterWindow), new UIPropertyMetadata(null));

        /// <summary>
        /// 按钮样式。
        /// </summary>
        public Style ButtonStyle
        {
            get
            {
                return (Style)GetValue(ButtonStyleProperty);
            }

            set
            {
                SetValue(ButtonStyleProperty, value);
            }
        }

        /// <summary>
        /// 输入框样式。
        /// </summary>
        public Style TextBoxStyle
        {
            get
            {
                return (Style)GetValue(TextBoxStyleProperty);
            }

            set
            {
                SetValue(TextBoxStyleProperty, value);
            }
        }

        /// <summary>
        /// 单选按钮样式。
        /// </summary>
        public Style RadioButtonStyle
        {
            get
            {
                return (Style)GetValue(RadioButtonStyleProperty);
            }

            set
            {
                SetValue(RadioButtonStyleProperty, value);
            }
        }

        /// <summary>
        /// 初始化。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected override void OnInitialized(EventArgs e)
        {
            // Owner, startup location and icon are set before base.OnInitialized runs, and both
            // the owner and the icon come from Application.Current.MainWindow.
            Owner = Application.Current.MainWindow;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Icon = Application.Current.MainWindow.Icon;
            base.OnInitialized(e);
        }

        /// <summary>
        /// 设置样式。
        /// </summary>
        /// <param name="content">内容。</param>
        protected void SetStyles(Panel content)
        {
            // A null panel ends that branch silently, and this includes a UserControl whose
            // content is not a Panel.
            if (content == null)
            {
                return;
            }

            foreach (var child in content.Children)
            {
                // RadioButton does not derive from Button, so the first test never catches it. A
                // child whose matching style is null falls through the remaining tests and is left
                // unchanged, because it is neither a Panel nor a ContentPresenter.
                if (child is Button && ButtonStyle != null)
                {
                    (child as Button).Style = ButtonStyle;
                }
                else if (child is TextBox && TextBoxStyle != null)
                {
                    (child as TextBox).Style = TextBoxStyle;
                }
                else if (child is RadioButton && RadioButtonStyle != null)
                {
                    (child as RadioButton).Style = RadioButtonStyle;
                }
                else if (child is Panel panel)
                {
                    // Nested panels are styled recursively, depth first.
                    SetStyles(panel);
                }
                else if (child is ContentPresenter contentPresenter)
                {
                    // Only a ContentPresenter holding a UserControl is entered, and only that
                    // control's root Panel is walked.
                    var contentObject = contentPresenter.Content;

                    if (contentObject is UserControl uc)
                    {
                        var ucPanel = uc.Content as Panel;

                        SetStyles(ucPanel);
                    }
                }
            }
        }
    }
}
