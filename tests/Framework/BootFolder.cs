using System;
using System.IO;
using Xunit;

namespace Bravevia.Tests.Framework
{
    /// <summary>
    /// Tests that boot the framework share its static state, so they run one at a time.
    /// </summary>
    [CollectionDefinition("Phoenix", DisableParallelization = true)]
    public class PhoenixCollection
    {
    }

    internal static class BootFolder
    {
        /// <summary>
        /// A copy of NcStudio's sample boot folder (NcStudio/Boot in the checkout) in a new temp
        /// folder.
        /// </summary>
        public static string CopySample()
        {
            string sample = null;
            for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null && sample == null; d = d.Parent)
            {
                if (Directory.Exists(Path.Combine(d.FullName, "NcStudio", "Boot"))) sample = Path.Combine(d.FullName, "NcStudio", "Boot");
            }
            string dir = Path.Combine(Path.GetTempPath(), "boot-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (var name in new[] { "Bootstrapper.cfg", "Setting.lua", "App.cfg" })
            {
                File.Copy(Path.Combine(sample, name), Path.Combine(dir, name));
            }
            return dir;
        }
    }
}
