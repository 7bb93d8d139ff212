// Stand-in for SharpDevelop 5's PresentationResourceService and the XAML {core:Localize}
// extension (ICSharpCode.Core.Presentation). Images are PNG files named <name>.png in the folders
// given to AddImageFolder or in the Images folder beside a loaded .addin file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Markup;
using System.Windows.Media.Imaging;

[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/core", "ICSharpCode.Core.Presentation")]

namespace ICSharpCode.Core.Presentation
{
    public static class PresentationResourceService
    {
        static readonly List<string> folders = new List<string>();
        static readonly Dictionary<string, BitmapSource> cache = new Dictionary<string, BitmapSource>();

        public static void AddImageFolder(string folder)
        {
            folders.Add(folder);
        }

        /// <summary>The image named name; throws ResourceNotFoundException when no folder has it.</summary>
        public static BitmapSource GetBitmapSource(string name)
        {
            BitmapSource bmp;
            if (cache.TryGetValue(name, out bmp)) return bmp;
            var addInFolders = AddInTree.AddIns.Where(a => a.FileName != null)
                .Select(a => Path.Combine(Path.GetDirectoryName(a.FileName), "Images"));
            foreach (var folder in folders.Concat(addInFolders))
            {
                var file = Path.Combine(folder, name + ".png");
                if (!File.Exists(file)) continue;
                bmp = new BitmapImage(new Uri(Path.GetFullPath(file)));
                bmp.Freeze();
                return cache[name] = bmp;
            }
            throw new ResourceNotFoundException(name);
        }
    }

    /// <summary>{core:Localize Key}: the resource string of Key.</summary>
    [MarkupExtensionReturnType(typeof(string))]
    public class LocalizeExtension : MarkupExtension
    {
        public LocalizeExtension() { }

        public LocalizeExtension(string key)
        {
            Key = key;
        }

        public string Key { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return ResourceService.GetString(Key);
        }
    }
}
