using System;
using System.IO;
using System.Runtime.InteropServices;
using NcEditorWPF.Message;

namespace NcEditorHost
{
    public partial class NcEditorMessenger
    {
        /// <summary>
        /// Sets the editor's berth (parking point) or origin at (x, y); type says which, as
        /// SetBerthOrOrigin and the import pass it (0..4).
        /// </summary>
        public static void CNCSetBerthOrOrigin(double x, double y, int type)
        {
            double[] point = new double[] { x, y };
            GCHandle handle = GCHandle.Alloc(point, GCHandleType.Pinned);
            try
            {
                NcEditorMainViewHost.Instance?.Adapter?.SendNcEditorMsg("CNCSetBerthOrOrigin", new IntPtr(type), handle.AddrOfPinnedObject());
            }
            finally
            {
                handle.Free();
            }
        }

        /// <summary>
        /// Puts mark point index_ (a CCD mark) at (x_, y_) in the editor.
        /// </summary>
        public static void SetMarkPoint(int index_, double x_, double y_)
        {
            SendNcEditorMessageWithDouble2Param("SetMarkPoint", x_, y_, index_);
        }

        /// <summary>
        /// Sends an editor message whose parameter is a pair of doubles.
        /// </summary>
        public static void SendNcEditorMessageWithDouble2Param(string msgName, double param1, double param2)
        {
            SendNcEditorMessageWithDouble2Param(msgName, param1, param2, 0);
        }

        private static void SendNcEditorMessageWithDouble2Param(string msgName, double param1, double param2, int wParam)
        {
            double[] values = new double[] { param1, param2 };
            GCHandle handle = GCHandle.Alloc(values, GCHandleType.Pinned);
            try
            {
                NcEditorMainViewHost.Instance?.Adapter?.SendNcEditorMsg(msgName, new IntPtr(wParam), handle.AddrOfPinnedObject());
            }
            finally
            {
                handle.Free();
            }
        }
    }

    /// <summary>
    /// Sends a command of the Lua-text protocol (request={header,command,verify}) to the editor.
    /// </summary>
    public static class CommandMessage
    {
        public static int SendCommandMsg(PCommand cmd)
        {
            IntPtr request = Marshal.StringToHGlobalAnsi(MessageParse.GetCmdMsgRequest(cmd));
            try
            {
                return NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("RequestMessage", request, IntPtr.Zero);
            }
            finally
            {
                Marshal.FreeHGlobal(request);
            }
        }
    }

    /// <summary>
    /// Builds the editor's right-click menu of a kind from NcEditor\config\ContextMenu.xml beside the program.
    /// </summary>
    public static class CContextMenuBuilder
    {
        public static string MenuFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NcEditor", "config", "ContextMenu.xml");

        public static CContextMenu Create(CContextMenuType type)
        {
            var menu = new CContextMenu();
            return menu.SetMainMenu(MenuFile, type) ? menu : null;
        }
    }
}
