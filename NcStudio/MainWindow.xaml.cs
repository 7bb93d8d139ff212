using System.Windows;
using Bravevia.Phoenix.Framework;

namespace NcStudio
{
    /// <summary>
    /// The main window: its title shows App.cfg's name and version. Menus and pads join it with
    /// the add-ins.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // The add-ins' main menu, pads and view contents; then their commands attached to the window.
            ICSharpCode.SharpDevelop.Workbench.Workbench.Attach(this, MainMenu, Workspace);
            ICSharpCode.SharpDevelop.NcAdapter.NcAdapter.Attach(this);
            var app = Runtime.Instance.Setting.AppInfo;
            Title = string.IsNullOrEmpty(app.Version) ? app.Name : app.Name + " " + app.Version;
            StatusText.Text = Runtime.Instance.Setting.ActiveConfigDir;
        }
    }
}
