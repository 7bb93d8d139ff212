/*
 * Gathers application data into the diagnosis info directory: it saves the user information,
 * copies the default, active and OEM configuration folders, copies the application's temp folder,
 * and optionally copies a tool file. Each step catches its own errors and sets the shared hasError
 * flag, so later steps still run and Execute reports Failed or Completed once at the end. Progress
 * moves 5, 25, 45, 65, then 100; the tool copy adds nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;

using ICSharpCode.Core;

namespace NcConfig
{
    /// <summary>
    /// 获取软件数据(包括配置文件、临时文件和工具文件)
    /// </summary>
    public class CollectSoftwareData : PackageEntity
    {
        public CollectSoftwareData()
        {
            SetLocalizeKeyForName("NcConfig.Package.CollectSoftwareData");
        }

        public override void Execute()
        {
            try
            {
                progressInfo.Message = ResourceService.GetString("NcConfig.Package.StartCollectSoftwareData");
                Status = PackStatus.Ongoing;
                ProgressValue = 5;

                // The diagnosis directory must exist before the copies and the tool file write
                // into it.
                Directory.CreateDirectory(packageInfo.DiagnosisInfoDir);
                progressInfo.Message = ResourceService.GetString("NcConfig.Package.SaveUserInformation");
                // A false return from Save counts as an error but does not stop the remaining
                // copies.
                if (!UserInfo.Instance.Save())
                {
                    hasError = true;
                }
                ProgressValue += 20;

                progressInfo.Message = ResourceService.GetString("NcConfig.Package.CopyingConfigFile");
                CopyConfigData();
                ProgressValue += 20;

                progressInfo.Message = ResourceService.GetString("NcConfig.Package.CopyingTempFile");
                CopyTempData();
                ProgressValue += 20;

                //获取工具文件
                CopyToolFile();

                ProgressValue = 100;

                if (hasError)
                {
                    Status = PackStatus.Failed;
                    progressInfo.Message = ResourceService.GetString("NcConfig.Package.FailedToCollectSoftwareData");
                }
                else
                {
                    Status = PackStatus.Completed;
                    progressInfo.Message = ResourceService.GetString("NcConfig.Package.CollectSoftwareDataCompleted");
                }
            }
            catch (Exception ex)
            {
                progressInfo.WriteError(ResourceService.GetString("NcConfig.Package.FailedToCollectSoftwareData"), ex);
                ProgressValue = 100;
                Status = PackStatus.Failed;
            }
        }

        /// <summary>
        /// 获取配置文件
        /// </summary>
        private void CopyConfigData()
        {
            try
            {
                if (DiagnosisPackViewModel.IsCancel) return;

                // Each destination folder is named from the config path: for a path ending in a
                // separator such as ...\Config\Default\, GetDirectoryName drops only the separator
                // and the name becomes Default; without the trailing separator the parent's name
                // is used. GetFileNameWithoutExtension also drops text after a final dot.
                string defaultPath = Path.GetDirectoryName(packageInfo.DefaultConfigDir);
                defaultPath = Path.GetFileNameWithoutExtension(defaultPath);

                string activePath = Path.GetDirectoryName(packageInfo.ActiveConfigDir);
                activePath = Path.GetFileNameWithoutExtension(activePath);

                string oemPath = Path.GetDirectoryName(packageInfo.OEMConfigDir);
                oemPath = Path.GetFileNameWithoutExtension(oemPath);

                // All three copies share one try block, so a failure in the first skips the other
                // two.
                FileHelper.CopyDirectory(packageInfo.DefaultConfigDir, Path.Combine(packageInfo.DiagnosisInfoDir, defaultPath), null);
                FileHelper.CopyDirectory(packageInfo.ActiveConfigDir, Path.Combine(packageInfo.DiagnosisInfoDir, activePath), null);
                FileHelper.CopyDirectory(packageInfo.OEMConfigDir, Path.Combine(packageInfo.DiagnosisInfoDir, oemPath), null);
            }
            catch (Exception ex)
            {
                hasError = true;
                progressInfo.WriteError(ResourceService.GetString("NcConfig.Package.FailedToCopyConfigFile"), ex);
            }
        }

        /// <summary>
        /// 获取临时文件
        /// </summary>
        private void CopyTempData()
        {
            try
            {
                if (DiagnosisPackViewModel.IsCancel) return;
                string tempPath = Path.Combine(Path.GetTempPath(), "Bravevia");
                List<string> ignore = new List<string>();
                // The packaging directory, the log directory and the DI and Setup subfolders are
                // passed to CopyDirectory as paths to leave out.
                ignore.Add(packageInfo.TempDir);                                         // 忽略打包目录
                ignore.Add(ProgressInfo.LogPath);                                         // 忽略log日志目录
                ignore.Add(Path.Combine(Path.GetTempPath(), "Bravevia", "DI"));           // 忽略DI目录
                ignore.Add(Path.Combine(Path.GetTempPath(), "Bravevia", "Setup"));        // 忽略Setup目录

                string dest = Path.Combine(packageInfo.DiagnosisInfoDir, "TempData");
                FileHelper.CopyDirectory(tempPath, dest, ignore);
            }
            catch (Exception ex)
            {
                hasError = true;
                progressInfo.WriteError(ResourceService.GetString("NcConfig.Package.FailedToCopyTempFile"), ex);
            }
        }

        /// <summary>
        /// 复制工具文件
        /// </summary>
        private void CopyToolFile()
        {
            if (DiagnosisPackViewModel.IsCancel) return;
            // The tool is copied only when packing it is enabled and a non-blank path is set;
            // otherwise the step is skipped without error.
            if (!packageInfo.IsPackTool)
            {
                return;
            }

            string file = packageInfo.ToolPath;
            if (string.IsNullOrWhiteSpace(file))
            {
                return;
            }

            progressInfo.Message = ResourceService.GetString("NcConfig.Package.CopyToolPathFile") + Path.GetFileName(file) + "...";

            try
            {
                // The file goes to the top of the diagnosis directory under its own name,
                // overwriting any copy from an earlier run.
                File.Copy(file, Path.Combine(packageInfo.DiagnosisInfoDir, Path.GetFileName(file)), true);
            }
            catch (Exception ex)
            {
                hasError = true;
                // On failure the source path is recorded as unpackaged as well as setting
                // hasError.
                progressInfo.UnpackagedFiles.Add(file);
                progressInfo.WriteError(ResourceService.GetString("NcConfig.Package.FailedToCopyToolPathFile"), ex);
            }
        }
    }
}
