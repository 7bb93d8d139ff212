/*
 * Shows a dialog for editing one Lua parameter and writes the edited value back to LuaDataContext.
 * On load it builds a prompt from the parameter's path, name, unit and description, then picks an
 * input panel from the editor name and the value type. On OK, LuaDataContext.CheckCondition runs
 * first, then Apply, then CheckEffectTime, and only then does the dialog close with DialogResult
 * true. Apply evaluates arithmetic expressions for numeric types, rounds and range-checks the
 * result, and scales it by Multiple before storing it. A failed apply puts its reason in txtMsg
 * and leaves the dialog open.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Data;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using WaterJetControls;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// LaserLuaInputMain.xaml 的交互逻辑
    /// </summary>
    public partial class LaserLuaInputMain : LaserParameterWindow
    {
        /// <summary>
        /// The panel built by GetCurrentPanel, the same object placed in InputContent; btnOK_Click
        /// calls Selection on it after a failed apply so the user can correct the entry. It stays
        /// null until Window_Loaded has run.
        /// </summary>
        private IInputValue panel;

        #region 初始化
        /// <summary>
        /// 构造
        /// </summary>
        public LaserLuaInputMain()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Window_Loaded(object sender, RoutedEventArgs e)
        {
            string path = LuaDataContext.Path;
            string name = LuaDataContext.Name;
            string unit = LuaDataContext.Unit;
            string desc = LuaDataContext.Desc;

            // Path and name are always listed; unit and description are added only when non-empty.
            StringBuilder strTitle = new StringBuilder();


            strTitle.AppendLine(Localizer.LS("UI.Controls.ParameterPathS", "参数路径: ") + path);
            strTitle.AppendLine(Localizer.LS("UI.Controls.ParameterNameS", "参数名称: ") + name);
            if (!string.IsNullOrEmpty(unit))
            {
                strTitle.AppendLine(Localizer.LS("UI.Controls.ParameterUnitS", "参数单位: ") + unit);
            }
            if (!string.IsNullOrEmpty(desc))
            {
                // Append rather than AppendLine, because the description is the last line of the
                // prompt.
                strTitle.Append(Localizer.LS("UI.Controls.ParameterDescS", "参数描述: ") + desc);
            }

            this.Prompt.Text = strTitle.ToString();
            this.InputContent.Content = GetCurrentPanel();
            // The cast throws InvalidCastException unless the window's root content is a Grid.
            SetStyles((Grid)this.Content);
        }

        /// <summary>
        /// The ColorEditor editor takes priority over the value type. A null type gets a string
        /// panel that starts with a null value. A bool gets a bool panel holding the raw Value.
        /// Every other type gets a string panel showing DisplayValue, which Apply later parses back
        /// into the target type.
        /// </summary>
        private IInputValue GetCurrentPanel()
        {
            string editor = LuaDataContext.Editor;
            if (!string.IsNullOrEmpty(editor)
                && editor == "ColorEditor")
            {
                this.panel = new LaserLuaInputColorPanel2()
                {
                    Value = LuaDataContext.Value
                };
                return this.panel;
            }

            Type t = LuaDataContext.ValueType;
            if (t == null)
            {
                this.panel = new LaserLuaInputStringPanel()
                {
                    Value = null
                };
            }
            else if (t == typeof(bool))
            {
                this.panel = new LaserLuaInputBoolPanel()
                {
                    Value = LuaDataContext.Value
                };
            }
            else
            {
                this.panel = new LaserLuaInputStringPanel()
                {
                    Value = LuaDataContext.DisplayValue
                };
            }

            return this.panel;
        }

        #endregion

        #region UI操作 事件

        /// <summary>
        /// 确定 Btn
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Empty;
            // When the current state forbids editing, a warning is logged (the returned message,
            // or a default text if that is blank) and the dialog closes with false without storing
            // anything.
            if (!LuaDataContext.CheckCondition(ref message))
            {
                if (!string.IsNullOrWhiteSpace(message))
                {
                    Log.Warning(message);
                }
                else
                {
                    Log.Warning(Localizer.LS("UI.Controls.CurrentNotModifyParameter", "当前状态下参数不允许修改！"));
                }

                this.DialogResult = false;
                this.Close();
                return;
            }

            // A failed apply returns without closing, so the error in txtMsg stays visible next to
            // the input.
            if (!this.Apply())
            {
                if (this.panel != null)
                {
                    this.panel.Selection();
                }

                return;
            }
            // Runs after the value has been stored, so the effect-time notice appears only for a
            // successful change.
            this.CheckEffectTime();
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// 取消 Btn
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }


        /// <summary>
        /// Returns true only after LuaDataContext.Value has been assigned. An empty content, a
        /// content that is not an IInputValue, or a null panel value is rejected before any
        /// conversion. Every parse or evaluation exception is turned into a txtMsg text and false.
        /// </summary>
        private bool Apply()
        {
            try
            {
                if (this.InputContent.Content == null)
                {
                    this.txtMsg.Text = Localizer.LS("UI.Controls.InputBoxVlaueIsNull", "编辑框为空值！");
                    return false;
                }
                IInputValue value = this.InputContent.Content as IInputValue;
                if (value == null)
                {
                    string info = Localizer.LS("UI.Controls.luaInputBoxInnerError", "lua输入对话框内部错误！");
                    this.txtMsg.Text = info;
                    return false;
                }
                if (value.Value == null)
                {
                    this.txtMsg.Text = Localizer.LS("UI.Controls.NullIsError", "不可以为空值！");
                    return false;
                }


               
                // Packs the brush colour into one integer as (R*256+G)*256+B, dropping alpha. For
                // example R=255, G=128, B=0 gives (65280+128)*256 = 16744448. If the value is not
                // a SolidColorBrush, the dereference throws and the general catch shows that
                // exception's message.
                if (LuaDataContext.Editor == "ColorEditor")
                {
                    // panel的类型
                    Color c = (value.Value as SolidColorBrush).Color;
                    byte rCopy = c.R;
                    byte gCopy = c.G;
                    byte bCopy = c.B;
                    LuaDataContext.Value = ((rCopy * 256 + gCopy) * 256 + bCopy);
                    return true;
                }

                // All non-colour branches below work from this text form of the panel value.
                string strValue = value.Value.ToString();

                // 获取lua参数的类型
                Type targetType = LuaDataContext.ValueType;

                if (targetType == typeof(bool))
                {
                    bool b = false;
                    if (bool.TryParse(strValue, out b))
                    {
                        LuaDataContext.Value = b;
                    }
                    else
                    {
                        this.txtMsg.Text = Localizer.LS("UI.Controls.TypeError", "类型不匹配！");
                        return false;
                    }
                }
                else if (targetType == typeof(double) || targetType == typeof(float))
                {
                    // 增加浮点数的表达式运算
                    DataTable dataTable = new DataTable();
                    // DataTable.Compute evaluates the input as an expression, so "2*3.5" becomes
                    // "7". Malformed expressions throw a System.Data expression exception, which
                    // is reported as a type mismatch.
                    strValue = dataTable.Compute(strValue, null).ToString();

                    // 增加控件参数格式化显示
                    if (!string.IsNullOrWhiteSpace(LuaDataContext.FormatString))
                    {
                        // Rounding applies only when a format string is set and the text has more
                        // fractional digits than FormatValue. With FormatValue 2, "1.23456"
                        // becomes "1.23", while "1.2" is left as it is.
                        int index = strValue.IndexOf(".");
                        if (index != -1)
                        {
                            if (strValue.Substring(index + 1).Length > LuaDataContext.FormatValue)
                            {
                                strValue = double.Parse(strValue).ToString("F" + LuaDataContext.FormatValue);
                            }
                        }
                    }
                    double result = 0;
                    result = double.Parse(strValue);
                    string message = null;
                    // DoCheck validates the value as entered, before scaling. A Multiple of 0 is
                    // treated as 1 so the entered value is stored unchanged. For example, 500 with
                    // Multiple 1000 is stored as 0.5.
                    if (LuaDataContext.DoCheck(result, ref message))
                    {
                        double mult = LuaDataContext.Multiple;
                        if (mult == 0)
                        {
                            mult = 1;
                        }
                        result = result / mult;
                        LuaDataContext.Value = result;
                    }
                    else
                    {
                        this.txtMsg.Text = message;
                        return false;
                    }
                }
                else if (targetType == typeof(int))
                {
                    int intValue = 0;
                    // 增加整数的表达式运算
                    DataTable dataTable = new DataTable();
                    // A fractional result such as "1.5" makes int.Parse throw FormatException,
                    // reported as a type mismatch.
                    strValue = dataTable.Compute(strValue, null).ToString();
                    intValue = int.Parse(strValue);
                    string message = null;
                    if (LuaDataContext.DoCheck(intValue, ref message))
                    {
                        double mult = LuaDataContext.Multiple;
                        if (mult == 0)
                        {
                            mult = 1;
                        }
                        // The cast truncates toward zero: 7 with Multiple 2 gives 3.5, which is
                        // stored as 3.
                        intValue = (int)(intValue / mult);
                        LuaDataContext.Value = intValue;
                    }
                    else
                    {
                        this.txtMsg.Text = message;
                        return false;
                    }

                }
                else if (targetType == typeof(uint))
                {
                    uint uintValue = 0;
                    // 增加无符号整数的表达式运算
                    DataTable dataTable = new DataTable();
                    strValue = dataTable.Compute(strValue, null).ToString();
                    // A negative result such as "-5" makes uint.Parse throw OverflowException,
                    // reported as out of range.
                    uintValue = uint.Parse(strValue);
                    string message = null;
                    if (LuaDataContext.DoCheck(uintValue, ref message))
                    {
                        double mult = LuaDataContext.Multiple;
                        if (mult == 0)
                        {
                            mult = 1;
                        }
                        // As in the int branch, the quotient is a double truncated by the cast; 9
                        // with Multiple 4 stores 2.
                        uintValue = (uint)(uintValue / mult);
                        LuaDataContext.Value = uintValue;
                    }
                    else
                    {
                        this.txtMsg.Text = message;
                        return false;
                    }

                }
                else if (targetType != null && targetType.IsEnum)
                {
                    string strValueCopy = strValue;
                    string msg = null;
                    if (LuaDataContext.DoCheck(strValueCopy, ref msg))
                    {
                        // Enum.Parse accepts a member name or numeric text. An unknown name throws
                        // ArgumentException, whose message the general catch shows.
                        LuaDataContext.Value = Enum.Parse(targetType, strValueCopy);
                    }
                    else
                    {
                        this.txtMsg.Text = msg;
                        return false;
                    }
                }
                else if (targetType == typeof(string))
                {
                    string strValueCopy = strValue;
                    string msg = null;
                    if (LuaDataContext.DoCheck(strValueCopy, ref msg))
                    {
                        // Text values are checked by DoCheck and stored unchanged, with no
                        // expression evaluation or scaling.
                        LuaDataContext.Value = strValueCopy;
                    }
                    else
                    {
                        this.txtMsg.Text = msg;
                        return false;
                    }
                }
                else
                {
                    // Any other type, including a null ValueType, stores the raw text without a
                    // DoCheck.
                    LuaDataContext.Value = strValue;
                }
            }
            catch (FormatException ex)
            {
                // Raised by the Parse calls when the computed or entered text does not fit the
                // numeric format.
                this.txtMsg.Text = Localizer.LS("UI.Controls.TypeError", "类型不匹配！");
                return false;
            }
            catch (OverflowException ex)
            {
                // Raised when a parsed number exceeds the target type's range.
                this.txtMsg.Text = Localizer.LS("UI.Controls.OverMaxMinValue", "超出该类型最值！");
                return false;
            }
            catch (System.Data.InvalidExpressionException ex)
            {
                // Covers expression syntax and evaluation errors from DataTable.Compute.
                this.txtMsg.Text = Localizer.LS("UI.Controls.TypeError", "类型不匹配！");
                return false;
            }
            catch (Exception ex)
            {
                // Any remaining failure, for example from Enum.Parse or a colour value that is not
                // a brush, shows the exception's own message.
                this.txtMsg.Text = ex.Message;
                return false;
            }
            return true;
        }


        private void CheckEffectTime()
        {
            EffectTimes time = LuaDataContext.effecttime;
            // A zero effect time shows nothing; any other value shows a message box built from
            // LuaDataContext.EffectTime.
            if ((int)time != 0)
            {
                string str = string.Format(Localizer.LS("UI.Controls.SetParameterSucess", "参数设置成功，{0}！  "), LuaDataContext.EffectTime);
                MessageBox.Show(str, "NcStudio", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

        }


        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {

        }



        #endregion

    }
}
