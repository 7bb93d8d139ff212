/*
 * Connects Lua scripts, the NC editor reached through NcEditorMainViewHost's adapter, and the
 * machine channel in Phoenix.G.Ch0. Initialize registers the static methods as NcEditor.* Lua
 * functions; most of them pack their arguments into an IntPtr pair or an ANSI string, send a named
 * editor message, and unpack pointer results, often by running returned Lua source and reading a
 * global table. Instance handlers subscribed to NcEditorNetEvent keep the channel's loaded file in
 * step with the editor and reset or mark the modify flags. Static fields cache CCD mark data,
 * which GetCCDMarkPointCount fills and the per-index getters read, and a boot flag lets
 * BootActions open a recent file without reloading it into the channel.
 */
namespace NcEditorHost
{
    using LuaNet;
    using NcEditor;
    using NcEditorWPF.Message;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;
    using Bravevia.Phoenix.Framework;
    using static Bravevia.Phoenix.UI.Interactions.Scripts;
    using Bravevia.Phoenix.MotionControl.Channel;
    using Bravevia.Phoenix.LogService;

    public partial class NcEditorMessenger
    {
        /// <summary>
        /// Upper bound on cached CCD marks; it sizes the three cache arrays and caps both the parse
        /// loop and the 1-based getter indexes.
        /// </summary>
        private const int CCD_MARK_MAX_COUNT = 4;
        private CNcEditorHost host;
        /// <summary>
        /// Tick count compared in OnActionPreDo to suppress the busy message box within 100 ms; no
        /// code here assigns it, so it starts at 0.
        /// </summary>
        private int lastEnterTime;
        /// <summary>
        /// Set by BootActions around opening the first recent file so that OnPostOpenFile and
        /// OnPostNewFile leave the channel's loaded file alone during that open.
        /// </summary>
        public static bool IsOpenFileWhenBoot = false;
        /// <summary>
        /// Number of layers exchanged with the editor; every layer loop here runs from 0 to
        /// layerCount - 1, and SetLayerParamsToNce needs at least this many pieces.
        /// </summary>
        private static int layerCount = 8;
        private string saveFilePath = string.Empty;
        /// <summary>
        /// Cached mark coordinates and template numbers, indexed by mark number minus one; -1 marks
        /// a slot that has never been filled.
        /// </summary>
        private static double[] ccdMarkPointX = new double[4] { -1, -1, -1, -1};
        private static double[] ccdMarkPointY = new double[4] { -1, -1, -1, -1};
        private static int[] ccdTemplateIndex = new int[4] { -1, -1, -1, -1 };
        /// <summary>
        /// Mark count from the last successful parse; it may exceed CCD_MARK_MAX_COUNT, so the
        /// getters also check against the constant.
        /// </summary>
        private static int ccdMarkCount = 0;
        public NcEditorMessenger(Object host_)
        {
            // The direct cast throws InvalidCastException if the object passed in is not a
            // CNcEditorHost.
            this.host = (CNcEditorHost)host_;
            IsOpenFileWhenBoot = false;

        }
        /// <summary>
        /// Splits the text on "--" and sends the first layerCount pieces in order, one per layer,
        /// with the layer index as the first message argument. With fewer than layerCount pieces
        /// nothing is sent; extra pieces are ignored. Each string is freed as soon as its
        /// SendNcEditorMsg call returns, so the editor must copy it during the call.
        /// </summary>
        public static void SetLayerParamsToNce(string param)
        {
            Trace.WriteLine("[NcEditorHost] SetLayerParamsToNce Start...");
            string[] layerLuaTable = Regex.Split(param, @"--", RegexOptions.IgnoreCase);
            if (layerLuaTable.Length < NcEditorMessenger.layerCount) return;

            for (int i = 0; i < NcEditorMessenger.layerCount; i++)
            {
                IntPtr strPtr = Marshal.StringToHGlobalAnsi(layerLuaTable[i]);
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("SetLayerParam", new IntPtr(i), strPtr);
                Marshal.FreeHGlobal(strPtr);
            }
            Trace.WriteLine("[NcEditorHost] SetLayerParamsToNce End");
        }
        /// <summary>
        /// Builds a Lua chunk of the form "LayerParameters =
        /// {\n&lt;param0&gt;\n...&lt;param7&gt;\nLayerColors = {\n[0] = c0,\n...};\n};", so
        /// LayerColors sits inside LayerParameters and each layer string must be a valid table
        /// entry. It makes one GetLayerParam call and one GetLayerColorBGR call per layer.
        /// </summary>
        public static string GetLayerParamsFromNce()
        {
            string lua_source = "";
            StringBuilder layerColorLua = new StringBuilder("");
            for (int i = 0; i < NcEditorMessenger.layerCount; i++)
            {
                string lua_param = "";
                GetLayerParam(i, ref lua_param);
                lua_param += "\n";
                lua_source += lua_param;

                var nColor = GetLayerColorBGR(i);
                layerColorLua.AppendFormat("[{0}] = {1},\n", i, nColor);
            }
            lua_source = "LayerParameters = {\n" + lua_source + "LayerColors = {\n" + layerColorLua.ToString() + "};\n};";
            return lua_source;
        }
        /// <summary>
        /// Passes the address of a local pointer; the editor writes the address of an ANSI string
        /// into it. The string is read as ANSI whatever the pointer's declared type, and if the
        /// pointer is left null, PtrToStringAnsi yields null.
        /// </summary>
        public unsafe static void GetLayerParam(int id, ref string param)
        {
            char *pValue = null;
            NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg(
                 "GetLayerParam",
                 new IntPtr(id),
                 new IntPtr(&pValue));
            param = Marshal.PtrToStringAnsi(new IntPtr(pValue));
        }
        /// <summary>
        /// Refreshes the cache and returns its count, or 0 when the refresh fails; call it before
        /// the per-index getters, which read only the cache.
        /// </summary>
        public static int GetCCDMarkPointCount()
        {
            if(UpdateCCDMarkInfo() == false)
            {
                return 0;
            }
            return ccdMarkCount;
        }
        /// <summary>
        /// Index is 1-based and valid only up to min(ccdMarkCount, 4); for example, with 6 marks
        /// reported, index 5 returns -1 even though the count is 6.
        /// </summary>
        public static int GetCCDMarkPointTemplate(int index)
        {
            if (index < 1 || index > ccdMarkCount || index > CCD_MARK_MAX_COUNT)
            {
                return -1;
            }
            return ccdTemplateIndex[index-1];
        }
        public static double GetCCDMarkPointX(int index)
        {
            if (index < 1 || index > ccdMarkCount || index > CCD_MARK_MAX_COUNT)
            {
                return -1;
            }
            return ccdMarkPointX[index-1];
        }
        public static double GetCCDMarkPointY(int index)
        {
            if (index < 1 || index > ccdMarkCount || index > CCD_MARK_MAX_COUNT)
            {
                return -1;
            }
            return ccdMarkPointY[index - 1];
        }
        /// <summary>
        /// Asks the editor for Lua source, runs it in the shared Lua state, and reads the global
        /// MarkInfos table, which is expected to hold MarkCount plus Mark1, Mark2, … subtables with
        /// MarkT, MarkX and MarkY. A null string, a missing MarkCount, a negative count, or a
        /// missing or non-table MarkN returns false.
        /// </summary>
        unsafe private static bool UpdateCCDMarkInfo()
        {
            string lua_param = "";
            char* pValue = null;

            // Unlike GetLayerParam, here the result pointer slot is the first argument and the
            // second is zero.
            NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg(
                "GetCCDMarkInformation",
                new IntPtr(&pValue),
                new IntPtr(0));

            lua_param = Marshal.PtrToStringAnsi(new IntPtr(pValue));
            if (lua_param == null)
            {
                return false;
            }
            Lua.DoString(lua_param);
            var markInformation = Lua.GetTableItemsByPath("MarkInfos");
            if (!markInformation.ContainsKey("MarkCount"))
            {
                return false;
            }
            // A MarkCount that does not parse as an integer throws here instead of returning
            // false.
            int markCount = Int32.Parse(markInformation["MarkCount"].ToString());
            if (markCount < 0)
            {
                return false;
            }
            ccdMarkCount = markCount;
            // Only the first four marks are stored; with MarkCount = 6, Mark1 to Mark4 are read
            // and Mark5 and Mark6 are never looked up.
            int validCount = Math.Min(ccdMarkCount, CCD_MARK_MAX_COUNT);
            for (int index = 1; index <= validCount; index++)
            {
                string markKey = string.Format("Mark{0}", index);
                if (!markInformation.ContainsKey(markKey))
                {
                    return false;
                }
                object info = markInformation[markKey];
                if (!NLua.IsLuaTable(info))
                {
                    return false;
                }

                // Keys other than MarkT, MarkX and MarkY are ignored, and a key that is absent
                // leaves that slot's earlier value in place.
                foreach (var i in (Dictionary<object, object>)Lua.GetTableItems(info))
                {
                    if (i.Key.ToString() == "MarkT")
                    {
                        ccdTemplateIndex[index - 1] = Int32.Parse(i.Value.ToString());
                    }
                    if (i.Key.ToString() == "MarkX")
                    {
                        ccdMarkPointX[index - 1] = Double.Parse(i.Value.ToString());
                    }
                    if (i.Key.ToString() == "MarkY")
                    {
                        ccdMarkPointY[index - 1] = Double.Parse(i.Value.ToString());
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Maps the editor's command UI state to a code: enabled and checked gives 2, enabled and
        /// unchecked gives 1, disabled and checked gives 3, disabled and unchecked gives 0. When
        /// the update call fails it logs and returns 1.
        /// </summary>
        public static int GetMenuItemState(string msgName)
        {
            int flag = 1;
            // When nCheck is anything other than 1, it counts as unchecked.
            CNcCmdUI ncCmdUI = new CNcCmdUI(false, 0, false);
            if (NcEditorMainViewHost.Instance.Adapter.OnUpdateCmdMsg(msgName, ncCmdUI))
            {
                if (ncCmdUI.bEnable)
                {
                    if (ncCmdUI.nCheck == 1)
                    {
                        flag = 2;
                    }
                    else
                    {
                        flag = 1;
                    }
                }
                else
                {
                    if (ncCmdUI.nCheck == 1)
                    {
                        flag = 3;
                    }
                    else
                    {
                        flag = 0;
                    }
                }
            }
            else
            {
                Log.Information(string.Format("{0} -- GetCmdUIState failed",msgName));
            }
            return flag;
        }
        public static int GetSelectedCadCount()
        {
            int num = 0;
            // Raises the flag on the host before reading the selection array; a null array counts
            // as zero selected.
            CNcEditorHost.Instance.GetSelectIDs = true;
            int[] curSelectCadIds = CNcEditorHost.Instance.CurSelectCadIds;
            if(curSelectCadIds != null)
            {
                num = curSelectCadIds.Length;
            }
            return num;             
        }
        public static void SetCncSystemParam(string strParam)
        {
            IntPtr arg = Marshal.StringToHGlobalAnsi(strParam);
            NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("SetCncSystemParam", arg, new IntPtr(0));
            Marshal.FreeHGlobal(arg);
        }
        /// <summary>
        /// Opens the first recent file if there is one, and otherwise creates a new file. The boot
        /// flag is raised only for the duration of the OpenRecentFile1 command and lowered
        /// afterwards even if that command throws, which is caught and written to the console.
        /// </summary>
        public static void BootActions()
        {
            string[] fileList = GetRecentlyOpenFileList();
            // GetRecentlyOpenFileList always returns 16 slots, so the check that decides the
            // branch is whether slot 0 is non-empty.
            if (fileList.Length > 0 && !string.IsNullOrEmpty(fileList[0]))
            {
                NcEditorMessenger.IsOpenFileWhenBoot = true;
                try
                {
                    CNcEditorHost.Instance.OnCommandMenu("OpenRecentFile1");
                }
                catch (Exception)
                {
                    Console.WriteLine("Startup open recent file failed!");
                }
                NcEditorMessenger.IsOpenFileWhenBoot = false;
            }
            else
            {
                CNcEditorHost.Instance.OnCommandMenu("NewFile");
            }
        }
        public static void SendNcEditorMessage(string msgName)
        {
            // Does nothing when no host instance exists yet.
            CNcEditorHost.Instance?.OnCommandMenu(msgName);
        }
        public static void SendNcEditorMessageWithParam(string msgName, string nParam)
        {
            CNcEditorHost.Instance?.OnCommandMenuWithParam(msgName, nParam);
        }
        public static void SendNcEditorMessageWithLuaTableParams(string msgName, string wLuaTableParam)
        {
            // Goes through CommandMessage with a PCustomCommand rather than through the host's
            // command menu; the Lua table text travels as the command's Param.
            CommandMessage.SendCommandMsg(new PCustomCommand(msgName) { Param = wLuaTableParam });
        }
        /// <summary>
        /// The editor fills up to 16 string pointers into an array that is pinned only while the
        /// message is sent. Non-empty strings are moved to the front in their original order and
        /// the rest stay null; for example, slots [a, null, b, …] give ["a", "b", null × 14].
        /// </summary>
        public unsafe static string[] GetRecentlyOpenFileList()
        {
            char*[] strptr = new char*[16];
            fixed (char** strptr1 = strptr)
            {
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg(
                    "GetRecentFiles",
                    new IntPtr(strptr1),
                    new IntPtr(0));
            }
            //输出
            var fileStrings = new string[16];
            int nCount = 0;
            for (int i = 0; i < 16; ++i)
            {
                string res = Marshal.PtrToStringAnsi(new IntPtr(strptr[i]));
                if (!string.IsNullOrEmpty(res))
                {
                    fileStrings[nCount++] = res;
                }
            }
            return fileStrings;
        }
        public static void SetActiveLanguage(string key)
        {
            // The key is sent as an ANSI string in the first argument.
            IntPtr arg = Marshal.StringToHGlobalAnsi(key);
            NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg(
                "SetActiveLanguage",
                arg,
                new IntPtr(0));
        }
        public static void MarkPointShowMask(UInt16 mask_)
        {
            // The 16-bit mask is passed by value as the first argument, not through a pointer.
            NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg(
                "SetMarkPointVisibleMask",
                new IntPtr(mask_),
                new IntPtr(0));
        }
        /// <summary>
        /// The editor writes the colour into a local through its address; if nothing is written, 0
        /// is returned. GetLayerParamsFromNce embeds this number in LayerColors.
        /// </summary>
        public static unsafe uint GetLayerColorBGR(int index_)
        {
            UInt32 color = 0;
            NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg(
                "GetLayerColor",
                new IntPtr(index_),
                new IntPtr(&color));
            return color;
        }
        public static void AutoAddTechnics(string technicType, string param)
        {
            IntPtr arg = Marshal.StringToHGlobalAnsi(param);
            // Enum.Parse matches the name case-sensitively and throws ArgumentException for an
            // unknown name before any message is sent; the enum's integer value travels in the
            // first argument.
            var techEnum = (CContextMenu.WaterjetTechnics)(Enum.Parse(typeof(CContextMenu.WaterjetTechnics), technicType));
            
            NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg(
                "AutoAddTechnicsforSelect",
                new IntPtr((int)techEnum),
                arg);
        }
        public static void ManualAddTechnics(string technicType,string param)
        {
            IntPtr arg = Marshal.StringToHGlobalAnsi(param);
            // Same conversion as in AutoAddTechnics; only the message name differs.
            var techEnum = (CContextMenu.WaterjetTechnics)(Enum.Parse(typeof(CContextMenu.WaterjetTechnics), technicType));
            NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg(
                "ManualAddTechnics",
                new IntPtr((int)techEnum),
                arg);
        }
        public static void ClearTechnics(string technicType)
        {
            // No parameter string is sent here; the second argument is zero.
            var techEnum = (CContextMenu.WaterjetTechnics)(Enum.Parse(typeof(CContextMenu.WaterjetTechnics), technicType));
            NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg(
                "ClearTechnics",
                new IntPtr((int)techEnum),
                IntPtr.Zero);
        }
        /// <summary>
        /// Channel 1 is the default unless Phoenix holds a SoftHeadMode value; channel 2 takes the
        /// X base from offset slot 3, and any other channel takes it from slot 0. When the editor
        /// reports import unit 1, both inputs are scaled by 25.4: x = 10 with an X base of 100
        /// gives 354. The shifted point is sent with code 4, and then the bare work offset is sent
        /// with code 1.
        /// </summary>
        public static unsafe void ImportDxfSetBerthOrOrigin(double x ,double y)
        {
            int channelId = 1;
            {
                object obj;
                if (Phoenix.TryGetObject("Phoenix.G.DoubleHead.SoftHeadMode", out obj))
                {
                    channelId = (int)obj;
                }
            }
            uint unit = 0;
            NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("GetImportUnit",new IntPtr(&unit),new IntPtr(0));
            double midTemp = (double)(Phoenix.G.Ch0.WorkCoor.Current.Offset[((channelId != 2) ? 0 : 3)]);

            CNCSetBerthOrOrigin(x * (unit == 1? 25.4 :1.0) + midTemp, y * (unit == 1 ? 25.4 : 1.0) + (double)(Phoenix.G.Ch0.WorkCoor.Current.Offset[1]), 4);
            CNCSetBerthOrOrigin(midTemp, (double)(Phoenix.G.Ch0.WorkCoor.Current.Offset[1]), 1);
        }
        /// <summary>
        /// Splits the arguments by type in their original order: strings become an array of ANSI
        /// pointers and doubles become a double array, while other types such as int are dropped.
        /// For ("a", 1.5, "b", 2.0), para1 points to [ptr a, ptr b] and para2 to [1.5, 2.0]. Both
        /// arrays stay pinned for the call, then the handles and strings are freed.
        /// </summary>
        public static int EditBaseZoneAdobe(params object[] objects)
        {
            var valueList = objects.OfType<string>().Select(t => Marshal.StringToHGlobalAnsi(t)).ToArray();
            var doubleList = objects.OfType<double>().ToArray();
            GCHandle valueHandle = GCHandle.Alloc(valueList, GCHandleType.Pinned);
            GCHandle doubleHandle = GCHandle.Alloc(doubleList, GCHandleType.Pinned);
            IntPtr para1 = Marshal.UnsafeAddrOfPinnedArrayElement(valueList, 0);
            IntPtr para2 = Marshal.UnsafeAddrOfPinnedArrayElement(doubleList, 0);

            int res = NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("EditBaseZoneAdobe", para1, para2);
            valueHandle.Free();
            doubleHandle.Free();
            foreach (var i in valueList)
            {
                Marshal.FreeHGlobal(i);
            }
            return res;
        }
        public static int ShowBaseZoneAdobe(bool show)
        {
            // true is sent as 1 and false as 0.
            IntPtr para1 = new IntPtr(Convert.ToInt32(show));
            IntPtr para2 = new IntPtr(0);

            return NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("ShowBaseZoneAdobe", para1, para2);
        }
        /// <summary>
        /// Subscribes the instance handlers to the editor's events, makes sure a global NcEditor
        /// table exists, and then registers static methods of this class under NcEditor.* names.
        /// Each method is found by name through reflection, and null is passed as the target
        /// because the methods are static. Always returns true.
        /// </summary>
        public Boolean Initialize()
        {
            NcEditorNetEvent.PostNewFileEvent += new NcEditorNetEvent.PostNewFileEventHandler(this.OnPostNewFile);
            NcEditorNetEvent.PostOpenFileEvent += new NcEditorNetEvent.PostOpenFileEventHandler(this.OnPostOpenFile);
            NcEditorNetEvent.PostImportFileEvent += new NcEditorNetEvent.PostImportFileEventHandler(this.OnPostImportFile);
            NcEditorNetEvent.PreSaveFileEvent += new NcEditorNetEvent.PreSaveFileEventHandler(this.OnPreSaveFile);
            NcEditorNetEvent.PostSaveFileEvent += new NcEditorNetEvent.PostSaveFileEventHandler(this.OnPostSaveFile);
            NcEditorNetEvent.ActionPostDoEvent += new NcEditorNetEvent.ActionPreDoEventHandler(this.OnActionPostDo);
            NcEditorNetEvent.PreSetWorkOffsetEvent += new NcEditorNetEvent.PreSetWorkOffsetEventHandler(this.OnPreSetWorkOffset);
            NcEditorNetEvent.PopupMenuEvent += new NcEditorNetEvent.PopupMenuEventHandler(this.OnPopupMenu);

            // The table has to exist before the dotted names below can be registered into it.
            Lua.DoString("if NcEditor==nil then NcEditor = {} end");
            Lua.RegisterFunction("NcEditor.GetLayerParamsFromNce", null, typeof(NcEditorMessenger).GetMethod("GetLayerParamsFromNce"));
            Lua.RegisterFunction("NcEditor.SetLayerParamsToNce", null, typeof(NcEditorMessenger).GetMethod("SetLayerParamsToNce"));
            Lua.RegisterFunction("NcEditor.GetMenuItemState", null, typeof(NcEditorMessenger).GetMethod("GetMenuItemState"));
            Lua.RegisterFunction("NcEditor.GetSelectedCadCount", null, typeof(NcEditorMessenger).GetMethod("GetSelectedCadCount"));
            Lua.RegisterFunction("NcEditor.SendNcEditorMessage", null, typeof(NcEditorMessenger).GetMethod("SendNcEditorMessage"));
            Lua.RegisterFunction("NcEditor.SendNcEditorMessageWithParam", null, typeof(NcEditorMessenger).GetMethod("SendNcEditorMessageWithParam"));
            Lua.RegisterFunction("NcEditor.SendNcEditorMessageWithLuaTableParams", null, typeof(NcEditorMessenger).GetMethod("SendNcEditorMessageWithLuaTableParams"));
            Lua.RegisterFunction("NcEditor.GetRecentlyOpenFileList", null, typeof(NcEditorMessenger).GetMethod("GetRecentlyOpenFileList"));
            Lua.RegisterFunction("NcEditor.SetActiveLanguage", null, typeof(NcEditorMessenger).GetMethod("SetActiveLanguage"));
            Lua.RegisterFunction("NcEditor.SetMarkPoint", null, typeof(NcEditorMessenger).GetMethod("SetMarkPoint"));
            Lua.RegisterFunction("NcEditor.SendNcEditorMessageWithDouble2Param", null, typeof(NcEditorMessenger).GetMethod("SendNcEditorMessageWithDouble2Param"));
            Lua.RegisterFunction("NcEditor.MarkPointShowMask", null, typeof(NcEditorMessenger).GetMethod("MarkPointShowMask"));
            Lua.RegisterFunction("NcEditor.GetLayerColorBGR", null, typeof(NcEditorMessenger).GetMethod("GetLayerColorBGR"));
            Lua.RegisterFunction("NcEditor.SetCncSystemParam", null, typeof(NcEditorMessenger).GetMethod("SetCncSystemParam"));
            Lua.RegisterFunction("NcEditor.BootActions", null, typeof(NcEditorMessenger).GetMethod("BootActions"));
            Lua.RegisterFunction("NcEditor.GetCCDMarkPointCount", null, typeof(NcEditorMessenger).GetMethod("GetCCDMarkPointCount"));
            Lua.RegisterFunction("NcEditor.GetCCDMarkPointTemplate", null, typeof(NcEditorMessenger).GetMethod("GetCCDMarkPointTemplate"));
            Lua.RegisterFunction("NcEditor.GetCCDMarkPointX", null, typeof(NcEditorMessenger).GetMethod("GetCCDMarkPointX"));
            Lua.RegisterFunction("NcEditor.GetCCDMarkPointY", null, typeof(NcEditorMessenger).GetMethod("GetCCDMarkPointY"));
            Lua.RegisterFunction("NcEditor.ImportDxfSetBerthOrOrigin", null, typeof(NcEditorMessenger).GetMethod("ImportDxfSetBerthOrOrigin"));

            Lua.RegisterFunction("NcEditor.GetNearestPointInfo", null, typeof(NcEditorMessenger).GetMethod("GetNearestPointInfo"));
            Lua.RegisterFunction("NcEditor.GetNearestPointInfoByPoint", null, typeof(NcEditorMessenger).GetMethod("GetNearestPointInfoByPoint"));

            Lua.RegisterFunction("NcEditor.AutoAddTechnics", null, typeof(NcEditorMessenger).GetMethod("AutoAddTechnics"));
            Lua.RegisterFunction("NcEditor.ManualAddTechnics", null, typeof(NcEditorMessenger).GetMethod("ManualAddTechnics"));
            Lua.RegisterFunction("NcEditor.ClearTechnics", null, typeof(NcEditorMessenger).GetMethod("ClearTechnics"));
            Lua.RegisterFunction("NcEditor.EditBaseZoneAdobe", null, typeof(NcEditorMessenger).GetMethod("EditBaseZoneAdobe"));
            Lua.RegisterFunction("NcEditor.ShowBaseZoneAdobe", null, typeof(NcEditorMessenger).GetMethod("ShowBaseZoneAdobe"));
            return true;
        }

        public void Launch()
        {

        }

        /// <summary>
        /// Removing a freshly built delegate still unsubscribes because delegates compare equal by
        /// target and method, so these lines must keep matching the subscriptions in Initialize.
        /// </summary>
        public virtual void Dispose()
        {
            NcEditorNetEvent.PostNewFileEvent -= new NcEditorNetEvent.PostNewFileEventHandler(this.OnPostNewFile);
            NcEditorNetEvent.PostOpenFileEvent -= new NcEditorNetEvent.PostOpenFileEventHandler(this.OnPostOpenFile);
            NcEditorNetEvent.PostImportFileEvent -= new NcEditorNetEvent.PostImportFileEventHandler(this.OnPostImportFile);
            NcEditorNetEvent.PreSaveFileEvent -= new NcEditorNetEvent.PreSaveFileEventHandler(this.OnPreSaveFile);
            NcEditorNetEvent.PostSaveFileEvent -= new NcEditorNetEvent.PostSaveFileEventHandler(this.OnPostSaveFile);
            NcEditorNetEvent.ActionPostDoEvent -= new NcEditorNetEvent.ActionPreDoEventHandler(this.OnActionPostDo);
            NcEditorNetEvent.PreSetWorkOffsetEvent -= new NcEditorNetEvent.PreSetWorkOffsetEventHandler(this.OnPreSetWorkOffset);
            NcEditorNetEvent.PopupMenuEvent -= new NcEditorNetEvent.PopupMenuEventHandler(this.OnPopupMenu);
        }

        /// <summary>
        /// Outside the boot open, the channel's loaded file is unloaded; then both modify flags are
        /// cleared and the Lua hook runs.
        /// </summary>
        private void OnPostNewFile()
        {
            if (!NcEditorMessenger.IsOpenFileWhenBoot)
            {
                UnLoadFile();
            }
            CNcEditorHost.Instance.ModifyFlags = (uint)0u;
            CNcEditorHost.Instance.SelectModifyFlags = (uint)0u;
            Lua.CallFunction("NcEditorHost.OnPostNewFile");
        }

        /// <summary>
        /// Outside the boot open, the channel is unloaded and then loaded with the opened path.
        /// During boot the channel is left as it is, and the flag is cleared here so that later
        /// opens reload normally.
        /// </summary>
        private void OnPostOpenFile(String path, int nFileState_)
        {
            if (!NcEditorMessenger.IsOpenFileWhenBoot)
            {
                this.UnLoadFile();
                this.LoadFile(path);
            }
            else
            {
                NcEditorMessenger.IsOpenFileWhenBoot = false;
            }

            CNcEditorHost.Instance.ModifyFlags = (uint)0u;
            CNcEditorHost.Instance.SelectModifyFlags = (uint)0u;
            Lua.CallFunction("NcEditorHost.OnPostOpenFile");
        }

        /// <summary>
        /// Packs the tolerance and the selection flag (1 or 0) into two stack ints and passes a
        /// result pointer slot. A zero return from the editor gives null. Otherwise the returned
        /// Lua is run and the global NearestPointInfo table is read, and the result is [x, y,
        /// CadID] as strings, or null if any key is missing.
        /// </summary>
        unsafe public static string[] GetNearestPointInfo(int tolerance, bool isSelected)
        {
            string lua_param = "";
            int* pArguments = stackalloc int[2];
            pArguments[0] = tolerance;
            pArguments[1] = isSelected?1:0;

            char* pValue = null;
            int res = NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg(
                "GetNearestPointInfo",
                new IntPtr(pArguments),
                new IntPtr(&pValue));
            if(res == 0)
            {
                return null;
            }

            lua_param = Marshal.PtrToStringAnsi(new IntPtr(pValue));
            Lua.DoString(lua_param);
            var info = Lua.GetTableItemsByPath("NearestPointInfo");
            if(!info.ContainsKey("NearestPointX") || !info.ContainsKey("NearestPointY") || !info.ContainsKey("CadID"))
            {
                return null;
            }
            return new string[]{ info["NearestPointX"].ToString(), info["NearestPointY"].ToString(), info["CadID"].ToString() };
        }

        /// <summary>
        /// Same exchange as GetNearestPointInfo, but with three doubles: the tolerance, then the X
        /// and Y of the query point.
        /// </summary>
        unsafe public static string[] GetNearestPointInfoByPoint(double tolerance, double curPosX, double curPosY)
        {
            string lua_param = "";
            double* pArguments = stackalloc double[3];
            pArguments[0] = tolerance;
            pArguments[1] = curPosX;
            pArguments[2] = curPosY;

            char* pValue = null;
            int res = NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg(
                "GetNearestPointInfoByPoint",
                new IntPtr(pArguments),
                new IntPtr(&pValue));
            if (res == 0)
            {
                return null;
            }

            lua_param = Marshal.PtrToStringAnsi(new IntPtr(pValue));
            Lua.DoString(lua_param);
            var info = Lua.GetTableItemsByPath("NearestPointInfo");
            if (!info.ContainsKey("NearestPointX") || !info.ContainsKey("NearestPointY") || !info.ContainsKey("CadID"))
            {
                return null;
            }
            return new string[] { info["NearestPointX"].ToString(), info["NearestPointY"].ToString(), info["CadID"].ToString() };
        }

        /// <summary>
        /// Clears both modify flags and stores the imported path on the host before calling the Lua
        /// hook, so the hook can read the path.
        /// </summary>
        private void OnPostImportFile(String path)
        {
            CNcEditorHost.Instance.ModifyFlags = (uint)0u;
            CNcEditorHost.Instance.SelectModifyFlags = (uint)0u;
            CNcEditorHost.Instance.ImportDxfPath = path;
            Lua.CallFunction("NcEditorHost.OnPostImportFile");
        }

        /// <summary>
        /// Runs before the editor writes the file. If any layer parameter comes back blank, the Lua
        /// default-setting function is called once and the loop stops. The machine statistics are
        /// copied only when ModifyFlags is exactly 1; after an edit OnActionPostDo has ORed in 4,
        /// which gives 4 or 5, so they are zeroed. The channel is unloaded last and OnPostSaveFile
        /// loads it again.
        /// </summary>
        private void OnPreSaveFile(String path)
        {
            //保存前将图层参数传入Nce
            for (int i = 0; i < NcEditorMessenger.layerCount; i++)
            {
                string lua_param = "";
                GetLayerParam(i, ref lua_param);
                if (string.IsNullOrWhiteSpace(lua_param))
                {
                    Lua.CallFunction("NcEditorHost.SetDefualtLayerParamsToNce");
                    break;
                }
            }

            if (CNcEditorHost.Instance.ModifyFlags == 1u)
            {
                CNcEditorHost.Instance.MachineLineNo = Phoenix.G.Ch0.Auto.Statistics.MachineLineNo;
                CNcEditorHost.Instance.MachineSub = Phoenix.G.Ch0.Auto.Statistics.MachineSub;
                CNcEditorHost.Instance.MachineOffset = Phoenix.G.Ch0.Auto.Statistics.MachineOffset;
            }
            else
            {
                CNcEditorHost.Instance.MachineLineNo = 0;
                CNcEditorHost.Instance.MachineSub = 0;
                CNcEditorHost.Instance.MachineOffset = 0;
            }

            this.UnLoadFile();
        }

        /// <summary>
        /// Loads the saved path back into the channel and remembers it. A non-null current
        /// selection is copied to PreSelectCadIds before the Lua hook runs.
        /// </summary>
        private void OnPostSaveFile(string path)
        {
            this.LoadFile(path);
            saveFilePath = path;
            if (CNcEditorHost.Instance.CurSelectCadIds != null)
            {
                CNcEditorHost.Instance.PreSelectCadIds = CNcEditorHost.Instance.CurSelectCadIds;
            }
            Lua.CallFunction("NcEditorHost.OnPostSaveFile");
        }

        /// <summary>
        /// Returns true to block an edit whenever the channel state is not one of 0, 1, 7 or 8. The
        /// message box is skipped when the tick count is below lastEnterTime or within 100 ms of
        /// it; the edit is blocked either way.
        /// </summary>
        private Boolean OnActionPreDo()
        {
            //加工状态禁止修改
            if (Phoenix.G.Ch0.State != (ChannelState)0 && Phoenix.G.Ch0.State != (ChannelState)1 && Phoenix.G.Ch0.State != (ChannelState)7 && Phoenix.G.Ch0.State != (ChannelState)8)
            {
                int nowTime = Environment.TickCount;

                if (nowTime < lastEnterTime || (System.Math.Abs(nowTime - lastEnterTime) <= 100))
                {
                    return true;
                }
                MessageBox.Show("加工中，不能修改文件!", "NcStudio");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets bit value 4 on both flags, so 0 becomes 4 and 1 becomes 5; OnPreSaveFile then sees
        /// a value other than 1.
        /// </summary>
        private void OnActionPostDo(int nActionType_)
        {
            CNcEditorHost.Instance.ModifyFlags |= 4u;
            CNcEditorHost.Instance.SelectModifyFlags |= 4u;
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        private Boolean OnPreSetWorkOffset(int type, double x, double y, double z)
        {
            return false;
        }

        /// <summary>
        /// Writes the new X and Y into the current work coordinate offset and sets its Save flag
        /// only when either value differs, and only then calls the Lua hook. It returns true in
        /// every case.
        /// </summary>
        private Boolean OnOffsetOriginNotify(double x, double y)
        {
            if (Phoenix.G.Ch0.WorkCoor.CurrentCoor.Offset[0] != x || Phoenix.G.Ch0.WorkCoor.CurrentCoor.Offset[1] != y)
            {
                Phoenix.G.Ch0.WorkCoor.CurrentCoor.Offset[0] = x;
                Phoenix.G.Ch0.WorkCoor.CurrentCoor.Offset[1] = y;

                Phoenix.G.Ch0.WorkCoor.CurrentCoor.Save = true;
                Lua.CallFunction("NcEditorHost.OnOffsetOriginNotify");
            }

            return true;
        }
        /// <summary>
        /// Gets the selection count from the editor through a pointer and builds the menu for none,
        /// one or several selected items. It returns false only when the builder gives back null.
        /// </summary>
        public unsafe bool OnPopupMenu()
        {
            uint nSelNum = 0;
            NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("GetSelectCadNums", new IntPtr(&nSelNum), IntPtr.Zero);
            CContextMenu contextMenu;
            switch (nSelNum)
            {
                case 0u:
                    contextMenu = CContextMenuBuilder.Create(CContextMenuType.NoneSelected);
                    break;
                case 1u:
                    contextMenu = CContextMenuBuilder.Create(CContextMenuType.SingleSelected);
                    break;
                default:
                    contextMenu = CContextMenuBuilder.Create(CContextMenuType.MultiSelected);
                    break;
            }
            if(contextMenu != null)
            {
                contextMenu.IsOpen = true;
                return true;
            }
            else
            {
                return false;            
            }
        }
        /// <summary>
        /// Stops tracking, gives the path to the channel, and sets the display name to the path
        /// with everything up to the last '/', '\' or '%' removed; for example, "C:\jobs\part.nc"
        /// becomes "part.nc".
        /// </summary>
        private void LoadFile(String path)
        {
            Phoenix.G.Ch0.Track.Stop = true;
            Phoenix.G.Ch0.Auto.LoadFile = path;
            Regex regex = new Regex(@".*[%/%\\]", RegexOptions.IgnoreCase);
            string name = regex.Replace(path, "");
            Phoenix.G.Ch0.AutoOption.FileName = name;
        }

        /// <summary>
        /// Stops tracking, asks the channel to unload and clears the display name; LoadFile sets
        /// all three again.
        /// </summary>
        private void UnLoadFile()
        {
            Phoenix.G.Ch0.Track.Stop = true;
            Phoenix.G.Ch0.Auto.Unload = true;
            Phoenix.G.Ch0.AutoOption.FileName = "";
        }
    }
}
