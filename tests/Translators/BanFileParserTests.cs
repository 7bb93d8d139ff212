/*
 * Tests BanFileParser.ToXml, which turns `.ban` drawing XML into panel XML. The input is a
 * MicroDrawBan_XML root holding Plane elements, with their outlines, holes and slots. Each test
 * saves its text to a new temp folder, translates it, and checks the Panel, Machining and Outline
 * elements written. Numbers come out with four decimals. The expected values cover face numbers,
 * depths taken from Z and the thickness, arcs placed by a point's Radius, milling outside the
 * outline being dropped, and failure on unreadable input.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MidaRel.BanTranslator;
using Xunit;

namespace Bravevia.Tests.Translators
{
    public class BanFileParserTests
    {
        /// <summary>
        /// Side has a vertical hole and a slot. Top has a negative thickness, a Radius on its third
        /// point, a side hole and two open slots, and the second slot lies wholly outside the
        /// outline.
        /// </summary>
        private const string TwoPlanes = @"<MicroDrawBan_XML>
  <Plane Name='Side' Material='Oak' EdgeFBLR='1 1 0 0' Grain='V' Width='600' Hight='400' Thickness='18' PlaneSize='1'>
    <Outline><Point Value='0 0'/><Point Value='600 0'/><Point Value='600 400'/><Point Value='0 400'/></Outline>
    <HoleV Face='A' Start='100 50 0' End='100 50 -12' Diameter='8' IsCuted='0'/>
    <SlotL Face='B' Start='10 20 -15' End='590 20 -15' Width='4' IsCuted='1'/>
  </Plane>
  <Plane Name='Top' Material='Oak' Grain='H' Width='800' Hight='300' Thickness='-18' PlaneSize='2'>
    <Outline><Point Value='0 0'/><Point Value='800 0'/><Point Value='800 250' Radius='50'/><Point Value='750 300'/><Point Value='0 300'/></Outline>
    <HoleH Face='D' Start='0 150 -9' End='30 150 -9' Diameter='8' IsCuted='-1'/>
    <SlotS Face='A' Width='6' IsCuted='0'><Point Value='100 100 -5'/><Point Value='200 100 -5'/></SlotS>
    <SlotS Face='A' Width='6' IsCuted='0'><Point Value='-50 -50 -5'/><Point Value='-10 -50 -5'/></SlotS>
  </Plane>
</MicroDrawBan_XML>";

        /// <summary>Translates the text, saved as name.ban in a new temp folder, and reads back the XML written.</summary>
        private static XDocument Translate(string text, string name)
        {
            // A GUID-named folder per call keeps runs that reuse the same job name apart.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string ban = Path.Combine(dir, name + ".ban"), xml = Path.Combine(dir, name + ".xml");
            File.WriteAllText(ban, text);

            // ToXml takes a list of `.ban` paths and one output path, and reports success as a
            // bool.
            Assert.True(new BanFileParser().ToXml(new[] { ban }, xml));
            return XDocument.Load(xml);
        }

        [Fact]
        public void EachPlaneBecomesAPanelWithOnlyItsOwnMachinings()
        {
            var panels = Translate(TwoPlanes, "job1").Root.Elements("Panel").ToList();
            Assert.Equal(2, panels.Count);
            var side = panels[0];
            // The panel ID is the file name without `.ban`. Length comes from Width, and Width
            // from Hight.
            Assert.Equal(new[] { "job1", "Side", "600.0000", "400.0000", "18.0000" },
                new[] { "ID", "Name", "Length", "Width", "Thickness" }.Select(a => (string)side.Attribute(a)));
            var sideItems = side.Elements("Machining").ToList();
            Assert.Equal(2, sideItems.Count);
            // Vertical hole on face A (top, 5): depth from start Z 0 to end Z -12.
            Assert.Equal(new[] { "2", "2", "5", "100.0000", "50.0000", "8.0000", "12.0000" },
                new[] { "ID", "Type", "Face", "X", "Y", "Diameter", "Depth" }.Select(a => (string)sideItems[0].Attribute(a)));
            // Slot on face B (bottom, 6): depth is Z plus the thickness, -15 + 18.
            Assert.Equal(new[] { "4", "6", "590.0000", "3.0000" },
                new[] { "Type", "Face", "EndX", "Depth" }.Select(a => (string)sideItems[1].Attribute(a)));

            var top = panels[1];
            // The Thickness of -18 is written as 18.
            Assert.Equal("18.0000", (string)top.Attribute("Thickness"));
            var topItems = top.Elements("Machining").ToList();
            // Only its own side hole and the open milling inside the outline; the one outside is dropped.
            Assert.Equal(new[] { "1", "3" }, topItems.Select(m => (string)m.Attribute("Type")));
            // Face D maps to 3. The depth of 30 is the X span from start 0 to end 30. IsCuted -1
            // is written as IsGenCode 0.
            Assert.Equal(new[] { "2", "3", "30.0000", "0" },
                new[] { "ID", "Face", "Depth", "IsGenCode" }.Select(a => (string)topItems[0].Attribute(a)));
            // The slot inside the outline becomes open milling at X 100. Its depth of 5 comes from
            // Z -5, and it has one Line child ending at 200.
            Assert.Equal(new[] { "100.0000", "5.0000", "false" },
                new[] { "X", "Depth", "IsClosed" }.Select(a => (string)topItems[1].Attribute(a)));
            Assert.Equal("200.0000", (string)topItems[1].Element("Line").Attribute("EndX"));
        }

        [Fact]
        public void RadiusPutsAQuarterArcOnTheSegmentLeavingItsPointAndTheOutlineIsClosed()
        {
            // Top's five outline points come out as six, because the first point is repeated to
            // close the outline.
            var points = Translate(TwoPlanes, "job2").Root.Elements("Panel").Last().Element("Outline").Elements("Point").ToList();
            Assert.Equal(6, points.Count);
            // The Radius sits on the third point (800 250), and the 90 is put on that same point,
            // which starts the segment toward 750 300.
            Assert.Equal(new[] { "0.0000", "0.0000", "90.0000", "0.0000", "0.0000", "0.0000" },
                points.Select(p => (string)p.Attribute("Angle")));
            // The sixth point returns to the first point's X of 0.
            Assert.Equal("0.0000", (string)points[5].Attribute("X"));
        }

        [Fact]
        public void ARadiusOnTheLastPointPutsTheArcOnTheClosingSegment()
        {
            // Here the Radius is on the last point (0 50), whose leaving segment is the one that
            // closes back to (50 0).
            const string ban = @"<MicroDrawBan_XML><Plane Name='Top' Material='Oak' Grain='H' Width='600' Hight='400' Thickness='18' PlaneSize='1'>
    <Outline><Point Value='50 0'/><Point Value='600 0'/><Point Value='600 400'/><Point Value='0 400'/><Point Value='0 50' Radius='50'/></Outline>
  </Plane></MicroDrawBan_XML>";

            var points = Translate(ban, "job3").Root.Element("Panel").Element("Outline").Elements("Point").ToList();
            // The 90 lands on the fifth point, and the added closing point keeps 0.
            Assert.Equal(new[] { "0.0000", "0.0000", "0.0000", "0.0000", "90.0000", "0.0000" },
                points.Select(p => (string)p.Attribute("Angle")));
        }

        [Fact]
        public void AFileThatCannotBeReadFailsTheJobInsteadOfLeavingItsPanelsOut()
        {
            // Text that is not drawing XML makes the translation throw rather than return false or
            // write an empty job.
            Assert.ThrowsAny<Exception>(() => Translate("not a drawing", "bad"));
        }
    }
}
