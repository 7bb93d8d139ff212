/*
 * Gathers crash dumps for the diagnosis package. Execute first copies recent Windows minidumps
 * into a Dump folder under the diagnosis directory, then writes a full-memory dump of the running
 * application to the temp folder and moves it there. Both steps share dumpDir and dumpFileName,
 * and set the inherited hasError flag instead of throwing, so Execute picks Failed or Completed
 * once at the end. CheckFile applies one age and size rule to copied and generated dumps. TryDump
 * opens the file, and Write hands its handle to MiniDumpWriteDump.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;

using ICSharpCode.Core;

using Microsoft.Win32.SafeHandles;

namespace NcConfig
{
    /// <summary>
    /// 获取软件(所有软件进程)的转储文件
    /// </summary>
    public class BackupDump : PackageEntity
    {
        // 文件时间限制
        private const int TIME_LIMIT = 7;

        // 文件大小限制
        private const long SIZE_LIMIT = 838860800; // 800M

        /// <summary>
        /// The application name plus ".dmp"; used for both the temporary file and its final copy in
        /// dumpDir.
        /// </summary>
        private string dumpFileName = string.Empty;

        /// <summary>
        /// A "Dump" folder under the diagnosis info directory; both copied minidumps and the
        /// generated dump end up here.
        /// </summary>
        private readonly string dumpDir = string.Empty;

        /// <summary>
        /// 获取软件进程转储文件
        /// </summary>
        public BackupDump()
        {
            SetLocalizeKeyForName("NcConfig.Package.BackupDumpFile");
            dumpDir = Path.Combine(packageInfo.DiagnosisInfoDir, "Dump");
            dumpFileName = packageInfo.AppName + ".dmp";
        }

        /// <summary>
        /// Progress moves 5, 45 (after +40), then 100. Errors inside the two steps only set
        /// hasError, so this catch sees only failures outside them, such as the resource lookups.
        /// </summary>
        public override void Execute()
        {
            try
            {
                progressInfo.Message = ResourceService.GetString("NcConfig.Package.StartBackupDumpFile");
                Status = PackStatus.Ongoing;
                ProgressValue = 5;

                CopySystemDump();
                ProgressValue += 40;

                CreateSoftwareDump();
                ProgressValue = 100;

                if (hasError)
                {
                    Status = PackStatus.Failed;
                    progressInfo.Message = ResourceService.GetString("NcConfig.Package.BackupDumpFileFailed");
                }
                else
                {
                    Status = PackStatus.Completed;
                    progressInfo.Message = ResourceService.GetString("NcConfig.Package.BackupDumpFileCompleted");
                }
            }
            catch (Exception ex)
            {
                progressInfo.WriteError(ResourceService.GetString("NcConfig.Package.BackupDumpFileFailed"), ex);
                ProgressValue = 100;
                Status = PackStatus.Failed;
            }
        }

        /// <summary>
        /// 复制系统转储文件
        /// </summary>
        private void CopySystemDump()
        {
            try
            {
                // A cancelled pack skips the step without marking an error. A missing or empty
                // Minidump folder is not an error either.
                if (DiagnosisPackViewModel.IsCancel) return;
                string src = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Minidump");
                if (!Directory.Exists(src))
                {
                    return;
                }

                string[] fileList = Directory.GetFiles(src);
                if (fileList.Length == 0)
                {
                    return;
                }

                progressInfo.Message = ResourceService.GetString("NcConfig.Package.CopySystemDumpFile");
                // 过滤忽略的文件名集合
                List<string> ignore = new List<string>();
                // Files that fail CheckFile (seven days old or more, or over the size limit and
                // declined by the user) are passed to CopyDirectory as its ignore list.
                foreach (var item in fileList)
                {
                    if (!CheckFile(item))
                    {
                        ignore.Add(item);
                    }
                }

                FileHelper.CopyDirectory(src, dumpDir, ignore);
            }
            catch (Exception ex)
            {
                // Marks the backup as failed but lets Execute go on to the software dump.
                hasError = true;
                progressInfo.WriteError(ResourceService.GetString("NcConfig.Package.FailedToCopySystemDumpFile"), ex);
            }
        }

        /// <summary>
        /// 生成软件转储文件
        /// </summary>
        private void CreateSoftwareDump()
        {
            try
            {
                if (DiagnosisPackViewModel.IsCancel) return;
                // No running process under the application name means nothing to dump; this is not
                // an error.
                Process[] name = Process.GetProcessesByName(packageInfo.AppName);
                if (name == null || name.Length == 0)
                {
                    return;
                }

                progressInfo.Message = ResourceService.GetString("NcConfig.Package.GenerateDumpFile");
                string filePath = Path.Combine(Path.GetTempPath(), dumpFileName);
                // WithFullMemory includes the process memory, so the file can be large; it goes
                // through the size prompt in CheckFile before being moved.
                if (!TryDump(filePath, NativeMethods.Option.WithFullMemory))
                {
                    // A failure caused by cancelling is not reported as an error, but the partial
                    // file is deleted either way.
                    if (!DiagnosisPackViewModel.IsCancel)
                    {
                        hasError = true;
                    }
                    File.Delete(filePath);
                    return;
                }
                if (File.Exists(filePath))
                {
                    // A rejected dump is not moved and does not set hasError.
                    if (!CheckFile(filePath))
                    {
                        return;
                    }

                    if (!Directory.Exists(dumpDir))
                    {
                        Directory.CreateDirectory(dumpDir);
                    }
                    try
                    {
                        // File.Move throws if a dump of the same name is already in dumpDir; that
                        // lands in the catch below.
                        File.Move(filePath, Path.Combine(dumpDir, dumpFileName));
                    }
                    catch (Exception ex)
                    {
                        // Records the temp file as unpackaged and logs the failure, but unlike the
                        // outer catch does not set hasError.
                        progressInfo.UnpackagedFiles.Add(filePath);
                        progressInfo.WriteError(ResourceService.GetString("NcConfig.Package.FailedToCopySoftwareDumpFile"), ex);
                    }
                }
            }
            catch (Exception ex)
            {
                hasError = true;
                progressInfo.WriteError(ResourceService.GetString("NcConfig.Package.FailedToCopySoftwareDumpFile"), ex);
            }
        }

        /// <summary>
        /// 检测文件是否符合条件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool CheckFile(string path)
        {
            // Returns false for files created seven or more days ago (7.2 days gives TotalDays 7.2
            // >= 7) and for files over 838860800 bytes (800 × 1024 × 1024) when the user answers
            // No. The prompt blocks until answered.
            FileInfo fileInfo = new FileInfo(path);
            // 文件时间限制 7天
            if (DateTime.Now.Subtract(fileInfo.CreationTime).TotalDays >= TIME_LIMIT)
            {
                return false;
            }
            // 文件大小限制 800M
            if (fileInfo.Length > SIZE_LIMIT)
            {
                if (MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Package.FileToLargeWhetherPackup"), path), ResourceService.GetString("NcConfig.Warning"), MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    // Only declined large files are recorded as unpackaged; files skipped for age
                    // are not.
                    progressInfo.UnpackagedFiles.Add(path);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 转储指定进程(可附带异常信息)
        /// </summary>
        /// <param name="fileHandle"></param>
        /// <param name="options"></param>
        /// <param name="exceptionInfo"></param>
        /// <returns></returns>
        private bool Write(SafeHandle fileHandle, NativeMethods.Option options,
            NativeMethods.ExceptionInfo exceptionInfo)
        {
            // With several processes of the same name, the loop leaves the handle and id of the
            // last one, so only that process is dumped.
            Process[] name = Process.GetProcessesByName(packageInfo.AppName);
            IntPtr processHandle = IntPtr.Zero;
            uint processId = 0;
            foreach (var item in name)
            {
                processHandle = item.Handle;
                processId = (uint)item.Id;
            }

            NativeMethods.MiniDumpExceptionInformation exceptionParam;
            exceptionParam.ThreadId = NativeMethods.GetCurrentThreadId();
            exceptionParam.ClientPointers = false;
            exceptionParam.ExceptionPointers = IntPtr.Zero;

            // 附带异常信息
            if (exceptionInfo == NativeMethods.ExceptionInfo.Present)
            {
                // Reached only with ExceptionInfo.Present; the two-argument Write always passes
                // None, so dumps from TryDump take the first branch below.
                exceptionParam.ExceptionPointers = Marshal.GetExceptionPointers();
            }

            // A cancel here returns false, and CreateSoftwareDump deletes the empty dump file.
            if (DiagnosisPackViewModel.IsCancel) return false;
            return exceptionParam.ExceptionPointers == IntPtr.Zero
                ? NativeMethods.MiniDumpWriteDump(
                    processHandle,
                    processId,
                    fileHandle,
                    (uint)options,
                    IntPtr.Zero,
                    IntPtr.Zero,
                    IntPtr.Zero)
                : NativeMethods.MiniDumpWriteDump(
                    processHandle,
                    processId,
                    fileHandle,
                    (uint)options,
                    ref exceptionParam,
                    IntPtr.Zero,
                    IntPtr.Zero);

        }

        /// <summary>
        /// 转储指定进程
        /// </summary>
        /// <param name="fileHandle">文件句柄</param>
        /// <param name="dumpType">转储类型</param>
        /// <returns>成功返回true</returns>
        private bool Write(SafeHandle fileHandle, NativeMethods.Option dumpType)
        {
            return Write(fileHandle, dumpType, NativeMethods.ExceptionInfo.None);
        }

        /// <summary>
        /// 安全的方式转储进程
        /// </summary>
        /// <param name="dmpPath">生成文件的路径</param>
        /// <param name="dmpType">转储类型</param>
        /// <returns>成功则返回true</returns>
        private bool TryDump(string dmpPath, NativeMethods.Option dmpType = NativeMethods.Option.Normal)
        {
            // Path.Combine returns dmpPath unchanged when it is absolute, as the temp path from
            // CreateSoftwareDump is.
            string fullPath = Path.Combine(Environment.CurrentDirectory, dmpPath);
            string directoryPath = Path.GetDirectoryName(fullPath);
            if (directoryPath != null && !Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }

            bool result;
            // FileMode.Create truncates any leftover file of the same name; the stream is closed
            // before the caller deletes or moves the file.
            using (FileStream fileStream = new FileStream(fullPath, FileMode.Create))
            {
                result = Write(fileStream.SafeFileHandle, dmpType);
            }
            // Setting the creation time to now makes CheckFile's seven-day test measure from this
            // dump, whatever creation time an overwritten file carried.
            File.SetCreationTime(fullPath, DateTime.Now);
            return result;
        }
    }
}
