using System.Collections.ObjectModel;
using System.ComponentModel;

namespace NcConfig.ConfigHelper.Toc
{
	/// <summary>
	/// A node of the toc browser tree (TocService.TocTree): ID and ParentID link it to its parent,
	/// ImageSource names its icon resource, ChildItems holds the nodes below it.
	/// </summary>
	public interface ISolutionItem : INotifyPropertyChanged
	{
		string ID { get; set; }
		string ParentID { get; set; }
		string Name { get; set; }
		string ImageSource { get; set; }
		bool IsExpanded { get; set; }
		ObservableCollection<ISolutionItem> ChildItems { get; }
	}

	/// <summary>A tree node that stands for a folder.</summary>
	public interface ISolutionDirectoryItem : ISolutionItem
	{
	}

	/// <summary>A plain tree node (the NcStudio root and the Tocs folder of the tree).</summary>
	public class SolutionItem : ISolutionDirectoryItem
	{
		private string name;
		private bool isExpanded;

		public event PropertyChangedEventHandler PropertyChanged;

		public string ID { get; set; }

		public string ParentID { get; set; }

		public virtual string Name
		{
			get { return name; }
			set
			{
				if (name == value) return;
				name = value;
				OnPropertyChanged("Name");
			}
		}

		public string ImageSource { get; set; }

		public bool IsExpanded
		{
			get { return isExpanded; }
			set
			{
				if (isExpanded == value) return;
				isExpanded = value;
				OnPropertyChanged("IsExpanded");
			}
		}

		public ObservableCollection<ISolutionItem> ChildItems { get; } = new ObservableCollection<ISolutionItem>();

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
