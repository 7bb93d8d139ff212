/*
 * Tests Localizer.Load against a temporary folder holding one StringResources file, and LS, which
 * returns the loaded language's text for a key or else the default passed in.
 */
using System;
using System.IO;
using System.Xml;
using Bravevia.Phoenix.Localization;
using Xunit;

namespace Bravevia.Tests.Localization
{
    public class LocalizerTests
    {
        /// <summary>
        /// Creates a fresh GUID-named temp folder holding one file with the given content, and
        /// returns the folder.
        /// </summary>
        private static string BootFolder(string fileName, string content)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, fileName), content);
            return dir;
        }

        [Fact]
        public void KnownKeyGivesTheLanguagesTextAndUnknownKeyTheDefault()
        {
            // The Localizer editor (038) writes the extension as ".Resx".
            string dir = BootFolder("StringResources.en-US.Resx",
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>"
                + "<data name=\"BoosterPump.SpeedCtrlPOn\" xml:space=\"preserve\"><value>Constant speed mode.</value></data>"
                + "</root>");

            Localizer.Load(dir, "en-US");

            Assert.Equal("en-US", Localizer.Lang);
            Assert.Equal("Constant speed mode.", Localizer.LS("BoosterPump.SpeedCtrlPOn", "切换到恒转速模式。"));
            // SpeedCtrlPOff is not in the file, so LS returns its second argument unchanged.
            Assert.Equal("切换到压力控制模式。", Localizer.LS("BoosterPump.SpeedCtrlPOff", "切换到压力控制模式。"));
        }

        [Fact]
        public void LanguageWithoutFileGivesDefaultsAndBrokenFileThrows()
        {
            // The content is unclosed XML, so parsing it must fail.
            string dir = BootFolder("StringResources.de-DE.resx", "<root><data name=\"A\"><value>x</value>");

            // Only the requested language's file is read: fr-FR has none, so the broken de-DE file
            // is not touched and defaults come back.
            Localizer.Load(dir, "fr-FR");
            Assert.Equal("默认", Localizer.LS("A", "默认"));

            Assert.ThrowsAny<XmlException>(() => Localizer.Load(dir, "de-DE"));
        }
    }
}
