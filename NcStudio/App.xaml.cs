using System;
using System.Windows;
using Bravevia.Phoenix.Framework;

namespace NcStudio
{
    /// <summary>
    /// Boots the framework from the program's folder (Bootstrapper.cfg, Setting.lua, App.cfg),
    /// starts the major timer on the UI thread and shows the main window.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            global::NcStudio.Startup.Boot(AppDomain.CurrentDomain.BaseDirectory);
            global::NcStudio.Startup.Launch();
            Runtime.Instance.Application.MajorTimer.Start();
            MainWindow = new MainWindow();
            MainWindow.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            Runtime.Instance.Application.MajorTimer.Stop();
            global::NcStudio.Startup.Terminate();
            base.OnExit(e);
        }
    }
}
