using System;
using System.IO;
using Bravevia.Tests.Framework;
using ICSharpCode.Core;
using ICSharpCode.Core.Presentation;
using Xunit;

namespace Bravevia.Tests.AddIns
{
    [Collection("Phoenix")]
    public class StartTests
    {
        /// <summary>
        /// The start loads the .addin files under its AddIns folder: the workbench's own File menu
        /// (SharpDevelop.addin, which the build puts in AddIns\SharpDevelop) is then in the main menu,
        /// and 057's diagnosis package command in NcConfig's System menu. Their texts are in Setting.lua's Language.
        /// </summary>
        [Fact]
        public void BootLoadsTheAddInsOfTheBootFolder()
        {
            string dir = BootFolder.CopySample();
            foreach (var file in new[] { "SharpDevelop/SharpDevelop.addin", "NcConfig.Diagnosis/NcConfig.Diagnosis.addin" })
            {
                string addIn = Path.Combine(dir, "AddIns", file);
                Directory.CreateDirectory(Path.GetDirectoryName(addIn));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AddIns", file), addIn);
            }
            File.AppendAllText(Path.Combine(dir, "Setting.lua"), "\nPhoenix.G.Setting.Language = \"zh-CN\"\n");
            File.WriteAllText(Path.Combine(dir, "StringResources.zh-CN.resx"), "<root><data name=\"File\"><value>文件</value></data></root>");

            NcStudio.Startup.Boot(dir);

            var menu = AddInTree.BuildItems<MenuItemDescriptor>("/SharpDevelop/Workbench/MainMenu", null);
            Assert.Contains(menu, m => m.Codon.Id == "File" && m.SubItems.Count == 5);
            Assert.Equal("文件", ResourceService.GetString("File"));
            var system = AddInTree.BuildItems<MenuItemDescriptor>("/NcConfig/MainMenu/System", null);
            Assert.Contains(system, m => m.Codon.Id == "DiagnosisPackage"
                && m.Codon.AddIn.FindType(m.Codon.Properties["class"]) == typeof(NcConfig.DiagnosisPackCommand));
        }
    }
}
