/*
 * Lists the .ltp technic files in the configured library folder, lets the user filter them by
 * material, thickness and gas, and lets the user check rows to delete them or zip them.
 * UpdateSource runs each file through one Lua interpreter to fill the full list and rebuild the
 * three filter lists, each headed by "All". SelectionChanged then copies the matching entries into
 * the list shown in the view and renumbers them. The edit, confirm, import and material buttons
 * raise bubbling routed events and do no work of their own. Edit and confirm first store the
 * chosen file's path and name in dependency properties so the handlers can read them. Setting
 * UpdateSourceRandomNumber to a new value reloads from disk and keeps the selected row index.
 */
using LuaNet;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.IO.Compression;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// TechnicLibraryManager.xaml 的交互逻辑
    /// </summary>
    public partial class TechnicLibraryManager : UserControl
    {
        #region User Event
        /// <summary>
        /// Raised by Edit_Click only after SelectedFilePath and SelectedFileName have been set, so
        /// an ancestor handling the bubble can read them from this control.
        /// </summary>
        public static readonly RoutedEvent EditClickEvent = EventManager.RegisterRoutedEvent("EditClick", RoutingStrategy.Bubble, typeof(EventHandler<RoutedEventArgs>), typeof(TechnicLibraryManager));
        public event RoutedEventHandler EditEvent
        {
            add { AddHandler(EditClickEvent, value); }
            remove { RemoveHandler(EditClickEvent, value); }
        }
        /// <summary>
        /// Builds the args with this control as source and raises them synchronously, so every
        /// handler has run when the method returns; BtnConfirm_Click depends on this before it
        /// closes the window.
        /// </summary>
        protected void OnEditEvent()
        {
            RoutedEventArgs routedEventArgs = new RoutedEventArgs(EditClickEvent, this);
            RaiseEvent(routedEventArgs);
        }


        /// <summary>
        /// Raised by BtnManageMaterial_Click, which sets no properties first.
        /// </summary>
        public static readonly RoutedEvent MaterialMaintainClickEvent = EventManager.RegisterRoutedEvent("MaterialMaintainClickEvent", RoutingStrategy.Bubble, typeof(EventHandler<RoutedEventArgs>), typeof(TechnicLibraryManager));
        public event RoutedEventHandler MaterialMaintainEvent
        {
            add { AddHandler(MaterialMaintainClickEvent, value); }
            remove { RemoveHandler(MaterialMaintainClickEvent, value); }
        }
        protected void OnMaterialMaintainClick()
        {
            RoutedEventArgs routedEventArgs = new RoutedEventArgs(MaterialMaintainClickEvent, this);
            RaiseEvent(routedEventArgs);
        }


        public static readonly RoutedEvent ConfirmClickEvent = EventManager.RegisterRoutedEvent("ConfirmClickEvent", RoutingStrategy.Bubble, typeof(EventHandler<RoutedEventArgs>), typeof(TechnicLibraryManager));
        public event RoutedEventHandler ConfirmEvent
        {
            add { AddHandler(ConfirmClickEvent, value); }
            remove { RemoveHandler(ConfirmClickEvent, value); }
        }
        protected void OnConfirmClickEventClick()
        {
            RoutedEventArgs routedEventArgs = new RoutedEventArgs(ConfirmClickEvent, this);
            RaiseEvent(routedEventArgs);
        }


        /// <summary>
        /// Raised by BtnImport_Click; this control reads no file for the import itself.
        /// </summary>
        public static readonly RoutedEvent ImportClickEvent = EventManager.RegisterRoutedEvent("ImportClickEvent", RoutingStrategy.Bubble, typeof(EventHandler<RoutedEventArgs>), typeof(TechnicLibraryManager));
        public event RoutedEventHandler ImportEvent
        {
            add { AddHandler(ImportClickEvent, value); }
            remove { RemoveHandler(ImportClickEvent, value); }
        }
        protected void OnImportClickEventClick()
        {
            RoutedEventArgs routedEventArgs = new RoutedEventArgs(ImportClickEvent, this);
            RaiseEvent(routedEventArgs);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Builds a new array on every read; the nine characters are the ones Windows does not
        /// allow in file names.
        /// </summary>
        public static string[] InValidSymbols => new string[] { "\\", "/", ":", "*", "?", "\"", "<", ">", "|" };

        /// <summary>
        /// Returns true at the first symbol of InValidSymbols found anywhere in input, so "a/b"
        /// matches "/"; a null input throws from Contains.
        /// </summary>
        public static bool IsContainInvalidSymbols(string input, string[] inValidSymbols)
        {
            for (int i = 0; i < InValidSymbols.Length; i++)
            {
                if (input.Contains(InValidSymbols[i]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The subfolder name is appended to the setting with no separator added, and the folder is
        /// created on every read if it is missing, so callers always get a path that exists.
        /// </summary>
        public string TechnicLibraryPath
        {
            get
            {
                string path = Framework.Phoenix.G.Setting.TechnicLibraryDir + $"LayerTechnics\\";

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                return path;
            }
        }

        /// <summary>
        /// Every file loaded by UpdateSource, in directory order; SelectionChanged filters this
        /// list and never changes its membership.
        /// </summary>
        private ObservableCollection<TechnicFileInfo> list = new ObservableCollection<TechnicFileInfo>();
        /// <summary>
        /// The filtered subset bound to the list view; checkbox, delete and backup actions all work
        /// on this list only.
        /// </summary>
        private ObservableCollection<TechnicFileInfo> displayList = new ObservableCollection<TechnicFileInfo>();
        /// <summary>
        /// These three combo sources always start with "All" followed by the distinct values seen
        /// in the loaded files.
        /// </summary>
        private ObservableCollection<string> materialList = new ObservableCollection<string>();
        private ObservableCollection<string> materialThicknessList = new ObservableCollection<string>();
        private ObservableCollection<string> gasList = new ObservableCollection<string>();

        public TechnicLibraryManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// UpdateSource runs before the ItemsSource bindings, so the combos are filled before the
        /// view first shows them.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            UpdateSource();
            TechnicFileInfoListView.ItemsSource = displayList;
            CmbMaterial.ItemsSource = materialList;
            CmbMaterialThickness.ItemsSource = materialThicknessList;
            CmbGas.ItemsSource = gasList;
            // With no combo selection yet, each filter reads as "All", so every loaded file is
            // copied to the displayed list.
            SelectionChanged(null, null);

            if (list.Count > 0)
            {
                // Selects the first row so that Confirm has a target without a click.
                TechnicFileInfoListView.SelectedIndex = 0;
            }

            SetCtrlVisibility();
        }

        /// <summary>
        /// Reads the global technic setting to choose between the two layouts, hiding one stack
        /// panel and the first column and widening the third column when the setting is set.
        /// </summary>
        private void SetCtrlVisibility()
        {
            if (Framework.Phoenix.G.Technic.IsStartFromLayerSet)
            {
                column1.Visibility = Visibility.Hidden;
                stackPanel1.Visibility = Visibility.Hidden;
                stackPanel2.Visibility = Visibility.Visible;
                column3.Width = 415;
            }
            else
            {
                column1.Visibility = Visibility.Visible;
                stackPanel1.Visibility = Visibility.Visible;
                stackPanel2.Visibility = Visibility.Hidden;
                column3.Width = 390;
            }
        }

        /// <summary>
        /// Rebuilds the full list and filter values from disk, but not the displayed list; callers
        /// follow it with SelectionChanged.
        /// </summary>
        private void UpdateSource()
        {
            materialList.Clear();
            materialThicknessList.Clear();
            gasList.Clear();
            list.Clear();

            materialList.Add("All");
            materialThicknessList.Add("All");
            gasList.Add("All");

            List<FileInfo> allFilesInfo = new List<FileInfo>();
            allFilesInfo = GetAllFilesInDirectory(TechnicLibraryPath);

            // One interpreter is reused for all files; each DoFile runs the script, and
            // LayerParams is read right after it.
            NLua lua = new NLua();

            for (int i = 0; i < allFilesInfo.Count; i++)
            {
                TechnicFileInfo technicFileInfo = new TechnicFileInfo();
                // A provisional number; SelectionChanged overwrites it with the row's position in
                // the filtered view.
                technicFileInfo.OrderID = i + 1;
                technicFileInfo.FileName = allFilesInfo[i].Name;
                technicFileInfo.FilePath = allFilesInfo[i].FullName;

                lua.DoFile(allFilesInfo[i].FullName);

                try
                {
                    #region 获取参数
                    // Reads entry 7 of the LayerParams table; if the Remark key is missing, a
                    // KeyNotFoundException goes to the catch, and the fields after it stay unset.
                    string remarks = ((Dictionary<object, object>)lua.GetTableItemsByPath("LayerParams" + $"[{7}]"))["Remark"].ToString();
                    technicFileInfo.Remarks = remarks;
                    foreach (var item in (Dictionary<object, object>)lua.GetTableItemsByPath("LayerParams" + $"[{7}].TechnicRemarks"))
                    {
                        switch (item.Key.ToString())
                        {
                            case "Material":
                                string material = item.Value.ToString();
                                if (!materialList.Contains(material))
                                {
                                    materialList.Add(material);
                                }
                                technicFileInfo.Material = material;
                                break;
                            case "MaterialThickness":
                                string materialThickness = item.Value.ToString();
                                // The combo gets the normalised form, so "2" and "2.0" make one
                                // entry, "2", while the file keeps its raw text.
                                string thickness = NormalizeThickness(materialThickness);
                                if (!materialThicknessList.Contains(thickness))
                                {
                                    materialThicknessList.Add(thickness);
                                }
                                technicFileInfo.MaterialThickness = materialThickness;
                                break;
                            case "Gas":
                                string gass = item.Value.ToString();
                                if (!gasList.Contains(item.Value.ToString()))
                                {
                                    gasList.Add(item.Value.ToString());
                                }
                                technicFileInfo.Gas = gass;

                                break;
                            // These keys are recognised but not stored.
                            case "Power":
                                break;
                            case "Jet":
                                break;
                            case "JetDiameter":
                                break;
                            case "CutType":
                                break;
                            default:
                                break;
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    Log.Error($"UpdateSource error: {ex.Message}", nameof(TechnicLibraryManager));
                }

                // The file is listed even when reading its parameters failed, so it still appears
                // under the "All" filters and can be deleted or backed up.
                list.Add(technicFileInfo);
            }

            // Resets all filters to "All" and clears the select-all box, so after a reload every
            // file is shown again and nothing is checked.
            CmbMaterial.SelectedIndex = 0;
            CmbMaterialThickness.SelectedIndex = 0;
            CmbGas.SelectedIndex = 0;
            chkAll.IsChecked = false;
        }

        /// <summary>
        /// Searches only the top folder, not subfolders; by the usual Windows matching, a
        /// three-letter extension pattern also matches longer extensions that begin with it, such
        /// as .ltpx.
        /// </summary>
        private List<FileInfo> GetAllFilesInDirectory(string strDirectory)
        {
            List<FileInfo> files = new List<FileInfo>();
            DirectoryInfo d = new DirectoryInfo(strDirectory);

            FileInfo[] fil = d.GetFiles("*.ltp");
            if (fil.Length != 0)
            {
                files.AddRange(fil);
            }

            return files;
        }

        /// <summary>
        /// A missing file shows a message and returns; a failed delete is only logged, with no
        /// message to the user, and the caller reloads anyway.
        /// </summary>
        private void DeleteTechnicFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                //文件不存在!
                Interactions.Controls.Input.Lua_ShowOK(Localizer.LS("UI.FileNoExist", "文件不存在!"), Localizer.LS("UI.Tips", "提示"), Localizer.LS("UI.Confirm", "确定"), "Information");
                return;
            }

            try
            {
                File.Delete(filePath);
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("Delete TechnicFile Error:{0}", ex.Message), nameof(TechnicLibraryManager));
            }
        }

        /// <summary>
        /// 从程序内部的图层设置进入
        /// </summary>
        public bool IsStartFromLayerSet
        {
            // No metadata is given at registration, so the value defaults to false.
            get { return (bool)GetValue(IsStartFromLayerSetProperty); }
            set { SetValue(IsStartFromLayerSetProperty, value); }
        }
        private static readonly DependencyProperty IsStartFromLayerSetProperty = DependencyProperty.Register("IsStartFromLayerSet", typeof(bool), typeof(TechnicLibraryManager));


        /// <summary>
        /// 结果工艺文件的路径
        /// </summary>
        public string SelectedFilePath
        {
            // Written by Edit_Click and BtnConfirm_Click just before their events are raised;
            // handlers read it from this control.
            get { return GetValue(SelectedFilePathProperty).ToString(); }
            set { SetValue(SelectedFilePathProperty, value); }
        }
        private static readonly DependencyProperty SelectedFilePathProperty = DependencyProperty.Register("SelectedFilePath", typeof(string), typeof(TechnicLibraryManager));


        /// <summary>
        /// 选中的工艺文件名称
        /// </summary>
        public string SelectedFileName
        {
            get { return GetValue(SelectedFileNameProperty).ToString(); }
            set { SetValue(SelectedFileNameProperty, value); }
        }
        private static readonly DependencyProperty SelectedFileNameProperty = DependencyProperty.Register("SelectedFileName", typeof(string), typeof(TechnicLibraryManager));


        public int UpdateSourceRandomNumber
        {
            get { return (int)GetValue(UpdateSourceRandomNumberProperty); }
            set { SetValue(UpdateSourceRandomNumberProperty, value); }
        }

        /// <summary>
        /// The callback fires only when the value really changes, so setting 5 twice reloads once;
        /// callers pass a new number each time to force a reload.
        /// </summary>
        private static readonly DependencyProperty UpdateSourceRandomNumberProperty =
            DependencyProperty.Register("UpdateSourceRandomNumber", typeof(int), typeof(TechnicLibraryManager), new PropertyMetadata(0, PropertyChanged));

        /// <summary>
        /// Clearing and refiltering the lists drops the view's selection, so the index is saved
        /// before the reload and put back after it, by position rather than by file.
        /// </summary>
        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TechnicLibraryManager obj = d as TechnicLibraryManager;
            //记录选中索引
            int selectedIndex = obj.TechnicFileInfoListView.SelectedIndex;

            obj.UpdateSource();
            obj.SelectionChanged(null, null);

            obj.TechnicFileInfoListView.SelectedIndex = selectedIndex;
        }
        #endregion

        #region Event
        /// <summary>
        /// Only displayed rows are changed, so rows hidden by a filter keep their checked state.
        /// </summary>
        private void ChkAll_Click(object sender, RoutedEventArgs e)
        {
            CheckBox obj = sender as CheckBox;
            for (int i = 0; i < displayList.Count; i++)
            {
                displayList[i].IsChecked = obj.IsChecked.Value;
            }
        }

        /// <summary>
        /// Unchecking any row clears the select-all box; checking every row by hand does not set
        /// it.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox obj = sender as CheckBox;

            if (obj.IsChecked == false)
            {
                chkAll.IsChecked = obj.IsChecked;
            }
        }

        /// <summary>
        /// Also called directly with null arguments after each reload; a null combo selection
        /// counts as "All".
        /// </summary>
        private void SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string material = CmbMaterial.SelectedItem == null ? "All" : CmbMaterial.SelectedItem.ToString() == null ? "All" : CmbMaterial.SelectedItem.ToString();
            string materialThickness = CmbMaterialThickness.SelectedItem == null ? "All" : CmbMaterialThickness.SelectedItem.ToString() == null ? "All" : CmbMaterialThickness.SelectedItem.ToString();
            string gas = CmbGas.SelectedItem == null ? "All" : CmbGas.SelectedItem.ToString() == null ? "All" : CmbGas.SelectedItem.ToString();

            // A file passes only if all three filters match, e.g. Material "Steel", thickness
            // "All" and Gas "O2" keeps only steel files cut with O2.
            List<TechnicFileInfo> filterResult = list.Where(item =>
            {
                if ((material == "All" || item.Material == material))
                {
                    // Compares the normalised form against the combo text, as the thickness
                    // list is filled.
                    if ((materialThickness == "All" || NormalizeThickness(item.MaterialThickness) == materialThickness))
                    {
                        return gas == "All" || item.Gas == gas;
                    }
                }
                return false;
            }).ToList();

            displayList.Clear();
            for (int i = 0; i < filterResult.Count; i++)
            {
                // These objects are the same ones held in the full list, so OrderID always
                // reflects the row's place in the current filter.
                filterResult[i].OrderID = i + 1;
                displayList.Add(filterResult[i]);
            }
        }

        /// <summary>
        /// Parses as a double and formats it back, so "2.0" becomes "2" and "1.50" becomes "1.5";
        /// null or non-numeric text fails to parse and becomes "0". Parsing and formatting use the
        /// current culture.
        /// </summary>
        private static string NormalizeThickness(string text)
        {
            double thickness = 0;
            double.TryParse(text, out thickness);
            return thickness.ToString();
        }

        /// <summary>
        /// Reads the list view's own selection rather than the checked boxes.
        /// </summary>
        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            if (TechnicFileInfoListView.SelectedItem == null)
            {
                //当前没有选中可编辑的文件!
                Interactions.Controls.Input.Lua_ShowOK(Localizer.LS("UI.NoEditFile", "当前没有选中可编辑的文件!"), Localizer.LS("UI.Tips", "提示"), Localizer.LS("UI.Confirm", "确定"), "Information");
                return;
            }
            string filePath = (TechnicFileInfoListView.SelectedItem as TechnicFileInfo).FilePath;
            string fileName = (TechnicFileInfoListView.SelectedItem as TechnicFileInfo).FileName;

            SelectedFilePath = filePath;
            SelectedFileName = fileName;

            OnEditEvent();
        }

        /// <summary>
        /// Deletes the checked rows that are displayed, after a yes/no prompt; rows hidden by a
        /// filter are never deleted, even if checked.
        /// </summary>
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            List<TechnicFileInfo> selectedList = displayList.Where(technicFileInfo => technicFileInfo.IsChecked).ToList();
            if (selectedList.Count == 0)
            {
                //请选择需要删除的数据!
                Interactions.Controls.Input.Lua_ShowOK(Localizer.LS("UI.NoDeleteData", "请选择需要删除的数据!"), Localizer.LS("UI.Tips", "提示"), Localizer.LS("UI.Confirm", "确定"), "Information");
                return;
            }

            //是否删除勾选项？
            string ret = Interactions.Controls.Input.Lua_ShowOKCancel(Localizer.LS("UI.DeleteTechnicFile", "是否删除勾选项？"), "NcStudio", Localizer.LS("UI.Yes", "是"), Localizer.LS("UI.No", "否"), "Exclamation");

            // Any answer but "OK" from the prompt cancels, leaving all files in place.
            if (ret != "OK")
            {
                return;
            }

            for (int i = 0; i < selectedList.Count; i++)
            {
                DeleteTechnicFile(selectedList[i].FilePath);
            }

            // Reloads from disk, which resets the filters to "All", and then rebuilds the
            // displayed list.
            UpdateSource();
            SelectionChanged(null, null);
        }

        private void BtnManageMaterial_Click(object sender, RoutedEventArgs e)
        {
            OnMaterialMaintainClick();
        }

        /// <summary>
        /// Sets the result properties, raises ConfirmEvent so handlers can use them, and then
        /// closes the hosting window.
        /// </summary>
        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            if (TechnicFileInfoListView.SelectedIndex < 0)
            {
                //当前没有可导入的工艺文件!
                Interactions.Controls.Input.Lua_ShowOK(Localizer.LS("UI.NoImportTechnicFile", "当前没有可导入的工艺文件!"), Localizer.LS("UI.Tips", "提示"), Localizer.LS("UI.Confirm", "确定"), "Information");
                return;
            }
            var obj = TechnicFileInfoListView.SelectedItem as TechnicFileInfo;
            string filePath = obj.FilePath;
            string fileName = obj.FileName;

            SelectedFilePath = filePath;
            SelectedFileName = fileName;

            OnConfirmClickEventClick();

            BtnCancel_Click(null, null);
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).Close();
        }

        /// <summary>
        /// Zips the checked displayed files into one archive chosen by the user, named by file name
        /// only; names cannot clash, since all files come from one folder.
        /// </summary>
        private void BtnBackup_Click(object sender, RoutedEventArgs e)
        {
            List<string> files = new List<string>();
            List<TechnicFileInfo> selectedList = displayList.Where(technicFileInfo => technicFileInfo.IsChecked).ToList();

            if (selectedList.Count == 0)
            {
                //当前没有选中需备份文件!
                Interactions.Controls.Input.Lua_ShowOK(Localizer.LS("UI.NoBackupFile", "当前没有选中需备份文件!"), Localizer.LS("UI.Tips", "提示"), Localizer.LS("UI.Confirm", "确定"), "Information");
                return;
            }

            #region 备份选中工艺文件
            foreach (TechnicFileInfo item in selectedList)
            {
                files.Add(item.FilePath);
            }

            string desktopDir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            string saveFile = ChooseSaveFile(Localizer.LS("Technic.BackupTechnics", "工艺备份"), desktopDir);
            if (saveFile == null)
            {
                return;
            }

            // An existing target is removed first, because opening a zip in Create mode fails if
            // the file already exists; the save dialog has already asked the user about replacing
            // it.
            if (File.Exists(saveFile))
            {
                File.Delete(saveFile);
            }

            try
            {
                using (ZipArchive archive = ZipFile.Open(saveFile, ZipArchiveMode.Create))
                {
                    for (int i = 0; i < files.Count; i++)
                    {
                        archive.CreateEntryFromFile(files[i], Path.GetFileName(files[i]));
                    }
                }
            }
            catch (Exception ex)
            {
                // An error while writing the zip is logged and shown, and the completion message
                // is skipped.
                Log.Error(string.Format("Save Technics File error:{0}", ex.Message), nameof(TechnicLibraryManager));
                Interactions.Controls.Input.Lua_ShowOK(Localizer.LS("UI.BackupFailed", "备份失败！"), Localizer.LS("UI.Tips", "提示"), Localizer.LS("UI.Confirm", "确定"), "Exclamation");
                return;
            }

            #endregion

            //备份完成！
            Interactions.Controls.Input.Lua_ShowOK(Localizer.LS("UI.BackupCompleted", "备份完成！"), Localizer.LS("UI.Tips", "提示"), Localizer.LS("UI.Confirm", "确定"), "Information");
        }

        private void BtnImport_Click(object sender, RoutedEventArgs e)
        {
            OnImportClickEventClick();
        }
        #endregion

        #region SaveFile
        /// <summary>
        /// Opens in the given folder with a default name built from "TechnicsBackup_" and the
        /// current date in year-month-day form; returns null when the dialog is cancelled.
        /// </summary>
        private string ChooseSaveFile(string title, string initFolder)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = title;
            saveFileDialog.FileName = $@"TechnicsBackup_{DateTime.Now.ToString("yyyy-MM-dd")}.zip";
            saveFileDialog.DefaultExt = ".zip";
            saveFileDialog.Filter = $"Zip File|*.zip";
            saveFileDialog.InitialDirectory = initFolder;

            if (saveFileDialog.ShowDialog() == true)
            {
                return saveFileDialog.FileName;
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region Exit Event

        /// <summary>
        /// Does the same as BtnCancel_Click and closes the hosting window without setting any
        /// result.
        /// </summary>
        private void BtnExit_Click(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).Close();
        }
        #endregion
    }
}
