/*
 * Maintains a material library of name and shorthand pairs, stored as a Lua table in a .dat file
 * under the technic library directory. On initialization the control loads that file into one
 * observable collection bound to the list view. If the file is missing, it writes an empty table
 * and, when the UI .ini exists, seeds the list from that file's Materials table and saves it. Add
 * and delete change only the in-memory collection. Nothing reaches disk until Confirm rebuilds the
 * whole Lua text, overwrites the file and closes the host window.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using LuaNet;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions.Controls;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// 材料库维护窗口的交互逻辑
    /// </summary>
    public partial class MaterialMaintain : UserControl
    {
        /// <summary>
        /// 材料信息文件的路径
        /// </summary>
        public string MaterialFilePath
        {
            get
            {
                //材料库文件路径为：工艺库目录 + Materials\Materials.dat
                string filePath = Bravevia.Phoenix.Framework.Phoenix.G.Setting.TechnicLibraryDir + "Materials\\Materials.dat";
                // Reading this property creates the Materials folder as a side effect, so every
                // later write through it has a directory to land in; the library directory setting
                // is joined without a separator, so it has to end with one.
                FileInfo configFileInfo = new FileInfo(filePath);
                DirectoryInfo directoryio = configFileInfo.Directory;
                if (!directoryio.Exists)
                {
                    directoryio.Create();
                }
                return filePath;
            }
        }

        /// <summary>
        /// 材料维护里界面显示的配置文件
        /// </summary>
        public string ConfigFilePath
        {
            get
            {
                //配置文件路径为：TocsDir + LayerTechnic\UI\MaterialMaintain.ini
                string filePath = Bravevia.Phoenix.Framework.Phoenix.G.Setting.TocsDir + "LayerTechnic\\UI\\MaterialMaintain.ini";
                // An empty string signals "no config"; UpdateSource compares against string.Empty
                // to decide whether to seed from it.
                if (File.Exists(filePath))
                {
                    return filePath;
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// ItemsSource is bound to this instance once, so the list is always cleared and refilled
        /// in place, never replaced, or the view would stop tracking it.
        /// </summary>
        private ObservableCollection<MaterialInfo> materialList = new ObservableCollection<MaterialInfo>();
        public MaterialMaintain()
        {
            this.InitializeComponent();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Loading happens before binding, and the first row is selected only when something
            // was loaded.
            UpdateSource();
            MaterialListView.ItemsSource = materialList;
            if (materialList.Count > 0)
            {
                MaterialListView.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 更新数数据源
        /// </summary>
        private void UpdateSource()
        {
            // Clearing first keeps a second call from duplicating entries.
            materialList.Clear();
            //材料名称和简写
            NLua lua = new NLua();
            if (!File.Exists(MaterialFilePath))
            {
                // The empty table is written before seeding, so the file exists and parses even
                // when the .ini is absent or seeding throws.
                string materialInfos = "Materials={\n}";
                try
                {
                    using (StreamWriter sw = new StreamWriter(new FileStream(MaterialFilePath, FileMode.OpenOrCreate), System.Text.Encoding.Default))
                    {
                        sw.WriteLine(materialInfos);
                    }

                    // Seeded entries are re-serialized by AssemblyStr, so the .dat gets keys
                    // 0..n-1 in sorted order rather than the .ini's own keys.
                    if (this.ConfigFilePath != string.Empty)
                    {
                        lua.DoFile(this.ConfigFilePath);
                        var materials = lua.GetTableItemsByPath("Materials");
                        ParseData(lua, materials);
                        //组合材料信息字符串
                        string tabStr = AssemblyStr(materialList);
                        //将材料库写到Materials.dat文件中
                        WriteMaterialInfoToFile(MaterialFilePath, tabStr);
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only logged; the list keeps whatever ParseData had added before
                    // the exception.
                    Log.Error(string.Format("MaterialMaintain UpdataSource Error:{0}", ex.Message), "MaterialMaintain");
                }
                return;
            }
            else//如果初始化时Material.dat中有材料库信息，那么直接在材料库维护界面显示
            {
                // An existing file is executed as Lua, so its content must be a valid chunk
                // assigning the Materials table.
                lua.DoFile(MaterialFilePath);

                var materials = lua.GetTableItemsByPath("Materials");
                ParseData(lua, materials);
            }
        }

        /// <summary>
        /// 解析材料信息
        /// </summary>
        /// <param name="nLua"></param>
        /// <param name="items"></param>
        private void ParseData(NLua nLua, Dictionary<object, object> items)
        {
            int orderID = 1;
            // Entries are sorted by their table key and numbered from 1 regardless of key value;
            // keys [0],[1],[2] written by AssemblyStr become OrderIDs 1, 2, 3, which keeps the
            // saved order on reload.
            foreach (var objectItem in items.OrderBy(objectItem => objectItem.Key))
            {
                MaterialInfo materialInfo = new MaterialInfo();
                materialInfo.OrderID = orderID;
                orderID++;
                var value = objectItem.Value;
                materialInfo.MaterialName = (nLua.FindTable(value, "Name")).ToString();
                materialInfo.MaterialShorthand = (nLua.FindTable(value, "Shorthand")).ToString();
                materialList.Add(materialInfo);
            }
        }

        /// <summary>
        /// 添加点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (TbShorthand.Text == "" || TbName.Text == "")
            {
                Input.Lua_ShowOK(Localizer.LS("UI.MaterialInfoEmpty", "请重新输入材料名称和材料简称！"), "NcStudio", Localizer.LS("UI.Sure", "确定"), "Error");
                return;
            }

            MaterialInfo materialInfo = new MaterialInfo();
            // The new number continues from the current count; existing rows are not renumbered
            // after deletions.
            materialInfo.OrderID = materialList.Count + 1;
            materialInfo.MaterialName = TbName.Text.Trim().ToString();
            materialInfo.MaterialShorthand = TbShorthand.Text.Trim().ToString();

            // Both fields are compared in lower case, and a match on either one blocks the add;
            // with "Steel"/"ST" in the list, "steel"/"X" or "Iron"/"st" is rejected.
            string lowerMaterialName = materialInfo.MaterialName.ToLower();
            string lowerMaterialShorthand = materialInfo.MaterialShorthand.ToLower();
            //由于考虑材料名称大小写问题，同时不区分大小写。
            if (materialList.Where(material => material.MaterialName.ToLower() == lowerMaterialName
            || material.MaterialShorthand.ToLower() == lowerMaterialShorthand).ToList().Count > 0)
            {
                Input.Lua_ShowOK(Localizer.LS("UI.RepeatedInfo", "输入和材料库中重复的材料名称或材料简写，请重新输入！"), "NcStudio", Localizer.LS("UI.Sure", "确定"), "Error");
                return;
            }
            // The boxes are cleared only after a successful add, so rejected input stays visible
            // for correction.
            materialList.Add(materialInfo);
            TbName.Text = "";
            TbShorthand.Text = "";
        }

        /// <summary>
        /// 删除点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            //如果选择了列表中的材料
            if (MaterialListView.SelectedIndex != -1)
            {
                // Removal is by the selected object's reference, affecting only the in-memory list
                // until Confirm.
                materialList.Remove(MaterialListView.SelectedItem as MaterialInfo);
            }
        }

        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            // The whole collection is written at once; on failure the window stays open with the
            // edits intact so the user can retry.
            string tabStr = AssemblyStr(materialList);
            if (!WriteMaterialInfoToFile(this.MaterialFilePath, tabStr))
            {
                Input.Lua_ShowOK(Localizer.LS("UI.MaterialSaveFailed", "材料库保存失败！"), "NcStudio", Localizer.LS("UI.Sure", "确定"), "Error");
                return;
            }
            // Null arguments are fine because the exit handler uses neither the sender nor the
            // event args.
            BtnExit_Click(null, null);
        }

        /// <summary>
        /// 将材料信息写到材料库维护文件中
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="tabStr"></param>
        public static bool WriteMaterialInfoToFile(string filePath, string tabStr)
        {
            try
            {
                // Truncating first matters because FileMode.OpenOrCreate does not truncate, and a
                // shorter new text would otherwise leave the tail of the old file behind.
                File.WriteAllText(filePath, string.Empty);
                using (StreamWriter sw = new StreamWriter(new FileStream(filePath, FileMode.OpenOrCreate), System.Text.Encoding.Default))
                {
                    sw.WriteLine(tabStr);
                }
                return true;
            }
            catch (Exception ex)
            {
                //材料信息写入文件Materials.dat失败
                Log.Error(string.Format("WriteMaterialInfoToFile Error:{0}", ex.Message), "MaterialMaintain");
                return false;
            }
        }

        /// <summary>
        /// 将材料列表组合成材料库文件的表格字符串，用于材料库维护窗体确认时写入文件，
        /// 再次打开时可以直接读取，进行显示。
        /// </summary>
        /// <returns></returns>
        public static string AssemblyStr(ObservableCollection<MaterialInfo> list)
        {
            // For one item "Steel"/"ST" the result is "Materials =
            // {\n\t[0]={\n\t\tName=[[Steel]],\n\t\tShorthand=[[ST]],\n\t},\n}"; list positions
            // become the zero-based keys ParseData sorts on.
            string material_cs_text = "Materials = {\n";

            for (int i = 0; i < list.Count; i++)
            {
                material_cs_text += "\t" + "[" + i + "]={\n";
                material_cs_text += "\t\t" + "Name=" + ToLuaString(list[i].MaterialName) + ",\n"
                                + "\t\t" + "Shorthand=" + ToLuaString(list[i].MaterialShorthand) + ",\n";
                material_cs_text += "\t" + "},\n";
            }
            material_cs_text += "}";
            return material_cs_text;
        }

        private static string ToLuaString(string s)
        {
            // A long bracket keeps the text as it is (no escapes, so multi-byte text in the file's
            // code page is safe); its level is raised until the text cannot close it early.
            string eq = string.Empty;
            // The extra "]" makes a trailing bracket in the text count as a possible early close;
            // for "a]]b", "]]" appears so one "=" is added, "]=]" does not, giving "[=[a]]b]=]".
            while ((s + "]").Contains("]" + eq + "]"))
                eq += "=";
            return "[" + eq + "[" + s + "]" + eq + "]";
        }

        /// <summary>
        /// 取消点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnExit_Click(object sender, RoutedEventArgs e)
        {
            // Shared by Cancel and a successful Confirm; cancelling simply drops unsaved in-memory
            // changes.
            Window window = Window.GetWindow(this);
            window.Close();
        }

        /// <summary>
        /// 新添加界面中材料名称和材料简写的失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tb_LostFocus(object sender, RoutedEventArgs e)
        {
            // One handler serves both text boxes; an offending box is emptied, so a following Add
            // sees empty text and asks for input again.
            TextBox tb = sender as TextBox;
            //材料名称和层名字是一样的道理，需要对材料名字进行筛选
            if (TechnicLibraryManager.IsContainInvalidSymbols(tb.Text.Trim(), TechnicLibraryManager.InValidSymbols))
            {
                Input.Lua_ShowOK(Localizer.LS("UI.InputInvalidSymbols", "输入了无效字符(\\,/,:,*,?,\",<,>,|),请重新输入！"), "NcStudio", Localizer.LS("UI.Sure", "确定"), "Warning");
                tb.Text = string.Empty;
                return;
            }
        }
    }
}
