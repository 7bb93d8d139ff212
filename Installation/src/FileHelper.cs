using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Installation
{
    public class FileHelper
    {
        /// <summary>
        /// Deletes the folder with everything in it, clearing read-only flags first. A missing
        /// folder is a no-op.
        /// </summary>
        internal static void ClearDirectory(string directory)
        {
            if (!Directory.Exists(directory))
            {
                return;
            }
            foreach (string name in Directory.GetFiles(directory))
            {
                File.SetAttributes(name, FileAttributes.Normal);
                File.Delete(name);
            }
            foreach (string dir in Directory.GetDirectories(directory))
            {
                ClearDirectory(dir);
            }
            Directory.Delete(directory, true);
        }

        /// <summary>
        /// Clears the folder but keeps the listed subfolders; entries that cannot be deleted (held
        /// by another installer run) are skipped.
        /// </summary>
        internal static void TryClearDirectory(string directory, List<string> exceptionDirectory)
        {
            if (!Directory.Exists(directory))
            {
                return;
            }
            foreach (string name in Directory.GetFiles(directory))
            {
                try
                {
                    File.SetAttributes(name, FileAttributes.Normal);
                    File.Delete(name);
                }
                catch (Exception ex)
                {
                    ProgressInfo.WriteLog("删除文件失败！" + ex.Message);
                }
            }
            foreach (string dir in Directory.GetDirectories(directory))
            {
                if (exceptionDirectory.Any(p => string.Equals(Path.GetFullPath(p), Path.GetFullPath(dir), StringComparison.OrdinalIgnoreCase)))
                {
                    continue;
                }
                try
                {
                    ClearDirectory(dir);
                }
                catch (Exception ex)
                {
                    ProgressInfo.WriteLog("删除文件夹失败！" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 递归拷贝文件及其子目录，覆盖已有文件
        /// </summary>
        internal static void CopyDirectory(string sourcePath, string destPath)
        {
            if (!Directory.Exists(sourcePath))
            {
                throw new DirectoryNotFoundException(string.Format("拷贝文件夹失败！{0} 不存在。", sourcePath));
            }
            Directory.CreateDirectory(destPath);
            foreach (string file in Directory.GetFiles(sourcePath))
            {
                CopyFile(file, Path.Combine(destPath, Path.GetFileName(file)));
            }
            foreach (string dir in Directory.GetDirectories(sourcePath))
            {
                CopyDirectory(dir, Path.Combine(destPath, Path.GetFileName(dir)));
            }
        }

        /// <summary>
        /// Moves the contents of sourcePath into destPath; sourcePath itself stays, empty.
        /// </summary>
        internal static void MoveDirectory(string sourcePath, string destPath)
        {
            Directory.CreateDirectory(destPath);
            foreach (string file in Directory.GetFiles(sourcePath))
            {
                string target = Path.Combine(destPath, Path.GetFileName(file));
                if (File.Exists(target))
                {
                    File.SetAttributes(target, FileAttributes.Normal);
                    File.Delete(target);
                }
                File.Move(file, target);
            }
            foreach (string dir in Directory.GetDirectories(sourcePath))
            {
                string target = Path.Combine(destPath, Path.GetFileName(dir));
                if (Directory.Exists(target))
                {
                    MoveDirectory(dir, target);
                    Directory.Delete(dir, true);
                }
                else
                {
                    Directory.Move(dir, target);
                }
            }
        }

        /// <summary>
        /// Copies with overwrite, creating the target folder when missing.
        /// </summary>
        internal static void CopyFile(string sourceFile, string destFile)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(destFile));
            if (File.Exists(destFile))
            {
                File.SetAttributes(destFile, FileAttributes.Normal);
            }
            File.Copy(sourceFile, destFile, true);
        }
    }
}
