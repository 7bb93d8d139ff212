/*
 * Deletes one file from a User or MyRecord TOC directory after the user confirms, and refuses any
 * .toc file. After the file is removed, it closes open editors showing that file, drops the file's
 * entry from the manifest block of the directory's TOC file, and removes the tree node. The steps
 * run in that order, so a failed delete shows a message and leaves the editors, the manifest and
 * the tree untouched. Any exception outside the guarded delete is logged to the build message
 * view, and the remaining steps are skipped.
 */
namespace Toc.Project.AddIn.Command
{
    using ICSharpCode.Core;
    using ICSharpCode.SharpDevelop;
    using ICSharpCode.SharpDevelop.Workbench;
    using NcConfig.ConfigHelper;
    using NcConfig.ConfigHelper.Toc;
    using NcConfig.Controls.Tree;
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// The command expects its parameter to be a TreeItem whose DataObject is a TocFile; any other
    /// parameter makes Execute do nothing.
    /// </summary>
    public class DeleteItemCommand:ICommand
    {
        /// <summary>
        /// The command is always enabled, and CanExecuteChanged is never raised, so bindings never
        /// query this again.
        /// </summary>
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
                    var dataObj = tItem.DataObject as TocFile;
                    if (dataObj != null)
                    {
                        // Files in directories of any other TocType are ignored without a message.
                        if (dataObj.TocDirectory.TocType == TocType.User || dataObj.TocDirectory.TocType == TocType.MyRecord)
                        {
                            var message = string.Format(ResourceService.GetString("NcConfig.Toc.DeleteTips"), dataObj.Name);

                            // The .toc check comes before the confirmation prompt, so a .toc file
                            // is refused without asking.
                            if (TocService.IsFileType(dataObj.FileInfo.Name, ".toc"))
                            {
                                MessageBox.Show(ResourceService.GetString("NcConfig.Toc.CanNotDeleteTocFileTips"));
                                return;
                            }

                            if (MessageBox.Show(message, "NcConfig", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                bool success = true;

                                #region 删除文件

                                // Any exception from File.Delete becomes success = false, so the
                                // user sees the failure message instead of a log entry.
                                try
                                {
                                    File.Delete(dataObj.FullName);
                                }
                                catch
                                {
                                    success = false;
                                }

                                if (!success)
                                {
                                    MessageBox.Show(ResourceService.GetString("NcConfig.Toc.Delete.Failed"));
                                    return;
                                }

                                #endregion

                                #region 关闭已打开的文件

                                // The collection is copied to an array first, so closing windows
                                // inside the loop does not change the sequence being walked.
                                IViewContent[] vcArray =
                                    SD.Workbench.ViewContentCollection.ToArray();
                                for (int vcInx = vcArray.Length - 1; vcInx >= 0; vcInx--)
                                {
                                    var viewContent = vcArray[vcInx];
                                    var files = viewContent.Files;

                                    for (int fileInx = files.Count - 1; fileInx >= 0; fileInx--)
                                    {
                                        var fileName = files[fileInx].FileName.ToString();
                                        var dirName = new FileInfo(fileName).Directory.Name;
                                        // The path is compared whole and case-insensitively, and
                                        // the loop breaks after closing because that view is gone
                                        // and its other files need no check.
                                        if (string.Compare(fileName, dataObj.FullName, true) == 0)
                                        {
                                            viewContent.WorkbenchWindow.CloseWindow(true);
                                            break;
                                        }
                                    }
                                }

                                #endregion

                                #region 移除Manifest

                                string tocFileFullPath = dataObj.TocDirectory.TocFileFullPath;
                                // The file is read with Encoding.Default and written back with the
                                // same encoding. Rejoining with Environment.NewLine means the
                                // original line endings and any trailing newline are not kept.
                                var tocLines = File.ReadAllLines(tocFileFullPath, Encoding.Default).ToList();

                                // For example, a TocName of "Foo" gives the header text
                                // "Tocs.Foo.Manifest", which may appear anywhere in a line, in any
                                // letter case.
                                string manifest = "Tocs." + dataObj.TocDirectory.TocName + ".Manifest";
                                bool inManifest = false;

                                // After the header line, the first line containing the file name
                                // as a whole name, compared case-insensitively, is removed, and at
                                // most one line goes. A line that trims to "}" ends the block, and
                                // the header line itself is never removed.
                                for (int index = 0; index < tocLines.Count; index++)
                                {
                                    var line = tocLines[index];
                                    if (inManifest)
                                    {
                                        if (string.Compare(line.Trim(), "}") == 0)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            if (ContainsWholeName(line, dataObj.Name))
                                            {
                                                tocLines.RemoveAt(index);
                                                break;
                                            }
                                        }

                                    }

                                    // This test comes after the entry test, so the flag takes
                                    // effect only from the following line.
                                    if (line.IndexOf(manifest, StringComparison.OrdinalIgnoreCase) >= 0)
                                    {
                                        inManifest = true;
                                    }
                                }

                                string content = string.Join(Environment.NewLine, tocLines.ToArray());

                                var memoryStream = new MemoryStream(Encoding.Default.GetBytes(content));
                                // The joined text is encoded into a memory stream and handed to
                                // AtomicFileService to replace the TOC file.
                                AtomicFileService.AtomicWriteEx(tocFileFullPath, memoryStream);

                                #endregion

                                // This runs only if nothing above threw; an exception while
                                // rewriting the manifest leaves the node in the tree even though
                                // the file is gone.
                                tItem.OwnerTree.DeleteNode(tItem);

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unexpected exceptions show no dialog, only a build-output line with the message
                // and stack trace.
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Searches case-insensitively for name and accepts an occurrence only if it is not
        /// bordered by name characters. For example, in the line "\"a.lua\"," the name "a.lua"
        /// matches because quotes are not name characters, but in "ba.lua" the leading 'b' rejects
        /// it.
        /// </summary>
        private static bool ContainsWholeName(string line, string name)
        {
            int start = 0;
            while (start <= line.Length && (start = line.IndexOf(name, start, StringComparison.OrdinalIgnoreCase)) >= 0)
            {
                int end = start + name.Length;
                bool before = start == 0 || !IsNameChar(line[start - 1]);
                bool after = end == line.Length || !IsNameChar(line[end]);
                if (before && after)
                {
                    return true;
                }
                // The search moves ahead by one character, so an occurrence that starts inside a
                // rejected one is still tried.
                start++;
            }
            return false;
        }

        /// <summary>
        /// Letters, digits, '.', '_' and '-' count as name characters, so "x.lua" is not found
        /// inside "x.lua.bak", since the '.' after it blocks the match.
        /// </summary>
        private static bool IsNameChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '.' || c == '_' || c == '-';
        }
    }
}
