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
        /// (SharpDevelop.addin, which the build puts in AddIns\SharpDevelop) is then in the main menu.
        /// </summary>
        [Fact]
        public void BootLoadsTheAddInsOfTheBootFolder()
        {
            string dir = BootFolder.CopySample();
            string addIn = Path.Combine(dir, "AddIns", "SharpDevelop");
            Directory.CreateDirectory(addIn);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AddIns", "SharpDevelop", "SharpDevelop.addin"),
                      Path.Combine(addIn, "SharpDevelop.addin"));

            NcStudio.Startup.Boot(dir);

            var menu = AddInTree.BuildItems<MenuItemDescriptor>("/SharpDevelop/Workbench/MainMenu", null);
            Assert.Contains(menu, m => m.Codon.Id == "File" && m.SubItems.Count == 5);
        }
    }
}
