/*
 * Tests that run the installer's own code inside a separate AppDomain, driven through
 * InstallationRunner, a MarshalByRefObject, so each call goes through a proxy into that domain,
 * which is unloaded in a finally block. The first test builds a package with PackUp and copies it
 * into a fresh folder as Installation.exe, next to this test assembly. The runner in that folder's
 * domain therefore binds its Installation references to the package, extracts it, and returns the
 * setup folder, whose Installer.config and Package.zip are then checked from disk. The other two
 * tests write an Installer.config into ConfigInfo.Instance.SetupPath and read it back, one also
 * running the config-copy step. Before any WPF type is touched, the runner's constructor makes
 * PresentationFramework resolve to an assembly emitted in memory.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using System.Xml.Linq;
using Bravevia.Tests.PackUp;
using ICSharpCode.SharpZipLib.Zip;
using Installation;
using Xunit;

namespace Bravevia.Tests.Installation
{
    public class InstallationTests
    {
        /// <summary>
        /// PackUp builds a package from a sample project; the package then runs as Installation.exe
        /// in its own application domain, where 031 reads its own file back.
        /// </summary>
        [Fact]
        public void InstallerExtractsConfigAndZipFromAPackUpPackage()
        {
            string config = PackUpSample.Create();
            var pack = new global::PackUp.PackConfig();
            pack.Initialize(config);
            string msg = null;
            // BuildBag runs only after the path check passes; on failure the returned message
            // becomes the assertion text.
            Assert.True(pack.CheckPathInvaild(ref msg), msg);
            pack.BuildBag();
            // The package name is PackUpName plus ".exe" under BackBagsPath, so the sample's
            // PackUpName must be "SetupNcStudio-1.2_Beta".
            string bag = Path.Combine(pack.CurrentProject.BackBagsPath, pack.CurrentProject.PackUpName + ".exe");
            Assert.Equal("SetupNcStudio-1.2_Beta.exe", Path.GetFileName(bag));

            string domainDir = Path.Combine(Path.GetDirectoryName(config), "run");
            Directory.CreateDirectory(domainDir);
            // The name matters: with domainDir as ApplicationBase, the runner's references to the
            // Installation assembly bind to this copied package, not to the build output.
            File.Copy(bag, Path.Combine(domainDir, "Installation.exe"));
            // CreateInstanceAndUnwrap loads the runner's assembly by full name from the new
            // domain's base directory, so it has to be copied there as well.
            File.Copy(typeof(InstallationRunner).Assembly.Location, Path.Combine(domainDir, Path.GetFileName(typeof(InstallationRunner).Assembly.Location)));
            AppDomain domain = AppDomain.CreateDomain("Installation", null, new AppDomainSetup { ApplicationBase = domainDir });
            string setupPath;
            try
            {
                // The result is a proxy, so Extract runs in the package's domain and only the
                // returned string crosses back.
                var runner = (InstallationRunner)domain.CreateInstanceAndUnwrap(typeof(InstallationRunner).Assembly.FullName, typeof(InstallationRunner).FullName);
                setupPath = runner.Extract();
            }
            finally
            {
                // Unloading in finally removes the domain even when Extract throws, before the
                // assertion failure surfaces.
                AppDomain.Unload(domain);
            }

            // Read after the domain is gone: the setup folder's files stay on disk.
            XElement installerConfig = XElement.Load(Path.Combine(setupPath, "Installer.config"));
            Assert.Equal("SetupNcStudio", installerConfig.Element("Name").Value);
            Assert.Equal("en-US", installerConfig.Element("LanguageList").Element("Language").Attribute("Culture").Value);
            using (var zip = new ZipFile(Path.Combine(setupPath, "Package.zip")))
            {
                // Passing true makes TestArchive read and check every entry's data, not only the
                // headers.
                Assert.True(zip.TestArchive(true));
                // The closing marker stays on the zip as its 5-byte comment.
                Assert.Equal("@cab\u001b", zip.ZipFileComment);
                var names = zip.Cast<ZipEntry>().Select(e => e.Name).ToList();
                Assert.Contains("NcStudio/Bin/App.cfg", names);
                Assert.Contains("NcStudio/Bin/Config/Config.cfg", names);
            }
        }

        /// <summary>
        /// Relative config folders from Bootstrapper.cfg are filled under TargetPath\Bin, not
        /// under the working directory.
        /// </summary>
        [Fact]
        public void CopyConfigFillsTheResolvedConfigFoldersUnderTheTarget()
        {
            // A new GUID folder per run, so none of the three files can be left over from an
            // earlier run.
            string target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "NcStudio");
            // This domain uses the test's own base directory, so the installer code comes from the
            // referenced Installation assembly.
            AppDomain domain = AppDomain.CreateDomain("Installation", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                var runner = (InstallationRunner)domain.CreateInstanceAndUnwrap(typeof(InstallationRunner).Assembly.FullName, typeof(InstallationRunner).FullName);
                runner.CopyConfig(target);
            }
            finally
            {
                AppDomain.Unload(domain);
            }

            // Each folder name comes from the DefaultConfigDir, OEMConfigDir and ActiveConfigDir
            // elements written by WriteInstallerConfig, with Info\<folder>\<folder>.cfg landing at
            // Bin\<folder>\<folder>.cfg.
            Assert.True(File.Exists(Path.Combine(target, "Bin", "Default", "Default.cfg")));
            Assert.True(File.Exists(Path.Combine(target, "Bin", "OEM", "OEM.cfg")));
            Assert.True(File.Exists(Path.Combine(target, "Bin", "Active", "Active.cfg")));
        }

        [Fact]
        public void AConfigWithoutInstallTypeIsReadAsPC()
        {
            AppDomain domain = AppDomain.CreateDomain("Installation", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                var runner = (InstallationRunner)domain.CreateInstanceAndUnwrap(typeof(InstallationRunner).Assembly.FullName, typeof(InstallationRunner).FullName);
                // ReadWithoutInstallType passes no extra element, so the written config has no
                // InstallType at all.
                Assert.Equal("PC", runner.ReadWithoutInstallType());
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }

    /// <summary>
    /// Runs 031's code in a domain of its own (the package's, for ExtractExe). ExtractExe reads two
    /// statics of App, whose base class is WPF's Application, and ProgressInfo may call WPF's
    /// MessageBox; Mono has no WPF, so the constructor hands the loader a bare PresentationFramework
    /// holding only those types, before any of them is touched.
    /// </summary>
    public class InstallationRunner : MarshalByRefObject
    {
        /// <summary>
        /// Static per domain: the assembly is emitted on the first PresentationFramework request
        /// and reused for every later request in that domain.
        /// </summary>
        private static Assembly wpf;

        /// <summary>
        /// The constructor runs inside the domain that created the instance, so the handler is
        /// attached to that domain's resolver, not the test's.
        /// </summary>
        public InstallationRunner()
        {
            // Any other name returns null, so normal resolution failure still applies to it.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
                new AssemblyName(args.Name).Name == "PresentationFramework" ? (wpf ?? (wpf = EmitApplicationBase())) : null;
        }

        public string Extract()
        {
            // Both statics are set before ExtractExe, which reads them; the AutoResetEvent starts
            // unsignalled.
            App.AsynCancellationToken = new CancellationTokenSource();
            App.WaitExtract = new AutoResetEvent(false);
            InstallerViewModel.Instance.ExtractExe();
            return InstallerViewModel.Instance.ConfigInfo.SetupPath;
        }

        /// <summary>
        /// Reads an Installer.config as 057 writes it, with the target set beforehand (Vendor, which
        /// would replace it by C:\\Program Files\\..., only afterwards),
        /// and runs the installer's config step on a package holding Info\&lt;folder&gt;\&lt;folder&gt;.cfg.
        /// </summary>
        public void CopyConfig(string targetPath)
        {
            // InstallType "PC" goes in as the extra element, placed between AutoStartType and
            // DefaultConfigDir.
            ConfigInfo config = WriteInstallerConfig(new XElement("InstallType", "PC"));
            foreach (string folder in new[] { "Default", "OEM", "Active" })
            {
                string info = Path.Combine(config.SetupPath, "Package", "Info", folder);
                Directory.CreateDirectory(info);
                // Each file's content is just its folder name, so a copied file can be told apart
                // by its text.
                File.WriteAllText(Path.Combine(info, folder + ".cfg"), folder);
            }
            config.TargetPath = targetPath;
            config.ReadConfig();
            config.Vendor = "Bravevia";
            // Initialize and CopyConfig are non-public instance methods of Installer, so they are
            // reached by reflection; Initialize is invoked first, and any exception arrives
            // wrapped in TargetInvocationException.
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(Installer).GetMethod("Initialize", flags).Invoke(Installer.Instance, null);
            typeof(Installer).GetMethod("CopyConfig", flags).Invoke(Installer.Instance, null);
        }

        /// <summary>Reads an Installer.config that has no InstallType, as older packages wrote it.</summary>
        public string ReadWithoutInstallType()
        {
            ConfigInfo config = WriteInstallerConfig();
            config.ReadConfig();
            return config.InstallType.ToString();
        }

        /// <summary>
        /// Writes Installer.config under the shared ConfigInfo.Instance.SetupPath, creating that
        /// folder, with six empty system elements, fixed app settings, the extra elements, then the
        /// three config folder names. Since the instance is a singleton, every test gets its own
        /// domain for a clean copy.
        /// </summary>
        private static ConfigInfo WriteInstallerConfig(params XElement[] extra)
        {
            ConfigInfo config = ConfigInfo.Instance;
            Directory.CreateDirectory(config.SetupPath);
            new XElement("Configuration",
                new[] { "OSFullName", "OSVersion", "FrameworkVersion", "OSArchitecture", "AppConfig", "BackgroundProcesses" }.Select(n => new XElement(n, "")),
                new XElement("AppName", "NcStudio"), new XElement("ExeName", "NcStudio.exe"), new XElement("IsStartup", "False"),
                new XElement("IsCreateShortcut", "False"), new XElement("IsInstallSunloginClient", "False"), new XElement("AutoStartType", "None"),
                extra, new XElement("DefaultConfigDir", "Default"), new XElement("OEMConfigDir", "OEM"),
                new XElement("ActiveConfigDir", "Active")).Save(Path.Combine(config.SetupPath, "Installer.config"));
            return config;
        }

        private static Assembly EmitApplicationBase()
        {
            // Run access keeps the assembly in memory only; it is never saved.
            AssemblyBuilder assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("PresentationFramework"), AssemblyBuilderAccess.Run);
            ModuleBuilder module = assembly.DefineDynamicModule("PresentationFramework");
            // Public and not sealed, so App can derive from it.
            TypeBuilder application = module.DefineType("System.Windows.Application", TypeAttributes.Public);
            foreach (string name in new[] { "Startup", "Exit" })
            {
                // Each EventArgs type derives from EventArgs and gives OnStartup or OnExit its
                // parameter type; these are protected virtual methods whose body is only ret, so
                // overrides in App have something to override.
                Type args = module.DefineType("System.Windows." + name + "EventArgs", TypeAttributes.Public, typeof(EventArgs)).CreateType();
                MethodBuilder method = application.DefineMethod("On" + name, MethodAttributes.Family | MethodAttributes.Virtual | MethodAttributes.NewSlot, null, new[] { args });
                method.GetILGenerator().Emit(OpCodes.Ret);
            }
            application.CreateType();
            // ProgressInfo's log setup reports a failure through MessageBox.Show(text, caption).
            Type result = module.DefineEnum("System.Windows.MessageBoxResult", TypeAttributes.Public, typeof(int)).CreateType();
            // Abstract plus Sealed is how a static class is expressed in metadata.
            TypeBuilder messageBox = module.DefineType("System.Windows.MessageBox", TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed);
            ILGenerator show = messageBox.DefineMethod("Show", MethodAttributes.Public | MethodAttributes.Static, result, new[] { typeof(string), typeof(string) }).GetILGenerator();
            // Show loads 0 and returns it, the enum's default value, without showing anything.
            show.Emit(OpCodes.Ldc_I4_0);
            show.Emit(OpCodes.Ret);
            messageBox.CreateType();
            return assembly;
        }
    }
}
