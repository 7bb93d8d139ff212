/*
 * Exposes the native NC editor to the host's Lua and UI layer as properties on one shared
 * instance. Most getters send a named message through NcEditorMainViewHost.Instance.Adapter,
 * passing pointers to local variables for the editor to fill, then convert the results to managed
 * types. Setter-only properties act as commands, so assigning a value starts an action. Selection
 * tracking is split in two: GetSelectIDs reloads PreSelectCadIds and CurSelectCadIds from Lua
 * source returned by the editor, and CheckSelectChanged compares the earlier list with a fresh one
 * and sets a flag bit when they differ. Events are raised only through the matching Trigger
 * methods.
 */
using LuaNet;
using NcEditor;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Log;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.UI;
using Bravevia.Phoenix.UI.Interactions;
using static Bravevia.Phoenix.UI.Interactions.Scripts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;

namespace NcEditorHost
{
    public class CNcEditorHost
    {
        /// <summary>
        /// Set by the constructor, so the most recently constructed host is the one reachable here.
        /// </summary>
        public static CNcEditorHost Instance;

        /// <summary>
        /// 导入DXF，LuaApi需要读取这个路径来导入DXF
        /// </summary>
        public string ImportDxfPath { get; set; } = "";
        /// <summary>
        /// Both arrays are null until GetSelectIDs first succeeds, after which they refer to the
        /// same array.
        /// </summary>
        public int[] PreSelectCadIds;
        public int[] CurSelectCadIds;

        /// <summary>
        /// Maps a language key to a resource file path, filled by Initialize from the Lua
        /// configuration.
        /// </summary>
        public Dictionary<string, string> LanguageResourceFile = new Dictionary<string, string>();

        /// <summary>
        /// Makes the first read of NcEditorState return 0 without querying the editor.
        /// </summary>
        private bool _firstReadEditorState = true;
        /// <summary>
        /// Holds the height returned by the last successful AvoidCountertops message; it starts at
        /// 0.
        /// </summary>
        private double avoidCountertops = 0;
        private double worktableAvoidZone = 0;

        /// <summary>
        /// 空闲中隔离的时间
        /// </summary>
        public DispatcherTimer AppIdleTimer = new DispatcherTimer(DispatcherPriority.ApplicationIdle);

        private FileBatchConverter fileBatchConverter = new FileBatchConverter();

        public CNcEditorHost()
        {
            Instance = this;
        }

        /// <summary>
        /// Starts the idle timer every 80 ms and copies each key/value pair of the Lua table at
        /// path + ".LanguageResourcePath" into LanguageResourceFile. For example, path "NcEditor"
        /// reads "NcEditor.LanguageResourcePath". Calling it again overwrites existing keys, and a
        /// key or value that is not a string throws InvalidCastException.
        /// </summary>
        public void Initialize(NLua lua, string path)
        {
            AppIdleTimer.Interval = new TimeSpan(0, 0, 0, 0, 80);
            AppIdleTimer.Start();
            var languageConfig = lua.GetTableItemsByPath(path + ".LanguageResourcePath");
            foreach (var key in languageConfig.Keys)
            {
                LanguageResourceFile[(string)key] = (string)languageConfig[key];
            }
        }

        public void Launch()
        {

        }


        /// <summary>
        /// Only true sends the message. Assigning false does nothing.
        /// </summary>
        public bool ClearTrack
        {
            set
            {
                if (value)
                {
                    NcEditorMessenger.SendNcEditorMessage("ClearTrack");
                }
            }
        }

