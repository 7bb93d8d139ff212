/*
 * Checks how PackConfig.Initialize treats a generated sample software folder. A Vendor element or
 * a SetupName that does not start with "Setup" makes it throw, and the message prefix is asserted.
 * For an AIO install, an output folder passed as the second argument is used as the project's
 * BackBagsPath. The PackUpName is then built from the App.cfg fields.
 */
using System;
using System.IO;
using global::PackUp;
using Xunit;

namespace Bravevia.Tests.PackUp
{
    public class PackConfigTests
    {
        [Fact]
        public void EncryptedVendorFailsTheConfigBecauseNoKeyShips()
        {
            string config = PackUpSample.Create(extraElements: "<Vendor>QUJDREVGR0hJSktMTU5PUA==</Vendor>");

            // Initialize throws a plain Exception here, so Assert.Throws must name exactly that
            // type rather than a subclass.
            var ex = Assert.Throws<Exception>(() => new PackConfig().Initialize(config));
            Assert.StartsWith("配置文件初始化错误！", ex.Message);
        }

        [Fact]
        public void SetupNameNotStartingWithSetupIsRejected()
        {
            string config = PackUpSample.Create(setupName: "NcStudioInstaller");

            var ex = Assert.Throws<Exception>(() => new PackConfig().Initialize(config));
            Assert.Contains("App.cfg文件内容不合法", ex.Message);
        }

        [Fact]
        public void OutputPathArgumentReplacesBackBagsPathForAio()
        {
            string config = PackUpSample.Create(extraElements: "<InstallType>AIO</InstallType>");
            string outDir = Path.Combine(Path.GetDirectoryName(config), "aio");

            var pack = new PackConfig();
            pack.Initialize(config, outDir);
            Assert.Equal(outDir, pack.CurrentProject.BackBagsPath);
            // The name is SetupName, then Version after a hyphen, then VersionLevel after an
            // underscore: "SetupNcStudio" + "-1.2" + "_Beta".
            Assert.Equal("SetupNcStudio-1.2_Beta", pack.CurrentProject.PackUpName);
        }
    }
}
