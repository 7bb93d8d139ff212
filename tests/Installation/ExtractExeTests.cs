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
    public class ExtractExeTests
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
            Assert.True(pack.CheckPathInvaild(ref msg), msg);
            pack.BuildBag();
            string bag = Path.Combine(pack.CurrentProject.BackBagsPath, pack.CurrentProject.PackUpName + ".exe");
            Assert.Equal("SetupNcStudio-1.2_Beta.exe", Path.GetFileName(bag));

            string domainDir = Path.Combine(Path.GetDirectoryName(config), "run");
            Directory.CreateDirectory(domainDir);
            File.Copy(bag, Path.Combine(domainDir, "Installation.exe"));
            File.Copy(typeof(ExtractRunner).Assembly.Location, Path.Combine(domainDir, Path.GetFileName(typeof(ExtractRunner).Assembly.Location)));
            AppDomain domain = AppDomain.CreateDomain("Installation", null, new AppDomainSetup { ApplicationBase = domainDir });
            string setupPath;
            try
            {
                var runner = (ExtractRunner)domain.CreateInstanceAndUnwrap(typeof(ExtractRunner).Assembly.FullName, typeof(ExtractRunner).FullName);
                setupPath = runner.Extract();
            }
            finally
            {
                AppDomain.Unload(domain);
            }

            XElement installerConfig = XElement.Load(Path.Combine(setupPath, "Installer.config"));
            Assert.Equal("SetupNcStudio", installerConfig.Element("Name").Value);
            Assert.Equal("en-US", installerConfig.Element("LanguageList").Element("Language").Attribute("Culture").Value);
            using (var zip = new ZipFile(Path.Combine(setupPath, "Package.zip")))
            {
                Assert.True(zip.TestArchive(true));
                // The closing marker stays on the zip as its 5-byte comment.
                Assert.Equal("@cab\u001b", zip.ZipFileComment);
                var names = zip.Cast<ZipEntry>().Select(e => e.Name).ToList();
                Assert.Contains("NcStudio/Bin/App.cfg", names);
                Assert.Contains("NcStudio/Bin/Config/Config.cfg", names);
            }
        }
    }

    /// <summary>
    /// Runs in the package's domain. ExtractExe reads two statics of App, whose base class is
    /// WPF's Application, which Mono lacks; the constructor therefore hands the loader a bare
    /// PresentationFramework holding only what App's type and ProgressInfo's setup need, before any
    /// App member is touched.
    /// </summary>
    public class ExtractRunner : MarshalByRefObject
    {
        private static Assembly wpf;

        public ExtractRunner()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
                new AssemblyName(args.Name).Name == "PresentationFramework" ? (wpf ?? (wpf = EmitApplicationBase())) : null;
        }

        public string Extract()
        {
            App.AsynCancellationToken = new CancellationTokenSource();
            App.WaitExtract = new AutoResetEvent(false);
            InstallerViewModel.Instance.ExtractExe();
            return InstallerViewModel.Instance.ConfigInfo.SetupPath;
        }

        private static Assembly EmitApplicationBase()
        {
            AssemblyBuilder assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("PresentationFramework"), AssemblyBuilderAccess.Run);
            ModuleBuilder module = assembly.DefineDynamicModule("PresentationFramework");
            TypeBuilder application = module.DefineType("System.Windows.Application", TypeAttributes.Public);
            foreach (string name in new[] { "Startup", "Exit" })
            {
                Type args = module.DefineType("System.Windows." + name + "EventArgs", TypeAttributes.Public, typeof(EventArgs)).CreateType();
                MethodBuilder method = application.DefineMethod("On" + name, MethodAttributes.Family | MethodAttributes.Virtual | MethodAttributes.NewSlot, null, new[] { args });
                method.GetILGenerator().Emit(OpCodes.Ret);
            }
            application.CreateType();
            // ProgressInfo's log setup reports a failure through MessageBox.Show(text, caption).
            Type result = module.DefineEnum("System.Windows.MessageBoxResult", TypeAttributes.Public, typeof(int)).CreateType();
            TypeBuilder messageBox = module.DefineType("System.Windows.MessageBox", TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed);
            ILGenerator show = messageBox.DefineMethod("Show", MethodAttributes.Public | MethodAttributes.Static, result, new[] { typeof(string), typeof(string) }).GetILGenerator();
            show.Emit(OpCodes.Ldc_I4_0);
            show.Emit(OpCodes.Ret);
            messageBox.CreateType();
            return assembly;
        }
    }
}
