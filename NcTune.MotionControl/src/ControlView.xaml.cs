/*
 * Builds the control pad view and binds its DataContext, one way, to a property of a new
 * ControlViewModel.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Log;

namespace NcTune
{
    /// <summary>
    /// Interaction logic for ControlView.xaml
    /// </summary>
    public partial class ControlPadView : UserControl
    {
        public ControlPadView()
        {
            InitializeComponent();
            var dataContext = new ControlViewModel();
            Binding b = new Binding();
            b.Source = dataContext;
            // The path reads the view model's DataContext property, so the view's DataContext is
            // that property's value, not the view model itself.
            b.Path = new PropertyPath("DataContext"); ;
            b.Mode = BindingMode.OneWay;
            this.SetBinding(UserControl.DataContextProperty, b);
        }       
    }
}
