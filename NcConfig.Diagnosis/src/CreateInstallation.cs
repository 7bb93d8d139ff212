/*
 * Builds a single installer executable from a prepared temp directory. Execute runs the steps in
 * order: it writes the install XML through packageInfo and zips the temp "Package" folder into
 * Package.zip. It then removes any old output, copies Installation.exe from AddInPackagePath into
 * TempDir, and joins Installation.exe, Installer.config and Package.zip into "<PackageName>.exe"
 * under TargetPath, with five-byte marker arrays around the last two parts. Each step reports
 * through progressInfo.Message and ProgressValue, and checks DiagnosisPackViewModel.IsCancel
 * between stages, returning quietly when it is set. Failures are rethrown with localized messages
 * and then wrapped once more by Execute.
 */
namespace NcConfig
{
    using ICSharpCode.Core;
    using ICSharpCode.SharpZipLib.Zip;
    using System;
    using System.IO;
    using System.Linq;

    public class CreateInstallation : PackageEntity
    {
        /// <summary>
        /// Upper bound of 2^31 bytes (2 GiB) on the summed uncompressed size of all files under
        /// tempPackage; CreateZipFile refuses to zip anything larger.
        /// </summary>
        private const long SIZE_LIMIT = 2147483648L;
        private readonly string setupToolName = "Installation.exe";
        /// <summary>
        /// Source folder for Package.zip, fixed once at construction as TempDir\Package, while the
        /// other paths in this class read packageInfo.TempDir afresh on each use.
        /// </summary>
        private readonly string tempPackage = string.Empty;

        public CreateInstallation()
        {
            base.SetLocalizeKeyForName("NcConfig.Package.GenerateInstallation");
            // Relies on base.packageInfo already being set when this constructor runs, since
            // TempDir is read here.
            this.tempPackage = Path.Combine(base.packageInfo.TempDir, "Package");
        }

