using NcConfig.ConfigHelper.Toc;

namespace Toc.Project.AddIn.Library
{
    /// <summary>A toc package as a row of the manager's list (Owner is the window that shows it).</summary>
    public class TocDirectoryViewModel
    {
        public TocDirectory TocDirectory { get; set; }

        public object Owner { get; set; }

        public string TocName { get { return TocDirectory.TocName; } }

        public TocType TocType { get { return TocDirectory.TocType; } }

        /// <summary>Listed in Tocs.lua (loaded when the controller starts).</summary>
        public bool IsEnable
        {
            get { return TocDirectory.IsEnable; }
            set { TocDirectory.IsEnable = value; }
        }
    }
}
