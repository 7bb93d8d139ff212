/*
 * A WPF dialog for editing one parameter held in a LaserParameterContext. The constructor stores
 * the context, binds the window to itself and picks an input panel by editor name or value type.
 * On OK, the panel's value goes to the context's SetValue. A rejection highlights the panel and
 * shows the error through Prompt. Success may first show a notice when the change does not take
 * effect at once, then closes with a true result. Details and Tips are built from the context on
 * first read and cached.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Xml.Serialization;
using System.IO;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.UI.Interactions.Services;
using Bravevia.Phoenix.UI;
using Bravevia.Phoenix.UI.Interactions.Controls;
using Bravevia.Phoenix.UI.LaserControls;
using System.ComponentModel;
using System.Windows.Threading;

namespace WaterJetControls
{
    /// <summary>
    /// LuaInputMainView.xaml 的交互逻辑
    /// </summary>
    public partial class LaserLuaInputMain : LaserParameterWindow
    {
        #region "Property"
        /// <summary>
        /// Backing dependency property for Prompt, default null, so error text set in code reaches
        /// the bound view.
        /// </summary>
        public static DependencyProperty PromptProperty = DependencyProperty.Register("Prompt",
            typeof(string), typeof(LaserLuaInputMain), new PropertyMetadata(null));
        public LaserParameterContext LuaDataContext { get; set; }

        /// <summary>
        /// Cache for Details; because the check is IsNullOrWhiteSpace, an empty result is rebuilt
        /// on every read.
        /// </summary>
        private String details = string.Empty;
        public string Details
        {
            get
            {
                if (String.IsNullOrWhiteSpace(details))
                {
                    details = GetDetails();
                }
                return details;
            }
        }

        public String Prompt
        {
            set { this.SetValue(PromptProperty, value); }
            get { return ((String)GetValue(PromptProperty)); }
        }

        /// <summary>
        /// Cache for Tips, refilled the same way as details when blank.
        /// </summary>
        private string tips = string.Empty;

        public string Tips
        {
            get
            {
                if (string.IsNullOrWhiteSpace(tips))
                {
                    tips = GetTips();
                }
                return tips;
            }
        }
        #endregion

        #region "Construction"
        public LaserLuaInputMain(LaserParameterContext inputDataContext)
        {
            LuaDataContext = inputDataContext;
            // Set before InitializeComponent so XAML bindings to Details, Tips and Prompt resolve
            // against this window.
            DataContext = this;
            InitializeComponent();
            // Must follow InitializeComponent, since InputContent is created there; a null context
            // leaves the content empty, which OK reports.
            InputContent.Content = GetCurrentPanel();
        }
        #endregion
        #region "Window events"
        protected void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The cast throws if the window's root element is not a Grid.
            SetStyles((Grid)Content);
        }
        #endregion "Window events"
        #region "Private procedures and functions"

        /// <summary>
        /// Emits one labelled line per non-blank field. The description is appended without a
        /// newline so the text has no trailing break. With only path "A" and unit "mm" set, the
        /// result is two lines.
        /// </summary>
        private String GetDetails()
        {
            if (LuaDataContext == null)
            {
                return String.Empty;
            }
            var path = LuaDataContext.Path;
            var Name = LuaDataContext.Name;
            var unit = LuaDataContext.Unit;
            var desc = LuaDataContext.Desc;

            var detailsStr = new StringBuilder();
            if (!String.IsNullOrWhiteSpace(path))
            {
                detailsStr.AppendLine(Localizer.LS("UI.Controls.ParameterPathS", "参数路径:") + " " + path);
            }

            if (!String.IsNullOrWhiteSpace(Name))
            {
                detailsStr.AppendLine(Localizer.LS("UI.Controls.ParameterNameS", "参数名称:") + " " + Name);
            }

            if (!String.IsNullOrWhiteSpace(unit))
            {
                detailsStr.AppendLine(Localizer.LS("UI.Controls.ParameterUnitS", "参数单位:") + " " + unit);
            }

            if (!String.IsNullOrWhiteSpace(desc))
            {
                detailsStr.Append(Localizer.LS("UI.Controls.ParameterDescS", "参数描述:") + " " + desc);
            }
            return detailsStr.ToString();
        }

        private string GetTips()
        {
            if (LuaDataContext == null || LuaDataContext.Tips == null)
            {
                return string.Empty;
            }
            return LuaDataContext.Tips.ToString();
        }
        /// <summary>
        /// Checks run in order: the ColorEditor name wins over any value type, then a null type,
        /// bool and string, then everything else.
        /// </summary>
        private IInputValue GetCurrentPanel()
        {
            if (LuaDataContext == null)
            {
                return null;
            }

            var editor = LuaDataContext.Editor;
            if (!String.IsNullOrEmpty(editor) && editor == "ColorEditor")
            {
                return new LaserLuaInputColorPanel2
                {
                    Value = LuaDataContext.Value,
                };
            }

            var type = LuaDataContext.ValueType;
            // A null ValueType yields an empty string panel rather than a typed one.
            if (type == null)
            {
                //产生错误时，ValueType为空
                return new LaserLuaInputStringPanel { Value = null };
            }

            if (type == typeof(bool))
            {
                return new LaserLuaInputBoolPanel
                {
                    Value = LuaDataContext.Value,
                };
            }

            if (type == typeof(String))
            {
                return new LaserLuaInputStringPanel
                {
                    Value = LuaDataContext.Value,
                };
            }
            // Other types are treated as numeric: the display value becomes a double formatted
            // with up to nine decimals and no trailing zeros, so 1.50 shows as "1.5" and 2.0 as
            // "2". A null display value shows as "0".
            return new LaserLuaInputStringPanel
            {
                Value = Convert.ToDouble(LuaDataContext.InputDisplayValue).ToString("0.#########")
            };
        }
        #endregion
        #region "Events"
        /// <summary>
        /// Validates the panel, applies its value to the context, then closes. Any exception is
        /// logged and the dialog closes with a false result.
        /// </summary>
        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (InputContent.Content == null)
                {
                    Prompt = Localizer.LS("UI.Controls.InputBoxVlaueIsNull", "编辑框为空值！");
                    return;
                }
                string errorMsg = string.Empty;
                var inputPanel = InputContent.Content as IInputValue;
                if (inputPanel == null)
                {
                    Prompt = Localizer.LS("UI.Controls.luaInputBoxInnerError", "lua输入对话框内部错误！");
                    return;
                }
                // A failed SetValue keeps the dialog open so the user can correct the input.
                if (!Apply(inputPanel.Value, out errorMsg))
                {
                    //修改颜色为红色
                    if (inputPanel != null)
                    {
                        inputPanel.Selection();
                    }
                    //设置错误信息
                    Prompt = errorMsg;
                    return;
                }
                // The notice is shown before closing, while the dialog is still open.
                CheckEffectTime();
                SetDialogResult(true);
                Close();
            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message, null);
                SetDialogResult(false);
                Close();
            }
        }

        /// <summary>
        /// Only the first result is kept; a DialogResult already set is not overwritten.
        /// </summary>
        private void SetDialogResult(bool rst)
        {
            if (DialogResult == null)
            {
                DialogResult = rst;
            }
        }

        /// <summary>
        /// Returns false with a message when there is no context. Otherwise it returns SetValue's
        /// result and message unchanged.
        /// </summary>
        private bool Apply(Object value, out string errorMsg)
        {
            //应用更新   
            if (LuaDataContext == null)
            {
                errorMsg = "数据上下文不存在！";
                return false;
            }
            if (!LuaDataContext.SetValue(value, out errorMsg))
            {
                return false;
            }
            return true;
        }

        private void CheckEffectTime()
        {
            if (LuaDataContext == null)
            {
                return;
            }
            // Immediate changes need no notice; any other effect time gets a message naming when
            // the change applies.
            if (LuaDataContext.effecttime == EffectTimes.Now)
            {
                return;
            }
            // Title for the message box, replaced by the application name when one is set.
            var prompt = "NcStudio";
            string appName = Bravevia.Phoenix.Framework.Phoenix.G.AppInfo.Name;
            if (!string.IsNullOrWhiteSpace(appName))
            {
                prompt = appName;
            }
            CustomMessageBox.ShowOK(
                string.Format(Localizer.LS("UI.Controls.SetParameterSuccess", "参数设置成功， {0}！"), LuaDataContext.EffectTime), prompt,
                Localizer.LS("UI.Control.OK", "确定"),
                MessageBoxImage.Asterisk);
        }
        #endregion
    }
}