        /// <summary>
        /// GetFileCadInfo uses wParam as a selector and writes an int through lParam. Here the
        /// selectors are 0 for the current objects mask, 1 for the file layer mask, 2 for the
        /// selected layer mask, 3 to 6 for the counts below. The int is reinterpreted as uint, so
        /// -1 would read as 4294967295.
        /// </summary>
        public unsafe uint CurrentFileLayerMask
        {
            get
            {
                int mask;
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("GetFileCadInfo", new IntPtr(1), new IntPtr(&mask));
                return (uint)mask;
            }
        }
        public unsafe uint SelectedLayerMask
        {
            get
            {
                int mask;
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("GetFileCadInfo", new IntPtr(2), new IntPtr(&mask));
                return (uint)mask;
            }
        }
        public unsafe uint CadObjectsCount
        {
            get
            {
                int count;
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("GetFileCadInfo", new IntPtr(3), new IntPtr(&count));
                return (uint)count;
            }
        }
        public unsafe uint CadObjectsInvalidCount
        {
            get
            {
                int count;
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("GetFileCadInfo", new IntPtr(4), new IntPtr(&count));
                return (uint)count;
            }
        }
        public unsafe uint SelectedCadObjectsCount
        {
            get
            {
                int count;
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("GetFileCadInfo", new IntPtr(5), new IntPtr(&count));
                return (uint)count;
            }
        }
        public unsafe uint SelectedCadObjectsInvalidCount
        {
            get
            {
                int count;
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("GetFileCadInfo", new IntPtr(6), new IntPtr(&count));
                return (uint)count;
            }
        }

        /// <summary>
        /// Only values from 0 to 3 are acted on. Head mode defaults to 1 when the setting is
        /// absent, and mode 2 takes the offset at index 3 instead of index 0. For example, headMode
        /// 2 sends Offset[3] together with Offset[1] as the X offset.
        /// </summary>
        public int SetBerthOrOrigin
        {
            set
            {
                if (value >= 0 && value <= 3)
                {
                    int headMode = 1;
                    if (Phoenix.TryGetObject("Phoenix.G.DoubleHead.SoftHeadMode", out var modeObj))
                    {
                        headMode = (int)modeObj;
                    }
                    double offset = Phoenix.G.Ch0.WorkCoor.Current.Offset[headMode == 2 ? 3 : 0];
                    double xaxisoffset = Phoenix.G.Ch0.WorkCoor.Current.Offset[1];
                    NcEditorMessenger.CNCSetBerthOrOrigin(offset, xaxisoffset, value);
                }
            }
        }

        public unsafe uint CurrentCadObjectsMask
        {
            get
            {
                int mask;
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("GetFileCadInfo", new IntPtr(0), new IntPtr(&mask));
                return (uint)mask;
            }
        }

        /// <summary>
        /// The editor writes a pointer to its own ANSI string, which is read here but not freed. A
        /// null pointer yields null.
        /// </summary>
        public unsafe string OpenFileFullName
        {
            get
            {
                char* filePath = null;
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("GetCurrentFilePath", new IntPtr(&filePath), new IntPtr(0));
                return Marshal.PtrToStringAnsi(new IntPtr(filePath));
            }
        }

        /// <summary>
        /// After the first read, this returns the message's return value rather than data written
        /// through a pointer.
        /// </summary>
        public int NcEditorState
        {
            get
            {
                if (_firstReadEditorState)
                {
                    _firstReadEditorState = false;
                    return 0;
                }
                return NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("GetNcEditorState");
            }
        }

        public unsafe int NcexFileState
        {
            get
            {
                int fileState;
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("GetFileState", new IntPtr(&fileState), new IntPtr(0));
                return fileState;
            }
        }
        /// <summary>
        /// Returns null for a missing path; otherwise it returns only the name part, so
        /// "D:\jobs\part.nc" becomes "part.nc".
        /// </summary>
        public string OpenFileName
        {
            get
            {
                var openFileFullName = OpenFileFullName;
                return string.IsNullOrEmpty(openFileFullName) ? null : new FileInfo(openFileFullName).Name;
            }
        }

        /// <summary>
        /// Returns "" when the editor gives no title. Otherwise it makes a second query through
        /// IsFileModified and appends "*" when the file is modified, so "part" becomes "part*".
        /// </summary>
        public unsafe string FileTitle
        {
            get
            {
                char* title = null;
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("GetFileTitle", new IntPtr(&title), new IntPtr(0));
                string res = "";
                if ((IntPtr)title != IntPtr.Zero)
                {
                    res = Marshal.PtrToStringAnsi(new IntPtr(title));
                    if (Instance.IsFileModified)
                        res += "*";
                }
                return res;
            }
        }

        public unsafe string CncTempDir
        {
            get
            {
                char* tempDir = null;
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("GetCncTempDir", new IntPtr(&tempDir), new IntPtr(0));
                return Marshal.PtrToStringAnsi(new IntPtr(tempDir));
            }
        }

