/*
 * Copies a directory tree into another without overwriting files that already exist there.
 * MergeDirectory checks both paths and turns the ignore list into match entries. DoMergeDirectory
 * then walks the source recursively, creating missing folders and copying only files that are
 * absent from the target.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;

namespace PackUp
{
    internal class PathHelper
    {
        public static void MergeDirectory(string sourcePath, string targetPath, List<string> ignoredPaths = null)
        {
            // Blank paths or paths with invalid characters make the call return silently without
            // copying.
            if (string.IsNullOrEmpty(sourcePath.Trim()) || string.IsNullOrEmpty(targetPath.Trim()) ||
                sourcePath.IndexOfAny(Path.GetInvalidPathChars()) != -1 ||
                targetPath.IndexOfAny(Path.GetInvalidPathChars()) != -1)
            {
                return;
            }
            List<string> ignoredEntries = new List<string>();
            if (ignoredPaths != null && ignoredPaths.Count > 0)
            {
                foreach (string item in ignoredPaths)
                {
                    string subItem = item.Trim();
                    if (subItem.IndexOfAny(Path.GetInvalidPathChars()) == -1)
                    {
                        // An entry with an extension is kept as a bare file name matched at any
                        // depth; one without is joined to the top target, so logs with target
                        // D:\Out becomes D:\Out\logs. A folder named v1.2 therefore counts as a
                        // file name.
                        if (Path.HasExtension(subItem))
                        {
                            ignoredEntries.Add(subItem);
                        }
                        else
                        {
                            ignoredEntries.Add(Path.Combine(targetPath, subItem));
                        }
                    }
                }
            }
            DoMergeDirectory(sourcePath, targetPath, ignoredEntries);
        }

        private static void DoMergeDirectory(string sourcePath, string targetPath,
            List<string> ignoredEntries = null)
        {
            if (!Directory.Exists(targetPath))
            {
                Directory.CreateDirectory(targetPath);
            }
            DirectoryInfo sourceDirInfo = new DirectoryInfo(sourcePath);
            foreach (DirectoryInfo childDirInfo in sourceDirInfo.GetDirectories())
            {
                string childPath = Path.Combine(targetPath, childDirInfo.Name);
                // Ignore entries are compared without regard to case.
                if (!Directory.Exists(childPath) && !ignoredEntries.Contains(childPath, StringComparer.OrdinalIgnoreCase))
                {
                    Directory.CreateDirectory(childPath);
                }
                DoMergeDirectory(childDirInfo.FullName, childPath, ignoredEntries);
            }
            foreach (FileInfo childFileInfo in sourceDirInfo.GetFiles())
            {
                string childPath = Path.Combine(targetPath, childFileInfo.Name);
                // Existing target files are left untouched, and files are copied only after all
                // subfolders are handled.
                if (!File.Exists(childPath) && !ignoredEntries.Contains(childFileInfo.Name, StringComparer.OrdinalIgnoreCase))
                {
                    File.Copy(childFileInfo.FullName, childPath);
                }
            }
        }
    }
}
