using System;
using KeraLua;

namespace LuaNet
{
    /// <summary>
    /// The Lua C API calls the program makes on a raw state (CLua.LuaState), as in lua.h / lauxlib.h.
    /// </summary>
    public static class CLuaDLL
    {
        /// <summary>luaL_dostring: 0 when the chunk ran; else the error status, with the message on the stack.</summary>
        public static int DoString(IntPtr L, string chunk)
        {
            var state = Lua.FromIntPtr(L);
            var status = state.LoadString(chunk);
            if (status == LuaStatus.OK)
            {
                // nresults -1 leaves every result of the chunk on the stack, with no message
                // handler. The caller pops the results or the error message.
                status = state.PCall(0, -1, 0);
            }
            // The int is the LuaStatus value, 0 for OK.
            return (int)status;
        }

        public static int GetGlobal(IntPtr L, string name)
        {
            // Returns the LuaType of the pushed value as an int; the value stays pushed.
            return (int)Lua.FromIntPtr(L).GetGlobal(name);
        }

        public static int GetField(IntPtr L, int index, string name)
        {
            return (int)Lua.FromIntPtr(L).GetField(index, name);
        }

        public static int GetTable(IntPtr L, int index)
        {
            return (int)Lua.FromIntPtr(L).GetTable(index);
        }

        public static void PushString(IntPtr L, string s)
        {
            Lua.FromIntPtr(L).PushString(s);
        }

        public static void PushInteger(IntPtr L, int n)
        {
            Lua.FromIntPtr(L).PushInteger(n);
        }

        public static bool IsTable(IntPtr L, int index)
        {
            return Lua.FromIntPtr(L).IsTable(index);
        }

        public static bool IsNumber(IntPtr L, int index)
        {
            return Lua.FromIntPtr(L).IsNumber(index);
        }

        public static double ToNumber(IntPtr L, int index)
        {
            return Lua.FromIntPtr(L).ToNumber(index);
        }

        public static void Pop(IntPtr L, int n)
        {
            Lua.FromIntPtr(L).Pop(n);
        }

        public static int LuaGetTop(IntPtr L)
        {
            return Lua.FromIntPtr(L).GetTop();
        }

        public static void LuaSetTop(IntPtr L, int index)
        {
            Lua.FromIntPtr(L).SetTop(index);
        }
    }
}