        public unsafe int GetEditorSystemState
        {
            get
            {
                int state;
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("GetSystemState", new IntPtr(&state), new IntPtr(0));
                return state;
            }
        }

        /// <summary>
        /// The state is passed as the wParam value itself, not as a pointer to it.
        /// </summary>
        public int SetEditorSystemState
        {
            set
            {
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("SetSystemState", new IntPtr(value), new IntPtr(0));
            }
        }

        /// <summary>
        /// The editor writes a one-byte bool into the local; it stays false if nothing is written.
        /// </summary>
        public unsafe bool IsFileModified
        {
            get
            {
                bool isFileModified = false;
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("IsNceModified", new IntPtr(&isFileModified), new IntPtr(0));
                return isFileModified;
            }
        }

        public uint ModifyFlags
        {
            get;
            set;
        }

        /// <summary>
        /// CheckSelectChanged ORs bit 16 into this value. Nothing here clears it.
        /// </summary>
        public uint SelectModifyFlags
        {
            get;
            set;
        }
        /// <summary>
        /// Any true assignment compares the stored selection with a fresh one. If PreSelectCadIds
        /// is null, the two are treated as equal. Otherwise they must have the same count and every
        /// earlier id must appear in the new list, so {3,5} against {5,3} matches, while {3,5}
        /// against {5,7} sets bit 16.
        /// </summary>
        public bool CheckSelectChanged
        {
            set
            {
                if (value)
                {
                    bool isEqual = true;
                    // Captured before GetSelectIDs runs, because that call replaces
                    // PreSelectCadIds with the new ids.
                    var preSelectIdsArray = PreSelectCadIds;
                    GetSelectIDs = true;
                    var curSelectCadIds = CurSelectCadIds;
                    if (preSelectIdsArray == null || curSelectCadIds == null)
                    {
                        isEqual = preSelectIdsArray == null;
                    }
                    else
                    {
                        List<int> curSelectCadIdsList = new List<int>(curSelectCadIds);
                        List<int> preSelectIdsList = new List<int>(preSelectIdsArray);
                        isEqual = preSelectIdsList.All(curSelectCadIdsList.Contains) && preSelectIdsList.Count == curSelectCadIdsList.Count;
                    }
                    if (!isEqual)
                    {
                        CurSelectCadIds = curSelectCadIds;
                        Instance.SelectModifyFlags |= 16u;
                    }
                }

            }
        }
        /// <summary>
        /// Returns early on false, on a missing adapter, or when the editor returns no string. The
        /// editor's text is executed as Lua and is expected to define a table CadInfos with 1-based
        /// keys. Each entry's CadId goes to slot key-1, so CadInfos[2].CadId = 17 gives ids[1] =
        /// 17. Entries without a CadId leave 0.
        /// </summary>
        public unsafe bool GetSelectIDs
        {
            set
            {
                if (!value)
                {
                    return;
                }

                if (NcEditorMainViewHost.Instance == null || NcEditorMainViewHost.Instance.Adapter == null)
                {
                    return;
                }
                char* SelectCadInfos = null;
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("GetSelectCadInfos", new IntPtr(&SelectCadInfos), new IntPtr(0));
                string value2 = string.Empty;
                if ((IntPtr)SelectCadInfos == IntPtr.Zero)
                {
                    return;
                }
                value2 = Marshal.PtrToStringAnsi(new IntPtr(SelectCadInfos));
                Lua.DoString(value2);
                var res = Lua.GetTableItemsByPath("CadInfos");
                int[] ids = new int[res.Count];
                foreach (var item in res)
                {
                    if (((Dictionary<object, object>)Lua.GetTableItems(item.Value)).TryGetValue("CadId", out var index1))
                    {
                        // A key outside 1..Count throws IndexOutOfRangeException.
                        ids[Convert.ToInt32(item.Key) - 1] = Convert.ToInt32(index1);
                    }
                }
                PreSelectCadIds = ids;
                CurSelectCadIds = ids;
            }
        }
        /// <summary>
        /// Any assignment, including false, triggers the synchronization.
        /// </summary>
        public bool SynLeadLineParam
        {
            set
            {
                LeadLineViewModel.Instance.SynLeadLineParam();
            }
        }

