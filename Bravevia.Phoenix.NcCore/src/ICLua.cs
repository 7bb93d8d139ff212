/*
 * Declares the Lua-state operations used through CLuaProxy: table navigation with FindTable, Enter
 * and Leave; typed Read and Write by string name or int index; path-based GetValue and SetValue;
 * and access to the raw state pointer. Extending IDisposable lets holders release it in a using
 * block.
 */
using System;
using System.Collections.Generic;

namespace Bravevia.Phoenix.NcCore
{
    internal interface ICLua:IDisposable
    {
        bool FindTable(string tableName);
        bool FindTable(int index);
        bool Enter(string tableName);
        bool Enter(int index);
        void Leave();
        /// <summary>
        /// Read and GetValue return their value through a ref parameter and report through the bool
        /// result.
        /// </summary>
        bool Read(ref bool b, string name);
        bool Read(ref bool b, int name);
        /// <summary>
        /// The ranged overloads take double bounds even for int and uint targets.
        /// </summary>
        bool Read(ref double v, string name, double min, double max);
        bool Read(ref double v, int name, double min, double max);
        bool Read(ref int v, string name, double min, double max);
        bool Read(ref int v, int name, double min, double max);
        bool Read(ref uint v, string name, double min, double max);
        bool Read(ref uint v, int name, double min, double max);
        bool Read(ref double v, string name);
        bool Read(ref double v, int name);
        bool Read(ref int v, string name);
        bool Read(ref int v, int name);
        bool Read(ref uint v, string name);
        bool Read(ref uint v, int name);
        /// <summary>
        /// String reads take a length argument, just as GetValue for strings takes a size.
        /// </summary>
        bool Read(ref string v, int length, string name);
        bool Read(ref string v, int length, int name);
        bool Read(ref IntPtr v, int index);
        bool Read(ref IntPtr v, string name);
        bool Write(bool v_, string pszVar_ );
        bool Write(bool v_, int pszVar_ );
        bool Write(double v_, string pszVar_ );
        bool Write(double v_, int pszVar_ );
        bool Write(string pszBuffer_, string pszVar_ );
        bool Write(string pszBuffer_, int pszVar_ );
        bool Write(IntPtr v, string name);
        bool Write(IntPtr v, int index);
        bool GetValue(string path, ref double value);
        bool GetValue(string path, ref int value);
        bool GetValue(string path, ref uint value);
        bool GetValue(string path, ref bool value);
        bool GetValue(string path, int size, ref string value);
        bool SetValue(string path, double value);
        bool SetValue(string path, int value);
        bool SetValue(string path, uint value);
        bool SetValue(string path, bool value);
        bool SetValue(string path, string value);
        bool PopAll();
        string GetTableString(string key);
        bool ParsePath(string str, ref List<object> address);
        /// <summary>
        /// Keyed by a path plus a char flag; CLuaProxy forwards both get and set to CLua's indexer.
        /// </summary>
        object this[string fullPath, char flag] { get; set; }
        IntPtr LuaState { get;  }
        bool m_bAllWrite { get;  set; }
        string Get_G_String { get; }
    }
}
