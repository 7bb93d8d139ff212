/*
 * Converts a nesting-sheet XML file with ConverToXml and checks the job XML it writes. The first
 * test feeds one sheet with two cut panels. It expects each panel's size to include its edge
 * banding, and each hole, slot and mill to move from sheet coordinates into the panel's own frame,
 * set by its Lineament corner and RotationAngle. The second test adds an offcut without outline
 * points and expects the conversion to fail and leave no output file.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MidaRel.ImportMisaDexXml;
using Xunit;

namespace Bravevia.Tests.Translators
{
    public class ConverToXmlTests
    {
        /// <summary>
        /// Side sits unrotated at Lineament (10, 10), with banding written as '1mm' and '0.5mm'.
        /// Shelf is turned 90 degrees at Lineament (1000, 10), and its mill starts at that same
        /// corner.
        /// </summary>
        private const string Sheet = @"<FccRoot Version='2.1'>
  <Patterns Index='1' Name='Oak18' Length='2440' Width='1220' Thickness='18' Grain='W'>
    <Pattern Index='1' ToolName='T1' ToolDiameter='6'>
      <Workpieces>
        <Workpiece ID='P1' Name='Side' CutLength='600' CutWidth='400' Thickness='18' EBW1='1mm' EBW2='0.5mm' EBL1='2mm' EBL2='0mm' Grain='L' RotateAngle='0'>
          <Holes><Hole ID='H1' Type='2' Face='5' X='110' Y='60' Diameter='8' Depth='12'/></Holes>
          <Mills/>
          <Slots><Slot ID='S1' Face='5' X='20' Y='30' EndX='510' EndY='30' Width='4' Depth='8'/></Slots>
          <EdgeGroup X1='0' Y1='0'><Edge Face='1' Thickness='1'/></EdgeGroup>
          <Lineament X='10' Y='10' RotationAngle='0'/>
        </Workpiece>
        <Workpiece ID='P2' Name='Shelf' CutLength='500' CutWidth='300' Thickness='18' EBW1='0' EBW2='0' EBL1='0' EBL2='0' RotateAngle='90'>
          <Holes><Hole ID='H2' Type='2' Face='5' X='980' Y='80' Diameter='5' Depth='10'/></Holes>
          <Mills><Mill ID='M1' Face='5' X='1000' Y='10' IsLineament='true'><Lines><Line LineID='1' EndX='1000' EndY='110' Angle='0'/></Lines></Mill></Mills>
          <Slots/>
          <Lineament X='1000' Y='10' RotationAngle='90'/>
        </Workpiece>
      </Workpieces>
      <OddmentsList/>
    </Pattern>
  </Patterns>
</FccRoot>";

        /// <summary>
        /// Each call makes a fresh directory under the temp path, so runs and tests do not share a
        /// file; nothing is deleted afterwards.
        /// </summary>
        private static string Temp(string name, string content)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, name), content);
            return Path.Combine(dir, name);
        }

        [Fact]
        public void SheetPanelsGetBandedSizesAndMachiningsInTheirOwnFrame()
        {
            string src = Temp("sheet.xml", Sheet), dst = src + ".job.xml";

            Assert.True(new ConverToXml().ConvertToXml(src, dst));

            var root = XDocument.Load(dst).Root;
            Assert.Equal("Patterns", (string)root.Attribute("ContentType"));
            var patterns = root.Element("Patterns");
            Assert.Equal("V", (string)patterns.Attribute("Grain"));
            var panels = patterns.Element("Pattern").Elements("Panel").ToList();
            Assert.Equal(2, panels.Count);
            // 600 + 1 + 0.5 and 400 + 2 + 0; the actual sizes stay the cut sizes.
            Assert.Equal(new[] { "601.5000", "402.0000", "600", "H" },
                new[] { "Length", "Width", "ActualLength", "Grain" }.Select(a => (string)panels[0].Attribute(a)));
            // Side's Lineament is (10, 10), so the hole at sheet (110, 60) becomes (100, 50), and
            // the slot starting at (20, 30) and ending at X 510 becomes 10, 20 and 500.
            var side = panels[0].Elements("Machining").ToList();
            Assert.Equal(new[] { "100.0000", "50.0000" }, new[] { "X", "Y" }.Select(a => (string)side[0].Attribute(a)));
            Assert.Equal(new[] { "4", "10.0000", "20.0000", "500.0000" },
                new[] { "Type", "X", "Y", "EndX" }.Select(a => (string)side[1].Attribute(a)));
            // Edge thickness comes through as written, without the four-decimal format used for
            // coordinates.
            Assert.Equal("1", (string)panels[0].Element("EdgeGroup").Element("Edge").Attribute("Thickness"));

            // Turned 90 degrees about (1000, 10): sheet (980, 80) is panel (70, 20).
            var shelf = panels[1].Elements("Machining").ToList();
            Assert.Equal(new[] { "70.0000", "20.0000" }, new[] { "X", "Y" }.Select(a => (string)shelf[0].Attribute(a)));
            // The mill begins exactly at the Lineament corner, so it starts at (0, 0); its line
            // end (1000, 110) is 100 along sheet Y from there and, after the turn, 100 along panel
            // X.
            Assert.Equal(new[] { "3", "0.0000", "0.0000", "false" },
                new[] { "Type", "X", "Y", "IsClosed" }.Select(a => (string)shelf[1].Attribute(a)));
            Assert.Equal(new[] { "100.0000", "0.0000" },
                new[] { "EndX", "EndY" }.Select(a => (string)shelf[1].Element("Line").Attribute(a)));
        }

        [Fact]
        public void AnOffcutWithoutItsOutlinePointsFailsTheWholeFile()
        {
            // Mono's reader leaves only the list of an absent element null: here the offcut's Lineament.
            string src = Temp("sheet.xml", Sheet.Replace("<OddmentsList/>", "<OddmentsList><Oddments Index='1'/></OddmentsList>"));
            string dst = src + ".job.xml";

            // One bad offcut makes the whole call return false, and no partial job file is left
            // behind.
            Assert.False(new ConverToXml().ConvertToXml(src, dst));
            Assert.False(File.Exists(dst));
        }
    }
}