        public int MachineLineNo { get; set; }
        public int MachineSub { get; set; }
        public int MachineOffset { get; set; }
        /// <summary>
        /// The setter takes a file path. A missing file or whitespace-only contents leave the
        /// previous value in place. Otherwise the text is copied to unmanaged ANSI memory, the
        /// editor writes the height into worktableHeight, and the memory is freed. The getter
        /// formats the number with the current culture.
        /// </summary>
        public unsafe string AvoidCountertops
        {
            get
            {
                return avoidCountertops.ToString();
            }
            set
            {

                var result = "";
                if (File.Exists(value))
                {
                    if (string.IsNullOrWhiteSpace(result = File.ReadAllText(value)))
                    {
                        return;
                    }
                    else
                    {
                        double worktableHeight = 0;
                        IntPtr pintptr = Marshal.StringToHGlobalAnsi(result);
                        NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("AvoidCountertops", pintptr, new IntPtr(&worktableHeight));
                        avoidCountertops = worktableHeight;
                        Marshal.FreeHGlobal(pintptr);

                    }
                }
                else
                {
                    return;
                }
            }
        }
        /// <summary>
        /// Works like AvoidCountertops, except that the message's integer return value is what gets
        /// stored.
        /// </summary>
        public string WorktableAvoidZone
        {
            get
            {
                return worktableAvoidZone.ToString();
            }
            set
            {
                var result = "";
                if (File.Exists(value))
                {
                    if (string.IsNullOrWhiteSpace(result = File.ReadAllText(value)))
                    {
                        
                        return;
                    }
                    else
                    {
                        IntPtr pintptr = Marshal.StringToHGlobalAnsi(result);
                        worktableAvoidZone = NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("SetWorkTableAvoidZone", pintptr, IntPtr.Zero);
                        Marshal.FreeHGlobal(pintptr);
                    }
                }
                else
                {
                    return;
                }
            }
        }
        /// <summary>
        /// Sends the assigned message name with no parameters.
        /// </summary>
        public string SendNcEditorMsg
        {
            set
            {
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg(value);
            }
        }

        #region Event
        #region FileNameChange
        public event Action FileNameChanged;

        /// <summary>
        /// Does nothing when there are no subscribers.
        /// </summary>
        public void TriggerFileNameChange()
        {
            FileNameChanged?.Invoke();
        }
        #endregion FileNameChange


        #region TubeInfoChange
        public event Action TubeInfoChanged;
        public void TriggerTubeInfoChange()
        {
            TubeInfoChanged?.Invoke();
        }
        #endregion TubeInfoChange

        #endregion

        /// <summary>
        /// Hotkeys count as valid only while the editor is not in text editing.
        /// </summary>
        public bool IsNcStudioHotKeyValid
        {
            get
            {
                return (!NcEditorNet.GetTextEditState());
            }
        }

        /// <summary>
        /// t starts at 0, so 0 is what gets cast to TrackType if the editor writes nothing.
        /// </summary>
        public unsafe TrackType TrackType
        {
            get
            {
                int t = 0;
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("GetTrackType", new IntPtr(&t), new IntPtr(0));
                return (TrackType)t;
            }
        }
        /// <summary>
        /// 召唤NC编辑器的菜单命令
        /// </summary>
        public void OnCommandMenu(string msgName)
        {
            // An empty name is ignored, and a null name throws NullReferenceException.
            if (msgName.Length > 0)
            {
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg(msgName);
            }
        }

        public void OnCommandMenuWithParam(string msgName, string wParam)
        {
            if (msgName.Length > 0)
            {
                // wParam reaches the editor as a pointer to an ANSI copy of the string.
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg(msgName, Marshal.StringToHGlobalAnsi(wParam), new IntPtr(0));
            }
        }

        public event Action OnPreSaveFile;
        public void TriggerPreSaveFile()
        {
            OnPreSaveFile?.Invoke();
        }

        public event Action<string> OnPostAsynSaveFile;
        /// <summary>
        /// Passes the saved file path on to the subscribers.
        /// </summary>
        public void TriggerPostAsynSaveFile(string path)
        {
            OnPostAsynSaveFile?.Invoke(path);
        }

        /// <summary>
        /// Stops only the idle timer. All other state stays as it is.
        /// </summary>
        public void Dispose()
        {
            AppIdleTimer.Stop();
        }
    }
}
