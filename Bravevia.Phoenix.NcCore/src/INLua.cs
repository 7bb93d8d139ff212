/*
 * Public contract for running Lua chunks and files, calling Lua functions, and reading or writing
 * Lua values and tables, plus memory and reference statistics. Within this assembly, NLuaProxy
 * implements it by forwarding to LuaNet's NLua.
 */
using System.Collections.Generic;
using System.Reflection;

namespace Bravevia.Phoenix.NcCore
{
    /// <summary>
    /// Nlua接口
    /// </summary>
    public interface INLua
    {
        object[] DoString(string chunk);
        object[] DoString(string chunk,string chunkName);
        object[] DoFile(string fileName);
        object Pop();
        void Push(object value);
        object RegisterFunction(string path, object target, MethodBase function);
        object GetFunction(string fullPath);
        void NewTable(string fullPath);
        /// <summary>
        /// One overload names the function by path; the other takes a function object, such as the
        /// one GetFunction returns.
        /// </summary>
        object[] CallFunction(string fullPath,params object[] args);
        object[] CallFunction(object function,params object[] args);
        /// <summary>
        /// Table contents come back as object-keyed dictionaries, and the Set methods take the same
        /// shape.
        /// </summary>
        Dictionary<object, object> GetTableItemsByPath(string luaTableName);
        Dictionary<object, object> GetTableItems(object luaTable);
        void SetTableItemsByPath(string luaTablePath,Dictionary<object,object> source);
        void SetTableItems(object luaTable,Dictionary<object,object> source);
        object FindTable(object luaTable,object key);
        void SetTable(object luaTable,object key,object value);
        void Tick();
        void GcCollect();
        void Dispose();
        /// <summary>
        /// Reads or writes a value by full path, the same kind of path string GetFunction and
        /// NewTable take.
        /// </summary>
        object this[string fullPath] { get; set; }
        /// <summary>Gets 内存使用情况(k bytes)。</summary>
        int Memory { get; }
        /// <summary>Gets 总引用计数。</summary>
        long TotalRefCount { get; }
        /// <summary>Gets 引用计数。</summary>
        long RefCount { get; }
        /// <summary>Gets 函数引用计数。</summary>
        long FuncRefCount { get; }
        /// <summary>Gets 表引用计数。</summary>
        long TableRefCount { get; }
        /// <summary>Gets 用户数据引用计数。</summary>
        long UserDataRefCount { get; }
        /// <summary>Gets 引用队列长度。</summary>
        long RefQueueLength { get; }
    }
}
