using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Interactions;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// One parameter of a parameter list, reached by its Phoenix path; its name and texts are the
    /// [Attr] items of the member.
    /// </summary>
    public class ParameterContext : INotifyPropertyChanged
    {
        private MemberAccessor accessor;
        private ParameterInfo info;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Path { get; private set; }

        public string Name => info.Name ?? Path.Substring(Path.LastIndexOf('.') + 1);

        public string Desc => info.Desc;

        public string Unit => info.Unit;

        public string Number => info.Number;

        public object Value
        {
            get
            {
                object v;
                return accessor.GetMemberValue(out v) ? v : null;
            }
            set
            {
                accessor.Value = value;
                OnPropertyChanged("Value");
            }
        }

        /// <summary>Takes the parameter at path; throws when the path leads to no member.</summary>
        public void SetContext(string path)
        {
            DoParse(path);
        }

        protected virtual void DoParse(string path)
        {
            accessor = Framework.Phoenix.GetAccessor(path);
            if (accessor == null) throw new KeyNotFoundException("No parameter at " + path);
            Path = path;
            info = accessor.ParameterInfo;
        }

        /// <summary>Reads the value again.</summary>
        public void Update()
        {
            OnPropertyChanged("Value");
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// The parameters listed by a Lua table (each value a parameter's path), set by Path.
    /// </summary>
    public class ParameterSetContext : ObservableCollection<ParameterContext>
    {
        private string path;

        public LuaNet.NLua DataLua => Scripts.Lua;

        public string Path
        {
            get { return path; }
            set
            {
                path = value;
                SetContext(value);
            }
        }

        /// <summary>Fills the set from the table at path; a path that fails is skipped.</summary>
        protected virtual void SetContext(string path)
        {
            Reset();
            var items = DataLua.GetTableItemsByPath(path);
            if (items == null) return;
            foreach (var item in items)
            {
                if (item.Value == null) continue;
                var context = new ParameterContext();
                try
                {
                    context.SetContext(item.Value.ToString());
                }
                catch (Exception)
                {
                    continue;
                }
                Add(context);
            }
        }

        protected void Reset()
        {
            Clear();
        }

        /// <summary>Reads every value again.</summary>
        public void Update()
        {
            foreach (var context in this) context.Update();
        }
    }

    /// <summary>
    /// List of the parameters named by the Lua table at Source, with a search over it.
    /// </summary>
    public class ParameterView : ListView
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register(
            "Source", typeof(string), typeof(ParameterView), new PropertyMetadata(null, (d, e) => ((ParameterView)d).DoBinding((string)e.NewValue)));

        public ParameterView()
        {
            SearchParameter = new SearchParameter(this);
        }

        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public SearchParameter SearchParameter { get; private set; }

        protected virtual void DoBinding(string path)
        {
            ItemsSource = new ParameterSetContext { Path = path };
        }
    }

    /// <summary>
    /// Search over the items of a ParameterView: each SearchValue selects the next item (after the
    /// selected one, wrapping) one of whose SearchTag properties contains the text, ignoring case.
    /// The texts searched are kept as history (at most MaxHistory) in the user's application data.
    /// </summary>
    public class SearchParameter : INotifyPropertyChanged
    {
        public const int MaxHistory = 20;
        private static readonly string HistoryFile = System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NcStudio", "Parameter", "ParameterSearchHistory.xml");
        private readonly ParameterView owner;
        private string searchValue;

        public SearchParameter(ParameterView owner)
        {
            this.owner = owner;
            SearchTag = "Name";
            SearchHistory = new ObservableCollection<string>();
            try
            {
                if (File.Exists(HistoryFile))
                    foreach (var e in XElement.Load(HistoryFile).Elements("Item")) SearchHistory.Add((string)e.Attribute("SearchValue"));
            }
            catch (Exception)
            {
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Names of the item properties searched, separated by commas.</summary>
        public string SearchTag { get; set; }

        public ObservableCollection<string> SearchHistory { get; private set; }

        public string SearchValue
        {
            get { return searchValue; }
            set
            {
                if (string.IsNullOrWhiteSpace(value)) return;
                searchValue = value;
                Search(value);
                SearchHistory.Remove(value);
                SearchHistory.Insert(0, value);
                while (SearchHistory.Count > MaxHistory) SearchHistory.RemoveAt(SearchHistory.Count - 1);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SearchValue"));
            }
        }

        public void SaveSearchHistory()
        {
            try
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(HistoryFile));
                new XElement("Items", SearchHistory.Select(v => new XElement("Item", new XAttribute("SearchValue", v)))).Save(HistoryFile);
            }
            catch (Exception)
            {
            }
        }

        private void Search(string value)
        {
            var tags = (SearchTag ?? "").Split(',').Select(t => t.Trim()).Where(t => t.Length > 0).ToArray();
            int count = owner.Items.Count;
            for (int n = 1; n <= count; n++)
            {
                int i = (Math.Max(owner.SelectedIndex, -1) + n) % count;
                object item = owner.Items[i];
                foreach (var tag in tags)
                {
                    var property = item == null ? null : item.GetType().GetProperty(tag);
                    object text = property == null ? null : property.GetValue(item, null);
                    if (text != null && text.ToString().IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        owner.SelectedIndex = i;
                        owner.ScrollIntoView(item);
                        owner.Focus();
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The part of a log list that a view shows; log views keep one per view name.
    /// </summary>
    public class ViewScope
    {
    }
}
