/*
 * Hosts the native NC editor window inside WPF and publishes itself through the static Instance
 * that the menu and batch converter use. When WPF builds the hosted window, the host loads editor
 * resources and creates the adapter, whose main frame becomes the child window. It then starts the
 * two messengers and drives Adapter.OnIdle from the application idle timer. Keyboard focus is
 * passed back and forth between WPF and the native frame. Thread messages go to the adapter for
 * pretranslation while the owning window is active.
 */
using System;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Windows.Input;
using NcEditor;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using static Bravevia.Phoenix.UI.Interactions.Scripts;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using System.Windows.Media.Media3D;
using System.Xml.Linq;

namespace NcEditorHost
{
    public class NcEditorMainViewHost : HwndHost
    {
        /// <summary>
        /// Assigned at the end of every constructor call, so the most recently created host is the
        /// one that other classes reach.
        /// </summary>
        public static NcEditorMainViewHost Instance;

        private NcEditorMessenger nceditorMessenger;

        private NcStudioMessenger ncstudioMessenger;

        public NcEditorAdapter Adapter { get; set; }

        public NcEditorMainViewHost()
        {
            ComponentDispatcher.ThreadFilterMessage += 
                new ThreadMessageEventHandler(ComponentDispatcher_ThreadFilterMessage);
            nceditorMessenger = new NcEditorMessenger(CNcEditorHost.Instance);
            ncstudioMessenger = new NcStudioMessenger(CNcEditorHost.Instance);
            this.GotKeyboardFocus += OnGotKeyboardFocus;
            NcEditorAdapter.NcEditorGotFocusEvent += OnNcEditorGotFocus;
            Loaded += (o, e) => { NcHost_Loaded(); };
            Instance = this;
        }

        private void NcHost_Loaded()
        {
            NcEditorAdapter.UpdateNcEditorView();
        }

        public void OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            NativesMethods.SetFocus(Adapter.MainFrame);
        }

        public void OnNcEditorGotFocus()
        {
            this.Focus();
        }

        private void ComponentDispatcher_ThreadFilterMessage(ref System.Windows.Interop.MSG msg, ref bool handled)
        {
            // Messages carrying this wParam value return at once, leaving handled unchanged.
            if ((uint)msg.wParam.ToInt64() == 112u)
                return;
            var window = Window.GetWindow(this);
            // Messages that arrive while the host is not inside a Window are left to WPF.
            if (Adapter != null && window != null && window.IsActive)
            {
                 // Adapter is null until BuildWindowCore runs, so earlier messages pass straight
                 // through to WPF.
                 handled = Adapter.PreTranslateAppMessage(ref msg);
            }
        }

        /// <summary>
        /// Hands focus to the native frame when tabbing into the host and reports that focus was
        /// taken.
        /// </summary>
        protected override bool TabIntoCore(TraversalRequest request)
        {
            NativesMethods.SetFocus(Adapter.MainFrame);
            return true;
        }

        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            // Config and unit resources are loaded first. The adapter is then created as a child
            // of the WPF parent handle, and its main frame is returned as the hosted window.
            SetCamConfigInfo();
            Adapter = NcEditorAdapter.CreateNcEditorAdapter(hwndParent.Handle, NcEditorAdapter.CreateOptions.EditorOptionsWindow);        
    
            nceditorMessenger.Initialize();
            ncstudioMessenger.Initialize();
            nceditorMessenger.Launch();
            ncstudioMessenger.Launch();

            CNcEditorHost.Instance.AppIdleTimer.Tick += (s, args)=>Adapter.OnIdle();
            return new HandleRef(this,Adapter.MainFrame);
        }
        
        private void SetCamConfigInfo()
        {
            string userConfig = GetUserConfigParameterPath();
            string configName = "6A_std";
            string exePath =AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\');
            var resParam = new  NcEditorAdapter.ResourceParam();      
            resParam.DefaultConfigDir = exePath + "\\NcEditor\\config\\";
            resParam.UserConfigDir = userConfig;
            resParam.ActiveConfigName = configName;
            // Any UI language other than zh-CN falls back to en-US.
            resParam.LocaleCultrureName = Phoenix.G.Localizer.Lang == "zh-CN" ? "zh-CN" : "en-US";

            // A unit system of 1 selects metric, and every other value selects imperial.
            if (UnitService.UnitSystem == 1)
            {
                resParam.UnitType = NcEditorAdapter.UnitType.Metric;
            }
            else
            {
                resParam.UnitType = NcEditorAdapter.UnitType.Imperial;
            }
            NcEditorAdapter.LoadResource(resParam);
        }

        /// <summary>
        /// Disposes both messengers before destroying the adapter they were created around.
        /// </summary>
        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            nceditorMessenger.Dispose();
            ncstudioMessenger.Dispose();
            NcEditorAdapter.DestoryNcEditorAdapter();
        }       
        
        ///<summary>  
        ///从Bootstraper的配置文件中获取要导入的用户配置目录
        ///</summary>  
        internal string GetUserConfigParameterPath()
        {
            // Reads the first ActiveConfigDir element under the root of Bootstrapper.cfg beside
            // the executable. It turns forward slashes into backslashes and appends
            // NcEditor\UserConfig\, so "D:/Cfg/" gives "D:\Cfg\NcEditor\UserConfig\", and the
            // value must end with its own separator. A missing file or element keeps the built-in
            // default.
            string currentProdir = AppDomain.CurrentDomain.BaseDirectory + "Bootstrapper.cfg";
            string userConfigDir = "D:\\CncVendor\\NcStudio\\ActiveConfig\\NcEditor\\UserConfig\\";
            if (File.Exists(currentProdir))
            {
                XElement xRoot = XElement.Load(currentProdir);
                var xNodes = xRoot.Elements();
                foreach (var xNode in xNodes)
                {
                    if (xNode.Name == "ActiveConfigDir")
                    {                 
                        userConfigDir = xNode.Value.ToString().Replace("/", "\\") + "NcEditor\\UserConfig\\";
                        break;
                    }
                }
            }
            return userConfigDir;
        }
    }   
}
