/*
 * Value type describing a controller type by name, type, library and category, plus an icon chosen
 * from the name's prefix; only Icon can be changed after construction.
 */
using System.Windows.Media.Imaging;
using ICSharpCode.Core.Presentation;

namespace NcConfig
{
    public struct ControllerInfo
    {
        public ControllerInfo(string name, string type, string dll, ControllerCategory category)
        {
            Dll = dll;
            Name = name;
            Type = type;
            Category = category;
            // Lambda is the default. The checks run in order on the trimmed name, and the last
            // matching prefix wins, so "WH" and "NK5DB" both give WH108 and " EX12" gives EX.
            Icon = PresentationResourceService.GetBitmapSource("ConfigTree.Lambda");
            if (name.Trim().StartsWith("LD"))
            {
                Icon = PresentationResourceService.GetBitmapSource("ConfigTree.Lambda");
            }
            if (name.Trim().StartsWith("WH"))
            {
                Icon = PresentationResourceService.GetBitmapSource("ConfigTree.WH108");
            }
            if (name.Trim().StartsWith("EX"))
            {
                Icon = PresentationResourceService.GetBitmapSource("ConfigTree.EX");
            }
            if (name.Trim().StartsWith("NK5DB"))
            {
                Icon = PresentationResourceService.GetBitmapSource("ConfigTree.WH108");
            }
        }

        public string Dll
        {
            get;
            private set;
        }
        public string Name
        {
            get;
            private set;
        }

        public string Type
        {
            get;
            private set;
        }
        public ControllerCategory Category
        {
            get;
            private set;
        }
        public BitmapSource Icon
        {
            get;
            set;
        }

    }
}
