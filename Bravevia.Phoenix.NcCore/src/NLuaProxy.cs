/*
 * Adapts a LuaNet NLua instance to INLua so that callers depend on the interface instead of the
 * concrete type. Every member forwards its arguments unchanged to the same-named member of the
 * wrapped instance and returns its result. There are no checks, locking or caching here, so
 * thread-safety and error behaviour are entirely NLua's.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LuaNet;

namespace Bravevia.Phoenix.NcCore
{
    /// <summary>
    /// Nlua代理
    /// </summary>
    internal class NLuaProxy : INLua
    {
        /// <summary>
        /// Set once in the constructor; every member reads it.
        /// </summary>
        private readonly NLua nlua;

        /// <summary>
        /// A null nLua is stored as given, so the first call through the proxy throws
        /// NullReferenceException.
        /// </summary>
        public NLuaProxy(NLua nLua)
        {
            nlua = nLua;
        }

        #region Implementation of INLua

        public object[] DoString(string chunk)
        {
            return nlua.DoString(chunk);
        }

        public object[] DoString(string chunk, string chunkName)
        {
            return nlua.DoString(chunk, chunkName);
        }

        public object[] DoFile(string fileName)
        {
            return nlua.DoFile(fileName);
        }

        public object Pop()
        {
            return nlua.Pop();
        }

        public void Push(object value)
        {
            nlua.Push(value);
        }

        public object RegisterFunction(string path, object target, MethodBase function)
        {
            return nlua.RegisterFunction(path, target, function);
        }

        public object GetFunction(string fullPath)
        {
            return nlua.GetFunction(fullPath);
        }

        public void NewTable(string fullPath)
        {
            nlua.NewTable(fullPath);
        }

        public object[] CallFunction(string fullPath, params object[] args)
        {
            // The args array itself is passed on, so NLua receives exactly the values the caller
            // gave.
            return nlua.CallFunction(fullPath, args);
        }

        public object[] CallFunction(object function, params object[] args)
        {
            return nlua.CallFunction(function, args);
        }

        public Dictionary<object, object> GetTableItemsByPath(string luaTableName)
        {
            return nlua.GetTableItemsByPath(luaTableName);
        }

        public Dictionary<object, object> GetTableItems(object luaTable)
        {
            return nlua.GetTableItems(luaTable);
        }

        public void SetTableItemsByPath(string luaTablePath, Dictionary<object, object> source)
        {
            nlua.SetTableItemsByPath(luaTablePath, source);
        }

        public void SetTableItems(object luaTable, Dictionary<object, object> source)
        {
            nlua.SetTableItems(luaTable, source);
        }

        public object FindTable(object luaTable, object key)
        {
            return nlua.FindTable(luaTable, key);
        }

        public void SetTable(object luaTable, object key, object value)
        {
            nlua.SetTable(luaTable, key, value);
        }

        public void Tick()
        {
            nlua.Tick();
        }

        public void GcCollect()
        {
            nlua.GcCollect();
        }

        /// <summary>
        /// Disposes the wrapped NLua itself, so anything else holding that NLua is affected too.
        /// </summary>
        public void Dispose()
        {
            nlua.Dispose();
        }

        public object this[string fullPath]
        {
            // Both accessors go to NLua's path indexer unchanged.
            get => nlua[fullPath];
            set => nlua[fullPath] = value;
        }

        /// <summary>
        /// The statistics properties are read live on each access, so two reads may differ.
        /// </summary>
        public int Memory => nlua.Memory;

        public long TotalRefCount => nlua.TotalRefCount;

        public long RefCount => nlua.RefCount;

        public long FuncRefCount => nlua.FuncRefCount;

        public long TableRefCount => nlua.TableRefCount;

        public long UserDataRefCount => nlua.UserDataRefCount;

        public long RefQueueLength => nlua.RefQueueLength;

        #endregion
    }
}
