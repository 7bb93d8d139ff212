/*
 * NcConfig's process-wide Phoenix and TocService are read against the single sample install that
 * NcConfigBoot builds. Reading Root first makes sure that install exists and that the config base
 * directory points at it. The tests check layered settings, toc order and the OEM override. They
 * also check that rewriting Tocs.lua keeps what follows the toc list, and that Decrypt fails.
 */
using System.Linq;
using NcConfig.ConfigHelper.Toc;
using Xunit;
using NcPhoenix = global::NcConfig.Phoenix;

namespace Bravevia.Tests.Config
{
    [Collection("NcConfig")]
    public class PhoenixTests
    {
        [Fact]
        public void LayeredSettingsLetTheLaterLayerWin()
        {
            string root = NcConfigBoot.Root;
            var phoenix = NcPhoenix.Instance;

            // Boot sets all four keys, and Default, OEM and Machine each override fewer of them.
            // Each key therefore shows the last layer that set it.
            Assert.Equal("boot", phoenix["Boot"]);
            Assert.Equal("default", phoenix["Default"]);
            Assert.Equal("oem", phoenix["OEM"]);
            Assert.Equal("active", phoenix["Active"]);
            Assert.StartsWith(root, phoenix.OEMConfigDir);
            Assert.Equal("NcStudio", phoenix.AppName);
        }

        [Fact]
        public void TocsAreOrderedByTocsLuaAndTheOemLayerOverrides()
        {
            string root = NcConfigBoot.Root;
            var tocs = TocService.Instance.SortedTocsList;

            // B and A come in Tocs.lua order and are enabled. C is not listed, so it comes last
            // and is disabled.
            Assert.Equal(new[] { "B", "A", "C" }, tocs.Select(t => t.TocName).ToArray());
            Assert.Equal(new[] { true, true, false }, tocs.Select(t => t.IsEnable).ToArray());
            var a = tocs[1];
            Assert.Equal(TocType.OEMModify, a.TocType);
            Assert.Equal(TocType.Boot, a.BaseToc.TocType);
            Assert.Contains("OEM", a.FullName);
        }

        [Fact]
        public void RewritingTocsLuaKeepsTheDefinitionsAfterTheTocFilesTable()
        {
            string root = NcConfigBoot.Root;
            string oem = TocService.OEMLuaFile;
            string before = System.IO.File.Exists(oem) ? System.IO.File.ReadAllText(oem) : null;
            // The OEM Tocs.lua is saved and later restored, or deleted if it did not exist, so
            // later tests see the install unchanged.
            try
            {
                System.IO.File.WriteAllText(oem, "local tocsDir = Phoenix.G.Setting.TocsDir .. \"/\"\nTocs = Tocs or {}\nTocs.__TocFiles = {\n" +
                    "\t{\"B\", tocsDir .. \"B/\"};\n}\nTocs.Extra = {\n\t1;\n}\n");
                // An empty list rewrites the toc table, and the Extra table after it must survive.
                TocService.Instance.UpdateTocsLuaFile(new System.Collections.Generic.List<TocDirectory>());
                Assert.Contains("Tocs.Extra = {", System.IO.File.ReadAllText(oem));
            }
            finally
            {
                if (before == null) System.IO.File.Delete(oem);
                else System.IO.File.WriteAllText(oem, before);
            }
        }

        [Fact]
        public void AnEncryptedVendorCannotBeReadBecauseNoKeyShips()
        {
            Assert.ThrowsAny<System.Exception>(() => NcPhoenix.Decrypt("QUJDREVGR0hJSktMTU5PUA=="));
        }
    }
}
