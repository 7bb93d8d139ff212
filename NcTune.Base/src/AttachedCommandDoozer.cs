/*
 * Builds an add-in item by resolving the codon's "class" property to a type in its add-in and
 * creating it with the codon as sole constructor argument; an unresolved type yields null.
 */
using System;
using ICSharpCode.Core;

namespace NcTune
{
    /// <summary>
    /// AttachedCommandDoozer类
    /// </summary>
    public class AttachedCommandDoozer :IDoozer
    {
        public bool HandleConditions
        {
            get { return true; }
        }

        public object BuildItem(BuildItemArgs args)
        {
            Type type = args.AddIn.FindType(args.Codon.Properties["class"]);
            if (type != null)
            {
                return Activator.CreateInstance(type, new object[] { args.Codon });
            }
            else
            {
                return null;
            }
        }
    }
}
