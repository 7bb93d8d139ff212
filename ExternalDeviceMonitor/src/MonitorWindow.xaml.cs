/*
 * Shows a small owned window of enabled external devices that follows the main application window.
 * Initialize attaches it to the main window and hooks that window's move, resize and maximize
 * events so Resize recomputes its position and height each time. Collapse narrows it to a 40-pixel
 * strip, and Display shows or hides it. All state is static and acts on the one Monitor instance.
 */
using ExternalDeviceMonitor;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;

namespace ExternalDeviceMonitor
{
    /// <summary>
    /// MonitorWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MonitorWindow : Window
    {
        /// <summary>
        /// The single shared instance that every static method acts on, created when the type is
        /// first used.
        /// </summary>
        public static MonitorWindow Monitor { get; } = new MonitorWindow();

        public static int MaxmumTop { get; set; } = 325;

        static bool isCollapsed = false;

        static int windowWidth = 240;

        public MonitorWindow()
        {
            InitializeComponent();
        }

        public static void Initialize()
        {
            ExternalDeviceManage.Instance.Update();

            Window mainWindow = Application.Current.MainWindow;

            // Without a main window nothing is attached or positioned, though the Update above has
            // already run.
            if (mainWindow == null) { return; }

            MonitorWindow.Monitor.WindowStartupLocation = WindowStartupLocation.Manual;
            MonitorWindow.Monitor.Owner = mainWindow;

            MonitorWindow.Monitor.Owner.LocationChanged += (sender, e) => 
            {
                Resize();
            };

            MonitorWindow.Monitor.Owner.SizeChanged += (sender, e) =>
            {
                Resize();
            };

            MonitorWindow.Monitor.Owner.StateChanged += (sender, e) =>
            {
                if (Monitor.Owner.WindowState == WindowState.Maximized) { Resize(); }
            };

            Resize();

            ExternalDeviceManage.LauchMonitor();
        }

        public static void Display(bool isVisible)
        {
            if (isVisible)
            { Monitor.Visibility = Visibility.Visible; }
            else
            { Monitor.Visibility = Visibility.Hidden; }
        }

        public static void Resize()
        {
            int caculateHeight = 0;

            Window mainWindow = Application.Current.MainWindow;

            if (mainWindow.WindowState == WindowState.Maximized)
            {
                MonitorWindow.Monitor.Top = MaxmumTop;
                // When collapsed, Left moves right by windowWidth - 40 = 200, so the 40-pixel
                // strip keeps the right edge that the full 240-pixel window had.
                MonitorWindow.Monitor.Left = SystemParameters.WorkArea.Width - 663 + (isCollapsed ? (windowWidth - 40) : 0);
            }
            else
            {
                MonitorWindow.Monitor.Top = mainWindow.Top + MaxmumTop - 7;
                MonitorWindow.Monitor.Left = mainWindow.Left + mainWindow.Width - 670 + (isCollapsed ? (windowWidth - 40) : 0);
            }

            if (isCollapsed)
            {
                MonitorWindow.Monitor.Height = 30;
                return;
            }

            // The height grows 30 for each enabled entry among the first eight, plus 40: three
            // enabled entries give 3 * 30 + 40 = 130.
            for (int i = 0; i < 8; i++)
            {
                if (Phoenix.G.ExternalDeviceMonitor[i].IsEnabled == true)
                {
                    caculateHeight++;
                }
            }

            Monitor.Height = caculateHeight * 30 + 40;
        }

        public static void Collapse(bool isCollapse)
        {
            if (isCollapse)
            {
                Monitor.Width = 40;
            }
            else
            {
                Monitor.Width = windowWidth;
            }

            // This is stored before Resize because Resize reads it to choose the collapsed height
            // and horizontal offset.
            isCollapsed = isCollapse;

            Resize();
        }
    }
}
