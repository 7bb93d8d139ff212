/*
 * Backs a WPF dialog that builds a laser cutting technic's file name, remark and colon-separated
 * parameter string from the chosen material, thickness, laser power, gas, nozzle, process and user
 * tag, then raises a bubbling routed event so a parent can do the saving. On initialization the
 * materials are read from a Lua file under the technic library folder and shown as
 * "Shorthand(Name)" entries. If that file is missing, it is created with an empty Materials table
 * instead. Several input handlers validate their field and then call FreshFileName, which rebuilds
 * the name and, unless the user has edited it, the remark. Confirming copies the results into
 * properties, raises the event, appends any new material and rewrites the material file. Setting
 * UpdateRandomNumber works the other way, spreading a stored parameter string back into the
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LuaNet;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Controls;
using Bravevia.Phoenix.UI.Interactions.Controls;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// SaveTechnic.xaml 的交互逻辑
    /// </summary>
    public partial class SaveTechnic
    {
        #region Variables

        /// <summary>
        /// Bubbling routed event raised by OnEditEvent after a confirmed save; listeners attach
        /// through the SaveFileEvent wrapper below.
        /// </summary>
        public static readonly RoutedEvent SaveFileClickEvent = EventManager.RegisterRoutedEvent("SaveFileClickEvent", RoutingStrategy.Bubble, typeof(EventHandler<RoutedEventArgs>), typeof(TechnicLibraryManager));

        /// <summary>
        /// Registered without metadata, so its value stays null until set; because the getter calls
        /// ToString, it should be read only after BtnConfirm_Click or a caller has assigned it.
        /// </summary>
        private static readonly DependencyProperty RemarkProperty = DependencyProperty.Register("Remark", typeof(string), typeof(SaveTechnic));
        private static readonly DependencyProperty TechnicRemarksProperty = DependencyProperty.Register("TechnicRemarks", typeof(string), typeof(SaveTechnic));
        /// <summary>
        /// The callback runs only when the stored value actually changes, so a caller must assign a
        /// different number each time to force the controls to reload from Remark and
        /// TechnicRemarks.
        /// </summary>
        private static readonly DependencyProperty UpdateRandomNumberProperty = DependencyProperty.Register("UpdateRandomNumber", typeof(int), typeof(SaveTechnic),
            new PropertyMetadata(0, PropertyChanged));

        /// <summary>
        /// Same null-until-set rule as RemarkProperty: the getter calls ToString on the stored
        /// value.
        /// </summary>
        private static readonly DependencyProperty FileSaveNameProperty = DependencyProperty.Register("FileSaveName", typeof(string), typeof(SaveTechnic));

        /// <summary>
        /// Last accepted thickness and power; NumberLostFocus writes these back when an entry is
        /// empty or not above zero, and their start values match the defaults PropertyChanged uses
        /// for empty fields.
        /// </summary>
        private string materialThickness="10.000";      //备份板材厚度
        private string laserPower="500";                //备份激光功率

        /// <summary>
        /// Display strings bound to CmbMaterial, each in the form Shorthand(Name), which
        /// CreateFileName later splits apart again.
        /// </summary>
        private ObservableCollection<string> materialList = new ObservableCollection<string>();        //材料列表
        /// <summary>
        /// Material objects from the file, plus any new material added on confirm; this list is
        /// what gets written back to the Lua file and what the duplicate checks search.
        /// </summary>
        private ObservableCollection<MaterialInfo> materialInfoList = new ObservableCollection<MaterialInfo>();  //当前库材料信息列表
        /// <summary>
        /// Set once the user's remark differs from the generated one, so FreshFileName stops
        /// overwriting it; only emptying the remark box sets it back to false.
        /// </summary>
        private bool rewriteFlag=false;                   //是否保存重设备注
        #endregion

        #region Event

        // 添加和删除自定义路由事件
        public event RoutedEventHandler SaveFileEvent
        {
            add { this.AddHandler(SaveFileClickEvent, value); }
            remove { this.RemoveHandler(SaveFileClickEvent, value); }
        }

        // 使用这个方法来触发一个自定义的路由事件
        protected void OnEditEvent()
        {
            // The control itself is the source, so handlers higher in the tree can read
            // FileSaveName, Remark and TechnicRemarks from it.
            RoutedEventArgs newEventArgs = new RoutedEventArgs(SaveFileClickEvent, this);
            RaiseEvent(newEventArgs);
        }
        #endregion

        /// <summary>
        /// 材料配置文件路径
        /// </summary>
        public string MaterialFilePath
        {
            get
            {
                // Built by plain concatenation, so the configured library directory must already
                // end with a path separator.
                string path = Bravevia.Phoenix.Framework.Phoenix.G.Setting.TechnicLibraryDir + "Materials\\Materials.dat";

                FileInfo file = new FileInfo(path);
                DirectoryInfo dir = file.Directory;
                // Creating the folder on every read lets UpdateSource and WriteToFile write the
                // file without checking the directory first.
                if (!dir.Exists)
                {
                    dir.Create();
                }
                return path;
            }
        }

        /// <summary>
        /// 工艺库文件路径
        /// </summary>
        public string TechnicLibraryPath
        {
            get
            {
                // Returns the folder path with a trailing separator and creates the folder if it
                // is missing.
                string path = Bravevia.Phoenix.Framework.Phoenix.G.Setting.TechnicLibraryDir + "LayerTechnics\\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }

        /// <summary>
        /// 文件备注
        /// </summary>
        public string Remark
        {
            get { return GetValue(RemarkProperty).ToString(); }
            set { SetValue(RemarkProperty, value); }
        }

        /// <summary>
        /// 工艺备注，这里面包含材料描述 气体 喷嘴 工艺 激光功率关键信息
        /// </summary>
        public string TechnicRemarks
        {
            get { return GetValue(TechnicRemarksProperty).ToString(); }
            set { SetValue(TechnicRemarksProperty, value); }
        }

        /// <summary>
        /// 更新保存工艺按钮点击时触发此属性随机值。如果
        /// 用户在激光切割控制面板直接点击了保存工艺按钮更新自定义工艺库列表，
        /// 然后直接双击某一个工艺，则会出现工艺界面未刷新情况。
        /// 所以绑定TechnicType属性的值变化， 刷新主界面到控制面板的工艺值。
        /// </summary>
        public int UpdateRandomNumber
        {
            get { return (int)GetValue(UpdateRandomNumberProperty); }
            set { SetValue(UpdateRandomNumberProperty, value); }
        }

        /// <summary>
        /// 用户控件中主界面相关依赖属性的值变化时，相应刷新
        /// </summary>
        /// <param name="d">当前用户控件</param>
        /// <param name="e">值变化</param>
        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // TechnicRemarks is expected to use the eight-field layout produced by
            // GetTechnicRemarks: material, jet type, jet size, power, gas, thickness, process,
            // user tag. For example, "SS(Steel):Single(S):1.5:1500:O2(Oxy):2:Pierce(P):A1" gives
            // power 1500, thickness 2 and tag A1. Empty power or thickness fields fall back to 500
            // and 10.000.
            var control = d as SaveTechnic;
            string[] s = control.TechnicRemarks.Split(':');
            control.TbLaserPower.Text = (s[3] == "") ? "500" : s[3];
            control.TbMaterialThickness.Text = (s[5] == "") ? "10.000" : s[5];
            control.TbUserDefine.Text = s[7];
            control.TbRemark.Text = control.Remark;
            UpdateComboBoxSelectedIndex(control.CmbMaterial, s[0]);
            UpdateComboBoxSelectedIndex(control.CmbJetType, s[1]);
            UpdateComboBoxSelectedIndex(control.CmbJetSize, s[2]);
            UpdateComboBoxSelectedIndex(control.CmbGas, s[4]);
            UpdateComboBoxSelectedIndex(control.CmbProcessType, s[6]);
        }

        /// <summary>
        /// 更新cmb的选中值 因为工艺库中选择的工艺备注在每个cmb中进行循环比较，符合则选中 cmb.SelectedItem.Content.ToString()=="" 是cmb里面直接有值而不是ComboBoxItem类型
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="content"></param>
        private static void UpdateComboBoxSelectedIndex(ComboBox cmb, string content)
        {
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                // Items may be ComboBoxItem wrappers or plain values, so the visible text is taken
                // from Content or from ToString. The first exact match is selected; if nothing
                // matches, the selection stays as it was.
                if ((cmb.Items[i] is ComboBoxItem ? (cmb.Items[i] as ComboBoxItem).Content.ToString() : cmb.Items[i].ToString()) == content)
                {
                    cmb.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// 保存文件名称
        /// </summary>
        public string FileSaveName
        {
            get { return GetValue(FileSaveNameProperty).ToString(); }
            set { SetValue(FileSaveNameProperty, value); }
        }

        /// <summary>
        /// 保存材料名称
        /// </summary>
        public string MaterialName { get; set; }

        /// <summary>
        /// 保存材料简写
        /// </summary>
        public string MaterialShorthand { get; set; }


        /// <summary>
        /// 保存文件构造函数
        /// </summary>
        public SaveTechnic()
        {
            // The paste handler is attached in code because PreviewTextInput does not see pasted
            // text; pastes are checked separately.
            InitializeComponent();
            //绑定检验用户备注的粘贴数据的合法性
            DataObject.AddPastingHandler(TbUserDefine, TextBoxUserDefine_PastingEvent);
        }

        #region 给用户定义部分添加粘贴数据的合法性检测

        /// <summary>
        /// 添加粘贴数据时判断数据的合法性
        /// </summary>
        /// <param name="sender">输入框</param>
        /// <param name="e">事件对象</param>
        private void TextBoxUserDefine_PastingEvent(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                // Only pastes made entirely of uppercase letters and digits are accepted; anything
                // else cancels the whole paste. Typing is looser, since PreviewTextInput also
                // allows lowercase letters.
                string text = (String)e.DataObject.GetData(typeof(String));
                string pattern = "^[A-Z0-9]+$";
                if (!(Regex.IsMatch(text, pattern)))
                {
                    e.CancelCommand();
                }
            }
        }
        #endregion

        #region 控件初始化反初始化

        /// <summary>
        /// 初始化加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInitialized(EventArgs e)
        {
            // UpdateSource must fill materialList before it is bound, so the first item can be
            // selected and FreshFileName has a material to build the name from.
            base.OnInitialized(e);
            UpdateSource();
            CmbMaterial.ItemsSource = materialList;
            if (materialList.Count > 0)
            {
                CmbMaterial.SelectedIndex = 0;
            }
            FreshFileName(null, null);  //刷新保存的文件名称
        }

        /// <summary>
        /// 解析Lua刷新cmb的值
        /// </summary>
        private void UpdateSource()
        {
            // Clears only the display list; materialInfoList is appended to here as well.
            materialList.Clear();//清空列表中的所有内容
            //使用Lua解析方法
            NLua lua = new NLua();
            //如果路径不存在，则创建文件，并写上默认的内容。
            if (!File.Exists(MaterialFilePath))
            {
                // On the missing-file path the file is created with an empty Materials table and
                // the method returns, leaving the combo empty for this session.
                string strdefault = "Materials={\n}";
                try
                {
                    using (StreamWriter sw1 = new StreamWriter(new FileStream(MaterialFilePath, FileMode.OpenOrCreate), Encoding.Default))
                    {
                        sw1.WriteLine(strdefault);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(string.Format("SaveTechnic UpdataSource Error:{0}", ex.Message), "SaveTechnic");
                }
                return;
            }
            // 加载Lua解释文件
            lua.DoFile(MaterialFilePath);
            //遍历读取的键值对
            foreach (var item in (Dictionary<object, object>)lua.GetTableItemsByPath("Materials"))
            {
                // Each entry of the Lua Materials table is a sub-table; its Name and Shorthand
                // fields are read, and the same material is added in parallel to both lists. For
                // example, Name "Steel" and Shorthand "SS" display as "SS(Steel)".
                string buffer = string.Empty;
                MaterialInfo info = new MaterialInfo();
                object materialKey = item.Value;
                string productName = lua.FindTable(materialKey, "Name").ToString();
                info.MaterialName = productName;
                string productShorthand = lua.FindTable(materialKey, "Shorthand").ToString();
                info.MaterialShorthand = productShorthand;
                buffer = productShorthand + "(" + productName + ")";
                materialList.Add(buffer);
                materialInfoList.Add(info);
            }
        }
        #endregion

        #region  //根据用户生成工艺的名称
        /// <summary>
        /// 刷新保存的文件名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void FreshFileName(object sender, RoutedEventArgs args)
        {
            // Returns quietly while any named control is still null, so it can be called with null
            // arguments from any handler, including ones that run before every control exists.
            if (CmbMaterial == null || TbMaterialThickness == null || TbLaserPower == null || CmbGas == null || CmbProcessType == null || CmbJetType == null
                || CmbJetSize == null || TbUserDefine == null || TbFileName == null || TbRemark == null)
            {
                return;
            }
            string[] filename = CreateFileName();
            TbFileName.Text = filename[0];      //默认生成工艺名称
            // The remark is regenerated only while the user has not customized it; the file name
            // is always regenerated.
            if (!rewriteFlag)
            {
                TbRemark.Text = filename[1];    //默认生成工艺备注
            }
        }

        /// <summary>
        /// 根据用户输入的信息来生成工艺名称
        /// </summary>
        /// <returns>生成工艺库保存名称和默认备注</returns>
        private string[] CreateFileName()
        {
            string[] rs = new string[2];
            string materialthickness = string.Empty;
            string laserpower = string.Empty;
            string gasshorhand = string.Empty;
            string gasname = string.Empty;
            string processshorhand = string.Empty;
            string processname = string.Empty;
            string jetshorhand = string.Empty;
            string jetname = string.Empty;
            string defineString = string.Empty;
            // With the new-material box checked, the typed name and shorthand are used. Otherwise
            // they are split back out of the selected "Shorthand(Name)" text, using the first "("
            // and first ")".
            if (CbNewMaterial.IsChecked == true)
            {
                MaterialShorthand = TbNewMaterialShorthand.Text.Trim().ToString();
                MaterialName = TbNewMaterialName.Text.Trim().ToString();
            }
            else
            {
                if (CmbMaterial.SelectedItem != null)
                {
                    string materialKey = CmbMaterial.SelectedItem.ToString();
                    try
                    {
                        MaterialShorthand = materialKey.Substring(0, materialKey.IndexOf("("));
                        MaterialName = materialKey.Substring(materialKey.IndexOf("(") + 1,
                            materialKey.IndexOf(")") - materialKey.IndexOf("(") - 1);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(Localizer.LS("SaveTechnic.GetMaterialInfoFailure", "获取材料信息失败:" + ex.Message));
                    }
                }
            }
            // Each of these combos is expected to hold ComboBoxItems whose content reads like
            // "Name(Short)" and to have a selection.
            string process = (CmbProcessType.SelectedItem as ComboBoxItem).Content.ToString();
            string jetType = (CmbJetType.SelectedItem as ComboBoxItem).Content.ToString();
            string jetSize = (CmbJetSize.SelectedItem as ComboBoxItem).Content.ToString();
            string gas = (CmbGas.SelectedItem as ComboBoxItem).Content.ToString();
            double materialthick = 0;
            // If parsing fails, the value stays 0. The parsed number is written back without
            // formatting, so "10.000" becomes "10" in both generated strings.
            double.TryParse(TbMaterialThickness.Text.Trim(), out materialthick);
            materialthickness = materialthick.ToString();
            laserpower = TbLaserPower.Text.Trim();
            try
            {
                // The long form before "(" feeds the file name, and the short form inside the
                // parentheses feeds the remark. If a text has no parentheses, the error is logged
                // and the parts not yet set stay empty.
                processname = process.Substring(0, process.IndexOf("(")) + "-";
                processshorhand = process.Substring(process.IndexOf("(") + 1, process.IndexOf(")") - process.IndexOf("(") - 1) + "-";
                jetname = jetType.Substring(0, jetType.IndexOf("(")) + jetSize + "-";
                jetshorhand = jetType.Substring(jetType.IndexOf("(") + 1, jetType.IndexOf(")") - jetType.IndexOf("(") - 1) + jetSize + "-";
                gasname = gas.Substring(0, gas.IndexOf("("));
                gasshorhand = gas.Substring(gas.IndexOf("(") + 1, gas.IndexOf(")") - gas.IndexOf("(") - 1);
            }
            catch (Exception ex)
            {
                Log.Error(Localizer.LS("SaveTechnic.CreateFileNameFailure", "生成工艺文件名失败：" + ex.Message));
            }
            // A non-empty user tag gets a leading dash; an empty tag adds nothing.
            defineString = TbUserDefine.Text.Trim().ToString() == "" ? TbUserDefine.Text.Trim().ToString() : "-" + TbUserDefine.Text.Trim().ToString();

            // Example: material SS(Steel), thickness 2, power 1500, process Pierce(P), jet
            // Single(S) size 1.5, gas O2(Oxy) and tag A1 give the file name
            // "SS-2-1500-Pierce-Single1.5-O2-A1".
            rs[0] = MaterialShorthand + "-" + materialthickness + "-" + laserpower + "-" + processname + jetname + gasname + defineString;//文件名生成
            // Same example as a remark: "Steel-2mm-1500W-P-S1.5-Oxy-A1", with units added after
            // thickness and power.
            rs[1] = MaterialName + "-" + materialthickness + "mm-" + laserpower + "W-" + processshorhand + jetshorhand + gasshorhand + defineString; //描述名生成
            return rs;
        }

        #endregion

        #region 保存工艺-确定按钮 保存工艺和材料信息

        /// <summary>
        /// 保存工艺-确定按钮 保存工艺库和材料库信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void BtnConfirm_Click(object sender, RoutedEventArgs args)
        {
            //检验 以下几种情况不允许保存工艺 新材料信息未输入或者没有材料库选择
            if ((CbNewMaterial.IsChecked == true && (TbNewMaterialName.Text == "" || TbNewMaterialShorthand.Text == "")) || CmbMaterial.SelectedIndex < 0)
            {
                // The message is shown, and saving stops, only when the trimmed new-material name
                // or shorthand is empty. So an empty material combo alone does not stop saving if
                // both new-material boxes hold text.
                if (TbNewMaterialName.Text.Trim() == "" || TbNewMaterialShorthand.Text.Trim() == "")
                {
                    Input.Lua_ShowOK(Localizer.LS("UI.FullMaterialInfo", "请输入完整的材料信息！"), "NcStudio", Localizer.LS("UI.Sure", "确定"), "Error");
                    return;
                }
            }
            //检验材料厚度和激光功率信息不能为空
            if (TbMaterialThickness.Text.Trim() == "")
            {
                Input.Lua_ShowOK(Localizer.LS("UI.MaterialThicknesInput", "请输入材料厚度信息！"), "NcStudio", Localizer.LS("UI.Sure", "确定"), "Error");
                TbMaterialThickness.Focus();
                return;
            }
            if (TbLaserPower.Text.Trim() == "")
            {
                Input.Lua_ShowOK(Localizer.LS("UI.LaserPowerInput", "请输入激光功率信息！"), "NcStudio", Localizer.LS("UI.Sure", "确定"), "Error");
                TbLaserPower.Focus();
                return;
            }
            // The three properties are assigned before the event is raised, so that listeners read
            // this save's values.
            FileSaveName = TbFileName.Text.ToString();       //保存文件名称
            Remark = TbRemark.Text.ToString();               //保存文件备注
            TechnicRemarks = GetTechnicRemarks();            //保存工艺备注
            OnEditEvent();                //保存文件路由事件
            // Both boxes are emptied when the new-material box is unchecked, so this branch adds a
            // material only when one was entered. It is checked against the shorthand and name
            // already loaded when those boxes lose focus.
            if (TbNewMaterialName.Text != "" && TbNewMaterialShorthand.Text != "")
            {
                MaterialInfo info = new MaterialInfo();
                info.MaterialName = TbNewMaterialName.Text.ToString();
                info.MaterialShorthand = TbNewMaterialShorthand.Text.ToString();
                materialInfoList.Add(info);
            }
            // The material file is rewritten after the event has been raised, and then the hosting
            // window is closed.
            WriteToFile();
            BtnCancel_Click(null, null);
        }

        /// <summary>
        /// 用户界面选择参数拼接工艺备注 为了能和自定义工艺库中的备注正确进行匹配
        /// </summary>
        /// <returns>用户选择的参数拼接的字符串</returns>
        private string GetTechnicRemarks()
        {
            // The field order must match the indexes that PropertyChanged reads when it splits on
            // ":". Material appears in its combo form, power and thickness as raw typed text, and
            // the user tag is last, with no trailing colon.
            string sTemp = string.Empty;
            string sCmbMaterialContent = MaterialShorthand + "(" + MaterialName + ")" + ":";
            sTemp += sCmbMaterialContent;
            string sCmbJetType = (CmbJetType.SelectedItem as ComboBoxItem).Content.ToString() + ":";
            sTemp += sCmbJetType;
            string sCmbJetSize = (CmbJetSize.SelectedItem as ComboBoxItem).Content.ToString() + ":";
            sTemp += sCmbJetSize;
            string sTbLaserPower = TbLaserPower.Text.ToString() + ":";
            sTemp += sTbLaserPower;
            string sGasContent = (CmbGas.SelectedItem as ComboBoxItem).Content.ToString() + ":";
            sTemp += sGasContent;
            string sTbMaterialThickness = TbMaterialThickness.Text.ToString() + ":";
            sTemp += sTbMaterialThickness;
            string sCmbProcessContent = (CmbProcessType.SelectedItem as ComboBoxItem).Content.ToString() + ":";
            sTemp += sCmbProcessContent;
            string sTbUserDefine = TbUserDefine.Text.ToString();
            sTemp += sTbUserDefine;
            return sTemp;
        }

        /// <summary>
        /// 将材料字符串写入文件中
        /// </summary>
        private void WriteToFile()
        {
            //拼接要写入材料Lua文件中的字符
            string aString = MaterialMaintain.AssemblyStr(materialInfoList);
            // The whole in-memory list, including any material just added, is turned into Lua text
            // and written to the material file.
            MaterialMaintain.WriteMaterialInfoToFile(MaterialFilePath, aString);
        }
        #endregion

        #region 关闭保存工艺控件按钮

        /// <summary>
        /// 关闭界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes whichever window hosts the control; both confirm and cancel end here.
            Window.GetWindow(this).Close();  //关闭窗体
        }
        #endregion

        #region 用户自定义文本框的输入校验
        /// <summary>
        /// 用户自定义文本框的空格禁止输入，保存时进行过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TbUserDefine_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // 用户自定义 禁止输入空格 清空工艺时 会广播接收一个空格键，导致问题 
            if (e.KeyStates == Keyboard.GetKeyStates(Key.Space))
            {
                // Marks the key as handled when the event's key states equal the current states of
                // the space key, so the box does not take it.
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// 过滤只能输入字母和数字文本框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TbUserDefine_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Checked per text composition: each typed piece must consist only of ASCII letters,
            // digits or, inside the class, the backspace character.
            Regex reg = new Regex("^([A-Za-z0-9]|[\\b])+$"); //正则 只能输入字母和数字
            e.Handled = !reg.IsMatch(e.Text);   //通过正则表达式进行比对是否与文本内容比对符合
        }

        /// <summary>
        /// 保存备注信息，当用户自己修改了备注内容后，再修改其他参数不刷新备注内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TbRemark_LostFocus(object sender, RoutedEventArgs e)
        {
            // An emptied remark goes back to automatic mode and is regenerated at once. The
            // comparison below then matches, so the flag stays false.
            if (TbRemark.Text.Trim() == "")
            {
                rewriteFlag = false;
                FreshFileName(null, null);
            }
            string[] FileName = CreateFileName();
            // Any difference from the freshly generated remark, even in spacing, counts as a user
            // edit.
            if (TbRemark.Text != FileName[1])
            {
                rewriteFlag = true;
            }
        }

        /// <summary>
        /// 添加材料简写和材料名称校验，不能包含\/:*?”< >|
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TbNewMaterialShorthand_LostFocus(object sender, RoutedEventArgs e)
        {
            string shorhand = TbNewMaterialShorthand.Text.Trim();
            // Rejected input is cleared instead of restored, and the name is not refreshed until a
            // valid value is entered.
            if (TechnicLibraryManager.IsContainInvalidSymbols(shorhand, TechnicLibraryManager.InValidSymbols))
            {
                Input.Lua_ShowOK(Localizer.LS("UI.InputInvalidSymbols", "输入了无效字符(\\,/,:,*,?,\",<,>,|),请重新输入！"), "NcStudio", Localizer.LS("UI.Sure", "确定"), "Warning");
                TbNewMaterialShorthand.Text = string.Empty;
                return;
            }
            // Duplicate check is an exact, case-sensitive match against every shorthand in
            // materialInfoList.
            List<MaterialInfo> list = materialInfoList.Where(materialInfo => materialInfo.MaterialShorthand == shorhand).ToList();
            if (list.Count > 0)
            {
                Input.Lua_ShowOK(Localizer.LS("UI.RepeatedshorhandInfo", "输入和材料库中重复的材料简写，请重新输入！"), "NcStudio", Localizer.LS("UI.Sure", "确定"), "Error");
                TbNewMaterialShorthand.Text = string.Empty;
                return;
            }
            FreshFileName(null, null);
        }

        /// <summary>
        /// 添加材料简写和材料名称校验，不能包含\/:*?”< >|
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TbNewMaterialName_LostFocus(object sender, RoutedEventArgs e)
        {
            // Same checks as the shorthand box, applied to the material name: invalid symbols
            // first, then an exact match against the existing names.
            string name = TbNewMaterialName.Text.Trim();
            if (TechnicLibraryManager.IsContainInvalidSymbols(name, TechnicLibraryManager.InValidSymbols))
            {
                Input.Lua_ShowOK(Localizer.LS("UI.InputInvalidSymbols", "输入了无效字符(\\,/,:,*,?,\",<,>,|),请重新输入！"), "NcStudio", Localizer.LS("UI.Sure", "确定"), "Warning");
                TbNewMaterialName.Text = string.Empty;
                return;
            }
            List<MaterialInfo> list = materialInfoList.Where(materialInfo => materialInfo.MaterialName == name).ToList();
            if (list.Count > 0)
            {
                Input.Lua_ShowOK(Localizer.LS("UI.RepeatedNameInfo", "输入和材料库中重复的材料名称，请重新输入！"), "NcStudio", Localizer.LS("UI.Sure", "确定"), "Error");
                TbNewMaterialName.Text = string.Empty;
                return;
            }
            FreshFileName(null, null);
        }

        /// <summary>
        /// 新建材料库 点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CbNewMaterial_Click(object sender, RoutedEventArgs e)
        {
            //只有复选框为新建材料时，清空值
            if (CbNewMaterial.IsChecked == false)
            {
                // Unchecking clears the typed material, so BtnConfirm_Click cannot add a material
                // the user has turned off; checking keeps whatever is already typed.
                TbNewMaterialName.Text = "";
                TbNewMaterialShorthand.Text = "";
            }
            FreshFileName(null, null);
        }


        /// <summary>
        /// 用户自定义输入无效的字符进行判断
        /// </summary>
        /// <param name="sender">输入框</param>
        /// <param name="e">事件对象</param>
        private void TbUserDefine_LostFocus(object sender, RoutedEventArgs e)
        {
            // Only the forbidden symbol set is checked here; letter and digit filtering already
            // happens while typing and pasting.
            if (TechnicLibraryManager.IsContainInvalidSymbols(TbUserDefine.Text.Trim(), TechnicLibraryManager.InValidSymbols))
            {
                Input.Lua_ShowOK(Localizer.LS("UI.InputInvalidSymbols", "输入了无效字符(\\,/,:,*,?,\",<,>,|),请重新输入！"), "NcStudio", Localizer.LS("UI.Sure", "确定"), "Warning");
                TbUserDefine.Text = string.Empty;
                return;
            }
            FreshFileName(null, null);
        }

        /// <summary>
        /// 厚度和激光功率输入值判断
        /// </summary>
        /// <param name="sender">输入框</param>
        /// <param name="e">事件对象</param>
        private void NumberLostFocus(object sender, RoutedEventArgs e)
        {
            // Shared by the thickness and power boxes and told apart by the control's Name; any
            // name other than TbMaterialThickness is treated as power.
            var tb = sender as NumericTextBox;
            string name = tb.Name;
            // An empty box is refilled from the last accepted value for that field.
            if (tb.Text.Trim() == "")
            {
                string sParam = name == "TbMaterialThickness" ? Localizer.LS("UI.MaterialThicknessValue", "材料厚度值") : Localizer.LS("UI.LaserPoweralue", "激光功率值");
                Input.Lua_ShowOK(Localizer.LS("UI.EmptyInput", string.Format("{0}输入值不能为空！", sParam)), "NcStudio", Localizer.LS("UI.Sure", "确定"), "Warning");
                if (name == "TbMaterialThickness")
                {
                    tb.Text = materialThickness;
                }
                else
                {
                    tb.Text = laserPower;
                }
                return;
            }
            double temp = 0;
            double.TryParse(tb.Text.Trim(), out temp);
            // Text that does not parse stays 0, so it is rejected together with zero and negative
            // numbers.
            if (temp <= 0)
            {
                Input.Lua_ShowOK(Localizer.LS("UI.InputWrongNumber", "只能输入大于0的数！"), "NcStudio", Localizer.LS("UI.Sure", "确定"), "Warning");
                if (name == "TbMaterialThickness")
                {
                    tb.Text = materialThickness;
                }
                else
                {
                    tb.Text = laserPower;
                }
                return;
            }
            // Thickness is kept exactly as typed, such as "2.50". Power is normalized through
            // double and shown again that way, so "0500" becomes "500".
            if (name == "TbMaterialThickness")
            {
                materialThickness = tb.Text.Trim();
            }
            else
            {
                laserPower = temp.ToString();
                tb.Text = temp.ToString();
            }
            FreshFileName(null, null);
        }
        #endregion

        /// <summary>
        /// 加载成功后，更新控件信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Regenerates the name once layout has finished, in case the call made during
            // initialization returned early.
            FreshFileName(null, null);
        }
    }
}
