/*
 * Runs the address scan over a Lua script and a toc program, both written into the active config
 * folder, and checks the XML detail it returns. The script holds one path that resolves, one that
 * does not, one behind a line comment and two #-style references. The program holds one more
 * unresolved path. The toc is made known by filling the Lua Tocs table before Scan is called.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Tests.Framework;
using Diagnosis;
using Xunit;

namespace Bravevia.Tests.Diagnosis
{
    [Collection("Phoenix")]
    public class AddressScanTests
    {
        [Fact]
        public void ScanFindsTheControllerPathsOfLuaAndTocFiles()
        {
            NcStudio.Startup.Boot(BootFolder.CopySample());
            string active = Runtime.Instance.Setting.ActiveConfigDir;
            string script = Path.Combine(active, "Diagnose.lua");
            File.WriteAllText(script,
                "local unit = Phoenix.G.Setting.UnitSystem\n" +
                "Phoenix.G.NoSuchObject.Speed = 1; -- a path that does not resolve\n" +
                "-- Phoenix.G.Commented.Out = 2\n" +
                "print(#1, #NoSuchTable.Value)\n");
            string toc = Path.Combine(active, "TocA");
            Directory.CreateDirectory(toc);
            File.WriteAllText(Path.Combine(toc, "TocA.toc"), "");
            File.WriteAllText(Path.Combine(toc, "Cut.ncprog"), "G01 X1\nlocal v = Phoenix.G.MissingInProgram.Value\n");
            // Registers the toc's name and folder in __TocFiles and its program in Manifest. The
            // MissingInProgram item asserted below is expected to come from the listed Cut.ncprog.
            LuaRuntime.MainLua.DoString("Tocs = Tocs or {}\nTocs.__TocFiles = { { 'TocA', [[" + toc + "/]] } }\nTocs.TocA = { Manifest = { 'Cut.ncprog' } }");

            var scan = new Address();
            scan.Scan();

            var fileOption = scan.GetDetail().Elements("Option").First();
            var items = fileOption.Elements("Item").ToList();
            var missing = items.Single(i => (string)i.Attribute("Desc") == "Phoenix.G.NoSuchObject.Speed");
            Assert.Contains("对象为 null", (string)missing.Attribute("Result"));
            // Detail carries the script's full path and the line label of the second line, where
            // the unresolved assignment is.
            Assert.Contains(script, (string)missing.Attribute("Detail"));
            Assert.Contains("行号:2", (string)missing.Attribute("Detail"));
            Assert.Contains(items, i => (string)i.Attribute("Desc") == "Phoenix.G.MissingInProgram.Value");
            Assert.Contains(items, i => (string)i.Attribute("Desc") == "#NoSuchTable.Value");
            // Setting.UnitSystem resolves after boot, so it yields no item.
            Assert.DoesNotContain(items, i => (string)i.Attribute("Desc") == "Phoenix.G.Setting.UnitSystem");
            // Searching all descendants shows that a path inside a Lua comment is reported nowhere
            // in the tree.
            var all = fileOption.Descendants("Item").Select(i => (string)i.Attribute("Desc")).ToList();
            Assert.DoesNotContain("Phoenix.G.Commented.Out", all);
            // The bare #1 reference lands in a nested Option, not among the file option's direct
            // items.
            Assert.Contains("#1", fileOption.Elements("Option").Single().Elements("Item").Select(i => (string)i.Attribute("Desc")));
            Assert.Equal(100, scan.Progress());
        }
    }
}
