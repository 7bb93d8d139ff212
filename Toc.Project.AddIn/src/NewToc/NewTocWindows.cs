using System;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using NcConfig.ConfigHelper.Toc;
using NcConfig.Controls.Tree;
using Toc.Project.AddIn.UserControls;

namespace Toc.Project.AddIn.NewToc
{
    /// <summary>
    /// Makes a new toc package in the OEM layer: Tocs\&lt;Name&gt;\&lt;Name&gt;.toc with an empty
    /// Manifest. The manager enables it (lists it in Tocs.lua).
    /// </summary>
    public class NewTocWizardWindow : NameInputWindow
    {
        public NewTocWizardWindow() : base(ResourceService.GetString("NcConfig.Toc.NewToc.Title"), ResourceService.GetString("NcConfig.Toc.NewToc.Name"))
        {
            SymbolNameValidationPredicate = name =>
            {
                string message;
                bool ok = TocService.Instance.CheckTocName(name, out message);
                if (!ok) ErrorTips = message;
                return ok;
            };
        }

        protected override bool Apply(string name)
        {
            string dir = Path.Combine(TocService.OEMDir, name);
            Directory.CreateDirectory(dir);
            string text = "Tocs." + name + " = {}" + Environment.NewLine + "Tocs." + name + ".Manifest = {" + Environment.NewLine + "}" + Environment.NewLine;
            File.WriteAllText(Path.Combine(dir, name + TocService.EXTENSION_TOC), text, Encoding.Default);
            SD.GetService<ISolutionService>()?.RefreshSolution();
            return true;
        }
    }

    /// <summary>
    /// Makes a new empty file in the clicked package (or folder of it) and lists it in the
    /// package's Manifest, so the tree shows it. A package of a lower layer is first copied into
    /// the OEM layer (TocService.GetSavePath).
    /// </summary>
    public class NewItemWindow : NameInputWindow
    {
        private readonly string folder;
        private readonly TocDirectory toc;

        public NewItemWindow(object parameter) : base(ResourceService.GetString("NcConfig.Toc.NewItem.Title"), ResourceService.GetString("NcConfig.Toc.NewItem.Name"))
        {
            var data = (parameter as TreeItem)?.DataObject;
            if (data is TocDirectory) { toc = (TocDirectory)data; folder = toc.Path; }
            else if (data is NormalDirectory) { toc = ((NormalDirectory)data).TocDirectory; folder = ((NormalDirectory)data).Path; }
            else if (data is TocFile) { toc = ((TocFile)data).TocDirectory; folder = ((TocFile)data).Path; }
            if (toc == null) throw new ArgumentException("Not a node of a toc package.", "parameter");

            SymbolNameValidationPredicate = name =>
            {
                if (!TocService.Instance.CheckFileName(Path.GetFileNameWithoutExtension(name)))
                {
                    ErrorTips = "NcConfig.Toc.InvalidName";
                    return false;
                }
                if (File.Exists(Path.Combine(folder, name)))
                {
                    ErrorTips = "NcConfig.Toc.RepeatTocOrFile";
                    return false;
                }
                return true;
            };
        }

        protected override bool Apply(string name)
        {
            string file = TocService.Instance.GetSavePath(Path.Combine(folder, name));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, string.Empty);

            string tocFile = TocService.Instance.GetSavePath(toc.TocFileFullPath);
            if (File.Exists(tocFile))
            {
                var lines = File.ReadAllLines(tocFile, Encoding.Default).ToList();
                string manifest = "Tocs." + toc.TocName + ".Manifest";
                int index = lines.FindIndex(l => l.IndexOf(manifest, StringComparison.OrdinalIgnoreCase) >= 0);
                if (index >= 0)
                {
                    lines.Insert(index + 1, "\t\"" + name + "\",");
                    File.WriteAllLines(tocFile, lines, Encoding.Default);
                }
            }
            SD.GetService<ISolutionService>()?.RefreshSolution();
            return true;
        }
    }
}
