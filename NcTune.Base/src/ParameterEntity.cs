/*
 * Wraps one tunable parameter bound to a data path; Create builds and caches one entity per path,
 * and SetContext/DoParse find its MemberAccessor and turn its attributes into name, tags, unit,
 * format, multiple, check limits and edit condition. Reads go through Value, which the display
 * getters scale by Multiple, convert with UnitService and format. UI edits go through the
 * DisplayValue or InputDisplayValue setters: they test the Lua edit condition, then call Apply,
 * which parses, converts back to metric, divides by Multiple and ends in the Value setter that
 * writes, notifies and marks data for saving. ApplyCheck and DoCheck validate input separately
 * against ranges, enum lists or a Lua check function. External changes arrive through
 * Phoenix.ValueChanged and raise PropertyChanged through Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ICSharpCode.Core;
using LuaNet;
using NcTune.DialogBox;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions;

namespace NcTune
{
    // ReSharper disable InconsistentNaming

    /// <summary>
    /// 可设置可查询参数实体
    /// </summary>
    [Obsolete("Using ParameterContext instead!")]
    public class ParameterEntity : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Private so instances come only from Create, including its blank-path branch. Any
        /// exception inside the try leaves editCondition null, which lets DoEditCondition allow
        /// editing instead of failing construction.
        /// </summary>
        private ParameterEntity()
        {
            try
            {
                DataLua = Scripts.Lua;
                // Check starts as the global CheckParam, kept only when it is a Lua function, so a
                // parameter without its own Check attribute is still validated by that global; a
                // parsed Check attribute replaces it.
                Check = DataLua["CheckParam"];
                Check = LuaNet.NLua.IsLuaFunction(Check) ? Check : null;
                // Global fallback edit condition, used by DoEditCondition only while no
                // per-parameter Condition was parsed.
                editCondition = Scripts.Lua.GetFunction(conditionName);
                boolComboxList = new List<string> { ResourceService.GetString("NcTune.Base.Yes"), ResourceService.GetString("NcTune.Base.No") };
                colorComboxList = new List<int>
                {
                    0x000000, 0x800000, 0x008000, 0x808000, 0x000080, 0x800080, 0x008080, 0xC0C0C0,
                    0xC0DCC0, 0xA6CAF0, 0xFFFBF0, 0xA0A0A4, 0x808080, 0xFF0000, 0x00FF00, 0xFFFF00,
                    0x0000FF, 0xFF00FF, 0x00FFFF, 0xFFFFFF, CLR_TRANSPARENT
                };
                // Removing before adding keeps at most one subscription of this instance's
                // handlers; the event sources then hold a reference to the instance.
                Phoenix.ValueChanged -= OnDataChanged;
                Phoenix.ValueChanged += OnDataChanged;
                ICSharpCode.SharpDevelop.SD.ResourceService.LanguageChanged -= LanguageChanged;
                ICSharpCode.SharpDevelop.SD.ResourceService.LanguageChanged += LanguageChanged;
            }
            catch
            {
                editCondition = null;
            }

        }
        /// <summary>
        /// Rebuilds the localized Yes/No choices and notifies BoolComboxList and DisplayValue, so
        /// bound views re-read the text that Format and InputDisplayValue localize.
        /// </summary>
        private void LanguageChanged(object sender, EventArgs e)
        {
            boolComboxList = new List<string> { ResourceService.GetString("NcTune.Base.Yes"), ResourceService.GetString("NcTune.Base.No") };
            OnPropertyChanged("BoolComboxList");
            OnPropertyChanged("DisplayValue");
        }
        /// <summary>
        /// Name of the global Lua function looked up in the constructor.
        /// </summary>
        private const string conditionName = "Scripts.EditCondition";

        private object editCondition;
        /// <summary>
        /// Range bounds in stored (metric) units, compared by CheckInputValue with input that
        /// ApplyCheck has already converted; set from literals by ParseFuncString or ParseLuaTable,
        /// or refreshed from referenced parameters by UpdateLimit.
        /// </summary>
        private double upperLimit;
        private double lowerLimit;
        /// <summary>
        /// Paths of other parameters whose live values become the lower and upper bound; filled by
        /// GetLimitString and read on every check by UpdateLimit.
        /// </summary>
        private string lowString;
        private string upString;
        /// <summary>
        /// Set once a Check attribute is seen; DoCheck then rejects all input if no usable check
        /// survived parsing.
        /// </summary>
        private bool hasCheck;
        /// <summary>
        /// Set by the Unit setter when the unit system asks for conversion; nothing here clears it
        /// again.
        /// </summary>
        private bool needConvert;

        /// <summary>
        /// Last value read by the Value getter; the setter compares against it to skip redundant
        /// writes.
        /// </summary>
        private object previousValue;
        /// <summary>
        /// Last value Update notified about. It starts as a boxed int 0, so an int parameter that
        /// holds 0 raises nothing on its first Update, while a double 0.0 does, because the boxed
        /// types differ.
        /// </summary>
        private object oldValue = 0;

        /// <summary>
        /// Bounds as shown to the user, used only in range error messages and rebuilt by
        /// SetDisplayLimit.
        /// </summary>
        private string displayUpperLimit = string.Empty;
        private string displayLowerLimit = string.Empty;
        /// <summary>
        /// Allowed values as integer strings such as "1", "2", "4", matched by exact string
        /// equality in CheckInputValue.
        /// </summary>
        private List<string> enumLimits = new List<string>();

        /// <summary>
        /// Check_Func means Check is called as a Lua function; the parsers switch it to a range or
        /// enum mode.
        /// </summary>
        private CheckType checkType = CheckType.Check_Func;
        /// <summary>
        /// Unit text as written in the attribute, before Unit swaps the shown name; every
        /// UnitService conversion uses this.
        /// </summary>
        private string actualUnit = string.Empty;
        /// <summary>
        /// Raw路径
        /// </summary>
        private string rawPath = string.Empty;

        /// <summary>
        /// Decimal places used when input and display strings are normalised, so 3 becomes
        /// "3.000000000".
        /// </summary>
        private const int ACCURACY = 9;
        private const int CLR_TRANSPARENT = 0x4000000;

        /// <summary>
        /// 参数所有的标签
        /// </summary>
        private List<string> tags = new List<string> { "All" };

        /// <summary>
        /// 参数类型名
        /// </summary>
        private string unit = string.Empty;

        /// <summary>
        /// 满足此Lua条件参数可编辑
        /// </summary>
        public string ConditionTag { get; set; }

        /// <summary>
        /// Calls a Lua condition with no argument, or with the tag when one is given. The first
        /// result must be a bool, and a second result becomes errorMsg even when the first is true.
        /// A non-bool first value or an empty result throws, and CheckCondition turns that into a
        /// message.
        /// </summary>
        private bool EditCondition(LuaNet.NLua lua, object condition, ref string errorMsg, string conditionTag = null)
        {
            object[] rtns;
            if (string.IsNullOrWhiteSpace(conditionTag))
            {
                rtns = lua.CallFunction(condition);
            }
            else
            {
                rtns = lua.CallFunction(condition, conditionTag);
            }

            if (rtns == null)
            {
                errorMsg = ResourceService.GetString("NcTune.Base.Parameter.ConditionError");
                return false;
            }

            if (rtns.Length > 1)
            {
                errorMsg = rtns[1].ToString();
            }

            return (bool)rtns[0];
        }

        /// <summary>
        /// Lua state in which the per-parameter Check and Condition are defined and run; set in the
        /// constructor from Scripts.Lua.
        /// </summary>
        public LuaNet.NLua DataLua { get; protected set; }
        private string path;
        public string Path
        {
            get
            {
                return path;
            }
            // Null or empty paths are ignored. Parse failures are logged and swallowed, but path
            // and DisplayPath may already be changed when the accessor lookup is what failed.
            set
            {
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        return;
                    }
                    SetContext(value);
                }
                catch (Exception ex)
                {
                    Log.Error(string.Format("ParameterContext.Path.Set({0}) error:{1}.", value, ex.Message));
                }
            }
        }

        public string DisplayPath { get; set; }

        /// <summary>
        /// Public entry for binding to a path; Create calls it once on each fresh instance.
        /// </summary>
        public void SetContext(string path)
        {
            DoParse(path);
        }

        /// <summary>
        /// Replace removes every occurrence of Prefix_G, not only a leading one. A missing accessor
        /// throws, and Create turns that into a null result. Limits, format and checks are derived
        /// only when the accessor has attributes; Name and Desc fall back to the path.
        /// </summary>
        protected virtual void DoParse(string path)
        {
            this.path = path;
            DisplayPath = path.Replace(global::Bravevia.Phoenix.Framework.Phoenix.Prefix_G, "");
            DataAccessor = Phoenix.GetAccessor(Path);
            if (DataAccessor == null)
            {
                throw new Exception("没有找到参数数据访问器：" + Path);
            }
            rawPath = DataAccessor.PhoenixPath_Raw;

            Dictionary<string, object> attrs = AttrService.GetAttrs(DataAccessor);
            if (attrs.Any())
            {
                DoParseItems(attrs);
            }
            if (string.IsNullOrWhiteSpace(Name))
            {
                Name = path;
            }
            if (string.IsNullOrWhiteSpace(Desc))
            {
                Desc = path;
            }
        }
        /// <summary>
        /// Applies each attribute to its member; null or blank values and unknown keys are skipped.
        /// Parse errors, such as a non-numeric Multiple, propagate out of DoParse. ConvertFormat
        /// and SetDisplayLimit run after the loop, so they see Unit, Format and the limits whatever
        /// order the dictionary yields them in.
        /// </summary>
        private void DoParseItems(Dictionary<string, object> attrs)
        {
            foreach (var item in attrs)
            {
                if (item.Value == null) continue;
                string key = item.Key.ToString();
                string val = item.Value.ToString();
                if (string.IsNullOrWhiteSpace(val)) continue;
                switch (key)
                {
                    case "Tag":
                        // 对标签的处理
                        List<string> t = item.Value.ToString().Split(',').ToList();
                        // "A, B" becomes "A" and "B"; the result replaces the default list holding
                        // "All".
                        for (int i = 0; i < t.Count; i++)
                        {
                            t[i] = t[i].Trim();
                        }
                        Tags = t;
                        break;
                    case "Number":
                        Number = val;
                        break;
                    case "Desc":
                        Desc = val;
                        break;
                    case "Name":
                        Name = val;
                        break;
                    case "Unit":
                        Unit = val;
                        break;
                    case "Format":
                        DoParseFormat(val);
                        break;
                    case "Editor":
                        Editor = val;
                        break;
                    case "EffectTime":
                        EffectTime = val;
                        break;
                    case "Multiple":
                        Multiple = double.Parse(val);
                        // Zero becomes 1, so display scaling is an identity and the division in
                        // Apply is never by zero.
                        if (Multiple == 0) Multiple = 1;
                        break;
                    case "Check":
                        // Besides returning the check object, this sets hasCheck and may fill
                        // limits, enum values and checkType.
                        Check = ParseLuaFunction(val, "Check");
                        break;
                    case "Condition":
                        Condition = ParseLuaFunction(val, "Condition");
                        break;

                }
            }
            ConvertFormat();
            SetDisplayLimit();
        }

        /// <summary>
        /// In a non-zero unit system a positive precision gains one digit: "%f2" gives FormatValue
        /// 2 and "{0:f2}", which become 3 and "{0:f3}". A bare "%f" has no FormatString, so only
        /// FormatValue moves from 3 to 4.
        /// </summary>
        private void ConvertFormat()
        {
            if (UnitService.UnitSystem == 0) return;
            if (!FormatValue.HasValue || FormatValue.Value <= 0) return;

            FormatValue = FormatValue + 1;
            if (FormatString != null)
            {
                FormatString = @"{0:f" + FormatValue.ToString() + "}";
            }
        }
        /// <summary>
        /// Bounds go through Format, converted with UnitService first when needConvert is set, so
        /// messages use the same units as the display.
        /// </summary>
        private void SetDisplayLimit()
        {
            if (needConvert)
            {
                displayUpperLimit = Format(UnitService.MetricToSLU(upperLimit, actualUnit)).ToString();
                displayLowerLimit = Format(UnitService.MetricToSLU(lowerLimit, actualUnit)).ToString();
                return;
            }
            displayUpperLimit = Format(upperLimit).ToString();
            displayLowerLimit = Format(lowerLimit).ToString();
        }
        /// <summary>
        /// Handles brace-form checks, returning false for anything else. Range form needs an L or
        /// LE entry ending at a comma and a G or GE entry ending at the closing brace: "{L=0,
        /// G=100}" gives Check_L_G with 0 and 100, while "{LE=0, GE=100}" matches twice only with
        /// the last pattern. The first match is taken as the lower bound. Anything else is read as
        /// a comma-separated enum such as "{1,2,4}".
        /// </summary>
        private bool ParseFuncString(string funcString)
        {
            if (!funcString.StartsWith("{")) return false;

            string l_G = @"(?<=L\s*=).*?(?=,)|(?<=G\s*=).*?(?=})";
            string le_G = @"(?<=LE\s*=).*?(?=,)|(?<=G\s*=).*?(?=})";
            string l_Ge = @"(?<=L\s*=).*?(?=,)|(?<=GE\s*=).*?(?=})";
            string le_Ge = @"(?<=LE\s*=).*?(?=,)|(?<=GE\s*=).*?(?=})";

            // rtn ends up holding the last collection tried, never null, so text matching no
            // pattern falls through to the enum branch.
            MatchCollection rtn = null;
            if ((rtn = Regex.Matches(funcString, l_G)).Count >= 2)
            {
                checkType = CheckType.Check_L_G;
            }
            else if ((rtn = Regex.Matches(funcString, le_G)).Count >= 2)
            {
                checkType = CheckType.Check_LE_G;
            }
            else if ((rtn = Regex.Matches(funcString, l_Ge)).Count >= 2)
            {
                checkType = CheckType.Check_L_GE;
            }
            else if ((rtn = Regex.Matches(funcString, le_Ge)).Count >= 2)
            {
                checkType = CheckType.Check_LE_GE;
            }

            // DataTable.Compute evaluates each bound or enum entry as an expression, so "2*50"
            // yields 100. A non-numeric entry throws, and ParseLuaFunction logs it.
            System.Data.DataTable dt = new System.Data.DataTable();
            //范围
            if (rtn.Count >= 2)
            {
                string t1 = rtn[0].Value.Trim();
                string t2 = rtn[1].Value.Trim();

                // A bound that refers to another parameter is kept as a path and read at check
                // time instead of being parsed now.
                if (!GetLimitString(ref lowString, t1))
                {
                    lowerLimit = double.Parse(dt.Compute(t1.Trim(), null).ToString());
                }

                if (!GetLimitString(ref upString, t2))
                {
                    upperLimit = double.Parse(dt.Compute(t2.Trim(), null).ToString());
                }
                return true;
            }

            //枚举
            string[] limitString = funcString.Split(new char[] { ',', '{', '}' }, StringSplitOptions.RemoveEmptyEntries);
            // Splitting on commas and braces turns "{1, 2, 4}" into three entries. Each must
            // evaluate to an integer, since int.Parse throws on "1.5".
            if (limitString.Length > 0)
            {
                foreach (var t in limitString)
                {
                    string num = dt.Compute(t.Trim(), null).ToString();
                    enumLimits.Add(int.Parse(num).ToString());
                }
                checkType = CheckType.Check_Enum;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Turns a Check or Condition attribute into the stored object. Brace strings are returned
        /// unchanged after ParseFuncString filled the limits. Otherwise the text runs in Lua as
        /// "Check=&lt;text&gt;" or "Condition=&lt;text&gt;", overwriting that global; a table
        /// result is parsed for limits and the string is returned, else the global is returned only
        /// if it is a Lua function. Any exception logs a warning and yields null, which DoCheck
        /// reports when hasCheck is set.
        /// </summary>
        private object ParseLuaFunction(string funcString, string funcName)
        {
            try
            {
                if (funcName == "Check")
                {
                    hasCheck = true;
                }

                if (hasCheck || funcName == "Condition")
                {
                    if (ParseFuncString(funcString))
                    {
                        return funcString;
                    }

                    DataLua.DoString(funcName + "=" + funcString);
                    Dictionary<object, object> tables = DataLua.GetTableItemsByPath(funcName);
                    if (tables != null)
                    {
                        ParseLuaTable(tables);
                        return funcString;
                    }
                }

                object lf = DataLua.GetFunction(funcName);
                return LuaNet.NLua.IsLuaFunction(lf) ? lf : null;
            }
            catch
            {
                Log.Warning(string.Format(ResourceService.GetString("NcTune.Base.Parameter.ParameterCheckIsError"), Path, funcName));
                return null;
            }
        }
        /// <summary>
        /// Lua-table form of the limits. With L, the lower bound must be a literal number, and GE
        /// is read whenever G is absent, so a table holding neither key throws. With LE, both
        /// bounds may be references. A table with neither L nor LE is an enum, and every value must
        /// parse as an int.
        /// </summary>
        private void ParseLuaTable(Dictionary<object, object> tables)
        {
            if (tables.ContainsKey("L"))
            {
                lowerLimit = double.Parse(tables["L"].ToString());
                if (tables.ContainsKey("G"))
                {
                    string tmp = tables["G"].ToString();
                    if (!GetLimitString(ref upString, tmp))
                    {
                        upperLimit = double.Parse(tables["G"].ToString());
                    }
                    checkType = CheckType.Check_L_G;
                }
                else
                {
                    string tmp = tables["GE"].ToString();
                    if (!GetLimitString(ref upString, tmp))
                    {
                        upperLimit = double.Parse(tables["GE"].ToString());
                    }
                    checkType = CheckType.Check_L_GE;
                }
                return;
            }

            if (tables.ContainsKey("LE"))
            {
                string tmp = tables["LE"].ToString();
                if (!GetLimitString(ref lowString, tmp))
                {
                    lowerLimit = double.Parse(tables["LE"].ToString());
                }

                if (tables.ContainsKey("G"))
                {
                    tmp = tables["G"].ToString();
                    if (!GetLimitString(ref upString, tmp))
                    {
                        upperLimit = double.Parse(tables["G"].ToString());
                    }
                    checkType = CheckType.Check_LE_G;
                }
                else
                {
                    tmp = tables["GE"].ToString();
                    if (!GetLimitString(ref upString, tmp))
                    {
                        upperLimit = double.Parse(tables["GE"].ToString());
                    }
                    checkType = CheckType.Check_LE_GE;
                }
                return;
            }

            foreach (var item in tables)
            {
                int number = int.Parse(item.Value.ToString());
                enumLimits.Add(number.ToString());
            }
            checkType = CheckType.Check_Enum;
        }

        /// <summary>
        /// Maps a printf-like format after resetting both members. "%d" gives -1 with no pattern, a
        /// bare "%f" gives precision 3 with no pattern, "%f2" gives 2 and "{0:f2}", "%x" and "%X"
        /// give -2 with a hex pattern, and "%e" and "%E" set only the pattern. "%f-1", an
        /// unparsable digit part or any other prefix leave both null.
        /// </summary>
        private void DoParseFormat(string format)
        {
            FormatValue = null;
            FormatString = null;

            if (string.IsNullOrEmpty(format))
            {
                return;
            }
            if (format.StartsWith("%d"))
            {
                FormatValue = -1;
                return;
            }

            if (format.StartsWith("%f"))
            {
                int l = format.Length;
                if (l == 2)
                {
                    FormatValue = 3; 
                    return;
                }
                string subStr = format.Substring(2, l - 2);
                int i = -1;
                if (int.TryParse(subStr, out i))
                {
                    if (i == -1) return;

                    FormatValue = i;
                    FormatString = @"{0:f" + i.ToString() + "}";
                    return;
                }
                //Could not parse
            }
            else if (format.StartsWith("%x"))
            {
                FormatValue = -2;
                FormatString = @"{0:x}";
            }
            else if (format.StartsWith("%X"))
            {
                FormatValue = -2;
                FormatString = @"{0:X}";
            }
            else if (format.StartsWith("%e"))
            {
                FormatString = @"{0:e}";
            }
            else if (format.StartsWith("%E"))
            {
                FormatString = @"{0:E}";
            }
        }

        /// <summary>
        /// Returns true and stores a path when the bound refers to another parameter. Text starting
        /// with Prefix_G or Prefix_Sharp is kept as it is, and every "Owner" is replaced with the
        /// path of the accessor's PreAccessor. Other text returns false, so the caller parses it as
        /// a number.
        /// </summary>
        private bool GetLimitString(ref string str, string context)
        {
            if (context.StartsWith(global::Bravevia.Phoenix.Framework.Phoenix.Prefix_G) || context.StartsWith(global::Bravevia.Phoenix.Framework.Phoenix.Prefix_Sharp))
            {
                str = context;
                return true;
            }
            if (context.StartsWith("Owner"))
            {
                str = context.Replace("Owner", DataAccessor.PreAccessor.PhoenixPath);
                return true;
            }

            return false;
        }
        /// <summary>
        /// Reads referenced bounds at check time, with PhoenixDelegate.Get defaulting to 0.0, and
        /// rebuilds the display limits only when one was read. Any exception fills message and
        /// returns false, so CheckInputValue rejects the input.
        /// </summary>
        private bool UpdateLimit(ref string message)
        {
            try
            {
                bool isSetLimit = false;
                if (!string.IsNullOrWhiteSpace(lowString))
                {
                    double low = PhoenixDelegate.Get(lowString, 0.0);
                    lowerLimit = double.Parse(low.ToString());
                    isSetLimit = true;
                }
                if (!string.IsNullOrWhiteSpace(upString))
                {
                    double up = PhoenixDelegate.Get(upString, 0.0);
                    upperLimit = double.Parse(up.ToString());
                    isSetLimit = true;
                }
                if (isSetLimit)
                {
                    SetDisplayLimit();
                }
                return true;
            }
            catch
            {
                message = string.Format("参数构建失败,{0}参数Check配置异常！", Path);
                return false;
            }
        }
        /// <summary>
        /// Checks a metric input string against the mode. Enum mode uses exact string equality, so
        /// "4" matches but "4.0" does not. With bounds 0 and 100, input 0 fails Check_L_G but
        /// passes Check_LE_GE, and 100 fails Check_L_GE. Non-numeric text throws FormatException,
        /// which DoCheck catches. Check_Func reaches the default branch and is reported as a check
        /// error.
        /// </summary>
        private bool CheckInputValue(string s, CheckType r, out string errorMsg)
        {
            errorMsg = string.Empty;
            if (!UpdateLimit(ref errorMsg))
            {
                return false;
            }
            
            if (CheckType.Check_Enum==r)
            {
                foreach (var item in enumLimits)
                {
                    if (s == item)
                    {
                        return true;
                    }
                }
                errorMsg = ResourceService.GetString("NcTune.Base.Parameter.InvalidValue");
                return false;
            }

            double input=double.Parse(s);

            switch (r)
            {
                case CheckType.Check_L_G:
                    if (input > lowerLimit && input < upperLimit) return true;

                    errorMsg = string.Format(ResourceService.GetString("NcTune.Base.Parameter.ParamInputValueRange_OMin_OMax"), displayLowerLimit, displayUpperLimit, Unit);
                    break;
                case CheckType.Check_LE_GE:
                    if (input >= lowerLimit && input <= upperLimit) return true;

                    errorMsg = string.Format(ResourceService.GetString("NcTune.Base.Parameter.InputRange"), displayLowerLimit, displayUpperLimit, Unit);
                    break;
                case CheckType.Check_L_GE:
                    if (input > lowerLimit && input <= upperLimit) return true;

                    errorMsg = string.Format(ResourceService.GetString("NcTune.Base.Parameter.ParamInputValueRange_OMin_IMax"), displayLowerLimit, displayUpperLimit, Unit);
                    break;
                case CheckType.Check_LE_G:
                    if (input >= lowerLimit && input < upperLimit) return true;

                    errorMsg = string.Format(ResourceService.GetString("NcTune.Base.Parameter.ParamInputValueRange_IMin_OMax"), displayLowerLimit, displayUpperLimit, unit);
                    break;
                default:
                    errorMsg = string.Format(ResourceService.GetString("NcTune.Base.Parameter.ParameterCheckIsError"), Path, "Check");
                    break;
            }
            return false;
        }

        /// <summary>
        /// Returns false only for a null accessor; an accessor without a serializable object still
        /// counts as saved.
        /// </summary>
        private bool DoSave(MemberAccessor accessor)
        {
            if (accessor == null)
            {
                return false;
            }
            ISerializableObject obj = SerializationService.GetSerializableObject(accessor);
            if (obj != null)
            {
                obj.Save = true;
            }

            return true;
        }
        /// <summary>
        /// 参数值
        /// </summary>
        public virtual object Value
        {
            // Returns null when there is no accessor or the read fails. A successful read also
            // updates previousValue, so the setter's no-change test uses the most recent read.
            get
            {
                if (DataAccessor == null)
                {
                    return null;
                }

                object memberValue;
                if (DataAccessor.GetMemberValue(out memberValue))
                {
                    previousValue = memberValue;
                    return memberValue;
                }
                return null;
            }
            // Skips when the value equals the last read one, and boxed types must match, so a
            // double 5.0 against a stored int 5 is still written. A failed write returns with no
            // notice. After a write it notifies through Update, sets IsModify, sets NeedRestart
            // for any effect time but Now, marks this accessor and each referenced accessor for
            // saving, and logs both values.
            set
            {
                if (Equals(previousValue, value))
                {
                    return;
                }

                if (DataAccessor == null)
                {
                    return;
                }
                // Read before writing so the log can show the old value; this read also refreshes
                // previousValue.
                object originalValue = Value;

                if (!DataAccessor.SetMemberValue(value))
                {
                    return;
                }
                Update();
                IsModify = true;
                if (effecttime != EffectTimes.Now)
                {
                    NeedRestart = true;
                }

                if (!DoSave(DataAccessor))
                {
                    Log.Warning(string.Format("参数{0}无法保存！", path));
                    return;
                }
                if (DataAccessor.RefAccessorList != null)
                    foreach (MemberAccessor accessor in DataAccessor.RefAccessorList)
                    {
                        DoSave(accessor);
                    }
                if (originalValue == null)
                {
                    Log.Inner(string.Format("NcTune.Base : Set parameter {0} form null to {1}", Path, value));
                }
                else
                {
                    Log.Inner(string.Format("NcTune.Base : Set parameter {0} form {1} to {2}", Path, originalValue, value));
                }
            }
        }
        /// <summary>
        /// 获取或设置的参数值
        /// </summary>
        public object TempValue
        {
            // The first read fills it from DisplayValue; after that it keeps the last assigned
            // value until Update or a display setter replaces it.
            get
            {
                if (tempValue == null)
                {
                    tempValue = DisplayValue;
                }
                return tempValue;
            }
            set
            {
                tempValue = value;
                OnPropertyChanged("TempValue");
            }
        }
        /// <summary>
        /// 获取或设置输入显示值
        /// </summary>
        public virtual object InputDisplayValue
        {
            // With an Editor the raw value is returned. Bools become the localized Yes or No.
            // Numbers are converted when needConvert is set, and doubles are multiplied by
            // Multiple and written with 9 decimals, so 1.5 with Multiple 2 gives "3.000000000".
            // The result is cached in inputDisplayValue for the setter's comparison.
            get
            {
                object r = Value;
                if (!string.IsNullOrWhiteSpace(Editor))
                {
                    return inputDisplayValue = r;
                }

                if (ValueType == typeof(bool))
                {
                    if (r.ToString().ToUpper() == "TRUE")
                    {                        
                        r = ResourceService.GetString("NcTune.Base.Yes");
                    }
                    else if (r.ToString().ToUpper() == "FALSE")
                    {
                        r = ResourceService.GetString("NcTune.Base.No");
                    }

                    return inputDisplayValue = r;
                }

                double v;
                if (needConvert && double.TryParse(r.ToString(), out v))
                {
                    r = UnitService.MetricToSLU(v, actualUnit);
                }

                if (ValueType == typeof(double))
                {
                    if (Multiple == 0) Multiple = 1;
                    double t = double.Parse(r.ToString()) * Multiple;
                    r = t.ToString("F" + ACCURACY.ToString());
                }

                return inputDisplayValue = r;
            }
            // The getter must have run once, because ToString is called on the cached
            // inputDisplayValue. Blocked edits are only logged, and null input or an unreadable
            // value is ignored. Text equal to the cached or raw value only resets TempValue.
            // Localized Yes/No map back to "True"/"False" for bool.TryParse, and an Apply failure
            // reaches the caller as an Exception carrying the localized message.
            set
            {
                var msg = string.Empty;
                if (!CheckCondition(ref msg))
                {
                    Log.Warning(msg);
                    return;
                }

                if (value == null || Value == null) return;

                if ((inputDisplayValue.ToString() == value.ToString()) || (Value.ToString() == value.ToString()))
                {
                    TempValue = inputDisplayValue;
                    return;
                }

                // 处理bool表格下拉框值
                if (value.ToString() == ResourceService.GetString("NcTune.Base.Yes"))
                {
                    value = "True";
                }
                else if (value.ToString() == ResourceService.GetString("NcTune.Base.No"))
                {
                    value = "False";
                }

                string errorMsg=null;
                if (!Apply(value, ref errorMsg))
                {
                    throw new Exception(errorMsg);
                }

                inputDisplayValue = value;
                TempValue = InputDisplayValue;
            }
        }
        /// <summary>
        /// 参数显示值
        /// </summary>
        public virtual object DisplayValue
        {
            // Multiple is applied before unit conversion, and the conversion is tried for any
            // numeric value, with UnitService deciding from actualUnit. Format then rounds and
            // applies FormatString, so a stored 2.5 with Multiple 2 and "%f2" shows "5.00" when
            // the unit leaves 5 unchanged. The result is cached for the setter.
            get
            {
                object r = Value;
                if (!string.IsNullOrWhiteSpace(Editor))
                {
                    return displayValue = r;
                }

                if (ValueType == typeof(double))
                {
                    if (Multiple == 0) Multiple = 1;
                    r = double.Parse(r.ToString()) * Multiple;
                }
                double v;
                if (double.TryParse(r.ToString(), out v))
                {                    
                    r = UnitService.MetricToSLU(v, actualUnit);
                }

                return displayValue = Format(r);
            }
            // Same flow as the InputDisplayValue setter, but compared against the cached
            // displayValue, so the getter must likewise have run first.
            set
            {
                var msg = string.Empty;
                if (!CheckCondition(ref msg))
                {
                    Log.Warning(msg);
                    return;
                }

                if (value == null || Value == null) return;

                if ((displayValue.ToString() == value.ToString()) || (Value.ToString() == value.ToString()))
                {
                    TempValue = displayValue;
                    return;
                }

                // 处理bool表格下拉框值
                if (value.ToString() == ResourceService.GetString("NcTune.Base.Yes"))
                {
                    value = "True";
                }
                else if (value.ToString() == ResourceService.GetString("NcTune.Base.No"))
                {
                    value = "False";
                }

                string errorMsg = null;
                if (!Apply(value, ref errorMsg))
                {
                    throw new Exception(errorMsg);
                }

                displayValue = value;
                TempValue = DisplayValue;
            }
        }

        /// <summary>
        /// 检测设参值（参数框输入值）
        /// </summary>
        /// <param name="value">输入值</param>
        /// <returns>返回检测提示信息</returns>
        public bool ApplyCheck(object value, ref string msg)
        {
            // Validates without writing. Bools are only parsed. Integers, unsigned integers, enums
            // and strings go to DoCheck as parsed, and other types pass. Parse and overflow errors
            // become localized messages; other exceptions propagate to the caller.
            if (value == null)
            {
                msg = ResourceService.GetString("NcTune.Base.Parameter.NullValue");
                return false;
            }
            //Value类型
            try
            {
                Type type = ValueType;

                if (type == null)
                {
                    //输入的类型错误
                    msg = ResourceService.GetString("NcTune.Base.Parameter.TypeError");
                    return false;
                }
                string inputString = value.ToString();
                
                if (type == typeof(bool))
                {
                    //判断是否为Bool
                    bool currentValue = false;
                    if (!bool.TryParse(value.ToString(), out currentValue))
                    {
                        msg = ResourceService.GetString("NcTune.Base.Parameter.TypeError");
                        return false;
                    }
                }
                else if (type == typeof(double) || type == typeof(float))
                {
                    //是否超出规定小数点数
                    if (!string.IsNullOrWhiteSpace(FormatString))
                    {
                        // Extra decimals are rounded away first: "1.23456" with "%f2" becomes
                        // "1.23". A pattern without a precision, as with "%e", skips this, because
                        // the comparison with a null FormatValue is false. The number is then
                        // converted to metric, so DoCheck sees stored units; Multiple is not
                        // applied here.
                        int pos = inputString.IndexOf(".");
                        if (pos != -1)
                        {
                            if (inputString.Substring(pos + 1).Length > FormatValue)
                            {
                                double val = double.Parse(inputString);
                                inputString = val.ToString("F" + FormatValue.ToString());
                            }
                        }
                    }

                    double m;
                    //对于字符串需要转化为米制
                    if (double.TryParse(inputString, out m))
                    {
                        
                        double sm = UnitService.MetricFromSLU(m, actualUnit);
                        inputString = sm.ToString();
                    }

                    //转换为数值型
                    double currentValue = double.Parse(inputString);
                   
                    //检测是否满足Check Function
                    if (!DoCheck(currentValue, ref msg))
                    {
                        return false;
                    }
                }
                else if (type == typeof(int))
                {
                    //转换为数值型
                    int currentValue = int.Parse(inputString);

                    //检测是否满足Check Function
                    if (!DoCheck(currentValue, ref msg))
                    {
                        return false;
                    }
                }
                else if (type == typeof(UInt32))
                {
                    //转换为数值型
                    uint currentValue = UInt32.Parse(inputString);
                    //检测是否满足Check Function
                    if (!DoCheck(currentValue, ref msg))
                    {
                        return false;
                    }

                }
                else if (type.IsEnum)
                {
                    string currentValue = inputString;
                    if (!DoCheck(currentValue, ref msg))
                    {
                        return false;
                    }
                }
                else if (type == typeof(string))
                {
                    string currentValue = inputString;
                    if (!DoCheck(currentValue, ref msg))
                    {
                        return false;
                    }
                }

            }
            catch (FormatException)
            {
                //类型错误
                msg = ResourceService.GetString("NcTune.Base.Parameter.TypeError");
                return false;
            }
            catch (OverflowException)
            {
                //数据溢出
                msg = ResourceService.GetString("NcTune.Base.Parameter.Overflow");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parses input and writes it through Value without running DoCheck. The display setters
        /// call it after only the edit condition, so range and Lua checks apply only when a caller
        /// runs ApplyCheck or DoCheck first. ColorEditor values are written unchanged. It returns
        /// true even if the accessor rejected the write, since the Value setter reports nothing.
        /// Other exception messages pass through UnitService.MetricToSLU_Msg.
        /// </summary>
        private bool Apply(object value, ref string msg)
        {
            try
            {
                if (Editor == "ColorEditor")
                {
                    Value = value;
                    return true;
                }

                string inputString = value.ToString();
                Type type = ValueType;

                if (type == typeof(bool))
                {
                    bool currentValue = false;
                    if (bool.TryParse(inputString, out currentValue))
                    {
                        Value = currentValue;
                    }
                    else
                    {
                        msg = ResourceService.GetString("NcTune.Base.Parameter.TypeError");
                        return false;
                    }
                }
                else if (type == typeof(double) || type == typeof(float))
                {
                    // Rounding to 9 decimals makes the text comparable to InputDisplayValue, so
                    // entering "3" while the display shows "3.000000000" returns true without a
                    // write. Otherwise the value goes from display units to metric and is divided
                    // by Multiple: 10 with Multiple 2 stores 5. Float parameters receive a double.
                    double doubleInputString = double.Parse(inputString);
                    inputString = doubleInputString.ToString("F" + ACCURACY.ToString());
                    if (Equals(inputString, InputDisplayValue))
                        return true;
                    double currentValue = 0.0;
                    //转换为数值型        
                    currentValue = double.Parse(inputString);
                    currentValue = UnitService.MetricFromSLU(currentValue, actualUnit);

                    double t = Multiple;
                    if (t == 0) t = 1;
                    currentValue = currentValue / t;
                    Value = currentValue;
                }
                else if (type == typeof(int))
                {
                    int currentValue = 0;
                    //转换为数值型        
                    currentValue = int.Parse(inputString);

                    double t = Multiple;
                    if (t == 0) t = 1;

                    // The division is done in double and the cast truncates toward zero, so 7 with
                    // Multiple 2 stores 3 and -7 stores -3.
                    currentValue = (int)(currentValue / t);
                    Value = currentValue;
                }
                else if (type == typeof(UInt32))
                {
                    uint currentValue = 0;
                    //转换为数值型        
                    currentValue = uint.Parse(inputString);

                    double t = Multiple;
                    if (t == 0) t = 1;
                    currentValue = (uint)(currentValue / t);
                    Value = currentValue;
                }
                else if (type.IsEnum)
                {
                    string currentValue = inputString;
                    // Enum.Parse accepts a member name or a numeric string; an unknown name throws
                    // ArgumentException, which the last catch turns into a message.
                    Value = Enum.Parse(type, currentValue);
                }
                else if (type == typeof(string))
                {
                    string currentValue = inputString;
                    Value = currentValue;
                }
                else
                {
                    Value = inputString;
                }

                // Tells the user the change takes effect later, naming the localized effect time.
                if (effecttime != EffectTimes.Now)
                {
                    Input.ShowOK(
                        string.Format(ResourceService.GetString("NcTune.Base.Parameter.ModifySuccess"),
                            EffectTime),
                        "NcStudio",
                        ResourceService.GetString("NcTune.Base.PasswordView.Confirm"),
                        "Information");
                }

                return true;
            }
            catch (FormatException)
            {
                //类型错误
                msg = ResourceService.GetString("NcTune.Base.Parameter.TypeError");
                return false;
            }
            catch (OverflowException)
            {
                //数据溢出
                msg = ResourceService.GetString("NcTune.Base.Parameter.Overflow");
                return false;
            }
            catch (Exception ex)
            {
                msg = UnitService.MetricToSLU_Msg(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 通知参数值改变的事件处理程序，手动调用时机慎重
        /// </summary>
        public void Update()
        {
            // Notifies only when the value differs from the last notified one, then refreshes
            // TempValue from the new display text. The Value setter calls it after writes, and
            // OnDataChanged calls it for external changes.
            if (Equals(oldValue, Value))
            {
                return;
            }
            oldValue = Value;
            OnPropertyChanged("Value");
            OnPropertyChanged("DisplayValue");
            TempValue = DisplayValue;
        }

        private Type valueType;
        /// <summary>
        /// 参数类型
        /// </summary>
        public Type ValueType
        {
            // Cached from the first non-null Value and never refreshed; while no value can be read
            // it stays null, and ApplyCheck rejects input.
            get
            {
                return valueType ?? (valueType = Value == null ? null : Value.GetType());
            }
        }

        /// <summary>
        /// 编辑器
        /// </summary>
        public string Editor { get; set; }

        /// <summary>
        /// 参数的检测函数
        /// </summary>
        /// <param name="v">输入-值</param>
        /// <param name="errorMsg">返回检测结果信息</param>
        /// <returns>是否检测通过</returns>
        public bool DoCheck(object v, ref string errorMsg)
        {
            // A declared Check that failed to parse blocks every input. Range and enum modes go to
            // CheckInputValue with v as text. In function mode the Lua check gets the value, the
            // owner's value from PreAccessor and ArrayIndex(); it passes only when its first
            // result prints as "True", and a second result becomes the message. No result fails,
            // and no Check at all passes.
            try
            {
                if (hasCheck && Check == null)
                {
                    errorMsg = string.Format(ResourceService.GetString("UI.Controls.ParameterCheckIsError"),
                        Path, "Check");
                    return false;
                }

                if (Check != null)
                {
                    if (checkType != CheckType.Check_Func)
                    {
                        return CheckInputValue(v.ToString(), checkType, out errorMsg);
                    }
                    object prevalue;
                    // The owner's value is passed as read, and the result of the read is not
                    // checked.
                    DataAccessor.PreAccessor.GetMemberValue(out prevalue);

                    object[] checkresult = DataLua.CallFunction(Check, v, prevalue, ArrayIndex());
                    if (checkresult != null)
                    {
                        if (checkresult[0].ToString() == bool.TrueString)
                        {
                            return true;
                        }
                        if (checkresult.Length == 2)
                        {
                            errorMsg = string.Format("{0}: {1}",
                                ResourceService.GetString("NcTune.Base.Parameter.CheckFailed"),
                                UnitService.MetricToSLU_Msg(checkresult[1].ToString()));
                        }
                        else
                        {
                            errorMsg = string.Format("{0}", ResourceService.GetString("NcTune.Base.Parameter.CheckFailed"));
                        }

                        return false;
                    }
                    else
                    {
                        errorMsg = string.Format("{0}: {1}",
                            ResourceService.GetString("NcTune.Base.Parameter.CheckFailed"),
                            ResourceService.GetString("NcTune.Base.Parameter.NonReturnValue"));
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                errorMsg = string.Format("{0}: {1}",
                    ResourceService.GetString("NcTune.Base.Parameter.CheckException"),
                    UnitService.MetricToSLU_Msg(ex.Message));
                return false;
            }
        }

        /// <summary>
        /// 输入值检测函数
        /// </summary>
        public object Check { get; set; }
        /// <summary>
        /// No global function means editable, and a ConditionTag of "none" in any case skips the
        /// check; otherwise the global runs on Scripts.Lua with the tag as argument.
        /// </summary>
        private bool DoEditCondition(ref string errorMsg)
        {
            if (editCondition == null) return true;
            if (!string.IsNullOrWhiteSpace(ConditionTag) && ConditionTag.ToUpper().Equals("NONE"))
            {
                return true;
            }

            if (!EditCondition(Scripts.Lua, editCondition, ref errorMsg, ConditionTag))
            {
                     return false;
            }
            return true;
        }
        /// <summary>
        /// A per-parameter Condition wins over the global one and is called on DataLua without the
        /// tag. Any exception, such as a non-bool result, becomes a CheckConditionError message and
        /// returns false.
        /// </summary>
        public bool CheckCondition(ref string errorMsg)
        {
            try
            {
                if (Condition == null)
                {
                    return DoEditCondition(ref errorMsg);
                }

                return EditCondition(DataLua, Condition, ref errorMsg); 
            }
            catch (Exception e)
            {
                errorMsg = ResourceService.GetString("NcTune.Base.Parameter.CheckConditionError") + e.Message;
                return false;
            }
        }
        /// <summary>
        /// Index inside the last bracket of the path: "Axis[3]" gives 3, "A[1].B[2]" gives 2 and no
        /// bracket gives -1. When the text is not an integer, int.TryParse resets index to 0, so
        /// "A[x]" gives 0.
        /// </summary>
        private int ArrayIndex()
        {
            int l = Path.LastIndexOf('[');
            if (l == -1)
            {
                return l;
            }
            string subStr = Path.Substring(l + 1);
            string[] indexes = subStr.Split(new char[] { ']' });
            int index = -1;
            int.TryParse(indexes[0], out index);
            return index;
        }

        public MemberAccessor DataAccessor { get; set; }

        /// <summary>
        /// Matches events by the raw path captured in DoParse, so changes made elsewhere to the
        /// same data refresh this entity.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs args)
        {
            Phoenix.ValueChangedEventArgs ea = args as Phoenix.ValueChangedEventArgs;
            if (ea != null && string.Equals(rawPath, ea.RawPath))
            {
                Update();
            }
        }

        public List<string> Tags
        {
            get { return tags; }
            set { tags = value; }
        }
        public string Name { get; set; }
        public string Desc { get; set; }
        public string Number { get; set; }
        public string Unit
        {
            get
            {
                return unit;
            }
            // Blank values are ignored. actualUnit keeps the text as given for conversions; when
            // UnitService.UnitSystem is 1 and the unit needs conversion, needConvert is set and
            // the shown unit becomes its converted name.
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return;
                }
                actualUnit = value;

                if (UnitService.UnitSystem == 1 && UnitService.NeedToSLU(value))
                {
                    needConvert = true;
                    value = UnitService.MetricToSLU_Unit(value);
                }
                unit = value;
            }
        }

        /// <summary>
        /// Zero when no Multiple attribute exists; the display getters then set it to 1, and Apply
        /// treats 0 as 1.
        /// </summary>
        public double Multiple { get; set; }

        public string FormatString { get; protected set; }

        // > 0 precision, -1 int, -2 to hex
        public int? FormatValue { get; protected set; }
        /// <summary>
        /// Rounding applies only to double values with a FormatValue. -1 truncates toward zero, so
        /// 2.7 gives 2 and -2.7 gives -2. -2 rounds half away from zero before the hex pattern, so
        /// 26.5 gives 27, shown as "1b". A precision rounds half away from zero, so 1.25 with one
        /// digit gives 1.3, and 0 gives a whole number. FormatString then wins; without one, bools
        /// are localized. Null input returns null.
        /// </summary>
        private object Format(object value)
        {
            if (value == null)
            {
                return null;
            }

            object r = value;

            if (FormatValue.HasValue && ValueType == typeof(double))
            {
                switch (FormatValue.Value)
                {
                    case -1:
                        r = (int)(double)r;
                        break;
                    case -2:
                        r = (int)Math.Round((double)r, 0, MidpointRounding.AwayFromZero);
                        break;
                    default:
                        if (FormatValue.Value >= 0)
                        {
                            r = Math.Round((double)r, FormatValue.Value, MidpointRounding.AwayFromZero);
                        }
                        break;
                }
            }

            if (!string.IsNullOrEmpty(FormatString))
                return string.Format(FormatString, r);
            if (ValueType == typeof(bool))
            {
                if (r.ToString().ToUpper() == "TRUE")
                {
                    r = ResourceService.GetString("NcTune.Base.Yes");
                }
                else if (r.ToString().ToUpper() == "FALSE")
                {
                    r = ResourceService.GetString("NcTune.Base.No");
                }
            }

            return r;
        }
        public object Condition { get; set; }
        /// <summary>
        /// 生效方式
        /// </summary>
        public string EffectTime
        {
            // Unknown values read as Now. Reading it while the effect time is Restart also sets
            // CanNotify.
            get
            {
                if (effecttime == EffectTimes.Now)
                {
                    return ResourceService.GetString("NcTune.Base.Parameter.Now");
                }
                else if (effecttime == EffectTimes.Reloaded)
                {
                    return ResourceService.GetString("NcTune.Base.Parameter.Reloaded");
                }
                else if (effecttime == EffectTimes.Restart)
                {
                    CanNotify = true;
                    return ResourceService.GetString("NcTune.Base.Parameter.Restart");
                }
                else if (effecttime == EffectTimes.RestartPower)
                {
                    return ResourceService.GetString("NcTune.Base.Parameter.RestartPower");
                }
                else
                {
                    return ResourceService.GetString("NcTune.Base.Parameter.Now");
                }
            }
            // Enum.TryParse accepts a member name or a numeric string; anything else keeps the
            // previous effect time, Now by default.
            set
            {
                EffectTimes result;
                if (Enum.TryParse(value, out result))
                {
                    effecttime = result;
                }
            }
        }
        /// <summary>
        /// Drives NeedRestart in the Value setter and the notice dialog in Apply.
        /// </summary>
        internal EffectTimes effecttime = EffectTimes.Now;

        /// <summary>
        /// 是否允许通知
        /// </summary>
        public bool CanNotify { get; private set; }

        private bool isModify;
        public bool IsModify
        {
            get
            {
                return isModify;
            }
            // Notifies on every assignment, even when the value is unchanged.
            set
            {
                isModify = value;
                OnPropertyChanged("IsModify");
            }
        }

        private bool needRestart;
        //是否需要重启
        public bool NeedRestart
        {
            get
            {
                return needRestart;
            }
            // The Value setter only ever sets it to true, for effect times other than Now.
            set
            {
                needRestart = value;
                OnPropertyChanged("NeedRestart");
            }
        }

        private object tempValue = null;
        private object inputDisplayValue = null;
        private object displayValue = null;

        //Bool类型显示下拉框
        private List<string> boolComboxList = null;
        /// <summary>
        /// Filled in the constructor and rebuilt on language change, in the order Yes, No.
        /// </summary>
        public List<string> BoolComboxList
        {
            get { return boolComboxList; }
            set { boolComboxList = value; }
        }
        //Color类型颜色列表
        private List<int> colorComboxList = null;
        /// <summary>
        /// Fixed list built in the constructor and ending with CLR_TRANSPARENT.
        /// </summary>
        public List<int> ColorComboxList
        {
            get { return colorComboxList; }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #region ParameterEntity只能调用Create来创建
        /// <summary>
        /// Static cache by path, shared by all instances; Create adds entries,
        /// TryGetParameterContext reads them, and nothing here removes them.
        /// </summary>
        private static Dictionary<string, ParameterEntity> ParameterContextDics = new Dictionary<string, ParameterEntity>();
        /// <summary>
        /// Forwards to the static Create, so any entity can fetch or build another by path.
        /// </summary>
        public ParameterEntity this[string path]
        {
            get
            {
                return Create(path);
            }
        }

        /// <summary>
        /// A blank path returns a new entity that is bound to nothing and not cached. A cached
        /// entity is reused; otherwise a new one is bound and cached. A failed bind logs a warning
        /// and returns null without caching, so a later call tries again.
        /// </summary>
        public static ParameterEntity Create(string luapath)
        {
            if (string.IsNullOrWhiteSpace(luapath)) return new ParameterEntity();
            if (ParameterContextDics.ContainsKey(luapath) && ParameterContextDics[luapath] != null)
            {
                return ParameterContextDics[luapath];
            }
            else
            {
                try
                {
                    var ctx = new ParameterEntity();
                    ctx.SetContext(luapath);
                    ParameterContextDics.Add(luapath, ctx);
                    return ctx;
                }
                catch (Exception e)
                {
                    Log.Warning(string.Format("ParameterContext解析Path路径错误! 异常信息:{0}", e.Message));
                    return null;
                }
            }
        }

        /// <summary>
        /// Lookup only, never creating an entity; a null path throws from Dictionary.ContainsKey.
        /// </summary>
        internal static bool TryGetParameterContext(string luapath, out ParameterEntity context)
        {
            context = null;
            if (ParameterContextDics.ContainsKey(luapath) && ParameterContextDics[luapath] != null)
            {
                context = ParameterContextDics[luapath];
                return true;
            }
            return false;
        }
        #endregion
    }
}
