/*
 * Makes LuaNet's CLua usable through the internal ICLua interface, adding no behaviour of its own.
 * Each ICLua member is implemented explicitly and forwards its arguments, unchanged and in the
 * same order, to the inherited CLua member of the same name, returning that member's result.
 * Because the implementations are explicit, they are reached only through an ICLua reference;
 * calls on a CLuaProxy-typed variable bind to CLua's members directly. ICLua's Dispose is met by
 * the Dispose this class inherits.
 */
using System;
using System.Collections.Generic;
using LuaNet;

namespace Bravevia.Phoenix.NcCore
{
    /// <summary>
    /// CLua代理
    /// </summary>
    internal class CLuaProxy : CLua, ICLua
    {
        #region Implementation of ICLua

        /// <summary>
        /// Inside the class the unqualified call binds to the inherited CLua member, not back to
        /// this explicit implementation, so there is no recursion.
        /// </summary>
        bool ICLua.FindTable(string tableName)
        {
            return FindTable(tableName);
        }

        bool ICLua.FindTable(int index)
        {
            return FindTable(index);
        }

        bool ICLua.Enter(string tableName)
        {
            return Enter(tableName);
        }

        bool ICLua.Enter(int index)
        {
            return Enter(index);
        }

        void ICLua.Leave()
        {
            Leave();
        }

        /// <summary>
        /// ref arguments pass straight through, so whatever CLua writes lands in the caller's
        /// variable.
        /// </summary>
        bool ICLua.Read(ref bool b, string name)
        {
            return Read(ref b, name);
        }

        bool ICLua.Read(ref bool b, int name)
        {
            return Read(ref b, name);
        }

        /// <summary>
        /// Bounds arrive as double for every numeric target type and reach CLua as given.
        /// </summary>
        bool ICLua.Read(ref double v, string name, double min, double max)
        {
            return Read(ref v, name, min, max);
        }

        bool ICLua.Read(ref double v, int name, double min, double max)
        {
            return Read(ref v, name, min, max);
        }

        bool ICLua.Read(ref int v, string name, double min, double max)
        {
            return Read(ref v, name, min, max);
        }

        bool ICLua.Read(ref int v, int name, double min, double max)
        {
            return Read(ref v, name, min, max);
        }

        bool ICLua.Read(ref uint v, string name, double min, double max)
        {
            return Read(ref v, name, min, max);
        }

        bool ICLua.Read(ref uint v, int name, double min, double max)
        {
            return Read(ref v, name, min, max);
        }

        bool ICLua.Read(ref double v, string name)
        {
            return Read(ref v, name);
        }

        bool ICLua.Read(ref double v, int name)
        {
            return Read(ref v, name);
        }

        bool ICLua.Read(ref int v, string name)
        {
            return Read(ref v, name);
        }

        bool ICLua.Read(ref int v, int name)
        {
            return Read(ref v, name);
        }

        bool ICLua.Read(ref uint v, string name)
        {
            return Read(ref v, name);
        }

        bool ICLua.Read(ref uint v, int name)
        {
            return Read(ref v, name);
        }

        /// <summary>
        /// length is forwarded ahead of the key, matching CLua's parameter order.
        /// </summary>
        bool ICLua.Read(ref string v, int length, string name)
        {
            return Read(ref v, length, name);
        }

        bool ICLua.Read(ref string v, int length, int name)
        {
            return Read(ref v, length, name);
        }

        /// <summary>
        /// The IntPtr overloads hand raw pointer values to and from CLua; nothing here interprets
        /// them.
        /// </summary>
        bool ICLua.Read(ref IntPtr v, int index)
        {
            return Read(ref v, index);
        }

        bool ICLua.Read(ref IntPtr v, string name)
        {
            return Read(ref v, name);
        }

        /// <summary>
        /// Write overloads keep CLua's parameter names; the int variants take a numeric key where
        /// the others take a string.
        /// </summary>
        bool ICLua.Write(bool v_, string pszVar_)
        {
            return Write(v_, pszVar_);
        }

        bool ICLua.Write(bool v_, int pszVar_)
        {
            return Write(v_, pszVar_);
        }

        bool ICLua.Write(double v_, string pszVar_)
        {
            return Write(v_, pszVar_);
        }

        bool ICLua.Write(double v_, int pszVar_)
        {
            return Write(v_, pszVar_);
        }

        bool ICLua.Write(string pszBuffer_, string pszVar_)
        {
            return Write(pszBuffer_, pszVar_);
        }

        bool ICLua.Write(string pszBuffer_, int pszVar_)
        {
            return Write(pszBuffer_, pszVar_);
        }

        bool ICLua.Write(IntPtr v, string name)
        {
            return Write(v, name);
        }

        bool ICLua.Write(IntPtr v, int index)
        {
            return Write(v, index);
        }

        /// <summary>
        /// Path-based accessors: GetValue fills the ref value, SetValue passes the value, and both
        /// return CLua's bool.
        /// </summary>
        bool ICLua.GetValue(string path, ref double value)
        {
            return GetValue(path, ref value);
        }

        bool ICLua.GetValue(string path, ref int value)
        {
            return GetValue(path, ref value);
        }

        bool ICLua.GetValue(string path, ref uint value)
        {
            return GetValue(path, ref value);
        }

        bool ICLua.GetValue(string path, ref bool value)
        {
            return GetValue(path, ref value);
        }

        /// <summary>
        /// Here size comes before the ref string, whereas Read puts the ref string first and the
        /// length before the key.
        /// </summary>
        bool ICLua.GetValue(string path, int size, ref string value)
        {
            return GetValue(path, size, ref value);
        }

        bool ICLua.SetValue(string path, double value)
        {
            return SetValue(path, value);
        }

        bool ICLua.SetValue(string path, int value)
        {
            return SetValue(path, value);
        }

        bool ICLua.SetValue(string path, uint value)
        {
            return SetValue(path, value);
        }

        bool ICLua.SetValue(string path, bool value)
        {
            return SetValue(path, value);
        }

        bool ICLua.SetValue(string path, string value)
        {
            return SetValue(path, value);
        }

        /// <summary>
        /// Forwarded with no stack bookkeeping of its own.
        /// </summary>
        bool ICLua.PopAll()
        {
            return PopAll();
        }

        string ICLua.GetTableString(string key)
        {
            return GetTableString(key);
        }

        /// <summary>
        /// address is passed by ref, so CLua may replace the caller's list rather than only fill
        /// it.
        /// </summary>
        bool ICLua.ParsePath(string str, ref List<object> address)
        {
            return ParsePath(str, ref address);
        }

        /// <summary>
        /// Both accessors forward to CLua's two-key indexer, so reads and writes behave exactly as
        /// they do on CLua.
        /// </summary>
        object ICLua.this[string fullPath, char flag]
        {
            get => this[fullPath, flag];
            set => this[fullPath, flag] = value;
        }
        IntPtr ICLua.LuaState
        {
            get { return LuaState; }
        }

        /// <summary>
        /// Read-write pass-through of CLua's m_bAllWrite, exposed on the interface under the same
        /// name.
        /// </summary>
        bool ICLua.m_bAllWrite
        {
            get => m_bAllWrite;
            set => m_bAllWrite = value;
        }

        /// <summary>
        /// Expression-bodied, so Get_G_String is read from CLua on every access with no caching.
        /// </summary>
        string ICLua.Get_G_String => Get_G_String;
        #endregion
    }
}
