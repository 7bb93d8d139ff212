/*
 * Wraps one controller parameter, reached by a path string, so that UI bindings can read, check
 * and write it. Create keeps one ParameterContext per path in a static cache, and SetContext binds
 * it to a MemberAccessor from Phoenix. Reads go through the lazily refreshed Value and are
 * formatted by GetValue. Writes run SetValue, then CheckCondition (a Lua edit condition), then
 * Apply, which stores, saves and notifies. Phoenix.ValueChanged events that match the raw path
 * call Update, which raises PropertyChanged only when the fetched value really differs.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using LuaNet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions;

namespace NcTune
{
    /// <summary>
    /// 参数上下文
    /// </summary>
    public class ParameterContext : INotifyPropertyChanged
    {
        #region 成员
        /// <summary>
        /// Passed as the argument to the shared Lua edit condition; the text "NONE", in any letter
        /// case, makes DoEditCondition skip that check.
        /// </summary>
        public string ConditionTag { get; set; }
        /// <summary>
        /// 条件表达式
        /// </summary>
        private const string conditionName = "Scripts.EditCondition";
        /// <summary>
        /// Lua function looked up under conditionName in the constructor; it stays null if setup
        /// throws, and then DoEditCondition allows every edit.
        /// </summary>
        private object editCondition;
        /// <summary>
        /// 缓存历史的参数值
        /// </summary>
        private object oldValue;

        /// <summary>
        /// Decimal places for the "F" format: DisplayValue uses SHOW_ACCURACY and InputDisplayValue
        /// uses ACCURACY, so 1.23456 shows as "1.235" and edits as "1.234560000".
        /// </summary>
        private const int SHOW_ACCURACY = 3;
        private const int ACCURACY = 9;

        /// <summary>
        /// Appended as the last entry of the colour list next to the RGB values.
        /// </summary>
        private const int CLR_TRANSPARENT = 0x4000000;

        /// <summary>
        /// Ignores this instance and delegates to the static Create, so ctx["x"] returns the same
        /// cached object as Create("x").
        /// </summary>
        public ParameterContext this[string path]
        {
            get { return Create(path); }
        }

        /// <summary>
        /// A blank path gives a fresh context that is not cached and has no accessor. A cached
        /// non-null entry is returned as is. Otherwise a new context is built and bound.
        /// </summary>
        public static ParameterContext Create(string luapath)
        {
            if (string.IsNullOrWhiteSpace(luapath))
                return new ParameterContext();

            //获取pool中已有的参数上下文
            if (ParameterContextDics.ContainsKey(luapath) && ParameterContextDics[luapath] != null)
            {
                return ParameterContextDics[luapath];
            }

            // SetContext throws when no accessor exists for the path; the error is logged and null
            // is returned, so callers of Create and of the indexer must handle null.
            try
            {
                var context = new ParameterContext();
                context.SetContext(luapath);
                // Reached only after SetContext succeeded, so a path that fails is never cached
                // and is retried on the next call.
                ParameterContextDics.Add(luapath, context);
                return context;
            }
            catch (Exception e)
            {
                Log.Warning(string.Format("ParameterContext解析Path路径错误! 异常信息:{0}", e.Message));
                return null;
            }
        }

        /// <summary>
        /// Only looks in the cache and never creates a context. There is no blank-path check here,
        /// so a null luapath makes Dictionary.ContainsKey throw ArgumentNullException.
        /// </summary>
        internal static bool TryGetParameterContext(string luapath, out ParameterContext context)
        {
            context = null;
            //获取pool中已有的参数上下文
            if (ParameterContextDics.ContainsKey(luapath) && ParameterContextDics[luapath] != null)
            {
                context = ParameterContextDics[luapath];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Process-wide cache keyed by the path exactly as given, so "a" and " a" are separate
        /// entries.
        /// </summary>
        private static Dictionary<string, ParameterContext> ParameterContextDics = new Dictionary<string, ParameterContext>();

        /// <summary>
        /// No member of this class assigns Name or Number, so both keep their empty initial value.
        /// </summary>
        public string Name { get; } = string.Empty;

        public string Number { get; } = string.Empty;

        /// <summary>
        /// Private, so instances come only from Create. Any exception here sets editCondition to
        /// null, and the combo lists built after the failing step stay null.
        /// </summary>
        private ParameterContext()
        {
            try
            {
                DataLua = Scripts.Lua;
                editCondition = Scripts.Lua.GetFunction(conditionName);
                this.boolComboxList = new List<string>()
                { ResourceService.GetString("NcTune.Base.Yes"), ResourceService.GetString("NcTune.Base.No") };
                this.colorComboxList = new List<int>
                {
                0,                   /*BLACK*/
                0x800000,            /*MAROON*/
                0x008000,            /*GREEN*/
                0x808000,            /*OLIVE*/
                0x000080,            /*NAVY*/
                0x800080,            /*PURPLE*/
                0x008080,            /*TEAL*/
                0xc0c0c0,            /*SILVER*/
                0xc0dcc0,            /*MONEYGREEN*/
                0xa6caf0,            /*SKYBLUE*/
                0xfffbf0,            /*CREAM*/
                0xa0a0a4,            /*MEDGRAY*/
                0x808080,            /*GRAY*/
                0xff0000,            /*RED*/
                0x00ff00,            /*GREEN*/
                0xffff00,            /*YELLOW*/
                0x0000ff,            /*BLUE*/
                0xff00ff,            /*MAGENTA*/
                0x00ffff,            /*CYAN*/
                0xffffff,            /*WHITE*/
                CLR_TRANSPARENT      /*TRANSPARENT*/
                };

                // Removing before adding keeps this instance's handler attached once; the event
                // then holds a reference to the context.
                Phoenix.ValueChanged -= OnDataChanged;
                Phoenix.ValueChanged += OnDataChanged;

                SD.ResourceService.LanguageChanged -= LanguageChanged;
                SD.ResourceService.LanguageChanged += LanguageChanged;

            }
            catch
            {
                editCondition = null;
            }
        }

        /// <summary>
        /// Rebuilds the Yes/No labels in the new language. GetValue and SetValue compare against
        /// this text, and the DisplayValue notification makes bindings re-read bool values.
        /// </summary>
        void LanguageChanged(object sender, EventArgs e)
        {
            this.boolComboxList = new List<string>()
                { ResourceService.GetString("NcTune.Base.Yes"), ResourceService.GetString("NcTune.Base.No") };
            OnPropertyChanged("BoolComboxList");
            OnPropertyChanged("DisplayValue");
        }

        /// <summary>
        /// 判断条件
        /// </summary>
        private bool EditCondition(NLua lua, object condition, ref string errorMsg, string conditionTag = null)
        {
            // The Lua function is called with the tag when one is given. A null result fails with
            // a localized message. An optional second return value becomes errorMsg even when the
            // first is true. The first return value is cast to bool, so a non-boolean or empty
            // result throws, and CheckCondition catches that.
            object[] res;
            if (string.IsNullOrWhiteSpace(conditionTag))
                res = lua.CallFunction(condition);
            else
                res = lua.CallFunction(condition, conditionTag);
            if (res == null)
            {
                errorMsg = ResourceService.GetString("NcTune.Base.Parameter.ConditionError");
                return false;
            }
            if (res.Length > 1)
            {
                // For example, a return of false, "busy" sets errorMsg to "busy" and blocks the
                // edit.
                errorMsg = res[1].ToString();
            }
            return (bool)res[0];
        }

        /// <summary>
        /// Lua state for a custom Condition; the constructor sets it to the shared Scripts.Lua.
        /// </summary>
        public LuaNet.NLua DataLua { get; protected set; }
        #endregion

        #region 方法
        #region 路径参数设置
        /// <summary>
        /// Assigned only by SetContext; it is also the key under which Create caches this context.
        /// </summary>
        public string Path { get; private set; }

        public string DisplayPath { get; set; }

        /// <summary>
        /// Raw path from the accessor; OnDataChanged compares it with each event's RawPath.
        /// </summary>
        private string rawPath = string.Empty;

        /// <summary>
        /// 设置参数数据存取器
        /// </summary>
        public void SetContext(string path)
        {
            // The order matters: the accessor must exist before ParseParameter runs, and rawPath
            // is read only after parsing. The thrown exception is what tells Create to return
            // null.
            Path = path;
            DisplayPath = path.Replace(Phoenix.Prefix_G, "");
            DataAccessor = Phoenix.GetAccessor(Path);
            if (DataAccessor == null)
            {
                throw new Exception("没有找到参数数据访问器：" + Path);
            }
            // Gives ParameterInfo the shared Lua state before the accessor parses its parameter.
            ParameterInfo.DataLua = Scripts.Lua;
            DataAccessor.ParseParameter();
            this.rawPath = DataAccessor.PhoenixPath_Raw;
        }

        /// <summary>
        /// Starts true so that the first read of Value fetches from the accessor.
        /// </summary>
        private bool dirtyFlag = true;
        #endregion

        /// <summary>
        /// Cached view of ParameterInfo.Value. A read fetches only when dirtyFlag is set. With no
        /// accessor it returns null and leaves the flag set.
        /// </summary>
        private object Value
        {
            get
            {
                if (dirtyFlag)
                {
                    if (DataAccessor == null)
                    {
                        return null;
                    }
                    dirtyFlag = false;
                    innerValue = DataAccessor.ParameterInfo.Value;
                }
                return innerValue;
            }
            // Writes through to the accessor and marks the cache dirty, so the next read fetches
            // the stored value instead of trusting the assigned one.
            set
            {
                if (DataAccessor == null)
                {
                    return;
                }

                // Holds the last cached value and does not re-read it, so the log line can show an
                // outdated "from" value.
                object changeFrom = innerValue;
                dirtyFlag = true;
                DataAccessor.ParameterInfo.Value = value;
                if (changeFrom == null)
                    Log.Inner(String.Format("NcTune.Base : Set parameter {0} form null to {1}", Path, value));
                else
                    Log.Inner(String.Format("NcTune.Base : Set parameter {0} form {1} to {2}", Path, changeFrom, value));
            }
        }

        /// <summary>
        /// Forces a fresh fetch on each read, so an edit box always starts from the current stored
        /// value at full precision.
        /// </summary>
        public virtual object InputDisplayValue
        {
            get
            {
                dirtyFlag = true;
                return GetValue(ACCURACY);
            }
            set
            {
                SetValue(value);
            }
        }

        /// <summary>
        /// Uses the cached value at display precision; both setters go through the same SetValue
        /// path.
        /// </summary>
        public virtual object DisplayValue
        {
            get
            {
                return GetValue(SHOW_ACCURACY);
            }
            set
            {
                SetValue(value);
            }
        }

        /// <summary>
        /// 根据参数类型获取
        /// </summary>
        private object GetValue(int accuracy)
        {
            // A colour-editor tag returns the raw value, such as an int colour. Otherwise double
            // and float values become fixed-point text, bools become the localized Yes or No, and
            // other types are returned unchanged.
            if (!string.IsNullOrWhiteSpace(Editor))
                return Value;

            if (ValueType == typeof(double) || ValueType == typeof(float))
            {
                // The provider is null, so the current culture formats the number: 0.5 with
                // accuracy 3 gives "0.500", or "0,500" under a comma-decimal culture.
                return ((IFormattable)Value).ToString("F" + accuracy, null);
            }
            else if (ValueType == typeof(bool))
            {
                // Compares case-insensitively, so "True" and "TRUE" both give Yes, and anything
                // else gives No.
                if (Value.ToString().ToUpper() == "TRUE")
                {
                    return ResourceService.GetString("NcTune.Base.Yes");
                }
                return ResourceService.GetString("NcTune.Base.No");
            }

            return Value;
        }

        /// <summary>
        /// 检验条件，应用
        /// </summary>
        private void SetValue(object value)
        {
            // A null value and a failed edit condition return quietly, the second with only a
            // warning logged. A failure in Apply is thrown as an Exception carrying its localized
            // message, so a binding sees the error.
            if (value == null)
            {
                return;
            }

            string msg = string.Empty;
            if (!CheckCondition(ref msg))
            {
                Log.Warning(msg);
                return;
            }
            // Localized combo labels are turned back into "True" and "False" before storing; if
            // the Yes text is "是", the selection "是" is stored as "True".
            if (value.ToString() == ResourceService.GetString("NcTune.Base.Yes"))
                value = "True";
            else if (value.ToString() == ResourceService.GetString("NcTune.Base.No"))
                value = "False";

            string applyMsg = null;
            if (!Apply(value, ref applyMsg))
            {
                throw new Exception(applyMsg);
            }
        }

        /// <summary>
        /// 根据类型拼接检验字符串，检验
        /// </summary>
        public bool ApplyCheck(object value, ref string msg)
        {
            // Validates without writing: it parses the value to ValueType and asks DoCheck. A bool
            // is only checked for "True" or "False" text, not for localized labels. A type not
            // listed here passes.
            if (value == null)
            {
                msg = ResourceService.GetString("NcTune.Base.Parameter.NullValue");
                return false;
            }

            try
            {
                // ValueType is null while the current value is null, so no input can pass until a
                // value exists.
                Type type = this.ValueType;

                if (type == null)
                {
                    msg = ResourceService.GetString("NcTune.Base.Parameter.TypeError");
                    return false;
                }
                string str = value.ToString();

                if (type == typeof(bool))
                {
                    bool v;
                    if (!bool.TryParse(value.ToString(), out v))
                    {
                        msg = ResourceService.GetString("NcTune.Base.Parameter.TypeError");
                        return false;
                    }
                }
                else if (type == typeof(double) || type == typeof(float))
                {
                    var v = Double.Parse(str);
                    if (!DoCheck(v, ref msg))
                        return false;
                }
                else if (type == typeof(int))
                {
                    var v = Int32.Parse(str);
                    if (!DoCheck(v, ref msg))
                        return false;
                }
                else if (type == typeof(uint))
                {
                    // UInt32.Parse("-1") or Int32.Parse("3000000000") throws OverflowException,
                    // which becomes the Overflow message below.
                    var v = UInt32.Parse(str);
                    if (!DoCheck(v, ref msg))
                        return false;
                }
                else if (type.IsEnum)
                {
                    // Enum parameters are checked by their text name, not parsed.
                    if (!DoCheck(str, ref msg))
                        return false;
                }
                else if (type == typeof(string))
                {
                    if (!DoCheck(str, ref msg))
                        return false;
                }

            }
            catch (FormatException)
            {
                msg = ResourceService.GetString("NcTune.Base.Parameter.TypeError");
                return false;
            }
            catch (OverflowException)
            {
                msg = ResourceService.GetString("NcTune.Base.Parameter.Overflow");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The order matters: the value is stored, Update refreshes and notifies, IsModify is set,
        /// and then the parameter is saved. An exception at any step skips the steps after it and
        /// is turned into msg.
        /// </summary>
        private bool Apply(object value, ref string msg)
        {
            try
            {
                Value = value;
                Update();
                IsModify = true;
                DataAccessor.ParameterInfo.Save();

                // A parameter with a delayed effect sets NeedRestart, which nothing here clears.
                // It then shows an OK dialog whose text names when the change takes effect; an
                // EFFECT_RESTART tag, for example, gives the Restart text.
                if (EffectTime != EffectTimes.Now)
                {
                    NeedRestart = true;
                    string effectTime = string.Empty;
                    if (EffectTime == EffectTimes.Reloaded)
                        effectTime = ResourceService.GetString("NcTune.Base.Parameter.Reloaded");
                    else if (EffectTime == EffectTimes.Restart)
                        effectTime = ResourceService.GetString("NcTune.Base.Parameter.Restart");
                    else if (EffectTime == EffectTimes.RestartPower)
                        effectTime = ResourceService.GetString("NcTune.Base.Parameter.RestartPower");

                    DialogBox.Input.ShowOK(string.Format(ResourceService.GetString("NcTune.Base.Parameter.ModifySuccess"), effectTime), "NcStudio", ResourceService.GetString("NcTune.Base.PasswordView.Confirm"), null);

                }
                return true;
            }
            catch (FormatException)
            {
                msg = ResourceService.GetString("NcTune.Base.Parameter.TypeError");
                return false;
            }
            catch (OverflowException)
            {
                msg = ResourceService.GetString("NcTune.Base.Parameter.Overflow");
                return false;
            }
            catch (Exception ex)
            {
                // Other exceptions pass their message through UnitService.MetricToSLU_Msg before
                // it is shown.
                msg = UnitService.MetricToSLU_Msg(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 强制更新当前参数，获取此时的值
        /// </summary>
        public void Update()
        {
            // Marks the cache dirty so that Value re-reads the accessor. object.Equals compares
            // boxed numbers by value, so a stored 5 compared with a new 5 raises nothing, while
            // null followed by 5 raises both notifications.
            dirtyFlag = true;

            if (object.Equals(oldValue, Value))
                return;

            this.oldValue = Value;
            OnPropertyChanged("Value");
            OnPropertyChanged("DisplayValue");
        }

        /// <summary>
        /// 参数类型
        /// </summary>
        public Type ValueType
        {
            // Set from the first non-null value and never reset. While the value is null, it is
            // recomputed on each read and stays null.
            get
            {
                if (valueType == null)
                {
                    valueType = this.Value == null ? null : this.Value.GetType();
                }
                return valueType;
            }
        }

        /// <summary>
        /// Returns the tag text only for EDITOR_COLOREDITOR, and empty otherwise; GetValue treats
        /// any non-empty result as "return the raw value".
        /// </summary>
        public string Editor
        {
            get
            {
                if (DataAccessor == null)
                {
                    return string.Empty;
                }

                foreach (var tag in DataAccessor.ParameterInfo.Tags)
                {
                    if (tag == "EDITOR_COLOREDITOR")
                    {
                        return tag;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 检验当前参数
        /// </summary>
        public bool DoCheck(object v, ref string errorMsg)
        {
            // Asks ParameterInfo.CheckInput and then builds a localized message that depends on
            // CheckType. With no accessor, it returns false and leaves errorMsg unchanged. Any
            // exception becomes a CheckException message.
            try
            {
                if (DataAccessor == null)
                {
                    return false;
                }
                bool check = false;
                string msg;
                check = DataAccessor.ParameterInfo.CheckInput(v, out msg);
                switch (DataAccessor.ParameterInfo.CheckType)
                {
                    case Bravevia.Phoenix.Framework.ParameterInfo.CType.Range:
                        {
                            if (!check)
                            {
                                errorMsg = ResourceService.GetString("NcTune.Base.Parameter.InvalidValue");
                            }
                            break;
                        }
                    case Bravevia.Phoenix.Framework.ParameterInfo.CType.Limit:
                        {
                            // Picks one of four templates. If GE is blank, the maximum comes from
                            // G and the template ends in _OMax; otherwise it comes from GE with
                            // _IMax. The minimum likewise comes from L (_OMin) or LE (_IMin). For
                            // example, GE "100" and a blank LE give OMin_IMax with (L, "100",
                            // Unit).
                            if (!check)
                            {
                                string min = string.Empty;
                                string max = string.Empty;
                                if (string.IsNullOrWhiteSpace(DataAccessor.ParameterInfo.GE))
                                {
                                    max = DataAccessor.ParameterInfo.G;
                                    if (string.IsNullOrWhiteSpace(DataAccessor.ParameterInfo.LE))
                                    {
                                        min = DataAccessor.ParameterInfo.L;
                                        errorMsg = String.Format(ResourceService.GetString("NcTune.Base.Parameter.ParamInputValueRange_OMin_OMax"), min, max, Unit);
                                    }
                                    else
                                    {
                                        min = DataAccessor.ParameterInfo.LE;
                                        errorMsg = String.Format(ResourceService.GetString("NcTune.Base.Parameter.ParamInputValueRange_IMin_OMax"), min, max, Unit);
                                    }
                                }
                                else
                                {
                                    max = DataAccessor.ParameterInfo.GE;
                                    if (string.IsNullOrWhiteSpace(DataAccessor.ParameterInfo.LE))
                                    {
                                        min = DataAccessor.ParameterInfo.L;
                                        errorMsg = String.Format(ResourceService.GetString("NcTune.Base.Parameter.ParamInputValueRange_OMin_IMax"), min, max, Unit);
                                    }
                                    else
                                    {
                                        min = DataAccessor.ParameterInfo.LE;
                                        errorMsg = String.Format(ResourceService.GetString("NcTune.Base.Parameter.InputRange"), min, max, Unit);
                                    }
                                }

                            }
                            break;
                        }
                    case Bravevia.Phoenix.Framework.ParameterInfo.CType.Other:
                        {
                            if (!check)
                            {
                                if (string.IsNullOrWhiteSpace(msg))
                                {
                                    errorMsg = string.Format("{0}", ResourceService.GetString("NcTune.Base.Parameter.CheckFailed"));
                                }
                                else
                                {
                                    // The message from CheckInput is added after the failure text,
                                    // passed through UnitService.MetricToSLU_Msg.
                                    errorMsg = string.Format("{0}: {1}", ResourceService.GetString("NcTune.Base.Parameter.CheckFailed"), UnitService.MetricToSLU_Msg(msg));
                                }
                            }
                            break;
                        }
                    case Bravevia.Phoenix.Framework.ParameterInfo.CType.None:
                        {
                            // The input is accepted even if CheckInput returned false.
                            check = true;
                            break;
                        }
                    default:
                        {
                            // An unknown check type is rejected, and the message names this
                            // parameter's Path.
                            errorMsg = string.Format(ResourceService.GetString("UI.Controls.ParameterCheckIsError"), Path, "Check");
                            check = false;
                            break;
                        }
                }
                return check;
            }
            catch (Exception er)
            {
                errorMsg = string.Format("{0}: {1}", ResourceService.GetString("NcTune.Base.Parameter.CheckException"), UnitService.MetricToSLU_Msg(er.Message));
                return false;
            }

        }

        /// <summary>
        /// Uses the shared edit condition on Scripts.Lua and passes ConditionTag. It allows the
        /// edit when no such function was found or when the tag is NONE.
        /// </summary>
        private bool DoEditCondition(ref string errorMsg)
        {
            if (editCondition == null)
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(ConditionTag) && ConditionTag.ToUpper().Equals("NONE"))
                return true;
            if (!EditCondition(Scripts.Lua, editCondition, ref errorMsg, ConditionTag))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检验
        /// </summary>
        public bool CheckCondition(ref string errorMsg)
        {
            // A Condition set on this context takes priority and runs on DataLua without a tag.
            // Otherwise the shared edit condition applies. Exceptions, including a non-boolean Lua
            // result, give false with the exception text added.
            try
            {
                //优先使用自定义检测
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
        /// 获取Lua路径上的数组下标
        /// 不考虑多维数组
        /// </summary>
        /// <returns>-1 表示没有找到</returns>
        private int ArrayIndex()
        {
            // Only the last bracket is read: "a.b[3].c[12]" leaves "12]" after the '[', which
            // splits to "12" and gives 12.
            int index = Path.LastIndexOf('[');
            if (index == -1) return index;
            var strs = Path.Substring(index + 1).Split(']');
            int result = -1;
            Int32.TryParse(strs[0], out result);
            return result;
        }


        #endregion

        #region 属性
        /// <summary>
        /// Public and settable; while it is null, Value reads null and the descriptive properties
        /// return empty or default values.
        /// </summary>
        public MemberAccessor DataAccessor { get; set; }

        /// <summary>
        /// 内部存取值
        /// </summary>
        private object innerValue;

        private Type valueType;

        /// <summary>
        /// 中心数据改变时更新
        /// </summary>
        private void OnDataChanged(object sender, EventArgs args)
        {
            // Every context subscribes to the same event, so each one keeps only changes whose
            // RawPath equals its own rawPath.
            var aargs = args as Bravevia.Phoenix.Framework.Phoenix.ValueChangedEventArgs;
            if (aargs != null && string.Equals(rawPath, aargs.RawPath))
            {
                Update();
            }
        }

        private List<string> tags;
        /// <summary>
        /// 参数功能特性集
        /// </summary>
        public List<string> Tags
        {
            get
            {
                // The tags are copied once, on first access; Editor and EffectTime instead read
                // the accessor's tags live.
                if (tags == null)
                {
                    tags = new List<string>();
                    if (DataAccessor != null)
                    {
                        foreach (string t in DataAccessor.ParameterInfo.Tags)
                        {
                            tags.Add(t);
                        }
                    }
                }
                return tags;
            }
        }


        /// <summary>
        /// 参数描述
        /// </summary>
        public string Desc
        {
            get
            {
                if (DataAccessor == null)
                {
                    return string.Empty;
                }
                return DataAccessor.ParameterInfo.Desc;
            }
        }

        /// <summary>
        /// 参数单位
        /// </summary>
        public string Unit
        {
            get
            {
                if (DataAccessor == null)
                {
                    return string.Empty;
                }
                // Also fills the unit placeholder in DoCheck's range messages.
                return DataAccessor.ParameterInfo.Unit;
            }
        }


        /// <summary>
        /// 参数编辑条件表达式
        /// </summary>
        public object Condition
        {
            // Set it to a Lua function to replace the shared edit condition for this parameter
            // only.
            get;
            set;
        }

        /// <summary>
        /// 参数生效时机
        /// </summary>
        public EffectTimes EffectTime
        {
            get
            {
                if (DataAccessor == null)
                {
                    return EffectTimes.Now;
                }
                // The first matching tag in Tags order wins; with no effect tag, or no accessor,
                // the change takes effect at once.
                foreach (string s in DataAccessor.ParameterInfo.Tags)
                {
                    if ("EFFECT_RESTART".Equals(s))
                    {
                        return EffectTimes.Restart;
                    }
                    if ("EFFECT_RELOADED".Equals(s))
                    {
                        return EffectTimes.Reloaded;
                    }
                    if ("EFFECT_RESTARTPOWER".Equals(s))
                    {
                        return EffectTimes.RestartPower;
                    }
                }
                return EffectTimes.Now;
            }
        }

        /// <summary>
        /// 是否进行了修改
        /// </summary>
        private bool isModify;
        public bool IsModify
        {
            get { return isModify; }
            // Raises PropertyChanged on each assignment, even when the value is unchanged; Apply
            // sets it after each successful write.
            set
            {
                isModify = value;
                this.OnPropertyChanged("IsModify");
            }
        }

        /// <summary>
        /// 是否修改了非立即生效类参数
        /// </summary>
        private bool needRestart;

        public bool NeedRestart
        {
            get { return needRestart; }
            // Set by Apply for parameters whose effect is delayed; it also raises PropertyChanged
            // on each assignment.
            set
            {
                needRestart = value;
                this.OnPropertyChanged("NeedRestart");
            }
        }

        /// <summary>
        /// 布尔值
        /// </summary>
        private List<string> boolComboxList;
        /// <summary>
        /// The setter raises no notification; LanguageChanged raises "BoolComboxList" itself after
        /// replacing the list.
        /// </summary>
        public List<string> BoolComboxList
        {
            get { return boolComboxList; }
            set { boolComboxList = value; }
        }

        private List<int> colorComboxList;
        /// <summary>
        /// Read-only list of int colours offered to the colour editor, ending with CLR_TRANSPARENT;
        /// it is null if construction failed before the list was built.
        /// </summary>
        public List<int> ColorComboxList
        {
            get { return colorComboxList; }
        }

        #endregion

        #region INotifyPropertyChanged成员
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so other code can raise notifications for this context. Nothing is raised while
        /// no handler is attached.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
