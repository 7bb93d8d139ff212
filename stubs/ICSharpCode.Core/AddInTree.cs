// Stand-in for SharpDevelop 5's add-in tree (ICSharpCode.Core.AddInTree, AddIn), which no registry
// serves: reads `.addin` XML files (Runtime/Import with Doozer and ConditionEvaluator, Path with
// codons, nested codons as sub-paths, Condition wrappers) and builds items through doozers.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace ICSharpCode.Core
{
    /// <summary>
    /// The tree of all loaded add-ins: paths hold codons, doozers turn codons into items.
    /// </summary>
    public static class AddInTree
    {
        static readonly object sync = new object();
        static readonly List<AddIn> addIns = new List<AddIn>();
        static readonly Dictionary<string, List<Codon>> paths = new Dictionary<string, List<Codon>>(StringComparer.Ordinal);

        /// <summary>
        /// Only these four doozers and the one Compare evaluator are registered here;
        /// SharpDevelop's tree registers more by default, such as FileFilter, Icon, ToolbarItem and
        /// Static, so codons that use those need an add-in whose Runtime defines them.
        /// </summary>
        public static readonly ConcurrentDictionary<string, IDoozer> Doozers = new ConcurrentDictionary<string, IDoozer>
        {
            ["Class"] = new ClassDoozer(),
            ["String"] = new StringDoozer(),
            ["MenuItem"] = new Presentation.MenuItemDoozer(),
            ["Include"] = new IncludeDoozer(),
        };

        public static readonly ConcurrentDictionary<string, IConditionEvaluator> ConditionEvaluators = new ConcurrentDictionary<string, IConditionEvaluator>
        {
            ["Compare"] = new CompareConditionEvaluator(),
        };

        public static IReadOnlyList<AddIn> AddIns { get { lock (sync) return addIns.ToArray(); } }

        /// <summary>
        /// Loads every *.addin file below the folder (sub-folders included, in name order) that is
        /// not loaded yet. A missing folder loads nothing.
        /// </summary>
        public static void Load(string addInsDirectory)
        {
            if (!Directory.Exists(addInsDirectory)) return;
            foreach (var file in Directory.GetFiles(addInsDirectory, "*.addin", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                string fullName = Path.GetFullPath(file);
                lock (sync)
                {
                    if (addIns.Any(a => string.Equals(a.FileName, fullName, StringComparison.OrdinalIgnoreCase))) continue;
                    InsertAddIn(AddIn.Load(fullName));
                }
            }
        }

        public static void InsertAddIn(AddIn addIn)
        {
            lock (sync) Insert(addIn);
        }

        static void Insert(AddIn addIn)
        {
            addIns.Add(addIn);
            foreach (var runtime in addIn.Runtimes)
            {
                // A doozer or evaluator name that is already registered is overwritten here, so
                // the add-in loaded later wins; SharpDevelop throws on a duplicate doozer or
                // condition evaluator name instead.
                foreach (var d in runtime.DefinedDoozers) Doozers[d.Key] = d.Value;
                foreach (var e in runtime.DefinedConditionEvaluators) ConditionEvaluators[e.Key] = e.Value;
            }
            foreach (var p in addIn.Paths)
            {
                List<Codon> list;
                if (!paths.TryGetValue(p.Key, out list)) paths[p.Key] = list = new List<Codon>();
                list.AddRange(p.Value);
            }
        }

        public static bool ExistsTreeNode(string path)
        {
            lock (sync) return paths.ContainsKey(Normalize(path));
        }

        public static IReadOnlyList<Codon> GetCodons(string path, bool throwOnNotFound = true)
        {
            List<Codon> list;
            lock (sync)
                if (paths.TryGetValue(Normalize(path), out list)) return list.ToArray();
            if (throwOnNotFound) throw new TreePathNotFoundException(path);
            return null;
        }

        /// <summary>
        /// Builds the items of the path's codons. A codon whose doozer does not handle conditions
        /// is left out when a condition fails with Exclude; items that are not T are left out.
        /// A missing path throws, or gives an empty list when throwOnNotFound is false.
        /// </summary>
        public static List<T> BuildItems<T>(string path, object caller, bool throwOnNotFound = true)
        {
            var result = new List<T>();
            var codons = GetCodons(path, throwOnNotFound);
            if (codons == null) return result;
            foreach (var codon in codons)
            {
                object item = codon.BuildItem(caller, null);
                var include = item as IncludeDoozer.Included;
                if (include != null)
                    result.AddRange(BuildItems<T>(include.Path, caller, false));
                else if (item is T)
                    result.Add((T)item);
            }
            return result;
        }

        public static T BuildItem<T>(string path, object caller)
        {
            int pos = path.LastIndexOf('/');
            string parent = path.Substring(0, pos), id = path.Substring(pos + 1);
            var codon = GetCodons(parent).FirstOrDefault(c => c.Id == id);
            if (codon == null) throw new TreePathNotFoundException(path);
            return (T)codon.BuildItem(caller, null);
        }

        /// <summary>Forgets all add-ins and paths (the registered doozers and evaluators stay).</summary>
        public static void Clear()
        {
            lock (sync)
            {
                addIns.Clear();
                paths.Clear();
            }
        }

        static string Normalize(string path)
        {
            return "/" + path.Trim('/');
        }
    }

    public class TreePathNotFoundException : CoreException
    {
        public TreePathNotFoundException(string path) : base("Treepath not found: " + path) { }
    }

    public class CoreException : Exception
    {
        public CoreException(string message) : base(message) { }
    }

    /// <summary>
    /// One loaded `.addin` file.
    /// </summary>
    public class AddIn
    {
        readonly List<Runtime> runtimes = new List<Runtime>();
        readonly Dictionary<string, List<Codon>> paths = new Dictionary<string, List<Codon>>(StringComparer.Ordinal);

        public string Name { get; private set; }
        public string FileName { get; private set; }
        public Properties Properties { get; } = new Properties();
        public IReadOnlyList<Runtime> Runtimes { get { return runtimes; } }
        public IReadOnlyDictionary<string, List<Codon>> Paths { get { return paths; } }

        /// <summary>
        /// Values the add-in hands to its items, read from the `.addin`'s DataContext element
        /// (its attributes), e.g. ConditionTag for the parameter pad.
        /// </summary>
        public Dictionary<string, string> DataContext { get; } = new Dictionary<string, string>();

        public static AddIn Load(string fileName)
        {
            using (var reader = File.OpenText(fileName))
                return Load(reader, Path.GetDirectoryName(Path.GetFullPath(fileName)), fileName);
        }

        public static AddIn Load(TextReader textReader, string hintPath = null, string fileName = null)
        {
            var root = XElement.Load(textReader);
            var addIn = new AddIn { FileName = fileName };
            foreach (var a in root.Attributes()) addIn.Properties[a.Name.LocalName] = a.Value;
            addIn.Name = addIn.Properties["name"];
            foreach (var el in root.Elements())
            {
                switch (el.Name.LocalName)
                {
                    case "Runtime":
                        foreach (var import in el.Elements("Import"))
                            addIn.runtimes.Add(new Runtime(addIn, (string)import.Attribute("assembly"), hintPath, import));
                        break;
                    case "Path":
                        addIn.ReadCodons((string)el.Attribute("name"), el, new ICondition[0]);
                        break;
                    case "DataContext":
                        foreach (var a in el.Attributes()) addIn.DataContext[a.Name.LocalName] = a.Value;
                        break;
                }
            }
            return addIn;
        }

        void ReadCodons(string path, XElement parent, IReadOnlyList<ICondition> conditions)
        {
            path = "/" + path.Trim('/');
            List<Codon> list;
            if (!paths.TryGetValue(path, out list)) paths[path] = list = new List<Codon>();
            foreach (var el in parent.Elements())
            {
                // Only Condition elements wrap codons here; SharpDevelop also reads
                // ComplexCondition (with And, Or and Not), which this stub reads as an ordinary
                // codon named ComplexCondition.
                if (el.Name.LocalName == "Condition")
                {
                    var condition = new Condition(el.Name.LocalName, ReadProperties(el));
                    ReadCodons(path, el, conditions.Concat(new[] { condition }).ToArray());
                    continue;
                }
                var codon = new Codon(this, el.Name.LocalName, ReadProperties(el), conditions) { ParentPath = path };
                list.Add(codon);
                if (el.HasElements)
                    ReadCodons(path + "/" + codon.Id, el, new ICondition[0]);
            }
        }

        static Properties ReadProperties(XElement el)
        {
            var p = new Properties();
            foreach (var a in el.Attributes()) p[a.Name.LocalName] = a.Value;
            return p;
        }

        /// <summary>
        /// Finds a type in the add-in's runtime assemblies, then in the assemblies already loaded.
        /// </summary>
        public Type FindType(string className)
        {
            foreach (var runtime in runtimes)
            {
                var asm = runtime.LoadedAssembly;
                var t = asm == null ? null : asm.GetType(className);
                if (t != null) return t;
            }
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = asm.GetType(className);
                if (t != null) return t;
            }
            return null;
        }

        public object CreateObject(string className)
        {
            var type = FindType(className);
            if (type == null) throw new CoreException("Cannot find class: " + className + " (add-in " + Name + ")");
            return Activator.CreateInstance(type);
        }
    }

    /// <summary>
    /// One `Import` of an add-in's Runtime: an assembly, with the doozers and condition evaluators
    /// it defines.
    /// </summary>
    public class Runtime
    {
        readonly AddIn addIn;
        readonly string assembly;
        readonly string hintPath;
        Assembly loadedAssembly;
        internal readonly Dictionary<string, IDoozer> DefinedDoozers = new Dictionary<string, IDoozer>();
        internal readonly Dictionary<string, IConditionEvaluator> DefinedConditionEvaluators = new Dictionary<string, IConditionEvaluator>();

        public Runtime(AddIn addIn, string assembly, string hintPath, XElement import)
        {
            this.addIn = addIn;
            this.assembly = assembly;
            this.hintPath = hintPath;
            if (import == null) return;
            // Each doozer and evaluator is created at once, which loads the runtime assembly while
            // the .addin file is read; SharpDevelop wraps them in lazy-loading objects that load
            // the assembly only on first use.
            foreach (var d in import.Elements("Doozer"))
                DefinedDoozers[(string)d.Attribute("name")] = (IDoozer)CreateInstance((string)d.Attribute("class"));
            foreach (var e in import.Elements("ConditionEvaluator"))
                DefinedConditionEvaluators[(string)e.Attribute("name")] = (IConditionEvaluator)CreateInstance((string)e.Attribute("class"));
        }

        public string Assembly { get { return assembly; } }

        /// <summary>
        /// ":Name" loads by assembly name; otherwise the file beside the `.addin`, else the one
        /// beside the program, else by its name.
        /// </summary>
        public Assembly LoadedAssembly
        {
            get
            {
                if (loadedAssembly == null && !string.IsNullOrEmpty(assembly))
                {
                    // SharpDevelop also resolves a "$AddInName/File.dll" reference against another
                    // add-in's folder; this stub has no such case and takes that name as a file
                    // beside the .addin or the program.
                    if (assembly.StartsWith(":"))
                        loadedAssembly = System.Reflection.Assembly.Load(assembly.Substring(1));
                    else
                    {
                        string file = hintPath == null ? null : Path.Combine(hintPath, assembly);
                        if (file == null || !File.Exists(file)) file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assembly);
                        loadedAssembly = File.Exists(file)
                            ? System.Reflection.Assembly.LoadFrom(file)
                            : System.Reflection.Assembly.Load(Path.GetFileNameWithoutExtension(assembly));
                    }
                }
                return loadedAssembly;
            }
        }

        object CreateInstance(string className)
        {
            var type = LoadedAssembly.GetType(className);
            if (type == null) throw new CoreException("Cannot find class: " + className + " in " + assembly);
            return Activator.CreateInstance(type);
        }
    }
}