        /// <summary>
        /// Writes the installer to buildPath in this layout: Installation.exe bytes, head1,
        /// Installer.config bytes, tail1, head2, Package.zip bytes with their last two bytes
        /// replaced, tail2. All three inputs are read whole into memory, so an input too large for
        /// a byte array raises OutOfMemoryException, which is rethrown with the localized "too
        /// large" message.
        /// </summary>
        private void CreateExe(string buildPath)
        {
            if (!DiagnosisPackViewModel.IsCancel)
            {
                base.progressInfo.Message = ResourceService.GetString("NcConfig.Package.StartCreateInstallation");
                FileStream setup = null;
                FileStream configFile = null;
                FileStream package = null;
                FileStream final = null;
                try
                {
                    // Throws before any stream is opened if one of the three input files is
                    // missing from TempDir.
                    this.CheckFile();
                    string tempDir = base.packageInfo.TempDir;
                    setup = new FileStream(Path.Combine(tempDir, this.setupToolName), FileMode.Open);
                    configFile = new FileStream(Path.Combine(tempDir, "Installer.config"), FileMode.Open);
                    package = new FileStream(Path.Combine(tempDir, "Package.zip"), FileMode.Open);
                    // Needed space is the three input sizes plus 32 spare bytes, which covers the
                    // four 5-byte markers (20 bytes); for example inputs of 1,000,000, 2,000 and
                    // 50,000,000 bytes require 51,002,032 free bytes.
                    long num = (setup.Length + configFile.Length) + package.Length;
                    num += 32L;
                    base.progressInfo.Message = ResourceService.GetString("NcConfig.Package.CheckingDiskMemory");
                    // The free-space check is skipped if no drive root matches, such as for a
                    // UNC path.
                    DriveInfo targetDrive = DriveInfo.GetDrives().FirstOrDefault<DriveInfo>(d => string.Equals(d.Name, Path.GetPathRoot(buildPath), StringComparison.OrdinalIgnoreCase));
                    // TotalFreeSpace counts all free bytes on the volume, not the amount available
                    // to the current user.
                    if ((targetDrive != null) && (num > targetDrive.TotalFreeSpace))
                    {
                        throw new Exception(string.Format(ResourceService.GetString("NcConfig.Package.DiskMemoryNotEnough"), Path.GetPathRoot(buildPath)));
                    }
                    if (!DiagnosisPackViewModel.IsCancel)
                    {
                        base.ProgressValue += 5;
                        // The output file exists from here on, so a cancel at the next check
                        // leaves it on disk with zero length; the finally block still closes it.
                        final = File.Create(buildPath);
                        byte[] setupByte = new byte[setup.Length];
                        byte[] configByte = new byte[configFile.Length];
                        byte[] packageByte = new byte[package.Length];
                        setup.Read(setupByte, 0, (int) setup.Length);
                        configFile.Read(configByte, 0, (int) configFile.Length);
                        package.Read(packageByte, 0, (int) package.Length);
                        // BitConverter.GetBytes(5) gives the four bytes of the int 5 in machine
                        // byte order (0x05, 0x00, 0x00, 0x00 on a little-endian machine); only the
                        // first two overwrite the last two bytes of the in-memory zip image. The
                        // value equals the length of each marker array.
                        byte[] sizeByte = BitConverter.GetBytes(5);
                        packageByte[(int) (package.Length - 2L)] = sizeByte[0];
                        packageByte[(int) (package.Length - 1L)] = sizeByte[1];
                        // head1/tail1 wrap the config bytes and head2/tail2 wrap the zip bytes;
                        // each tail is its head in reverse order.
                        byte[] head1 = new byte[5];
                        byte[] tail1 = new byte[5];
                        byte[] head2 = new byte[5];
                        byte[] tail2 = new byte[5];
                        head1[0] = 0x1b;
                        head1[1] = 0x63;
                        head1[2] = 0x66;
                        head1[3] = 0x67;
                        head1[4] = 0x40;
                        tail1[0] = 0x40;
                        tail1[1] = 0x63;
                        tail1[2] = 0x66;
                        tail1[3] = 0x67;
                        tail1[4] = 0x1b;
                        head2[0] = 0x1b;
                        head2[1] = 0x63;
                        head2[2] = 0x61;
                        head2[3] = 0x62;
                        head2[4] = 0x40;
                        tail2[0] = 0x40;
                        tail2[1] = 0x63;
                        tail2[2] = 0x61;
                        tail2[3] = 0x62;
                        tail2[4] = 0x1b;
                        // Last cancel point before writing; returning here leaves the output file
                        // created but empty.
                        if (DiagnosisPackViewModel.IsCancel)
                        {
                            return;
                        }
                        base.progressInfo.Message = ResourceService.GetString("NcConfig.Package.WrittingInstallation");
                        final.Write(setupByte, 0, (int) setup.Length);
                        final.Write(head1, 0, head1.Length);
                        final.Write(configByte, 0, (int) configFile.Length);
                        final.Write(tail1, 0, tail1.Length);
                        base.ProgressValue += 10;
                        if (!DiagnosisPackViewModel.IsCancel)
                        {
                            base.progressInfo.Message = ResourceService.GetString("NcConfig.Package.WrittingCompressedPackage");
                            // A cancel seen just above leaves a file holding only the setup and
                            // config sections, with no head2, zip or tail2.
                            final.Write(head2, 0, head2.Length);
                            final.Write(packageByte, 0, (int) package.Length);
                            final.Write(tail2, 0, tail2.Length);
                            base.ProgressValue += 20;
                            final.Flush();
                        }
                    }
                }
                catch (IOException)
                {
                    // Any IOException from opening, reading or writing becomes a new IOException
                    // whose localized message names the full TargetPath.
                    DriveInfo[] allDrives = DriveInfo.GetDrives();
                    string path = Path.GetFullPath(base.packageInfo.TargetPath);
                    string drivePath = string.Empty;
                    foreach (DriveInfo d in allDrives)
                    {
                        if (path.Contains(d.RootDirectory.FullName) && (d.DriveType == DriveType.Removable))
                        {
                            string str = ResourceService.GetString("NcConfig.Package.CheckRemovableDiskAvaliable");
                        }
                    }
                    throw new IOException(string.Format(ResourceService.GetString("NcConfig.Package.InstallationGeneratePathCannotWrite"), Path.GetFullPath(base.packageInfo.TargetPath)));
                }
                catch (OutOfMemoryException oEx)
                {
                    throw new OutOfMemoryException(ResourceService.GetString("NcConfig.Package.PackageToLargeCannotGenerate"), oEx);
                }
                finally
                {
                    // Each stream is closed only if it was opened, because an exception can occur
                    // after any subset of the four opens.
                    if (final != null)
                    {
                        final.Close();
                    }
                    if (setup != null)
                    {
                        setup.Close();
                    }
                    if (configFile != null)
                    {
                        configFile.Close();
                    }
                    if (package != null)
                    {
                        package.Close();
                    }
                }
            }
        }

        private void CreatePakage()
        {
            // Output path, for example TargetPath "D:\out" and PackageName "Diag" give
            // "D:\out\Diag.exe".
            string filePath = Path.Combine(Path.GetFullPath(base.packageInfo.TargetPath), base.packageInfo.PackageName + ".exe");
            try
            {
                // A cancel here returns before anything on disk changes and also skips CreateExe.
                if (DiagnosisPackViewModel.IsCancel)
                {
                    return;
                }
                base.progressInfo.Message = ResourceService.GetString("NcConfig.Package.DeleteInstallationWithSameName");
                // A missing TargetPath is created together with its parents; in an existing one
                // only a same-named .exe is removed and other files stay.
                if (!Directory.Exists(base.packageInfo.TargetPath))
                {
                    Directory.CreateDirectory(base.packageInfo.TargetPath);
                }
                else if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                base.ProgressValue += 10;
            }
            catch (DirectoryNotFoundException)
            {
                // A DirectoryNotFoundException, such as for a drive that does not exist, is
                // reported with TargetPath itself when it is a root like "Z:\", otherwise with its
                // parent, so "Z:\out\pkg" reports "Z:\out".
                string rootPath = string.Empty;
                if (base.packageInfo.TargetPath == Path.GetPathRoot(base.packageInfo.TargetPath))
                {
                    rootPath = base.packageInfo.TargetPath;
                }
                else
                {
                    rootPath = Directory.GetParent(base.packageInfo.TargetPath).FullName;
                }
                throw new DirectoryNotFoundException(string.Format(ResourceService.GetString("NcConfig.Package.GenerationPathNotExist"), rootPath));
            }
            // File.Copy without overwrite throws IOException if TempDir already holds
            // Installation.exe; this call is outside the try above, so its errors reach Execute
            // unchanged.
            File.Copy(Path.Combine(base.packageInfo.AddInPackagePath, this.setupToolName), Path.Combine(base.packageInfo.TempDir, this.setupToolName));
            this.CreateExe(filePath);
        }

