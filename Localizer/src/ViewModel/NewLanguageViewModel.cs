/*
 * Offers the languages that the local corpus lacks and creates an empty .Resx resource for the one
 * the user picks. The candidate list is built from all cultures known to .NET, minus those already
 * present as keys in the local corpus. It is rebuilt on construction and whenever LocalizerManager
 * raises LocalCorpusChanged. Picking an item enables the add command, which writes the new file
 * and registers it with the manager.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Localizer.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Input;

namespace Localizer.ViewModel
{
    /// <summary>
    /// Pairs a culture tag with its English display name so a list can show the name and bind to
    /// the tag.
    /// </summary>
    public class LanguageDisplayItem: ObservableObject
    {
        private string languageTag;

        public string LanguageTag
        {
            get { return this.languageTag; }
            set
            {
                languageTag = value;
                this.RaisePropertyChanged(() => this.LanguageTag);
            }
        }

        private string displayName;

        public string DisplayName
        {
            get { return this.displayName; }
            set
            {
                displayName = value;
                this.RaisePropertyChanged(() => this.DisplayName);
            }
        }
    }
    public class NewLanguageViewModel: ObservableObject
    {
        public NewLanguageViewModel()
        {
            this.Initialize();
            LocalizerManager.LocalCorpusChanged += new CorpusChangedHandler(OnLocalCorpusChanged);
        }

        /// <summary>
        /// Removes the handler added in the constructor by passing a newly created delegate for the
        /// same method.
        /// </summary>
        ~NewLanguageViewModel()
        {
            LocalizerManager.LocalCorpusChanged -= new CorpusChangedHandler(OnLocalCorpusChanged);
        }

        /// <summary>
        /// The new corpus argument is not used; the list is rebuilt from LocalizerManager's current
        /// LocalCorpus.
        /// </summary>
        public void OnLocalCorpusChanged(Corpus newCorpus)
        {
            this.BuildLanguageList();
        }

        public void Initialize()
        {
            this.BuildLanguageList();
        }

        /// <summary>
        /// The list is replaced as a whole, so any current selection refers to an item in the old
        /// collection.
        /// </summary>
        private void BuildLanguageList()
        {
            List<LanguageDisplayItem> itemList = new List<LanguageDisplayItem>();
            CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.AllCultures);
            Dictionary<string, ResourceCollection>.KeyCollection existLanguages = LocalizerManager.Instance.LocalCorpus.ResourceCollections.Keys;
            foreach (CultureInfo cultureInfo in cultures)
            {
                // Skips languages that already exist locally, and skips the invariant culture,
                // whose name is empty.
                if (!existLanguages.Contains(cultureInfo.Name) && !string.IsNullOrEmpty(cultureInfo.Name))
                {
                    itemList.Add(new LanguageDisplayItem() { DisplayName = cultureInfo.EnglishName, LanguageTag = cultureInfo.Name});
                }
            }
            // Sorts by tag using string.CompareTo, so the order follows tags rather than English
            // names.
            itemList.Sort((LanguageDisplayItem x, LanguageDisplayItem y) => x.LanguageTag.CompareTo(y.LanguageTag));
            this.LanguageItems = new ObservableCollection<LanguageDisplayItem>(itemList);
        }


        private ObservableCollection<LanguageDisplayItem> languageItems;

        public ObservableCollection<LanguageDisplayItem> LanguageItems
        {
            get { return this.languageItems; }
            set
            {
                this.languageItems = value;
                this.RaisePropertyChanged(() => this.LanguageItems);
            }
        }
        private LanguageDisplayItem selectedLanguageDisplayItem;

        public LanguageDisplayItem SelectedLanguageDisplayItem
        {
            get { return this.selectedLanguageDisplayItem; }
            set
            {
                this.selectedLanguageDisplayItem = value;
                this.RaisePropertyChanged(() => this.SelectedLanguageDisplayItem);
                // Re-evaluates the add command's availability whenever the selection changes; if
                // the command has not been created yet, there is nothing to notify.
                RelayCommand relayCommand = this.addNewLanguageCommand as RelayCommand;
                if (relayCommand != null)
                {
                    relayCommand.RaiseCanExecuteChanged();
                }
            }
        }

        private ICommand addNewLanguageCommand;

        public ICommand AddNewLanguageCommand
        {

            get
            {
                if (this.addNewLanguageCommand == null)
                {
                    // The command can run only while an item is selected, which AddNewLanguage
                    // relies on when it reads the selected tag.
                    this.addNewLanguageCommand = new RelayCommand(this.AddNewLanguage, () => this.SelectedLanguageDisplayItem != null);
                }
                return addNewLanguageCommand;
            }
        }

        public void AddNewLanguage()
        {
            string language = this.SelectedLanguageDisplayItem.LanguageTag;
            string resourceFileName = Path.Combine(LocalizerManager.Instance.ResourceFolder, LocalizerManager.Instance.ResourceName);
            // For example, resource folder res, resource name StringResources and tag fr-FR give
            // res\StringResources.fr-FR.Resx.
            resourceFileName = resourceFileName + "." + language + ".Resx";
            ResourceCollection singleResourceCollection = new ResourceCollection()
            {
                LanguageTag = language,
                Source = new Locator(FormatType.Resx, resourceFileName, null)
            };
            Dictionary<string, ResourceCollection> newResourceCollection = new Dictionary<string, ResourceCollection>();
            newResourceCollection.Add(language, singleResourceCollection);
            // Writes the new collection to disk through a one-entry dictionary keyed by the tag,
            // then adds the same collection to the manager's local corpus.
            ResxIOServiceImpl.Instance.Export(newResourceCollection, resourceFileName);
            LocalizerManager.Instance.AddLocalResourceCollection(language, singleResourceCollection);
        }
    }
}
