/*
 * Hosts the localizer as a SharpDevelop workbench document with no backing file, showing the
 * shared LocalizerView and taking its dirty state from the view model. Saving first copies
 * view-model edits into the model. If the manager uses its default folder, it writes the local
 * corpus directly; otherwise it opens an export dialog.
 */
using ICSharpCode.SharpDevelop.Workbench;
using Localizer.Model;
using Localizer.ViewModel;
using System.Windows;

namespace Localizer.View
{
    public class LocalizerViewContent : AbstractViewContentWithoutFile
    {
        static LocalizerViewContent instance;

        public LocalizerViewContent()
        {

            SetLocalizedTitle("${res:NcConfig.Localizer.Localizer}");
            
        }
        public override object Control
        {
            get
            {
                return LocalizerView.Instance;
            }
        }

        public static LocalizerViewContent Instance
        {
            get
            {
                return instance??(instance= new LocalizerViewContent());
            }
        }

        public override void Save()
        {
            LocalizerViewModel.Instance.SynToModel();
            if (LocalizerManager.Instance.IsDefaultFolder)
            {
                LocalizerManager.Instance.SaveLocalCorpus();
                LocalizerViewModel.Instance.IsDirty = false;
            }
            else
            {
                var exportDialog = new ExportFileDialog();
                exportDialog.Owner = Application.Current.MainWindow;
                var ret = exportDialog.ShowDialog();
                // ShowDialog returns a nullable bool, and only an explicit true clears the dirty
                // flag, so cancelling leaves the document marked unsaved.
                if(ret.HasValue && ret.Value == true)
                {
                    LocalizerViewModel.Instance.IsDirty = false;
                }
            }
        }

        public override bool IsDirty => LocalizerViewModel.Instance.IsDirty;
    }
}