        /// <summary>
        /// Progress runs 5, then +10 after the XML = 15, CreateZipFile +20 = 35, CreatePakage +10 =
        /// 45, CheckFile +10 = 55, CreateExe +5, +10, +20 = 90, and is set to 100 on success.
        /// </summary>
        public override void Execute()
        {
            try
            {
                base.Status = PackStatus.Ongoing;
                base.progressInfo.Message = ResourceService.GetString("NcConfig.Package.StartGenerateInstallation");
                base.ProgressValue = 5;
                base.progressInfo.Message = ResourceService.GetString("NcConfig.Package.GenerateInstallConfigFile");
                base.packageInfo.WriteInstallXmlFile();
                base.ProgressValue += 10;
                this.CreateZipFile();
                this.CreatePakage();
                // The helpers return from a cancel without throwing, so after a cancel these lines
                // still run and the status becomes Completed.
                base.ProgressValue = 100;
                base.Status = PackStatus.Completed;
                base.progressInfo.Message = ResourceService.GetString("NcConfig.Package.GenerateInstallationCompleted");
            }
            catch (Exception ex)
            {
                // The rethrown exception's inner exception is ex.InnerException when present,
                // otherwise ex itself, and its message appends ex.Message to a localized prefix.
                Exception ret = ex;
                if (ex.InnerException != null)
                {
                    ret = ex.InnerException;
                }
                throw new Exception(ResourceService.GetString("Failed to generate installation.") + ex.Message, ret);
            }
        }

        /// <summary>
        /// Confirms that the three inputs of CreateExe exist in TempDir, checking config, setup
        /// tool, then zip, and throws on the first missing one with its full path; adds 10 to
        /// ProgressValue only when all exist.
        /// </summary>
        private void CheckFile()
        {
            base.progressInfo.Message = ResourceService.GetString("NcConfig.Package.CheckingRequireFileExist");
            string tempDir = base.packageInfo.TempDir;
            string configPath = Path.Combine(tempDir, "Installer.config");
            if (!File.Exists(configPath))
            {
                throw new Exception(string.Format(ResourceService.GetString("NcConfig.Package.ConfigurationFileNotExist"), configPath));
            }
            string setupPath = Path.Combine(tempDir, this.setupToolName);
            if (!File.Exists(setupPath))
            {
                throw new Exception(string.Format(ResourceService.GetString("NcConfig.Package.InstallationNotExist"), setupPath));
            }
            string packagePath = Path.Combine(tempDir, "Package.zip");
            if (!File.Exists(packagePath))
            {
                throw new Exception(string.Format(ResourceService.GetString("NcConfig.Package.InstallationNotExist"), packagePath));
            }
            base.ProgressValue += 10;
        }

        /// <summary>
        /// Any failure here, including the size-limit rejection and a missing Package folder, is
        /// rethrown as a plain Exception whose localized message embeds only the original message.
        /// </summary>
        private void CreateZipFile()
        {
            try
            {
                if (!DiagnosisPackViewModel.IsCancel)
                {
                    DirectoryInfo tempDirectory = new DirectoryInfo(this.tempPackage);
                    // Sizes are summed over every file in all subdirectories before compressing: a
                    // total of 2,147,483,649 bytes is rejected, while exactly 2,147,483,648
                    // passes.
                    FileInfo[] files = tempDirectory.GetFiles("*", SearchOption.AllDirectories);
                    long dirSize = 0L;
                    foreach (FileInfo fileInfo in files)
                    {
                        dirSize += fileInfo.Length;
                    }
                    if (dirSize > SIZE_LIMIT)
                    {
                        throw new Exception(ResourceService.GetString("NcConfig.Package.PackageToLargeCannotGenerate"));
                    }
                    base.progressInfo.Message = ResourceService.GetString("NcConfig.Package.BuildCompressedPackage");
                    string targetZip = Path.Combine(base.packageInfo.TempDir, "Package.zip");
                    FastZip fz = new FastZip();
                    // The recurse argument true includes every subfolder of tempPackage in the
                    // archive.
                    fz.CreateZip(targetZip, this.tempPackage, true, "");
                    base.ProgressValue += 20;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(ResourceService.GetString("NcConfig.Package.BuildCompressedPackageError"), ex.Message));
            }
        }
    }
}
