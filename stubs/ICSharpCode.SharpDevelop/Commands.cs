// Stand-in for SharpDevelop 5's own workbench commands (ICSharpCode.SharpDevelop.Commands), so the
// add-ins' view contents can be saved and the program left from the menu of SharpDevelop.addin.
using System.Linq;
using System.Windows;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Workbench;

namespace ICSharpCode.SharpDevelop.Commands
{
    /// <summary>Saves the active view content: Save() without a file, else each of its files.</summary>
    public class SaveFile : AbstractMenuCommand
    {
        public override void Run()
        {
            Save(SD.Workbench.ActiveViewContent);
        }

        internal static void Save(IViewContent view)
        {
            if (view == null) return;
            var withoutFile = view as AbstractViewContentWithoutFile;
            if (withoutFile != null)
                withoutFile.Save();
            else
                foreach (var file in view.Files) file.SaveToDisk();
        }
    }

    /// <summary>Saves every view content that is dirty.</summary>
    public class SaveAllFiles : AbstractMenuCommand
    {
        public override void Run()
        {
            foreach (var view in SD.Workbench.ViewContentCollection.Where(v => v.IsDirty).ToArray())
                SaveFile.Save(view);
        }
    }

    public class CloseActiveWindow : AbstractMenuCommand
    {
        public override void Run()
        {
            SD.Workbench.ActiveViewContent?.WorkbenchWindow?.CloseWindow(false);
        }
    }

    public class ExitWorkbenchCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            SD.Workbench.MainWindow?.Close();
        }
    }
}
