/*
 * Holds the program's main Lua state and wraps its table reads and writes for the path code. Start
 * builds a new state, seeds the Phoenix, __G and __Setting tables, copies the boot folders into
 * __Setting, then runs each layer's Setting.lua in order. Only after every file has run is the new
 * state swapped in, G's caches reset and the old state disposed. GTable throws until Start has run
 * once.
 */
using System;
using System.IO;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// The main Lua state of the program, started by Runtime.Boot.
    /// </summary>
    public static class LuaRuntime
    {
        public static LuaNet.NLua MainLua { get; private set; }

        /// <summary>
        /// The table __G (Phoenix.G).
        /// </summary>
        internal static object GTable
        {
            get
            {
                if (MainLua == null) throw new InvalidOperationException("The framework is not booted (Runtime.Boot).");
                return MainLua["__G"];
            }
        }

        internal static bool IsTable(object o)
        {
            return LuaNet.NLua.IsLuaTable(o);
        }

        internal static object GetField(object table, object key)
        {
            return MainLua.FindTable(table, key);
        }

        internal static void SetField(object table, object key, object value)
        {
            MainLua.SetTable(table, key, value);
        }

        /// <summary>
        /// A new main state with Phoenix.G = __G and Phoenix.G.Setting = __Setting, the folders
        /// of the boot setting in __Setting, then each layer's Setting.lua (boot, default, OEM,
        /// active): a later layer overrides an earlier one.
        /// </summary>
        internal static void Start(BootSetting setting)
        {
            var lua = new LuaNet.NLua();
            // Phoenix.G and __G name one table, as do Phoenix.G.Setting and __Setting, so scripts
            // may write through either name.
            lua.DoString("Phoenix={} __G={} __Setting={} Phoenix.G=__G Phoenix.G.Setting=__Setting");
            var folders = new[]
            {
                new[] { "BootDir", setting.BootDir }, new[] { "DefaultConfigDir", setting.DefaultConfigDir },
                new[] { "OEMConfigDir", setting.OEMConfigDir }, new[] { "ActiveConfigDir", setting.ActiveConfigDir },
                new[] { "AddInsDir", setting.AddInsDir }, new[] { "TocsDir", setting.TocsDir }, new[] { "UIDir", setting.UIDir },
                new[] { "MachineDir", setting.MachineDir }, new[] { "PmtDir", setting.PmtDir }, new[] { "DAC", setting.DAC },
            };
            var settingTable = lua["__Setting"];
            foreach (var f in folders)
            {
                // A folder that is null is left unset in __Setting.
                if (f[1] != null) lua.SetTable(settingTable, f[0], f[1]);
            }
            foreach (var dir in setting.LayerDirs)
            {
                if (dir == null) continue;
                string file = Path.Combine(dir, BootSetting.SETTING_FILE_NAME);
                if (!File.Exists(file)) continue;
                try
                {
                    lua.DoFile(file);
                }
                catch (Exception ex)
                {
                    // On a failing file the half-built state is dropped before anything is
                    // swapped, so MainLua and G's caches stay as they were.
                    lua.Dispose();
                    throw new InvalidDataException(file + ": " + ex.Message, ex);
                }
            }
            var old = MainLua;
            MainLua = lua;
            // Cached accessors and registered keys belong to the old state's tables, so they are
            // cleared once the new state is live and before the old one is disposed.
            G.Reset();
            if (old != null) old.Dispose();
        }
    }
}
