// Stand-in for SharpDevelop 5's Codon, Properties, BuildItemArgs, IDoozer and the Class/String
// doozers (ICSharpCode.Core), written from their callers in the add-in parts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ICSharpCode.Core
{
    /// <summary>
    /// One element of a `.addin` path: its name (the doozer), its attributes and the conditions
    /// around it.
    /// </summary>
    public class Codon
    {
        public Codon(AddIn addIn, string name, Properties properties, IReadOnlyList<ICondition> conditions)
        {
            AddIn = addIn;
            Name = name;
            Properties = properties ?? new Properties();
            Conditions = conditions ?? new ICondition[0];
        }

        public AddIn AddIn { get; private set; }
        public string Name { get; private set; }
        public Properties Properties { get; private set; }
        public IReadOnlyList<ICondition> Conditions { get; private set; }
        public string Id { get { return Properties["id"]; } }

        /// <summary>The path the codon stands in; its sub-items stand in ParentPath + "/" + Id.</summary>
        public string ParentPath { get; internal set; }

        public ConditionFailedAction GetFailedAction(object caller)
        {
            return Condition.GetFailedAction(Conditions, caller);
        }

        internal object BuildItem(object caller, IEnumerable<ICondition> extraConditions)
        {
            IDoozer doozer;
            if (!AddInTree.Doozers.TryGetValue(Name, out doozer))
                throw new CoreException("Doozer " + Name + " not found! (" + AddIn?.FileName + ")");
            var conditions = extraConditions == null ? Conditions : Conditions.Concat(extraConditions).ToArray();
            if (!doozer.HandleConditions && Condition.GetFailedAction(conditions, caller) == ConditionFailedAction.Exclude)
                return null;
            return doozer.BuildItem(new BuildItemArgs(caller, this, conditions));
        }

        public override string ToString()
        {
            return "[Codon: name = " + Name + ", id = " + Id + "]";
        }
    }

    /// <summary>
    /// String key/value properties. A missing key reads as "".
    /// </summary>
    public class Properties
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public string this[string key]
        {
            get { string v; return values.TryGetValue(key, out v) ? v : ""; }
            set { values[key] = value; }
        }

        public bool Contains(string key)
        {
            return values.ContainsKey(key);
        }

        public IEnumerable<string> Keys { get { return values.Keys; } }
    }

    public class BuildItemArgs
    {
        public BuildItemArgs(object caller, Codon codon, IReadOnlyCollection<ICondition> conditions)
        {
            Caller = caller;
            Codon = codon;
            Conditions = conditions ?? new ICondition[0];
        }

        public object Caller { get; private set; }
        public Codon Codon { get; private set; }
        public IReadOnlyCollection<ICondition> Conditions { get; private set; }
        public AddIn AddIn { get { return Codon.AddIn; } }

        /// <summary>Items of the codon's sub-path (its path + "/" + its id).</summary>
        public List<T> BuildSubItems<T>()
        {
            return AddInTree.BuildItems<T>(Codon.ParentPath + "/" + Codon.Id, Caller, false);
        }
    }

    public interface IDoozer
    {
        /// <summary>True when the doozer evaluates the conditions itself (they reach it in BuildItemArgs).</summary>
        bool HandleConditions { get; }
        object BuildItem(BuildItemArgs args);
    }

    /// <summary>Creates an instance of the codon's "class".</summary>
    public class ClassDoozer : IDoozer
    {
        public bool HandleConditions { get { return false; } }

        public object BuildItem(BuildItemArgs args)
        {
            return args.AddIn.CreateObject(args.Codon.Properties["class"]);
        }
    }

    /// <summary>Gives the codon's "text" (with ${res:...} parsed).</summary>
    public class StringDoozer : IDoozer
    {
        public bool HandleConditions { get { return false; } }

        public object BuildItem(BuildItemArgs args)
        {
            return StringParser.Parse(args.Codon.Properties["text"]);
        }
    }

    /// <summary>Include: puts the items of the codon's "path" in its place.</summary>
    public class IncludeDoozer : IDoozer
    {
        public bool HandleConditions { get { return false; } }

        public object BuildItem(BuildItemArgs args)
        {
            return new Included { Path = args.Codon.Properties["path"] };
        }

        internal sealed class Included
        {
            public string Path;
        }
    }
}
