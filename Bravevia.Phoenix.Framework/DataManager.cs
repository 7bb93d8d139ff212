using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// The program's data: its parameters and the backup of the active configuration.
    /// </summary>
    public static class DataManager
    {
        private static readonly DynManager dynManager = new DynManager();
        private static readonly ParameterManager parameterManager = new ParameterManager();

        public static DynManager DynManager
        {
            get { return dynManager; }
        }

        public static ParameterManager ParameterManager
        {
            get { return parameterManager; }
        }

        /// <summary>
        /// Packs the active configuration folder (settings, Pmts, machine data) into the zip
        /// package at path (a .userpkg file), replacing a file already there.
        /// </summary>
        public static void Backup(string path)
        {
            string dir = Runtime.Instance.Setting.ActiveConfigDir;
            if (dir == null || !Directory.Exists(dir)) throw new DirectoryNotFoundException("No active configuration folder to back up.");
            if (File.Exists(path)) File.Delete(path);
            ZipFile.CreateFromDirectory(dir, path);
        }
    }

    /// <summary>
    /// The [Param] parameters of the objects registered directly under Phoenix.G.
    /// </summary>
    public class ParameterManager
    {
        /// <summary>
        /// Path ("Phoenix.G.Key.Member") to the parameter's [Attr] items and its "Group".
        /// </summary>
        public Dictionary<string, ParameterObject> ParameterItems
        {
            get
            {
                var items = new Dictionary<string, ParameterObject>();
                foreach (var key in G.GetGKeys())
                {
                    object obj;
                    if (!Phoenix.TryGetObject(Phoenix.Prefix_G + key, out obj) || LuaRuntime.IsTable(obj)) continue;
                    foreach (var p in SerializationContext.GetParams(obj.GetType()))
                    {
                        string path = Phoenix.Prefix_G + key + "." + p.Name;
                        var accessor = Phoenix.GetAccessor(path);
                        if (accessor == null) continue;
                        var attrs = AttrService.GetAttrs(accessor);
                        attrs["Group"] = p.GetCustomAttribute<ParamAttribute>(true).Group;
                        items[path] = new ParameterObject(path, attrs);
                    }
                }
                return items;
            }
        }
    }

    public class ParameterObject
    {
        public ParameterObject(string path, Dictionary<string, object> items)
        {
            Path = path;
            Items = items;
        }

        public string Path { get; private set; }

        public Dictionary<string, object> Items { get; private set; }
    }

    /// <summary>
    /// The manager of dynamically created instances; the parts reach it only as a type so far.
    /// </summary>
    public class DynManager
    {
    }
}
