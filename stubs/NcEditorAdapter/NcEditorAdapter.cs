// Stand-in for the native NC/CAD editor's host adapter (NcEditorAdapter and CNcCmdUI of the mixed-mode
// editor image) that 047 NcEditorHost embeds. No editor core runs here: the adapter's frame is an empty
// child window (Windows) or no window, every editor message is unhandled (0) and no command is enabled.
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace NcEditor
{
    /// <summary>
    /// State of an editor command, filled by the editor for a menu item.
    /// </summary>
    public class CNcCmdUI
    {
        public CNcCmdUI() : this(false, 0, false) { }

        public CNcCmdUI(bool enable, int check, bool continueRouting)
        {
            bEnable = enable;
            nCheck = check;
            bContinueRouting = continueRouting;
        }

        public bool bEnable;
        public int nCheck;
        public bool bContinueRouting;
    }

    public class NcEditorAdapter
    {
        public enum CreateOptions
        {
            EditorOptionsWindow = 0,
        }

        public enum UnitType
        {
            Metric = 0,
            Imperial = 1,
        }

        public class ResourceParam
        {
            public string DefaultConfigDir { get; set; }
            public string UserConfigDir { get; set; }
            public string ActiveConfigName { get; set; }
            public string LocaleCultrureName { get; set; }
            public UnitType UnitType { get; set; }
        }

        private static NcEditorAdapter instance;
        private static ResourceParam resource;

        public static event Action NcEditorGotFocusEvent;

        public IntPtr MainFrame { get; private set; }

        public static void LoadResource(ResourceParam param)
        {
            resource = param;
        }

        public static NcEditorAdapter CreateNcEditorAdapter(IntPtr parent, CreateOptions options)
        {
            instance = new NcEditorAdapter();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                const int WS_CHILD = 0x40000000, WS_VISIBLE = 0x10000000;
                instance.MainFrame = CreateWindowEx(0, "STATIC", "", WS_CHILD | WS_VISIBLE, 0, 0, 1, 1, parent, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            }
            return instance;
        }

        public static void DestoryNcEditorAdapter()
        {
            if (instance != null && instance.MainFrame != IntPtr.Zero)
            {
                DestroyWindow(instance.MainFrame);
            }
            instance = null;
        }

        public static void UpdateNcEditorView()
        {
        }

        public void OnIdle()
        {
        }

        public bool PreTranslateAppMessage(ref MSG msg)
        {
            return false;
        }

        public int SendNcEditorMsg(string msgName)
        {
            return SendNcEditorMsg(msgName, IntPtr.Zero, IntPtr.Zero);
        }

        public int SendNcEditorMsg(string msgName, IntPtr wParam, IntPtr lParam)
        {
            return 0;
        }

        public bool OnUpdateCmdMsg(NcEditorMsg msg, CNcCmdUI cmdUI)
        {
            return false;
        }

        public bool OnUpdateCmdMsg(string msgName, CNcCmdUI cmdUI)
        {
            return OnUpdateCmdMsg(NcEditorMsgHelper.GetMsg(msgName), cmdUI);
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateWindowEx(int exStyle, string className, string windowName, int style,
            int x, int y, int width, int height, IntPtr parent, IntPtr menu, IntPtr instance, IntPtr param);

        [DllImport("user32.dll")]
        private static extern bool DestroyWindow(IntPtr hwnd);
    }
}
