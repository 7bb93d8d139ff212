/*
 * Deletes a whole User TOC directory after confirmation, then closes open views of files inside
 * it, removes its tree node, and regenerates the tocs Lua file. If the directory delete fails, the
 * error is logged and shown, and the command stops. If closing views or removing the node fails, a
 * separate message is shown, but the Lua refresh still runs. Any other exception is only logged to
 * the build message view.
 */
namespace Toc.Project.AddIn.Command
{
    using ICSharpCode.Core;
    using ICSharpCode.SharpDevelop;
    using ICSharpCode.SharpDevelop.Workbench;
    using NcConfig.ConfigHelper.Toc;
    using NcConfig.Controls.Tree;
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Toc.Project.AddIn.ViewModel;

    public class DeleteTocCommand : ICommand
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
                var tItem = parameter as TreeItem;
                if (tItem != null)
                {
                    var dataObj = tItem.DataObject as TocDirectory;
                    // Only TocType.User qualifies here, not MyRecord. Because && short-circuits,
                    // the confirmation box appears only for such directories.
                    if (dataObj != null && dataObj.TocType == TocType.User &&
                        MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Toc.DeleteTips"), dataObj.TocName), "NcConfig",
                            MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        string dirFullPath = dataObj.DirectoryInfo.FullName;

                        bool success = true;

                        #region 删除文件夹

                        try
                        {
                            // The recursive delete removes all contents; if it fails, the user
                            // sees a message and nothing else runs.
                            Directory.Delete(dirFullPath, true);
                        }
                        catch (Exception ex)
                        {
                            success = false;
                            TaskService.BuildMessageViewCategory.AppendLine(ex.Message + "\r\n" + ex.StackTrace);
                        }

                        if (!success)
                        {
                            MessageBox.Show(ResourceService.GetString("NcConfig.Toc.DeleteToc.Failed"));
                            return;
                        }

                        #endregion


                        try
                        {
                            IViewContent[] vcArray =
                                SD.Workbench.ViewContentCollection.ToArray();
                            for (int vcInx = vcArray.Length - 1; vcInx >= 0; vcInx--)
                            {
                                var viewContent = vcArray[vcInx];
                                var files = viewContent.Files;

                                for (int fileInx = files.Count - 1; fileInx >= 0; fileInx--)
                                {
                                    // The file's full path is checked for lying under the deleted
                                    // folder, case-insensitively.
                                    var filePath = Path.GetFullPath(files[fileInx].FileName.ToString());
                                    // Either form, "C:\Tocs\Foo" or "C:\Tocs\Foo\", gives the
                                    // prefix "C:\Tocs\Foo\". That keeps "C:\Tocs\FooBar\x.lua"
                                    // from counting as inside.
                                    var dirPrefix = dirFullPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                                    if (filePath.StartsWith(dirPrefix, StringComparison.OrdinalIgnoreCase))
                                    {
                                        // A view is closed if any of its files lies under the
                                        // deleted folder.
                                        viewContent.WorkbenchWindow.CloseWindow(true);
                                    }
                                }
                            }

                            tItem.OwnerTree.DeleteNode(tItem);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ResourceService.GetString("NcConfig.Toc.DeleteToc.DoAfterFailed"));
                            TaskService.BuildMessageViewCategory.AppendLine(ex.Message + "\r\n" + ex.StackTrace);
                        }

                        // The refresh runs whether or not the close-and-remove step failed. On a
                        // false result, TocsLuaFileHasError chooses between the Lua-file-error
                        // message and the general update-failure message.
                        if (!TocService.Instance.RefreshTocsLuaFile())
                        {
                            if (ProjectTreeViewModel.Instance.TocsLuaFileHasError)
                            {
                                MessageBox.Show(ResourceService.GetString("NcConfig.Tocs.TocsLuaFileError"),
                                    "NcConfig");
                            }
                            else
                            {
                                MessageBox.Show(ResourceService.GetString("NcConfig.Tocs.UpdateTocsLuaFileFailed"),
                                    "NcConfig");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message + "\r\n" + ex.StackTrace);
            }
        }
    }
}
