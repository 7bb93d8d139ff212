using System.IO;
using System.Linq;

namespace NcConfig.ConfigHelper.Toc
{
	/// <summary>
	/// A toc (configuration package): a folder holding a &lt;TocName&gt;.toc file with its other
	/// files (.plc, .mod, .target, .ncprog, ...). BaseToc is the package of the same name in an
	/// earlier layer that this one overrides; IsEnable is set when Tocs.lua lists it.
	/// </summary>
	public class TocDirectory : SolutionItem
	{
		public TocDirectory(string fullPath)
		{
			DirectoryInfo = new DirectoryInfo(fullPath);
			ID = DirectoryInfo.FullName;
			Name = DirectoryInfo.Name;
			ImageSource = "ConfigTree.16x16.Toc";
		}

		public DirectoryInfo DirectoryInfo { get; private set; }

		public string FullName { get { return DirectoryInfo.FullName; } }

		/// <summary>The package folder (same as FullName).</summary>
		public string Path { get { return DirectoryInfo.FullName; } }

		public string FolderName { get { return DirectoryInfo.Name; } }

		private string TocFile
		{
			get
			{
				if (!DirectoryInfo.Exists) return null;
				return Directory.GetFiles(FullName, "*" + TocService.EXTENSION_TOC).OrderBy(f => f).FirstOrDefault();
			}
		}

		public bool TocFileExist { get { return TocFile != null; } }

		/// <summary>The name of the package's .toc file, else the folder name.</summary>
		public string TocName
		{
			get
			{
				string file = TocFile;
				return file != null ? System.IO.Path.GetFileNameWithoutExtension(file) : FolderName;
			}
		}

		public string TocFileFullPath { get { return System.IO.Path.Combine(FullName, TocName + TocService.EXTENSION_TOC); } }

		public TocType TocType { get; set; }

		public TocDirectory BaseToc { get; set; }

		public bool IsEnable { get; set; }
	}

	/// <summary>A subfolder inside a toc package.</summary>
	public class NormalDirectory : SolutionItem
	{
		public NormalDirectory(string fullPath)
		{
			DirectoryInfo = new DirectoryInfo(fullPath);
			ID = DirectoryInfo.FullName;
			Name = DirectoryInfo.Name;
			ImageSource = "ConfigTree.16x16.Folder";
		}

		public DirectoryInfo DirectoryInfo { get; private set; }

		public string FullName { get { return DirectoryInfo.FullName; } }

		public string Path { get { return DirectoryInfo.FullName; } }

		public TocDirectory TocDirectory { get; set; }
	}

	/// <summary>
	/// A file of a toc package. IsDefaultShow: the package's Manifest lists it (or it is the .toc
	/// itself); IsShow: the tree shows it.
	/// </summary>
	public class TocFile : SolutionItem
	{
		public TocFile(string fullPath)
		{
			FileInfo = new FileInfo(fullPath);
			ID = FileInfo.FullName;
			Name = FileInfo.Name;
			ImageSource = "ConfigTree.16x16.File";
		}

		public FileInfo FileInfo { get; private set; }

		public string FullName { get { return FileInfo.FullName; } }

		/// <summary>The folder that holds the file.</summary>
		public string Path { get { return FileInfo.DirectoryName; } }

		public TocDirectory TocDirectory { get; set; }

		public bool IsDefaultShow { get; set; }

		public bool IsShow { get; set; }

		/// <summary>Points the node at the file's new name in the same folder (after the rename on disk).</summary>
		public void Rename(string newName)
		{
			FileInfo = new FileInfo(System.IO.Path.Combine(Path, newName));
			ID = FileInfo.FullName;
			Name = FileInfo.Name;
		}
	}
}
