/*
 * Keeps a cache of log entries that pass a filter built from a comma-separated list of display
 * types and a list of excluded sources. Setting DisplayTypes parses the list and then rebuilds the
 * cache through the subclass's InitLogCollection. Setting ExcludeSources only replaces its list
 * and does not trigger a rebuild.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Controls;

namespace WaterJetControls
{
    public abstract class LogCacheBase : INotifyPropertyChanged
    {
        protected List<string> DisplayTypesList = new List<string>();

        protected List<string> ExcludeSourcesList = new List<string>();

        public ObservableCollection<LogElement> LogCollection = new ObservableCollection<LogElement>();

        private string displayTypes = "";

        public bool HasAlarm => LogCollection.Count > 0;

        public string DisplayTypes
        {
            get
            {
                return displayTypes;
            }
            set
            {
                displayTypes = value;
                // The list is refilled before InitLogCollection so that the rebuild sees the new
                // types.
                SplitStringToList(DisplayTypesList, value);
                InitLogCollection();
            }
        }

        public string ExcludeSources
        {
            set
            {
                SplitStringToList(ExcludeSourcesList, value);
            }
        }

        public abstract void UpdateLog(LogItem item);

        public virtual void Initialize()
        {
            InitLogCollection();
        }

        public virtual void UnInitialize()
        {
        }

        public abstract void InitLogCollection();

        /// <summary>
        /// Splits on commas, trims each piece and drops blank ones, so " A, ,B " gives "A" and "B".
        /// Null or whitespace input leaves the list empty.
        /// </summary>
        private void SplitStringToList(List<string> dstList, string value)
        {
            dstList.Clear();
            if (!string.IsNullOrWhiteSpace(value))
            {
                foreach (string item in value.Split(','))
                {
                    string text = item.Trim();
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        dstList.Add(text);
                    }
                }
            }
        }

        /// <summary>
        /// Rejects items with blank text, items whose Flag is not listed, and items from an
        /// excluded Source. While DisplayTypesList is empty, every item fails.
        /// </summary>
        protected bool Verify(LogItem item)
        {
            if (string.IsNullOrWhiteSpace(item.Text) || !DisplayTypesList.Contains(item.Flag) || ExcludeSourcesList.Contains(item.Source))
            {
                return false;
            }
            return true;
        }

        private void OnPropertyChanged(string name)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
