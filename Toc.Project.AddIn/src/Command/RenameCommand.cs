/*
 * Renames either a single file inside a custom or function TOC, or a whole custom TOC folder, and
 * keeps the TOC definition files in step. For a file, ShowRenameTocFileDialog renames it on disk,
 * rewrites references to it in the folder's .toc file and renames the TocFile object. For a
 * folder, ShowRenameTocDialog renames the companion .plc/.mod/.target/.ncprog files, patches and
 * renames the .toc file, renames the folder and patches tocs.lua. Both dialogs validate names
 * through predicates, and both paths finish by refreshing the solution. Every text rewrite reads
 * and writes whole files with the system default encoding.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using NcConfig;
using NcConfig.Controls.Tree;
using NcConfig.ConfigHelper.Toc;
using Toc.Project.AddIn.UserControls;
using NcConfig.ConfigHelper;
using ICSharpCode.SharpDevelop;
using System.IO;
using ICSharpCode.Core;


namespace Toc.Project.AddIn.Command
{
    /// <summary>
    /// 修改名称命令
    /// </summary>
    public class RenameCommand : ICommand
    {
        /// <summary>
        /// 判断该菜单项是否显示
        /// </summary>
        /// <param name="parameter">节点</param>
        /// <returns>true：显示，false：禁用</returns>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// 修改名称
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            var item = parameter as TreeItem;
            if (item != null)
            {
                var file = item.DataObject as TocFile;

                if (file != null)
                {
                    // Files are renamed only in CustomToc or FunctionToc folders. A file in any
                    // other TOC falls through to the folder check below, where the TocDirectory
                    // cast is null, so nothing happens.
                    if (file.TocDirectory.TocType == TocType.CustomToc || file.TocDirectory.TocType == TocType.FunctionToc)
                    {
                        ShowRenameTocFileDialog(file);
                        
                        //编辑名称
                        var bd_header_editor = item.FindName("Bd_Header_Editor") as Border;
                        // After the dialog returns, whatever its result, the node's named template
                        // parts are switched into edit mode: the header editor border is shown and
                        // its text box is made writable. Parts that FindName cannot find are
                        // skipped.
                        if (bd_header_editor != null)
                        {
                            bd_header_editor.Visibility = Visibility.Visible;
                            var headerEditor = bd_header_editor.FindName("Header_Editor") as TextBox;
                            if (headerEditor != null)
                            {
                                headerEditor.IsReadOnly = false;
                            }
                        }

                        //隐藏信息区域
                        var bd = item.FindName("Bd") as Border;
                        // The normal display border is collapsed so only the editor area shows.
                        if (bd != null)
                        {
                            bd.Visibility = Visibility.Collapsed;

                        }
                        // Returning here keeps a file node from reaching the folder branch below.
                        return;
                    }
                }

                var directory = item.DataObject as TocDirectory;
                // Only CustomToc folders can be renamed; other folder types are left as they are.
                if (directory != null && directory.TocType == TocType.CustomToc)
                {
                    ShowRenameTocDialog(directory);
                }
            }
        }

        /// <summary>
        /// 显示修改名称对话框
        /// </summary>
        private void ShowRenameTocDialog(TocDirectory directory)
        {
            // Old and new names both start as the current TOC name, so the dialog opens with the
            // existing name filled in.
            var renameDialog = new RenameTocDialog(null)
            {
                Owner = SD.Workbench.MainWindow,
                OldSymbolName = directory.TocName,
                NewSymbolName = directory.TocName,
            };

            // Installed as a predicate so the dialog can reject a candidate name through
            // CheckTocName.
            renameDialog.SymbolNameValidationPredicate = name =>
            {
                return CheckTocName(name, renameDialog);
            };

            // ShowDialog returns a nullable bool; only an explicit false leaves the method here.
            if (renameDialog.ShowDialog() == false)
            {
                return;
            }

            //文件夹中文件重命名
            string newName = renameDialog.NewSymbolName;
            string oldName = directory.TocName;

            // CheckTocNameExists returns true when the name is free. A false result therefore
            // means TocService.TocsDictionary already has this key.
            if (!CheckTocNameExists(newName))
            {
                MessageBox.Show(ResourceService.GetString("NcConfig.Toc.RenameToc.TocExist"));
                return;
            }

            //文件夹中文件修改名称，plc，mod，target，ncprog
            //执行文件重命名
            string[] alsoFiles = new string[] { ".plc", ".mod", ".target", ".ncprog" };
            // Companion files share the TOC name. For example, renaming Foo to Bar in folder D
            // moves D\Foo.plc to D\Bar.plc. Extensions with no existing file are skipped.
            foreach (var ext in alsoFiles)
            {
                string oldFile = Path.Combine(directory.Path, oldName + ext);
                string newFile = Path.Combine(directory.Path, newName + ext);

                if (System.IO.File.Exists(oldFile))
                {
                    // A failed rename shows a message and stops at once. Companion files renamed
                    // before it keep their new names.
                    if (!FileService.RenameFile(oldFile, newFile, false))
                    {
                        MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Toc.RenameToc.RenameFileFailed"), newName));
                        return;
                    }
                }
            }

            // The .toc path is read from the folder object and still points at the old name at
            // this point.
            string tocFilePath = directory.TocFileFullPath;
            if (!File.Exists(tocFilePath))
            {
                System.Windows.MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Toc.RenameToc.UpdateTocFileFailed"), directory.TocName));
            }
            else
            {
                // RenameFileInToc returns true only if a quoted old name was found. Only then is
                // the .toc file renamed to newName.toc; otherwise a failure message is shown and
                // the .toc keeps its old name.
                if (!RenameFileInToc(tocFilePath, oldName, newName))
                {
                    System.Windows.MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Toc.RenameToc.UpdateTocFileFailed"), directory.TocName));
                }
                else
                {
                    //修改toc名称
                    string newTocFileFullPath = Path.Combine(directory.Path, newName + ".toc");
                    FileService.RenameFile(tocFilePath, newTocFileFullPath, false);
                }
            }
            // 更改文件夹名称
            string newPath = Path.Combine(directory.DirectoryInfo.Parent.FullName, newName);
            // The folder is renamed last, inside its parent directory, because every path used
            // above is built from the old folder path.
            if (!FileService.RenameFile(directory.Path, newPath, true))
            {
                System.Windows.MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Toc.RenameToc.RenameFileFailed"), newName));
                return;
            }

            // tocs.lua is patched only after the folder rename has succeeded. The solution refresh
            // then reloads the tree with the new names.
            string tocsLuaFile = TocService.OEMLuaFile;
            //修改 tocs.lua 文件中内容
            RenameFileInTocsLua(tocsLuaFile, oldName, newName);
            //重新刷新界面（NcConfig）
            SD.GetService<ISolutionService>().RefreshSolution();
        }

        /// <summary>
        /// 检查修改之后的名称是否已经存在
        /// </summary>
        /// <param name="name">修改后的名称</param>
        /// <returns>true：不存在，false：存在</returns>
        private bool CheckTocNameExists(string name)
        {
            // Returns true when TocService.Instance.TocsDictionary has no key equal to the name;
            // how keys compare depends on that dictionary's comparer.
            return !TocService.Instance.TocsDictionary.ContainsKey(name);
        }

        /// <summary>
        /// 修改指定 toc 文件中文件引用名称
        /// </summary>
        /// <param name="tocFilePath">toc 文件路径</param>
        /// <param name="oldFile">原来的名称</param>
        /// <param name="newFile">修改后的名称</param>
        private bool RenameFileInToc(string tocFilePath, string oldFile, string newFile)
        {
            // Reads every line, rewrites three kinds of reference to the old name line by line,
            // and writes the file back even when nothing changed.
            string[] alllines = System.IO.File.ReadAllLines(tocFilePath, System.Text.Encoding.Default);
            // A quoted prefix such as "Foo matches string literals that start with the TOC name.
            // Only matches of this kind set the return value.
            string oldLuaFile = "\"" + oldFile;
            string newLuaFile = "\"" + newFile;
            // Dotted class paths such as Tocs.Foo become Tocs.Bar. Because this is a plain
            // Replace, longer paths such as Tocs.Foo.Sub change too.
            string oldClassPath = "Tocs." + oldFile;
            string newClassPath = "Tocs." + newFile;
            bool isReName = false;
            for (int i = 0; i < alllines.Length; i++)
            {
                if (alllines[i].Contains(oldLuaFile))
                {
                    alllines[i] = alllines[i].Replace(oldLuaFile, newLuaFile);
                    isReName = true;
                }

                //修改引用文件
                string[] files = new string[]{".plc", ".mod", ".target", ".ncprog"};
                foreach(string file in files)
                {
                    // A companion file reference must be a slash, the name, the extension and a
                    // closing quote; for example, /Foo.plc" becomes /Bar.plc".
                    string oldMachLuaFile = "/" + oldFile + file + "\"";
                    string newMachLuaFile = "/" + newFile + file + "\"";
                    alllines[i] = alllines[i].Replace(oldMachLuaFile, newMachLuaFile);
                }
                //修改引用文件(luaClass)
                if (alllines[i].Contains(oldClassPath))
                {
                    alllines[i] = alllines[i].Replace(oldClassPath, newClassPath);
                }

            }
            System.IO.File.WriteAllLines(tocFilePath, alllines, System.Text.Encoding.Default);
            return isReName;
        }


        /// <summary>
        /// 名称检查
        /// </summary>
        /// <param name="fileName">名称</param>
        /// <param name="dialog">重命名窗体</param>
        /// <returns>true：名称有效，false：无效</returns>
        private static bool CheckTocName(string fileName, UserControls.RenameTocDialog dialog)
        {
            bool isValid = true;
            string tipInfo = "";

            // When TocService.CheckTocName rejects a name, it fills tipInfo with the reason, and
            // that text is copied into the dialog's ErrorTips.
            if (!TocService.Instance.CheckTocName(fileName, out tipInfo))
            {
                dialog.ErrorTips = tipInfo;
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// 修改tocs.lua文件中指定文件名
        /// </summary>
        /// <param name="tocsLuaPath">tocs.lua文件路径</param>
        /// <param name="oldFile">原来的文件名</param>
        /// <param name="newFile">修改后的文件名</param>
        private bool RenameFileInTocsLua(string tocsLuaPath, string oldFile, string newFile)
        {
            // Makes two passes over tocs.lua. The first replaces exact quoted names such as "Foo".
            // The second replaces quoted names with a trailing slash such as "Foo/". A match in
            // either pass sets the return value, and the file is always written back.
            string[] alllines = System.IO.File.ReadAllLines(tocsLuaPath, System.Text.Encoding.Default);
            string oldFileName = "\"" + oldFile + "\"";
            string newFileName = "\"" + newFile + "\"";
            bool isReName = false;
            for (int i = 0; i < alllines.Length; i++)
            {
                if (alllines[i].Contains(oldFileName))
                {
                    alllines[i] = alllines[i].Replace(oldFileName, newFileName);
                    isReName = true;
                }
            }

            oldFileName = "\"" + oldFile + "/\"";
            newFileName = "\"" + newFile + "/\"";
            for (int i = 0; i < alllines.Length; i++)
            {
                if (alllines[i].Contains(oldFileName))
                {
                    alllines[i] = alllines[i].Replace(oldFileName, newFileName);
                    isReName = true;
                }
            }

            System.IO.File.WriteAllLines(tocsLuaPath, alllines, System.Text.Encoding.Default);
            return isReName;
        }

        /// <summary>
        /// 显示修改文件名称窗体
        /// </summary>
        /// <param name="file">文件</param>
        private void ShowRenameTocFileDialog(TocFile file)
        {
            //文件修改之前，先保存 toc 之路
           string filePath = file.TocDirectory.TocFileFullPath;
            // The dialog opens with the current file name, extension included, as both the old and
            // the new name. The .toc path was captured just above, before anything changes.
            var renameDialog = new RenameTocFileDialog(null)
            {
                Owner = SD.Workbench.MainWindow,
                OldSymbolName = file.Name,
                NewSymbolName = file.Name,
            };

            // The file is passed to the validator so it can check for name clashes in that file's
            // own TOC folder.
            renameDialog.SymbolNameValidationPredicate = name =>
            {
                return CheckTocFileName(file, name, renameDialog);
            };

            // A .toc file can't be renamed. This check runs before the dialog is shown, so the
            // user sees only the message.
            if (TocService.IsFileType(file.Name, ".toc"))
            {
                MessageBox.Show(ResourceService.GetString("NcConfig.Toc.RenameToc.TocFileCantRename"));
                return;
            }

            // Any result other than true, including null, cancels with no change on disk.
            if (renameDialog.ShowDialog() != true)
            {
                return;
            }

            string newName = renameDialog.NewSymbolName;


            // The new path joins file.Path with the full name the user typed, extension included.
            string newPath = Path.Combine(file.Path, newName);
            if (!FileService.RenameFile(file.FullName, newPath, false))
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Toc.RenameToc.RenameFileFailed"), file.Name));
                return;
            }

            //如果不为 toc 文件类型，修改其引用名称
            string oldName = file.Name;
            // References are rewritten in the .toc captured at the start, with the old full file
            // name replaced by the new one.
            RenameFileInTocForReNameFile(filePath, oldName, newName);

            // The in-memory TocFile is renamed only after the disk rename and the .toc update. The
            // refresh then reloads the tree.
            file.Rename(newName);
            //重新刷新界面（NcConfig）
            SD.GetService<ISolutionService>().RefreshSolution();
        }

        /// <summary>
        /// 前名称检查
        /// </summary>
        /// <param name="file">文件</param>
        /// <param name="name">文件名</param>
        /// <param name="dialog">重命名窗体</param>
        /// <returns>true：名称有效，false：无效</returns>
        private bool CheckTocFileName(TocFile file, string name, UserControls.RenameTocFileDialog dialog)
        {
            bool isValid = true;

            // The name is split so that only the base part goes through TocService.CheckFileName.
            // For example, Axis1.plc checks Axis1 and then tests for Axis1.plc in the folder.
            string fName = Path.GetFileNameWithoutExtension(name);
            string extension = Path.GetExtension(name);

            isValid = TocService.Instance.CheckFileName(fName);

            if (isValid)
            {
                // Any existing file with the same name in the TOC folder is reported as a repeat.
                // That includes the file's own current name, so leaving the name unchanged is
                // rejected.
                if (File.Exists(Path.Combine(file.TocDirectory.Path, fName + extension)))
                {
                    dialog.ErrorTips = "NcConfig.Toc.RepeatTocOrFile";
                    isValid = false;
                }

            }
            else
            {
                dialog.ErrorTips = "NcConfig.Toc.InvalidName";
            }

            return isValid;
        }

        /// <summary>
        /// 修改指定 toc 文件中文件引用名称
        /// </summary>
        /// <param name="tocFilePath">toc 文件路径</param>
        /// <param name="oldFile">原来的文件名（包括扩展名）</param>
        /// <param name="newFile">修改后的文件名（包括扩展名）</param>
        private bool RenameFileInTocForReNameFile(string tocFilePath, string oldFile, string newFile)
        {
            string[] alllines = System.IO.File.ReadAllLines(tocFilePath, System.Text.Encoding.Default);
            // The old name is escaped and wrapped in word boundaries, and matching ignores case.
            // For example, Axis1.plc matches AXIS1.PLC but not Axis10.plc or MyAxis1.plc.
            var oldFileReg = new System.Text.RegularExpressions.Regex(@"\b" + System.Text.RegularExpressions.Regex.Escape(oldFile) + @"\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Dollar signs are doubled because Regex.Replace reads $ in a replacement as a group
            // reference; this way a name such as a$1.plc is written literally.
            string newFileName = newFile.Replace("$", "$$");
            bool isReName = false;
            for (int i = 0; i < alllines.Length; i++)
            {
                // Every match on a line is replaced, and the return value tells whether any line
                // matched.
                if (oldFileReg.IsMatch(alllines[i]))
                {
                    alllines[i] = oldFileReg.Replace(alllines[i], newFileName);
                    isReName = true;
                }
            }
            System.IO.File.WriteAllLines(tocFilePath, alllines, System.Text.Encoding.Default);
            return isReName;
        }
    }
}
