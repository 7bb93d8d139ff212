/*
 * Writes two MPR panel programs to a temporary folder, runs MprFileParser.ToXml over both and
 * checks the job XML. It expects one Panel per file, named from the file name, with sizes and
 * machining fields evaluated from the variables in each [001 block. The second test points at an
 * absent .mpr file and expects FileNotFoundException with no output written.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MidaRel.MprTranslator;
using Xunit;

namespace Bravevia.Tests.Translators
{
    public class MprFileParserTests
    {
        // A 600 x 400 panel given by variables, with its outline contour, a row of three bores
        // and a groove; the second panel mills a half circle along contour 1.
        private const string Door = @"[H
VERSION=""4.0""
MA=""H""
[001
L=""600""
B=""400""
D=""18""
]1
$E0
KP 
X=0
Y=0
$E1
KL 
X=L
Y=0
$E2
KL 
X=L
Y=B
$E3
KL 
X=0
Y=B
$E4
KL 
X=0
Y=0
<100 \WerkStck\
LA=""L""
BR=""B""
DI=""D""
<101 \Kommentar\
KM=""A;Door-Left,Werkstoff:Oak""
<102 \BohrVert\
XA=""L-100""
YA=""50""
TI=""12""
DU=""8""
AN=""3""
AB=""32""
WI=""0""
<109 \Nut\
XA=""0""
YA=""B/2""
XE=""L""
YE=""B/2""
NB=""4""
TI=""8""
<102 \BohrVert\
XA=""10""
YA=""10""
EN=""0""
!
";

        /// <summary>
        /// Back has no MA line, and its contour is one KP start point plus a KA arc to (200, 100)
        /// with R 50, which the Fraesen block then refers to.
        /// </summary>
        private const string Back = @"[H
[001
D=""19""
]1
$E0
KP 
X=100
Y=100
$E1
KA 
X=200
Y=100
R=50
DS=1
<100 \WerkStck\
LA=""500""
BR=""300""
DI=""D""
<101 \Kommentar\
KM=""Back""
<181 \Fraesen\
EA=""1:0""
TI=""5""
!
";

        [Fact]
        public void EachMprFileBecomesAPanelWithItsEvaluatedMachinings()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string door = Path.Combine(dir, "door.mpr"), back = Path.Combine(dir, "back.mpr"), xml = Path.Combine(dir, "job.xml");
            File.WriteAllText(door, Door);
            File.WriteAllText(back, Back);

            // The files are passed in order, and the panels are expected in that same order.
            Assert.True(new MprFileParser().ToXml(new[] { door, back }, xml));

            var panels = XDocument.Load(xml).Root.Elements("Panel").ToList();
            Assert.Equal(2, panels.Count);
            // ID is the file name without extension; Name and Material come out of the KM comment
            // text, and Length, Width and Thickness are L, B and D evaluated.
            Assert.Equal(new[] { "door", "DoorLeft", "Oak", "H", "600.0000", "400.0000", "18.0000" },
                new[] { "ID", "Name", "Material", "Grain", "Length", "Width", "Thickness" }.Select(a => (string)panels[0].Attribute(a)));
            // The contour has five points, $E0 to $E4, with the last repeating the first, and all
            // of them reach the outline.
            Assert.Equal(5, panels[0].Element("Outline").Elements("Point").Count());
            var door1 = panels[0].Elements("Machining").ToList();
            // XA "L-100" is 500; AN 3 at AB 32 along WI 0 repeats it at 532 and 564. The EN=0 bore is left out.
            Assert.Equal(new[] { "500.0000", "532.0000", "564.0000", "0.0000" }, door1.Select(m => (string)m.Attribute("X")));
            // Z of every bore in the row is the panel thickness D, 18.
            Assert.Equal(new[] { "18.0000", "18.0000", "18.0000" }, door1.Take(3).Select(m => (string)m.Attribute("Z")));
            Assert.Equal(new[] { "2", "5", "50.0000", "18.0000", "12.0000", "8.0000" },
                new[] { "Type", "Face", "Y", "Z", "Depth", "Diameter" }.Select(a => (string)door1[0].Attribute(a)));
            // The groove's YA and YE are B/2, so Y is 200, and XE is L, so EndX is 600; NB gives
            // Width and TI gives Depth.
            Assert.Equal(new[] { "4", "0.0000", "200.0000", "600.0000", "4.0000", "8.0000" },
                new[] { "Type", "X", "Y", "EndX", "Width", "Depth" }.Select(a => (string)door1[3].Attribute(a)));

            Assert.Equal(new[] { "back", "Back", "500.0000", "19.0000" },
                new[] { "ID", "Name", "Length", "Thickness" }.Select(a => (string)panels[1].Attribute(a)));
            var groove = panels[1].Element("Machining");
            Assert.Equal(new[] { "3", "100.0000", "5.0000", "false" },
                new[] { "Type", "X", "Depth", "IsClosed" }.Select(a => (string)groove.Attribute(a)));
            // R 50 over a 100 long chord is a half circle.
            Assert.Equal(new[] { "200.0000", "180.0000" },
                new[] { "EndX", "Angle" }.Select(a => (string)groove.Element("Line").Attribute(a)));
        }

        [Fact]
        public void AMissingFileThrowsBeforeAnythingIsWritten()
        {
            string xml = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");

            // The input path does not exist, so the call throws instead of returning false, and no
            // job file is created.
            Assert.Throws<FileNotFoundException>(() => new MprFileParser().ToXml(new[] { xml + ".mpr" }, xml));
            Assert.False(File.Exists(xml));
        }
    }
}
