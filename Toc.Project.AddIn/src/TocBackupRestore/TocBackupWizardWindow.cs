using System;
using System.IO;
using System.IO.Compression;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.Core;
using Toc.Project.AddIn.UserControls;

namespace NcConfig.TocBackupRestore
{
    /// <summary>Backs a toc package folder up into a .zip file the user picks.</summary>
    public class TocBackupWizardWindow : NameInputWindow
    {
        private readonly string source;

        public TocBackupWizardWindow(string sourcePath, string tocName)
            : base(ResourceService.GetString("NcConfig.Toc.Backup.Title"), ResourceService.GetString("NcConfig.Toc.Backup.File"))
        {
            source = sourcePath;
            NewSymbolName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), tocName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip");
            var browse = new Button { Content = "...", Width = 30, HorizontalAlignment = HorizontalAlignment.Right };
            browse.Click += (s, e) =>
            {
                var dialog = new Microsoft.Win32.SaveFileDialog { Filter = "Zip (*.zip)|*.zip", FileName = Path.GetFileName(NewSymbolName) };
                if (dialog.ShowDialog(this) == true) NewSymbolName = dialog.FileName;
            };
            ExtraPanel.Children.Add(browse);
        }

        protected override bool Apply(string name)
        {
            if (File.Exists(name)) File.Delete(name);
            ZipFile.CreateFromDirectory(source, name);
            return true;
        }
    }

    /// <summary>Restores a toc package folder from a backup .zip: its files replace the folder's.</summary>
    public class TocRestoreWizardWindow : NameInputWindow
    {
        private readonly string target;

        public TocRestoreWizardWindow(string targetPath, string tocName)
            : base(ResourceService.GetString("NcConfig.Toc.Restore.Title") + " " + tocName, ResourceService.GetString("NcConfig.Toc.Backup.File"))
        {
            target = targetPath;
            var browse = new Button { Content = "...", Width = 30, HorizontalAlignment = HorizontalAlignment.Right };
            browse.Click += (s, e) =>
            {
                var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "Zip (*.zip)|*.zip" };
                if (dialog.ShowDialog(this) == true) NewSymbolName = dialog.FileName;
            };
            ExtraPanel.Children.Add(browse);
            SymbolNameValidationPredicate = name => File.Exists(name);
        }

        protected override bool Apply(string name)
        {
            using (ZipArchive zip = ZipFile.OpenRead(name))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    string path = Path.GetFullPath(Path.Combine(target, entry.FullName));
                    if (!path.StartsWith(Path.GetFullPath(target), StringComparison.OrdinalIgnoreCase)) continue;
                    if (string.IsNullOrEmpty(entry.Name))
                    {
                        Directory.CreateDirectory(path);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    entry.ExtractToFile(path, true);
                }
            }
            return true;
        }
    }
}
