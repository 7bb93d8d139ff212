using System;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.UI.Interactions
{
    /// <summary>
    /// The host of the Lua UI functions. Lua is the main Lua state of the runtime (where Phoenix.G
    /// lives); a function is named by its dotted path, e.g. "Target.Manual.Start".
    /// </summary>
    public static class Scripts
    {
        /// <summary>
        /// State that a Lua state function returns (as an integer) for a scripted control.
        /// </summary>
        public enum ScriptItemState
        {
            Normal = 0,
            Disabled = 1,
            Enabled = 2,
            Checked = 3,
            CheckedDisable = 4,
            Active = 5,
        }

        public static LuaNet.NLua Lua
        {
            get
            {
                if (LuaRuntime.MainLua == null) throw new InvalidOperationException("The framework is not booted (Runtime.Boot).");
                return LuaRuntime.MainLua;
            }
        }

        /// <summary>
        /// Calls the Lua function at path on the calling (UI) thread and gives its results.
        /// </summary>
        public static object[] Call(string function, params object[] args)
        {
            return Lua.CallFunction(function, args ?? new object[0]);
        }

        /// <summary>
        /// Calls the Lua function at path on the major thread and waits for it.
        /// </summary>
        public static object[] CallMain(string function, params object[] args)
        {
            object[] result = null;
            Exception error = null;
            Runtime.Instance.Application.SendMajor(s =>
            {
                try
                {
                    result = Call(function, args);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            }, null);
            if (error != null) throw error;
            return result;
        }
    }
}
