namespace WaterJetControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.Localization;

    /// <summary>
    /// One parameter of a parameter sheet, reached by its Phoenix path ("Phoenix.G.X.Y"): its
    /// value and the [Attr] items of the member (Name, Desc, Unit, Number, Tag, EffectTime, Check,
    /// Editor, Multiple, Format, Tips, Condition). The value shown and typed is the stored value
    /// times Multiple.
    /// </summary>
    public class LaserParameterContext : INotifyPropertyChanged
    {
        /// <summary>The Lua function that says whether parameters may be edited now.</summary>
        private const string ConditionFunction = "Scripts.EditCondition";
        private static readonly Regex FormatDigits = new Regex(@"(\d+)\s*$");

        private MemberAccessor accessor;
        private ParameterInfo info;
        private Dictionary<string, object> attrs;
        private bool canNotify;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The context of the parameter at path; throws when the path leads to no member.
        /// </summary>
        public static LaserParameterContext Create(string path)
        {
            var context = new LaserParameterContext();
            context.accessor = Phoenix.GetAccessor(path);
            if (context.accessor == null) throw new KeyNotFoundException("No parameter at " + path);
            context.Path = path;
            context.info = context.accessor.ParameterInfo;
            context.attrs = AttrService.GetAttrs(context.accessor);
            context.Tags = new List<string>(context.info.Tags);
            return context;
        }

        public string Path { get; private set; }

        public string Name
        {
            get { return info.Name ?? Path.Substring(Path.LastIndexOf('.') + 1); }
        }

        public string Desc => info.Desc;

        public string Unit => info.Unit;

        public string Number => info.Number;

        public List<string> Tags { get; private set; }

        /// <summary>The sheet group the parameter is shown in.</summary>
        public string Group { get; set; }

        /// <summary>Text of when a change takes effect (Attr "EffectTime", e.g. "Restart").</summary>
        public string EffectTime => info.EffectTime;

        public EffectTimes effecttime
        {
            get
            {
                EffectTimes time;
                return EffectTime != null && Enum.TryParse(EffectTime.Trim(), true, out time) ? time : EffectTimes.Now;
            }
        }

        /// <summary>Set once a change waits for a restart to take effect.</summary>
        public bool CanNotify
        {
            get { return canNotify; }
            set { canNotify = value; OnPropertyChanged("CanNotify"); }
        }

        public string Editor => Attr("Editor");

        public object Tips => Attr("Tips");

        public double Multiple
        {
            get
            {
                double m;
                return double.TryParse(Attr("Multiple"), NumberStyles.Float, CultureInfo.InvariantCulture, out m) ? m : 1;
            }
        }

        /// <summary>Attr "Format", e.g. "%f3".</summary>
        public string FormatString => Attr("Format");

        /// <summary>The decimals the format asks for ("%f3" gives 3).</summary>
        public int FormatValue
        {
            get
            {
                var m = FormatDigits.Match(FormatString ?? "");
                return m.Success ? int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) : 0;
            }
        }

        public object Value
        {
            get
            {
                object v;
                return accessor.GetMemberValue(out v) ? v : null;
            }
            set
            {
                accessor.Value = value;
                OnPropertyChanged("Value");
                OnPropertyChanged("DisplayValue");
            }
        }

        /// <summary>The member's type; for a Lua value, the type of its current value.</summary>
        public Type ValueType
        {
            get
            {
                if (accessor.Member != null) return accessor.MemberType.IsEnum ? typeof(Enum) : accessor.MemberType;
                object v = Value;
                if (v is long || v is int) return typeof(int);
                return v == null ? null : v.GetType();
            }
        }

        /// <summary>The value as shown: a number times Multiple, formatted by Format.</summary>
        public object DisplayValue
        {
            get
            {
                object v = Value;
                if (v == null || v is bool || v is string || v is Enum) return v;
                double d;
                try
                {
                    d = Convert.ToDouble(v, CultureInfo.InvariantCulture) * Multiple;
                }
                catch (Exception)
                {
                    return v;
                }
                return FormatString == null ? d : Math.Round(d, FormatValue);
            }
        }

        /// <summary>The value offered in the input box.</summary>
        public object InputDisplayValue => DisplayValue;

        /// <summary>
        /// Checks a value as typed (before it is divided by Multiple) against Attr "Check".
        /// </summary>
        public bool DoCheck(object value, ref string message)
        {
            string msg;
            bool ok = info.CheckInput(value, out msg);
            if (!ok) message = string.IsNullOrEmpty(msg) ? Localizer.LS("UI.Controls.OutOfRange", "输入值超出范围！") : msg;
            return ok;
        }

        /// <summary>
        /// Whether the parameter may be edited now: the Lua function Scripts.EditCondition, given
        /// Attr "Condition" when there is one, says so (no function: always).
        /// </summary>
        public bool CheckCondition(ref string message)
        {
            var lua = Bravevia.Phoenix.UI.Interactions.Scripts.Lua;
            object function = lua.GetFunction(ConditionFunction);
            string tag = Attr("Condition");
            if (function == null || (tag != null && tag.Trim().ToUpper() == "NONE")) return true;
            object[] r = tag == null ? lua.CallFunction(function) : lua.CallFunction(function, tag);
            if (r == null || r.Length == 0 || !(r[0] is bool)) return false;
            if (r.Length > 1 && r[1] != null) message = r[1].ToString();
            return (bool)r[0];
        }

        /// <summary>
        /// Takes a value as typed: converts it to the parameter's type, checks it, divides a
        /// number by Multiple and stores it.
        /// </summary>
        public bool SetValue(object input, out string errorMsg)
        {
            errorMsg = null;
            Type type = ValueType;
            object value;
            try
            {
                if (type == null || type == typeof(string)) value = Convert.ToString(input, CultureInfo.InvariantCulture);
                else if (type == typeof(bool)) value = Convert.ToBoolean(input, CultureInfo.InvariantCulture);
                else if (type == typeof(Enum)) value = Enum.Parse(accessor.MemberType, Convert.ToString(input, CultureInfo.InvariantCulture));
                else value = Convert.ToDouble(input, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                errorMsg = Localizer.LS("UI.Controls.TypeError", "类型不匹配！");
                return false;
            }
            if (!DoCheck(value, ref errorMsg)) return false;
            if (value is double)
            {
                double m = Multiple == 0 ? 1 : Multiple;
                value = (double)value / m;
                if (type != null && type != typeof(double)) value = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            Value = value;
            return true;
        }

        /// <summary>Reads the value again.</summary>
        public void Update()
        {
            OnPropertyChanged("Value");
            OnPropertyChanged("DisplayValue");
        }

        private string Attr(string key)
        {
            object v;
            return attrs.TryGetValue(key, out v) && v != null ? Convert.ToString(v, CultureInfo.InvariantCulture) : null;
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
