/*
 * Shows the entries of a chosen zip backup of technic files, checks each one against the
 * LayerTechnics folder of the technic library, and copies the checked ones into that folder.
 * Picking a zip fills dataList with one row per entry and stores the zip path in ImportFilePath;
 * the import button later reopens that same zip. CmbSolution picks how a name clash is handled,
 * both while listing and during import: index 0 renames, 1 overwrites, 2 skips. When an import run
 * ends, a bubbling ImportCompleted event tells ancestor elements.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Phoenix.UI.Interactions.Controls;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// ImportTechnicFiles.xaml
    /// </summary>
    public partial class ImportTechnicFiles : UserControl
    {
        /// <summary>
        /// Bubbling routed event raised at the end of every import click, even when entries were
        /// skipped or failed, so ancestors can react.
        /// </summary>
        public static readonly RoutedEvent ImportCompletedEvent = EventManager.RegisterRoutedEvent(nameof(ImportCompleted), RoutingStrategy.Bubble, typeof(EventHandler<RoutedEventArgs>), typeof(ImportTechnicFiles));

        public event RoutedEventHandler ImportCompleted
        {
            add { AddHandler(ImportCompletedEvent, value); }
            remove { RemoveHandler(ImportCompletedEvent, value); }
        }

        protected void OnImportCompletedEvent()
        {
            var arg = new RoutedEventArgs(ImportCompletedEvent, this);
            RaiseEvent(arg);
        }

        /// <summary>
        /// Built by plain string concatenation, so the configured library directory must already
        /// end with a path separator. Each read creates the folder if it is missing, so later
        /// File.Exists and ExtractToFile calls have a folder to work in.
        /// </summary>
        public string TechnicLibraryPath
        {
            get
            {
                string path = Framework.Phoenix.G.Setting.TechnicLibraryDir + @"LayerTechnics\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }
        /// <summary>
        /// Bound once as the list view's source in OnInitialized. Later loads clear and refill this
        /// same instance and never replace it, so the binding keeps working.
        /// </summary>
        ObservableCollection<ImportTechnicInfo> dataList = new ObservableCollection<ImportTechnicInfo>();

        public ImportTechnicFiles()
        {
            InitializeComponent();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            ImportFileListView.ItemsSource = dataList;
        }

        private void BtnExit_Click(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).Close();
        }

        /// <summary>
        /// Copies the header checkbox state into every row.
        /// </summary>
        private void ChkAll_Click(object sender, RoutedEventArgs e)
        {
            var chkAll = sender as CheckBox;
            for (int index = 0; index < dataList.Count; index++)
            {
                dataList[index].IsChecked = chkAll.IsChecked.Value;
            }
        }

        /// <summary>
        /// Unchecking any row also unchecks the header box (this.chkAll, the field from the XAML,
        /// not the local of the same name). Checking a row never re-checks the header.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            var chkAll = sender as CheckBox;
            if (chkAll.IsChecked == false)
            {
                this.chkAll.IsChecked = chkAll.IsChecked;
            }
        }

        public string ImportFilePath { get; set; }

        private void BtnSelectPath_Click(object sender, RoutedEventArgs e)
        {
            string initFoler = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            string selectedPath = ChooseImportFile(Localizer.LS("Technic.ImportBackupTechnics", "导入工艺"), initFoler);
            if (selectedPath == null)
            {
                return;
            }

            // If an entry is not .ltp, the method returns before dataList and ImportFilePath are
            // updated, so rows from the previously loaded zip stay in the view.
            this.TbFilePath.Text = selectedPath;
            ObservableCollection<ImportTechnicInfo> list = new ObservableCollection<ImportTechnicInfo>();
            try
            {
                using (ZipArchive archive = ZipFile.Open(selectedPath, ZipArchiveMode.Read))
                {
                    for (int i = 0; i < archive.Entries.Count; i++)
                    {
                        // Rows are matched by entry Name, not by full path. OrderID numbers the
                        // rows from 1 in archive order.
                        ImportTechnicInfo item = new ImportTechnicInfo();
                        item.OrderID = i + 1;
                        item.TechnicFileName = archive.Entries[i].Name;
                        var fileInfo = new FileInfo(item.TechnicFileName);
                        if (fileInfo.Extension != ".ltp")
                        {
                            TbFilePath.Text = string.Empty;
                            Interactions.Controls.Input.Lua_ShowOK(Localizer.LS("UI.IllegalImportFile","选择文件不是工艺备份文件，请重新选择！"), Localizer.LS("UI.Tips", "提示"), Localizer.LS("UI.Confirm", "确定"), "Warning");
                            return;
                        }
                        bool nameConflictFlag = CheckNameConflict(archive.Entries[i].Name);
                        int selectedIndex = CmbSolution.SelectedIndex;
                        // A clashing row keeps NewTechnicFileName unset unless the rename option
                        // is selected. Its ParseResult is not the success text, and
                        // BtnImport_Click uses that to tell clash rows apart.
                        if (nameConflictFlag)
                        {
                            item.ParseResult = Localizer.LS("ImportTechnicFiles.NameConflict","工艺名称冲突");
                            if (selectedIndex == 0)
                            {
                                string fileName = archive.Entries[i].Name;
                                string newFileName = string.Empty;
                                // Passes the rows built so far, so two clashing entries in one zip
                                // do not get the same new name.
                                newFileName = GetNewTechnicFileName(fileName, list);
                                item.NewTechnicFileName = newFileName;
                            }
                        }
                        else
                        {
                            item.NewTechnicFileName = archive.Entries[i].Name;
                            item.ParseResult = Localizer.LS("ImportTechnicFiles.Success", "成功");
                        }
                        item.ImportResult = Localizer.LS("ImportTechnicFiles.ImportState","未导入");
                        list.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Import Technics File error:{ex.Message}", "TechnicLibraryManager");
            }

            this.ImportFilePath = selectedPath;
            dataList.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                dataList.Add(list[i]);
            }
            chkAll.IsChecked = false;
        }


        /// <summary>
        /// Adds or increments a numeric suffix after the last underscore. For example "cut.ltp"
        /// becomes "cut_1.ltp", and "cut_1.ltp" becomes "cut_2.ltp". A non-numeric suffix parses as
        /// 0, so "my_plan.ltp" becomes "my_1.ltp". The result always ends in ".ltp".
        /// </summary>
        private string UpdateTechnicFileName(string name)
        {
            string nameWithoutExtension = name.Substring(0, name.LastIndexOf("."));
            string dataEntryPathWithoutExtension = string.Empty;
            if (!name.Contains("_"))
            {
                dataEntryPathWithoutExtension = nameWithoutExtension + "_1";
            }

            else
            {
                var blankCharIndex = nameWithoutExtension.LastIndexOf("_");
                //取下划线后的数字序号
                var numString = nameWithoutExtension.Substring(blankCharIndex + 1);
                int num = 0;
                int.TryParse(numString, out num);
                num++;
                dataEntryPathWithoutExtension = nameWithoutExtension.Substring(0, blankCharIndex + 1) + num;
            }

            return dataEntryPathWithoutExtension + ".ltp";
        }

        /// <summary>
        /// With a null list, the method only steps the name until no file of that name exists in
        /// the library. With a list, flag starts true, so the name is always stepped at least once.
        /// The loop then goes on while the file exists or any row already has that
        /// NewTechnicFileName.
        /// </summary>
        private string GetNewTechnicFileName(string fileName, ObservableCollection<ImportTechnicInfo> list)
        {
            string newFileName = string.Empty;
            string newPath = this.TechnicLibraryPath + fileName;

            if (list == null)
            {
                while (File.Exists(newPath))
                {
                    fileName = UpdateTechnicFileName(fileName);
                    newPath = this.TechnicLibraryPath + fileName;
                }
                newFileName = fileName;
                return newFileName;
            }

            bool flag = true;
            while (File.Exists(newPath) || flag)
            {
                fileName = UpdateTechnicFileName(fileName);
                newPath = this.TechnicLibraryPath + fileName;
                flag = list.Where(importTechnicInfo => importTechnicInfo.NewTechnicFileName == fileName).ToList().Count != 0;
            }
            newFileName = fileName;
            return newFileName;
        }

        /// <summary>
        /// A clash means a file of the same name already exists in the library's LayerTechnics
        /// folder. Rows in the list are not checked here.
        /// </summary>
        private bool CheckNameConflict(string fileName)
        {
            return File.Exists(this.TechnicLibraryPath + fileName);
        }

        private string ChooseImportFile(string title, string initFolder)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Title = title;
            openDialog.DefaultExt = ".zip";
            openDialog.Filter = "Zip File|*.zip";
            openDialog.InitialDirectory = initFolder;
            // Returns null when the dialog is cancelled, and the caller then leaves the current
            // list unchanged.
            if (openDialog.ShowDialog() != true)
            {
                return null;
            }

            return openDialog.FileName;
        }

        private void BtnImport_Click(object sender, RoutedEventArgs e)
        {
            // Two checks in order. First, at least one row must be checked. Second, among the
            // checked rows, at least one must still be in the localized "not imported" state. Rows
            // that were already imported are never extracted again.
            if (dataList.Where(technicFileInfo => technicFileInfo.IsChecked).ToList().Count == 0)
            {
                Interactions.Controls.Input.Lua_ShowOK(Localizer.LS("UI.NoSelectedImportFile","请选择需要导入文件！"), Localizer.LS("UI.Tips", "提示"), Localizer.LS("UI.Confirm", "确定"), "Information");
                return;
            }

            List<ImportTechnicInfo> importTechnicFileList = dataList.Where(technicFileInfo =>technicFileInfo.IsChecked && technicFileInfo.ImportResult == Localizer.LS("ImportTechnicFiles.ImportState","未导入")).ToList();
            if (importTechnicFileList.Count == 0)
            {
                Interactions.Controls.Input.Lua_ShowOK(Localizer.LS("UI.NoImportFile","选中文件已经导入工艺库，没有需要导入的工艺文件！"), Localizer.LS("UI.Tips", "提示"), Localizer.LS("UI.Confirm", "确定"), "Information");
                return;
            }

            try
            {
                using (ZipArchive archive = ZipFile.Open(this.ImportFilePath, ZipArchiveMode.Read))
                {
                    for (int i = 0; i < importTechnicFileList.Count; i++)
                    {
                        int index = 0;
                        string newPath = string.Empty;
                        // Looks up the entry again by name in the newly opened archive, because
                        // the rows keep only names, not entry objects.
                        index = GetEntryIndex(importTechnicFileList[i].TechnicFileName, archive);
                        // Any ParseResult other than the success text marks a row that clashed
                        // when the zip was listed.
                        if (importTechnicFileList[i].ParseResult != Localizer.LS("ImportTechnicFiles.Success", "成功"))
                        {
                            switch (CmbSolution.SelectedIndex)
                            {
                                case 0:
                                    string fileName = importTechnicFileList[i].NewTechnicFileName;
                                    string newFileName = string.Empty;
                                    // Starts from the name chosen at listing time and steps it
                                    // only while a file with that name exists now, so files added
                                    // after listing are not overwritten.
                                    newFileName = GetNewTechnicFileName(fileName, null);
                                    newPath = this.TechnicLibraryPath + newFileName;
                                    archive.Entries[index].ExtractToFile(newPath);
                                    break;
                                case 1:
                                    // Only the overwrite branch has its own try. Its failures are
                                    // logged and the loop moves on to the next row. A failure in
                                    // any other branch goes to the outer catch and stops the
                                    // remaining rows.
                                    try
                                    {
                                        newPath = this.TechnicLibraryPath + importTechnicFileList[i].TechnicFileName;
                                        File.Delete(newPath);
                                        archive.Entries[index].ExtractToFile(newPath);
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.Error($"Import Technic error:{ex.Message}", "ImportTechnicFiles");
                                    }
                                    break;
                                case 2:
                                    break;
                            }
                        }

                        else
                        {
                            newPath = this.TechnicLibraryPath + importTechnicFileList[i].TechnicFileName;
                            // ExtractToFile does not overwrite by default, so any existing file is
                            // deleted first.
                            File.Delete(newPath);
                            archive.Entries[index].ExtractToFile(newPath);
                        }

                        // This runs for every row that is reached, including those skipped under
                        // option 2, so they are also marked as completed.
                        importTechnicFileList[i].ImportResult = Localizer.LS("ImportTechnicFiles.Completed", "导入完成");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"ImportTechnicFile error,reason:{ex.Message}", "ImportTechnicFile");
            }

            // The completion dialog and the event run whether or not the outer catch was hit.
            Interactions.Controls.Input.Lua_ShowOK(Localizer.LS("UI.ImportCompleted","导入完成！"), Localizer.LS("UI.Tips", "提示"), Localizer.LS("UI.Confirm", "确定"), "Information");
            OnImportCompletedEvent();
        }

        /// <summary>
        /// Returns the index of the first entry whose Name matches. If nothing matches it returns
        /// 0, which points to the first entry.
        /// </summary>
        private int GetEntryIndex(string fileName, ZipArchive zipArchive)
        {
            int index = 0;
            for (int i = 0; i < zipArchive.Entries.Count; i++)
            {
                if (zipArchive.Entries[i].Name == fileName)
                {
                    index = i;
                    return index;
                }
            }
            return index;
        }

        /// <summary>
        /// Index 0 recomputes a rename for every row, not only rows that clash, because
        /// GetNewTechnicFileName always steps the name at least once. Rows are updated in place, so
        /// each row avoids the names already given to earlier rows. Any other choice resets each
        /// row to its original entry name.
        /// </summary>
        private void CmbSolution_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CmbSolution.SelectedIndex == 0)
            {
                for (int i = 0; i < this.dataList.Count; i++)
                {
                    string fileName = this.dataList[i].TechnicFileName;
                    string newFileName = GetNewTechnicFileName(fileName, this.dataList);
                    this.dataList[i].NewTechnicFileName = newFileName;
                }
            }

            else
            {
                for (int i = 0; i < this.dataList.Count; i++)
                {
                    this.dataList[i].NewTechnicFileName = this.dataList[i].TechnicFileName;
                }
            }
        }
    }
}
