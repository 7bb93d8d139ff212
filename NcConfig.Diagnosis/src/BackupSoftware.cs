/*
 * Copies the whole application source directory into the package's software folder. Execute
 * creates the temp directory, runs the copy unless the pack was cancelled, and sets progress to 5,
 * 25 and 100.
 */
using System;
using System.IO;

using ICSharpCode.Core;

namespace NcConfig
{
    /// <summary>
    /// 备份有问题的软件(将软件目录下所有东西复制一份)
    /// </summary>
    public class BackupSoftware : PackageEntity
    {
        public BackupSoftware()
        {
            SetLocalizeKeyForName("NcConfig.Package.BackupSoftware");
        }

        public override void Execute()
        {
            try
            {
                Status = PackStatus.Ongoing;

                progressInfo.Message = ResourceService.GetString("NcConfig.Package.StartBackupSoftware");
                ProgressValue = 5;

                Directory.CreateDirectory(packageInfo.TempDir);
                ProgressValue += 20;

                BackupFile();
                ProgressValue = 100;

                Status = PackStatus.Completed;
                progressInfo.Message = ResourceService.GetString("NcConfig.Package.BackupSoftwareCompleted");
            }
            catch (Exception ex)
            {
                // Unlike the other steps, failure here is rethrown: the message is the localized
                // prefix plus the original message, and the inner exception is the original's
                // inner exception if it has one, else the original itself.
                Exception exception = ex;
                if (ex.InnerException != null)
                {
                    exception = ex.InnerException;
                }
                throw new Exception(ResourceService.GetString("NcConfig.Package.FailedToBackupSoftware") + ex.Message, exception);
            }
        }

        /// <summary>
        /// 备份有问题的软件(将软件目录下所有东西复制一份)
        /// </summary>
        private void BackupFile()
        {
            if (DiagnosisPackViewModel.IsCancel) return;
            FileHelper.CopyDirectory(packageInfo.SourcePath, packageInfo.NcStudioDir, null);
        }
    }
}
