/*
 * Base window for laser parameter dialogs. It is owned by and centred on the application's main
 * window. It can push optional button, text box and radio button styles onto the controls in a
 * panel tree. The three styles are dependency properties that default to null, and a null style
 * leaves matching controls unchanged. SetStyles walks a panel recursively into nested panels and
 * into user controls hosted by content presenters; nothing here calls it, so derived windows must.
 */
using System.Windows;
using System.Windows.Controls;
using WaterJetControls;

namespace Bravevia.Phoenix.UI.LaserControls
{
    public class LaserParameterWindow : Window
    {
        public static readonly DependencyProperty
            ButtonStyleProperty = DependencyProperty.Register("ButtonStyle",
                typeof(Style), typeof(LaserParameterWindow),
                    new UIPropertyMetadata(null));

        public Style ButtonStyle
        {
            get { return (Style)GetValue(ButtonStyleProperty); }
            set { SetValue(ButtonStyleProperty, value);}
        }

        public static readonly DependencyProperty
            TextBoxStyleProperty = DependencyProperty.Register("TextBoxStyle",
                typeof(Style), typeof(LaserParameterWindow),
                    new UIPropertyMetadata(null));

        public Style TextBoxStyle
        {
            get { return (Style)GetValue(TextBoxStyleProperty); }
            set { SetValue(TextBoxStyleProperty, value); }
        }

        public static readonly DependencyProperty
            RadioButtonStyleProperty = DependencyProperty.Register("RadioButtonStyle",
                typeof(Style), typeof(LaserParameterWindow),
                    new UIPropertyMetadata(null));

        public Style RadioButtonStyle
        {
            get { return (Style)GetValue(RadioButtonStyleProperty); }
            set { SetValue(RadioButtonStyleProperty, value); }
        }
        public LaserParameterContext LuaDataContext { get; set; }

        protected override void OnInitialized(System.EventArgs e)
        {
            // The owner is read from Application.Current.MainWindow when the window initializes,
            // and CenterOwner then places this window over it.
            this.Owner = Application.Current.MainWindow;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            base.OnInitialized(e);
        }

        protected void SetStyles(Panel content)
        {
            if (content == null)
                return;
            for (int i = 0; i < content.Children.Count; i++)
            {
                // Branches are tested in order, so a Button, TextBox or RadioButton whose style is
                // null falls through to the Panel and ContentPresenter tests, matches neither and
                // is skipped.
                if (content.Children[i] is Button && this.ButtonStyle != null)
                {
                    (content.Children[i] as Button).Style = this.ButtonStyle;
                }
                else if (content.Children[i] is TextBox && this.TextBoxStyle != null)
                {
                    (content.Children[i] as TextBox).Style = this.TextBoxStyle;
                }
                else if (content.Children[i] is RadioButton && this.RadioButtonStyle != null)
                {
                    (content.Children[i] as RadioButton).Style = this.RadioButtonStyle;
                }
                else if (content.Children[i] is Panel)
                {
                    SetStyles(content.Children[i] as Panel);
                }
                else if (content.Children[i] is ContentPresenter)
                {
                    // A presenter is followed only when its content is a UserControl whose Content
                    // is a Panel; any other Content casts to null and the recursive call returns
                    // at once.
                    var o = (content.Children[i] as ContentPresenter).Content;
                    if (o is UserControl)
                    {
                        SetStyles((o as UserControl).Content as Panel);
                    }
                }
            }
        }
    }
}
