/*
 * Resets a TOC folder to its base version by moving the folder out of the way and letting
 * TocService rebuild the TOC list. The user must confirm and the base folder must exist. Each open
 * editor is then pointed at the default copy of its file or closed, and the folder is renamed to a
 * sibling ending in .delete. Next, tocs.lua is refreshed, the .delete folder is removed and the
 * solution is refreshed. A rename failure stops the restore with a message; any other exception is
 * logged and shown with its stack trace.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NcConfig;
using NcConfig.Controls.Tree;
using NcConfig.ConfigHelper.Toc;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using Bravevia.Phoenix.ExternalLibrary;




namespace Toc.Project.AddIn.Command
{
    /// <summary>
    /// 撤销命令
    /// </summary>
    public class RestoreCommand : ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            try
            { 
                var item = parameter as TreeItem;
                if (item != null)
                {
                    var directory = item.DataObject as TocDirectory;
                    if (directory != null)
                    {
                        var result = MessageBox.Show(ResourceService.GetString("NcConfig.Toc.UndoConfirmTips"), "NcConfig", MessageBoxButton.YesNo);
                        // A Yes answer and an existing base folder are both required. The else
                        // branch reports a missing base folder whatever the user answered.
                        if (result == MessageBoxResult.Yes && Directory.Exists(directory.BaseToc.Path))
                        {
                            string fullPath = directory.DirectoryInfo.FullName;
                            string destination = "";

                            // The view collection is copied to an array first because
                            // CheckViewContent may close windows while the loop runs.
                            var openedFiles = ICSharpCode.SharpDevelop.SD.Workbench.ViewContentCollection.ToArray();
                            for (int i = openedFiles.Length - 1; i >= 0; i--)
                            {
                                CheckViewContent(openedFiles[i]);
                            }

                            try
                            {
                                // The sibling name is the folder's full path, with separators
                                // trimmed from both ends, plus .delete. For example, C:\oem\Foo\
                                // becomes C:\oem\Foo.delete. An existing folder of that name is
                                // deleted first so the rename has a free target.
                                destination = fullPath.Trim(new char[] { '\\', '/' }) + ".delete";
                                if (Directory.Exists(destination))
                                {
                                    DeleteDirectory(destination);
                                }
                                // ShellFileOperation.Rename returns 0 on success. Any other value
                                // is turned into text by GetErrorString and the restore stops.
                                var err = ShellFileOperation.Rename(fullPath, destination);
                                if (err != 0)
                                {
                                    var message = ShellFileOperation.GetErrorString(err);
                                    MessageBox.Show(ResourceService.GetString("NcConfig.Toc.Restore.Failed") + message);
                                    return;
                                }
                            }
                            catch (Exception)
                            {
                                MessageBox.Show(ResourceService.GetString("NcConfig.Toc.Restore.Failed"));
                                return;
                            }


                            // tocs.lua is refreshed while the old folder sits under its .delete
                            // name, and only then is that folder removed.
                            TocService.Instance.RefreshTocsLuaFile();
                            DeleteDirectory(destination);

                            //重新刷新界面（NcConfig）
                            SD.GetService<ISolutionService>().RefreshSolution();
                            return;
                        }
                        else if (!Directory.Exists(directory.BaseToc.Path))
                        {
                            MessageBox.Show(ResourceService.GetString("NcConfig.Toc.Restore.Failed.NotTarget"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ResourceService.GetString("NcConfig.Toc.Restore.Failed") + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Walks a view's files from last to first. If TocService gives a default path that exists,
        /// the file is repointed there, reloaded and its tooltip updated, and the loop stops.
        /// Otherwise the whole window is closed and the loop moves on to the next file.
        /// </summary>
        private void CheckViewContent(IViewContent content)
        {
            var fileList = content.Files;
            for (int i = fileList.Count - 1; i >= 0; i--)
            {
                var f = fileList[i];
                string fileName = new FileInfo(f.FileName.ToString()).FullName;

                string defaultFilePath = TocService.Instance.GetFileDefaultPath(fileName);

                if (File.Exists(defaultFilePath))
                {
                    f.FileName = new FileName(defaultFilePath);
                    f.ReloadFromDisk();
                    var acontent = content as AbstractViewContent;
                    if (acontent != null) acontent.InfoTip = defaultFilePath;
                    break;
                }
                else
                    content.WorkbenchWindow.CloseWindow(true);
            }
        }

        /// <summary>
        /// Sets each file directly in the folder to normal attributes, which clears read-only, and
        /// deletes it. Then the folder is removed recursively; files in subfolders are left to
        /// Directory.Delete.
        /// </summary>
        private void DeleteDirectory(string path)
        {
            string[] dirs = Directory.GetFiles(path);
            foreach (string p in dirs)
            {
                File.SetAttributes(p, FileAttributes.Normal);
                File.Delete(p);
            }
            Directory.Delete(path, true);
        }


    }
}
