/*
 * Static helpers for the packaging steps: recursive deletion of a directory tree, recursive
 * copying with an exclusion list that honours DiagnosisPackViewModel.IsCancel and reports each
 * file through ProgressInfo, and two small XElement helpers. CopyDirectory and CopyFiles work
 * level by level: CopyFiles copies the files of one directory, and its result decides whether
 * CopyDirectory descends into the subdirectories.
 */
namespace NcConfig
{
    using ICSharpCode.Core;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using Installation;

    public class FileHelper
    {
		#region Common File Operater Method
		/// <summary>
		/// Deletes files depth first, resetting attributes to Normal so read-only files can be
		/// removed, then removes each directory once it is empty; a path that does not exist is
		/// ignored.
		/// </summary>
		internal static void ClearDirectory(string directory)
		{
			if (Directory.Exists(directory))
			{
				string[] fileNames = Directory.GetFiles(directory);
				foreach (var name in fileNames)
				{
					File.SetAttributes(name, FileAttributes.Normal);
					File.Delete(name);
				}
				string[] directories = Directory.GetDirectories(directory);
				foreach (var dir in directories)
				{
					// The recursive call deletes the subdirectory itself when it ends empty, which
					// lets the check below find this directory empty.
					ClearDirectory(dir);
				}
				//  删除空文件夹
				if (Directory.GetFiles(directory).Length == 0 && Directory.GetDirectories(directory).Length == 0)
				{
					Directory.Delete(directory, true);
				}
			}
		}

		/// <summary>
		///  递归拷贝文件及其子目录
		/// </summary>
		/// <param name="sourcepath">源地址</param>
		/// <param name="destpath">目标地址</param>
		/// <param name="debarPaths">该文件及子文件需排除的地址(完整目录名称)</param>
		internal static void CopyDirectory(string sourcepath, string destpath, List<string> debarPaths = null)
		{
            try
            {
                // Cancelling returns silently and keeps what was already copied. Exclusion is an
                // exact, case-insensitive match on the full path as passed in, tested before a
                // separator is appended, so "C:\Data\Logs" excludes "c:\data\logs" but not
                // "C:\Data\Logs\".
                if (DiagnosisPackViewModel.IsCancel)
                    return;
                //  检查目录名是否需排除
                if (debarPaths != null && debarPaths.Where(p => sourcepath.ToUpper().Equals(p.ToUpper())).ToList().Count > 0)
                    return;
                // Both paths get a trailing directory separator so that Substring(sourcepath.Length) below
                // yields a bare relative name. An empty string would throw here.
                if (sourcepath[sourcepath.Length - 1] != Path.DirectorySeparatorChar)
                    sourcepath = sourcepath + Path.DirectorySeparatorChar;
                if (destpath[destpath.Length - 1] != Path.DirectorySeparatorChar)
                    destpath = destpath + Path.DirectorySeparatorChar;
                if (Directory.Exists(sourcepath))
                {
                    if (!Directory.Exists(destpath))
                        Directory.CreateDirectory(destpath);
                    // Subdirectories are copied only when CopyFiles returns true, that is, when no
                    // cancel was seen while copying this level's files.
                    if (CopyFiles(sourcepath, destpath, debarPaths))
                    {
                        string[] path = Directory.GetDirectories(sourcepath);
                        foreach (string p in path)
                        {
                            // With sourcepath "C:\src\" and p "C:\src\bin", the relative name is
                            // "bin" and the target becomes destpath + "bin".
                            CopyDirectory(p, Path.Combine(destpath, p.Substring(sourcepath.Length)), debarPaths);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from deeper levels arrive already wrapped, so an error several levels
                // down yields nested exceptions, each naming its own source directory.
                throw new Exception(string.Format(ResourceService.GetString("NcConfig.Package.FailedToCopyDirectory"),
                    sourcepath, ex.Message), ex);
            }
		}


        /// <summary>
        /// 遍历目录下的所有文件并拷贝
        /// </summary>
        /// <param name="sourcepath">源文件目录</param>
        /// <param name="destpath">目标文件目录</param>
        /// <param name="debarPaths">该文件及子文件需排除的地址(完整目录名称)</param>
        private static bool CopyFiles(string sourcepath, string destpath, List<string> debarPaths = null)
        {
            // Copies only files directly in sourcepath and leaves subdirectories to CopyDirectory.
            string[] files = Directory.GetFiles(sourcepath);
            foreach (string file in files)
            {
                // Returning false on cancel stops CopyDirectory from descending; excluded files
                // are matched by full path, case-insensitively.
                if (DiagnosisPackViewModel.IsCancel)
                    return false;
                //  检查文件名是否需排除
                if (debarPaths != null && debarPaths.Where(p => file.ToUpper().Equals(p.ToUpper())).ToList().Count > 0)
                    continue;
                try
                {
                    ProgressInfo.Instance.Message = string.Format(ResourceService.GetString("NcConfig.Package.CopyingFile"),
                        Path.GetFileName(file));
                    // An existing destination file is overwritten.
                    File.Copy(file, Path.Combine(destpath, file.Substring(sourcepath.Length)), true);
                }
                catch (FileNotFoundException notFound)
                {
                    // A FileNotFoundException, such as for a file removed after listing, is only
                    // logged and copying goes on; any other exception reaches CopyDirectory.
                    ProgressInfo.WriteLog(sourcepath + ResourceService.GetString("NcConfig.Package.FailedToCopyFile") + notFound.Message);
                }
            }
            return true;
        }
		
		#endregion

		//========================================================================================
		//                                 读取XML配置文件
		//========================================================================================

		#region Read XML
		internal static string GetXmlValue(XElement element, string name)
		{
			// Reads only the first direct child with that name; a missing child gives an empty
			// string, the same as an empty one.
			XElement ele = element.Element(name);
			if (ele != null)
			{
				return ele.Value.ToString();
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Appends a new child even when one with the same name already exists.
		/// </summary>
		internal static void AddXml(XElement parent, string name, String vale)
		{
			XElement newEle = new XElement(name);
			newEle.Value = vale;
			parent.Add(newEle);
		}
		#endregion
    }
}
