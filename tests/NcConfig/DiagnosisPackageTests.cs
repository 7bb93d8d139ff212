/*
 * A sample software folder with three config files is packed by the backup and installation steps
 * into a diagnosis package exe. That exe is copied into a separate folder as Installation.exe and
 * extracted inside a new AppDomain based there. The test then reads the installer config and the
 * zip the extraction produced. It checks that they carry the app's name, its active config folder
 * and the software files.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Bravevia.Tests.Installation;
using ICSharpCode.SharpZipLib.Zip;
using NcConfig;
using Xunit;

namespace Bravevia.Tests.Config
{
    [Collection("NcConfig")]
    public class DiagnosisPackageTests
    {
        /// <summary>
        /// 057 backs a sample software folder up and builds the diagnosis package (Installation.exe +
        /// config and zip between their byte markers); 031's installer, run as that package in a
        /// domain of its own, reads the config and the zip, with the software's files, back.
        /// </summary>
        [Fact]
        public void DiagnosisPackageIsReadBackByTheInstaller()
        {
            // 031's ProgressInfo reports through WPF's MessageBox: the runner's stand-in serves it here too.
            new InstallationRunner();
            string root = Path.Combine(Path.GetTempPath(), "ncdiag-" + Guid.NewGuid().ToString("N"));
            string software = Path.Combine(root, "Software");
            Directory.CreateDirectory(Path.Combine(software, "Bin"));
            // Bootstrapper.cfg supplies the ActiveConfigDir that the installer config must carry
            // back.
            File.WriteAllText(Path.Combine(software, "Bin", "Bootstrapper.cfg"),
                "<Bootstrapper><DefaultConfigDir>Default</DefaultConfigDir><OEMConfigDir>OEM</OEMConfigDir><ActiveConfigDir>Active</ActiveConfigDir></Bootstrapper>");
            // App.cfg's SetupName, Version and VersionLevel form the package name, and its Name
            // becomes the folder the software is zipped under.
            File.WriteAllText(Path.Combine(software, "Bin", "App.cfg"),
                "<App><Name>NcStudio</Name><SetupName>SetupNcStudio</SetupName><Version>2.0</Version><VersionLevel>Beta</VersionLevel></App>");
            File.WriteAllText(Path.Combine(software, "PackUp.cfg"), "<PackUp><AppConfig>App.cfg</AppConfig><InstallType>PC</InstallType><AutoStartType>None</AutoStartType>" +
                "<BackgroundProcesses></BackgroundProcesses><IsStartup>False</IsStartup></PackUp>");

            var info = PackageInfo.Instance;
            info.SourcePath = software;
            // Setting SourcePath is enough for the name: the SetupName, Version and VersionLevel
            // values give the asserted prefix, and the rest of the name is not checked.
            Assert.StartsWith("Diagnosis-SetupNcStudio-2.0_Beta-", info.PackageName);
            info.TargetPath = Path.Combine(root, "bags");
            // The system step (WMI, Windows only) would have filled these.
            foreach (var name in new[] { "OSFullName", "OSVersion", "OSArchitecture", "FrameworkVersion" })
            {
                // These properties are non-public instance properties, so reflection sets each one
                // to "-".
                typeof(PackageInfo).GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(info, "-");
            }

            string temp = Path.Combine(Path.GetTempPath(), "Bravevia", "DP");
            if (Directory.Exists(temp)) Directory.Delete(temp, true);
            // The software-data step's first part; its copy of %TEMP%\Bravevia meets the other tests' files.
            Assert.True(UserInfo.Instance.Save());
            var backup = new BackupSoftware();
            backup.Execute();
            // Each status is checked right after its step, so a failing step stops the test there.
            Assert.Equal(PackStatus.Completed, backup.Status);
            var step = new CreateInstallation();
            step.Execute();
            Assert.Equal(PackStatus.Completed, step.Status);

            string package = Path.Combine(info.TargetPath, info.PackageName + ".exe");
            string domainDir = Path.Combine(root, "run");
            Directory.CreateDirectory(domainDir);
            File.Copy(package, Path.Combine(domainDir, "Installation.exe"));
            // The test assembly is copied alongside so that the new domain, whose ApplicationBase
            // is this folder, can load InstallationRunner.
            File.Copy(typeof(InstallationRunner).Assembly.Location, Path.Combine(domainDir, Path.GetFileName(typeof(InstallationRunner).Assembly.Location)));
            AppDomain domain = AppDomain.CreateDomain("Diagnosis", null, new AppDomainSetup { ApplicationBase = domainDir });
            string setupPath;
            try
            {
                // The runner is created inside the new domain, and only the returned path string
                // comes back to this one.
                var runner = (InstallationRunner)domain.CreateInstanceAndUnwrap(typeof(InstallationRunner).Assembly.FullName, typeof(InstallationRunner).FullName);
                setupPath = runner.Extract();
            }
            finally
            {
                // Unloading in finally releases the domain and its assemblies even when extraction
                // throws.
                AppDomain.Unload(domain);
            }

            XElement config = XElement.Load(Path.Combine(setupPath, "Installer.config"));
            Assert.Equal("NcStudio", config.Element("AppName").Value);
            Assert.Equal("Active", config.Element("ActiveConfigDir").Value);
            using (var zip = new ZipFile(Path.Combine(setupPath, "Package.zip")))
            {
                // TestArchive(true) also reads each entry's data and checks it.
                Assert.True(zip.TestArchive(true));
                var names = zip.Cast<ZipEntry>().Select(e => e.Name).ToList();
                Assert.Contains("Info/UserInfo.xml", names);
                // The software folder is stored under the app's name and keeps its Bin subfolder.
                Assert.Contains("NcStudio/PackUp.cfg", names);
                Assert.Contains("NcStudio/Bin/App.cfg", names);
                Assert.Contains("NcStudio/Bin/Bootstrapper.cfg", names);
            }
        }
    }
}
