/*
 * Holds one language row in the import check list: its tag and whether the user wants it imported,
 * with change notifications so the check box binding and filtering stay in sync.
 */
using GalaSoft.MvvmLight;

namespace Localizer.ViewModel
{
    public class LanguageItem : ObservableObject
    {
        private string languageTag;
        private bool isChecked = false;

        public string LanguageTag
        {
            get { return this.languageTag; }
            set
            {
                this.languageTag = value;
                this.RaisePropertyChanged(() => this.LanguageTag);
            }
        }
        public bool IsChecked
        {
            get { return this.isChecked; }
            set
            {
                this.isChecked = value;
                this.RaisePropertyChanged(() => this.IsChecked);
            }
        }
    }
}
