using System;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Bravevia.Tests.Config;
using ICSharpCode.Core;
using NcConfig.MainMenu.System.PackUpPublish;
using Xunit;

namespace Bravevia.Tests.AddIns
{
    /// <summary>The add-in parts built from their shipped .addin files (the build puts them in AddIns\).</summary>
    public static class ShippedAddIns
    {
        public static void Load(string folder)
        {
            AddInTree.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AddIns", folder));
        }
    }

    [Collection("NcConfig")]
    public class PackUpPublishTests
    {
        /// <summary>
        /// Without codons under /NcConfig/MainMenu/System/PackUpPublish the command cannot be made;
        /// with 059's .addin it takes the first candidate that exists under the boot folder
        /// (Tools/PackUp/PackUp.exe here), and the path candidates are not taken as its arguments.
        /// </summary>
        [Fact]
        public void PackUpCommandFindsPackUpExeFromItsAddInPath()
        {
            string bin = Path.Combine(NcConfigBoot.Root, "Bin");
            string exe = Path.Combine(bin, "Tools", "PackUp", "PackUp.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(exe));
            File.WriteAllText(exe, "");

            var error = Assert.Throws<Exception>(() => new PackUpCommand());
            Assert.Equal("NcConfig.PackUpPathNotFoundFromConfigFile", error.Message);

            ShippedAddIns.Load("NcConfig.MainMenu.System.PackUpPublish");
            var command = new PackUpCommand();

            Assert.Equal(exe, Path.GetFullPath(command.PackUpPath));
            Assert.Null(command.PackUpArgs);
        }
    }

    public class NcTuneBaseAddInTests
    {
        /// <summary>049's AttachedCommandDoozer makes the codon's class with the codon itself.</summary>
        [Fact]
        public void AttachedCommandDoozerBuildsItsCommandFromACodon()
        {
            ShippedAddIns.Load("NcTune");
            var command = AddInTree.BuildItems<ICommand>("/NcAdapter/AttachedCommands", null).Single();

            var closing = Assert.IsType<global::NcTune.NcTuneClosingCommand>(command);
            Assert.Equal("NcTuneClosing", closing.Codon.Id);
        }
    }
}
