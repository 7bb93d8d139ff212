using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Kinds of numeric limit a parameter sheet builds from "{L=.., G=..}" checks.
    /// </summary>
    public enum CheckType
    {
        Check_L_G,
        Check_LE_G,
        Check_L_GE,
        Check_LE_GE,
        Check_Enum,
        Check_Func
    }

    /// <summary>
    /// The parameter seen through an accessor: its value, its [Attr] items (Name, Desc, Unit, Tag,
    /// Number, EffectTime) and its check. Attr "Check" is either limits "{L=0, G=100}" (L lower
    /// bound exclusive, LE inclusive, G upper bound exclusive, GE inclusive; a bound may be a
    /// Phoenix path or "Owner.X"), a list of allowed values "{0, 1}", or a Lua function
    /// "function(v, owner) return ok, msg end" given the value and the object holding it.
    /// </summary>
    public class ParameterInfo
    {
        public enum CType
        {
            None,
            Range,
            Limit,
            Other
        }

        private static readonly Regex LimitItem = new Regex(@"\b(LE|GE|L|G)\s*=\s*([^,}]+)");
        private readonly MemberAccessor accessor;
        private List<string> allowed = new List<string>();

        internal ParameterInfo(MemberAccessor accessor)
        {
            this.accessor = accessor;
            Tags = new List<string>();
            CheckType = CType.None;
        }

        /// <summary>
        /// The Lua state that runs "Check" functions; the main Lua state when not set.
        /// </summary>
        public static object DataLua { get; set; }

        public object Value
        {
            get { return accessor.Value; }
            set { accessor.Value = value; }
        }

        public string Name { get; private set; }
        public string Desc { get; private set; }
        public string Unit { get; private set; }
        public string Number { get; private set; }
        public string EffectTime { get; private set; }
        public List<string> Tags { get; private set; }
        public string Check { get; private set; }
        public CType CheckType { get; private set; }
        public string L { get; private set; }
        public string LE { get; private set; }
        public string G { get; private set; }
        public string GE { get; private set; }

        internal void Parse(Dictionary<string, object> attrs)
        {
            Func<string, string> get = key => { object v; return attrs.TryGetValue(key, out v) ? Convert.ToString(v, CultureInfo.InvariantCulture) : null; };
            Name = get("Name");
            Desc = get("Desc");
            Unit = get("Unit");
            Number = get("Number");
            EffectTime = get("EffectTime");
            Tags = (get("Tag") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).ToList();
            Check = get("Check");
            L = LE = G = GE = null;
            allowed.Clear();
            string check = (Check ?? "").Trim();
            if (check.Length == 0)
            {
                CheckType = CType.None;
            }
            else if (check.StartsWith("{") && LimitItem.IsMatch(check))
            {
                CheckType = CType.Limit;
                foreach (Match m in LimitItem.Matches(check))
                {
                    string v = m.Groups[2].Value.Trim();
                    switch (m.Groups[1].Value)
                    {
                        case "L": L = v; break;
                        case "LE": LE = v; break;
                        case "G": G = v; break;
                        default: GE = v; break;
                    }
                }
            }
            else if (check.StartsWith("{") && check.EndsWith("}"))
            {
                CheckType = CType.Range;
                allowed = check.Substring(1, check.Length - 2).Split(',').Select(v => v.Trim()).Where(v => v.Length > 0).ToList();
            }
            else
            {
                CheckType = CType.Other;
            }
        }

        /// <summary>
        /// Checks a value against the parameter's check; msg carries what a Lua check returned.
        /// </summary>
        public bool CheckInput(object v, out string msg)
        {
            msg = null;
            switch (CheckType)
            {
                case CType.Limit:
                    double x = Convert.ToDouble(v, CultureInfo.InvariantCulture);
                    return (L == null || x > Bound(L)) && (LE == null || x >= Bound(LE))
                        && (G == null || x < Bound(G)) && (GE == null || x <= Bound(GE));
                case CType.Range:
                    string text = Convert.ToString(v, CultureInfo.InvariantCulture);
                    double number;
                    bool isNumber = double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
                    return allowed.Any(a =>
                    {
                        double n;
                        return isNumber && double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out n) ? n == number : a.Trim('"', '\'') == text;
                    });
                case CType.Other:
                    var lua = DataLua as LuaNet.NLua ?? LuaRuntime.MainLua;
                    object function = lua.DoString("return " + Check)[0];
                    if (!LuaNet.NLua.IsLuaFunction(function)) throw new InvalidOperationException("Check of " + accessor.PhoenixPath + " is not a Lua function: " + Check);
                    object[] r = lua.CallFunction(function, v, accessor.Owner);
                    msg = r != null && r.Length > 1 ? Convert.ToString(r[1], CultureInfo.InvariantCulture) : null;
                    return r != null && r.Length > 0 && r[0] is bool && (bool)r[0];
                default:
                    return true;
            }
        }

        /// <summary>
        /// A number, a Phoenix path, or "Owner.X": member X of the object holding the parameter.
        /// </summary>
        private double Bound(string bound)
        {
            double d;
            if (double.TryParse(bound, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            if (bound.StartsWith("Owner") && accessor.PreAccessor != null) bound = accessor.PreAccessor.PhoenixPath + bound.Substring("Owner".Length);
            return Convert.ToDouble(Phoenix.GetObject(bound), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Saves the object that owns the parameter.
        /// </summary>
        public void Save()
        {
            ISerializableObject owner = SerializationService.GetSerializableObject(accessor);
            if (owner == null) throw new InvalidOperationException("No saved object holds " + accessor.PhoenixPath);
            owner.Save = true;
        }
    }

    public static class AttrService
    {
        private static readonly Regex LocalText = new Regex(@"\$\{LS:\s*([^,}]+?)\s*,\s*([^}]*?)\s*\}");

        /// <summary>
        /// The [Attr] items of the accessor's member, key to value (empty for Lua values); a
        /// "${LS:key, default text}" in a value gives the text in the current language.
        /// </summary>
        public static Dictionary<string, object> GetAttrs(MemberAccessor accessor)
        {
            var attrs = new Dictionary<string, object>();
            if (accessor == null || accessor.Member == null) return attrs;
            foreach (var a in accessor.Member.GetCustomAttributes<AttrAttribute>(true))
            {
                attrs[a.Key] = a.Value == null ? null : LocalText.Replace(a.Value, m => Localizer.LS(m.Groups[1].Value, m.Groups[2].Value));
            }
            return attrs;
        }
    }

    public static class SerializationService
    {
        /// <summary>
        /// The nearest ISerializableObject that holds the accessor's member.
        /// </summary>
        public static ISerializableObject GetSerializableObject(MemberAccessor accessor)
        {
            for (var a = accessor; a != null; a = a.PreAccessor)
            {
                var owner = a.Owner as ISerializableObject;
                if (owner != null) return owner;
            }
            return null;
        }
    }
}
