using System;
using System.Globalization;
using static Bravevia.Phoenix.UI.Interactions.Scripts;

namespace Bravevia.Phoenix.UI.LaserControls.Model
{
    /// <summary>
    /// One layer of the Lua layer list (a table with Index, Name and IsUsed).
    /// </summary>
    public class Layer
    {
        public Layer(bool showAll, object table)
        {
            ShowAll = showAll;
            Table = table;
            object index = Lua.FindTable(table, "Index");
            Index = index == null ? -1 : Convert.ToInt32(index, CultureInfo.InvariantCulture);
            Name = Convert.ToString(Lua.FindTable(table, "Name"), CultureInfo.InvariantCulture);
            IsUsed = Lua.FindTable(table, "IsUsed") as bool? == true;
        }

        /// <summary>Whether the list showed unused layers too when this layer was read.</summary>
        public bool ShowAll { get; private set; }

        public object Table { get; private set; }

        public int Index { get; private set; }

        public string Name { get; private set; }

        public bool IsUsed { get; private set; }
    }
}
