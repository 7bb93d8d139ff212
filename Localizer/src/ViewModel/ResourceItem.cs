/*
 * Models one row of the resource grid: a key and one string per language, stored as parallel
 * lists, so LanguageTags[i] names the language of ResourceStrings[i]. Changes to the string
 * collection are forwarded to the main view model's IsDirty flag. Columns are looked up by header
 * name.
 */
using GalaSoft.MvvmLight;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Localizer.ViewModel
{
    /// <summary>
    /// Publicly exposes the collection's PropertyChanged notifications, which include the Item[]
    /// change raised when an element is replaced by index.
    /// </summary>
    public class StringObservableCollection : ObservableCollection<string>
    {
        public event PropertyChangedEventHandler ItemChanged
        {
            add { this.PropertyChanged += value; }
            remove { this.PropertyChanged -= value; }
        }
    }

    public class ResourceItem : ObservableObject
    {
        private string key;
        private List<string> languageTags = new List<string>();
        private StringObservableCollection resourceStrings = new StringObservableCollection();

        public ResourceItem()
        {
            this.ResourceStrings.ItemChanged += new PropertyChangedEventHandler(OnItemChanged);
        }

        ~ResourceItem()
        {
            this.ResourceStrings.ItemChanged -= new PropertyChangedEventHandler(OnItemChanged);
        }

        /// <summary>
        /// Marks the document dirty only while editing is allowed, so changes made while CanEdit is
        /// false do not set it.
        /// </summary>
        public void OnItemChanged(object sender, PropertyChangedEventArgs e)
        {
            if(LocalizerViewModel.Instance.CanEdit)
                LocalizerViewModel.Instance.IsDirty = true;
        }

        public string Key
        {
            get { return this.key; }
            set
            {
                this.key = value;
                this.RaisePropertyChanged(() => this.Key);
            }
        }

        public List<string> LanguageTags
        {
            get { return this.languageTags; }
            set
            {
                this.languageTags = value;
                this.RaisePropertyChanged(() => this.LanguageTags);
            }
        }

        public StringObservableCollection ResourceStrings
        {
            get { return this.resourceStrings; }
            set
            {
                // Moves the handler from the old collection to the new one so edits to a replaced
                // collection stop marking the document dirty.
                if (this.resourceStrings != null)
                    this.resourceStrings.ItemChanged -= new PropertyChangedEventHandler(OnItemChanged);
                this.resourceStrings = value;
                if (this.resourceStrings != null)
                    this.resourceStrings.ItemChanged += new PropertyChangedEventHandler(OnItemChanged);
                this.RaisePropertyChanged(() => this.ResourceStrings);
                // Unlike OnItemChanged, replacing the collection sets IsDirty regardless of
                // CanEdit.
                LocalizerViewModel.Instance.IsDirty = true;
            }
        }

        /// <summary>
        /// A header of "key" in any letter case returns Key; any other header is matched exactly
        /// against LanguageTags. For example, tags [en-US, de-DE] and header de-DE give index 1, so
        /// ResourceStrings[1] is returned, while an unknown header returns null.
        /// </summary>
        public string GetStringByHeader(string header)
        {
            if (header.ToUpper() == "KEY")
            {
                return this.Key;
            }
            else
            {
                int index = this.LanguageTags.IndexOf(header);
                if (index != -1)
                    return this.ResourceStrings[index];
                else
                    return null;
            }
        }

        /// <summary>
        /// Uses the same header matching as GetStringByHeader and returns false when no language
        /// matches; setting a string by index raises ItemChanged, which may mark the document
        /// dirty.
        /// </summary>
        public bool SetStringByHeader(string header, string value)
        {
            if (header.ToUpper() == "KEY")
            {
                this.Key = value;
                return true;
            }
            else
            {
                int index = this.LanguageTags.IndexOf(header);
                if (index != -1)
                {
                    this.ResourceStrings[index] = value;
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
