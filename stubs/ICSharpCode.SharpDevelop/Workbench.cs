// Stand-in for SharpDevelop 5's workbench (ICSharpCode.SharpDevelop.Workbench: IWorkbench,
// IWorkbenchWindow, pads, view contents, OpenedFile, IDisplayBinding; PadDescriptor and the Pad /
// DisplayBinding doozers), written from the add-in parts' pads and view contents. The workbench
// shows the main menu (/SharpDevelop/Workbench/MainMenu), the pads (/SharpDevelop/Workbench/Pads)
// in tabs on the left and the view contents in tabs on the right of a given WPF window.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.Core;
using ICSharpCode.Core.Presentation;

namespace ICSharpCode.SharpDevelop.Workbench
{
    /// <summary>The workbench (SD.Workbench, also MainWindow: a class member so that the workbench loads without WPF).</summary>
    public interface IWorkbench
    {
        ICollection<IViewContent> ViewContentCollection { get; }
        IList<PadDescriptor> PadContentCollection { get; }
        IViewContent ActiveViewContent { get; }
        void ShowView(IViewContent content);
        PadDescriptor GetPad(Type type);
    }

    public interface IWorkbenchWindow
    {
        void SelectWindow();
        bool CloseWindow(bool force);
    }

    public class Workbench : IWorkbench
    {
        public const string MainMenuPath = "/SharpDevelop/Workbench/MainMenu";
        public const string PadsPath = "/SharpDevelop/Workbench/Pads";
        public const string DisplayBindingsPath = "/SharpDevelop/Workbench/DisplayBindings";
        public const string AutostartPath = "/Workspace/Autostart";

        internal static readonly Workbench Instance = new Workbench();

        readonly List<IViewContent> views = new List<IViewContent>();
        List<PadDescriptor> pads;
        // The WPF parts are held as object (and used in methods of their own), so the workbench's
        // logic also loads where WPF does not (the tests under Mono).
        object mainWindow, padTabs, viewTabs;

        static Workbench()
        {
            AddInTree.Doozers["Pad"] = new PadDoozer();
            AddInTree.Doozers["DisplayBinding"] = new DisplayBindingDoozer();
        }

        public Window MainWindow { get { return (Window)mainWindow; } }
        public ICollection<IViewContent> ViewContentCollection { get { return views; } }

        /// <summary>The pads the add-ins declare, built on first use.</summary>
        public IList<PadDescriptor> PadContentCollection
        {
            get { return pads ?? (pads = AddInTree.BuildItems<PadDescriptor>(PadsPath, this, false)); }
        }

        public IViewContent ActiveViewContent
        {
            get
            {
                return (viewTabs == null ? null : SelectedView()) ?? views.LastOrDefault();
            }
        }

        IViewContent SelectedView()
        {
            return (((TabControl)viewTabs).SelectedItem as TabItem)?.Tag as IViewContent;
        }

        /// <summary>
        /// Shows the workbench in the window: the add-ins' main menu in mainMenu, their pads and the
        /// view contents in workspace. Call after AddInTree.Load.
        /// </summary>
        public static void Attach(Window mainWindow, ItemsControl mainMenu, Panel workspace)
        {
            var wb = Instance;
            wb.mainWindow = mainWindow;
            mainMenu.ItemsSource = MenuService.CreateMenuItems(mainWindow, wb, MainMenuPath);

            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            var padTabs = new TabControl();
            var viewTabs = new TabControl();
            wb.padTabs = padTabs;
            wb.viewTabs = viewTabs;
            var splitter = new GridSplitter { Width = 4, HorizontalAlignment = HorizontalAlignment.Stretch };
            Grid.SetColumn(splitter, 1);
            Grid.SetColumn(viewTabs, 2);
            grid.Children.Add(padTabs);
            grid.Children.Add(splitter);
            grid.Children.Add(viewTabs);
            workspace.Children.Add(grid);

            foreach (var pad in wb.PadContentCollection)
            {
                var tab = new TabItem { Header = pad.Title, Tag = pad };
                pad.Tab = tab;
                padTabs.Items.Add(tab);
            }
            padTabs.SelectionChanged += (s, e) => wb.FillPadTab(padTabs.SelectedItem as TabItem);
            if (padTabs.Items.Count > 0) padTabs.SelectedIndex = 0;
            foreach (var view in wb.views) wb.AddViewTab(view);

            // The add-ins' start-up commands, as SharpDevelop runs them once the workbench shows.
            foreach (var command in AddInTree.BuildItems<System.Windows.Input.ICommand>(AutostartPath, null, false))
            {
                if (command.CanExecute(null)) command.Execute(null);
            }
        }

        void FillPadTab(TabItem tab)
        {
            var pad = tab?.Tag as PadDescriptor;
            if (pad != null && tab.Content == null) tab.Content = pad.PadContent?.Control;
        }

        internal void BringPadToFront(PadDescriptor pad)
        {
            if (pad.Tab != null) Select(pad.Tab);
        }

        public void ShowView(IViewContent content)
        {
            if (!views.Contains(content)) views.Add(content);
            if (viewTabs != null) AddViewTab(content);
        }

        void AddViewTab(IViewContent content)
        {
            var window = content.WorkbenchWindow as WorkbenchWindow;
            if (window == null) content.WorkbenchWindow = window = new WorkbenchWindow(this, content);
            if (window.Tab == null)
            {
                var tab = new TabItem { Header = content.TitleName, ToolTip = content.InfoTip, Content = content.Control, Tag = content };
                window.Tab = tab;
                ((TabControl)viewTabs).Items.Add(tab);
            }
            Select(window.Tab);
        }

        /// <summary>
        /// The force argument is ignored, and a dirty view is disposed without being saved, so this
        /// always returns true. In SharpDevelop, closing without force asks whether to save a dirty
        /// view and returns false when the user cancels. The view also stays in its OpenedFile's
        /// RegisteredViewContents here, whereas SharpDevelop unregisters a closed view from its
        /// files.
        /// </summary>
        internal bool Close(IViewContent content, bool force)
        {
            views.Remove(content);
            var window = content.WorkbenchWindow as WorkbenchWindow;
            if (window?.Tab != null) RemoveTab(window.Tab);
            content.Dispose();
            return true;
        }

        static void Select(object tab)
        {
            ((TabItem)tab).IsSelected = true;
        }

        void RemoveTab(object tab)
        {
            ((TabControl)viewTabs).Items.Remove(tab);
        }

        public PadDescriptor GetPad(Type type)
        {
            return PadContentCollection.FirstOrDefault(p => p.Class == type.FullName);
        }

        sealed class WorkbenchWindow : IWorkbenchWindow
        {
            readonly Workbench workbench;
            readonly IViewContent content;
            internal object Tab;

            public WorkbenchWindow(Workbench workbench, IViewContent content)
            {
                this.workbench = workbench;
                this.content = content;
            }

            public void SelectWindow()
            {
                if (Tab != null) Select(Tab);
            }

            public bool CloseWindow(bool force)
            {
                return workbench.Close(content, force);
            }
        }
    }

    public interface IPadContent : IDisposable
    {
        object Control { get; }
    }

    public abstract class AbstractPadContent : IPadContent
    {
        public abstract object Control { get; }

        /// <summary>The descriptor that made this pad (its codon and add-in).</summary>
        public PadDescriptor PadDescriptor { get; internal set; }
        public virtual void Dispose() { }
    }

    public interface IViewContent : IDisposable
    {
        object Control { get; }
        string TitleName { get; set; }
        string InfoTip { get; set; }
        IReadOnlyList<OpenedFile> Files { get; }
        OpenedFile PrimaryFile { get; }
        IWorkbenchWindow WorkbenchWindow { get; set; }
        bool IsDirty { get; }
        event EventHandler IsDirtyChanged;
    }

    /// <summary>A view content over opened files: Load/Save read and write each file's stream.</summary>
    public abstract class AbstractViewContent : IViewContent
    {
        readonly List<OpenedFile> files = new List<OpenedFile>();

        protected AbstractViewContent() { }

        protected AbstractViewContent(OpenedFile file)
        {
            if (file == null) return;
            files.Add(file);
            file.RegisterView(this);
            TitleName = Path.GetFileName((string)file.FileName);
            InfoTip = (string)file.FileName;
        }

        public abstract object Control { get; }
        public virtual string TitleName { get; set; }
        public virtual string InfoTip { get; set; }
        public IReadOnlyList<OpenedFile> Files { get { return files; } }
        public OpenedFile PrimaryFile { get { return files.FirstOrDefault(); } }
        public IWorkbenchWindow WorkbenchWindow { get; set; }
        public virtual bool IsDirty { get { return false; } }
        public virtual bool IsReadOnly { get { return false; } }
        public virtual bool IsViewOnly { get { return false; } }
        public event EventHandler IsDirtyChanged;

        protected void RaiseIsDirtyChanged()
        {
            IsDirtyChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void SetLocalizedTitle(string text)
        {
            TitleName = StringParser.Parse(text);
        }

        protected void SetLocalizedInfoTip(string text)
        {
            InfoTip = StringParser.Parse(text);
        }

        public virtual void Load(OpenedFile file, Stream stream) { }
        public virtual void Save(OpenedFile file, Stream stream) { }
        public virtual void Dispose() { }
    }

    /// <summary>A view content with no file: Load() and Save() do the work.</summary>
    public abstract class AbstractViewContentWithoutFile : AbstractViewContent
    {
        public virtual void Load() { }
        public virtual void Save() { }

        public override void Load(OpenedFile file, Stream stream) { Load(); }
        public override void Save(OpenedFile file, Stream stream) { Save(); }
    }

    /// <summary>A file opened in the workbench.</summary>
    public class OpenedFile
    {
        readonly List<IViewContent> views = new List<IViewContent>();

        public OpenedFile(FileName fileName)
        {
            FileName = fileName;
        }

        public FileName FileName { get; set; }
        public IViewContent CurrentView { get { return views.FirstOrDefault(); } }
        public IReadOnlyList<IViewContent> RegisteredViewContents { get { return views; } }

        public void RegisterView(IViewContent view)
        {
            if (!views.Contains(view)) views.Add(view);
        }

        public Stream OpenRead()
        {
            return File.OpenRead((string)FileName);
        }

        /// <summary>Lets each view read the file again.</summary>
        public void ReloadFromDisk()
        {
            foreach (var view in views.OfType<AbstractViewContent>())
            {
                using (var stream = OpenRead()) view.Load(this, stream);
            }
        }

        /// <summary>Lets the current view write the file.</summary>
        public void SaveToDisk()
        {
            var view = CurrentView as AbstractViewContent;
            if (view == null) return;
            using (var stream = new MemoryStream())
            {
                view.Save(this, stream);
                File.WriteAllBytes((string)FileName, stream.ToArray());
            }
        }
    }

    public interface IDisplayBinding
    {
        bool IsPreferredBindingForFile(FileName fileName);
        bool CanCreateContentForFile(FileName fileName);
        double AutoDetectFileContent(FileName fileName, Stream fileContent, string detectedMimeType);
        IViewContent CreateContentForFile(OpenedFile file);
    }
}

namespace ICSharpCode.SharpDevelop
{
    using ICSharpCode.SharpDevelop.Workbench;

    /// <summary>A pad a `.addin` declares (Pad codon: id, class, title, category, icon).</summary>
    public class PadDescriptor
    {
        readonly Codon codon;
        IPadContent padContent;
        internal object Tab;

        public PadDescriptor(Codon codon)
        {
            this.codon = codon;
            Class = codon.Properties["class"];
            Title = StringParser.Parse(codon.Properties["title"]);
            Category = codon.Properties["category"];
            Icon = codon.Properties["icon"];
        }

        public Codon Codon { get { return codon; } }
        public string Class { get; private set; }
        public string Title { get; private set; }
        public string Category { get; private set; }
        public string Icon { get; private set; }

        /// <summary>The pad's content, created on first use.</summary>
        public IPadContent PadContent
        {
            get
            {
                if (padContent == null)
                {
                    padContent = (IPadContent)codon.AddIn.CreateObject(Class);
                    var abstractPad = padContent as AbstractPadContent;
                    if (abstractPad != null) abstractPad.PadDescriptor = this;
                }
                return padContent;
            }
        }

        public void BringPadToFront()
        {
            Workbench.Workbench.Instance.BringPadToFront(this);
        }
    }

    public class PadDoozer : IDoozer
    {
        public bool HandleConditions { get { return false; } }
        public object BuildItem(BuildItemArgs args) { return new PadDescriptor(args.Codon); }
    }

    /// <summary>A DisplayBinding codon: "class" (an IDisplayBinding), "extensions" (";"-separated, e.g. ".mod").</summary>
    public class DisplayBindingDescriptor
    {
        public DisplayBindingDescriptor(Codon codon)
        {
            Codon = codon;
            Extensions = codon.Properties["extensions"].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public Codon Codon { get; private set; }
        public string[] Extensions { get; private set; }
        IDisplayBinding binding;
        public IDisplayBinding Binding
        {
            get { return binding ?? (binding = (IDisplayBinding)Codon.AddIn.CreateObject(Codon.Properties["class"])); }
        }
    }

    public class DisplayBindingDoozer : IDoozer
    {
        public bool HandleConditions { get { return false; } }
        public object BuildItem(BuildItemArgs args) { return new DisplayBindingDescriptor(args.Codon); }
    }

    public static class FileService
    {
        /// <summary>
        /// Shows the view of an already open file, or opens it with the preferred display binding
        /// of /SharpDevelop/Workbench/DisplayBindings (else one that can open it). Null when none can.
        /// </summary>
        public static IViewContent OpenFile(string fileName)
        {
            var name = new FileName(fileName);
            var wb = SD.Workbench;
            var open = wb.ViewContentCollection.FirstOrDefault(v => v.Files.Any(f => f.FileName == name));
            if (open != null)
            {
                open.WorkbenchWindow?.SelectWindow();
                return open;
            }
            // Bindings are chosen only by extension, then by IsPreferredBindingForFile, then by
            // CanCreateContentForFile. AutoDetectFileContent is never called here, whereas
            // SharpDevelop uses it to decide between several bindings that match a file.
            var bindings = AddInTree.BuildItems<DisplayBindingDescriptor>(Workbench.Workbench.DisplayBindingsPath, null, false)
                .Where(d => d.Extensions.Length == 0 || d.Extensions.Contains(name.GetExtension(), StringComparer.OrdinalIgnoreCase))
                .Select(d => d.Binding).ToList();
            var binding = bindings.FirstOrDefault(b => b.IsPreferredBindingForFile(name))
                          ?? bindings.FirstOrDefault(b => b.CanCreateContentForFile(name));
            if (binding == null) return null;
            var file = new OpenedFile(name);
            var view = binding.CreateContentForFile(file);
            file.RegisterView(view);
            var abstractView = view as AbstractViewContent;
            if (abstractView != null && File.Exists(fileName))
                using (var stream = file.OpenRead()) abstractView.Load(file, stream);
            wb.ShowView(view);
            return view;
        }

        /// <summary>
        /// Moves the file or folder and points the opened files at the new name. False when the
        /// move fails or the target exists.
        /// </summary>
        public static bool RenameFile(string oldName, string newName, bool isDirectory)
        {
            // Unlike SharpDevelop's FileService, which raises FileRenaming before the move and
            // FileRenamed after it, this stub raises no events. Only files held by open view
            // contents are pointed at the new name.
            try
            {
                if (isDirectory) Directory.Move(oldName, newName);
                else File.Move(oldName, newName);
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            string oldFull = Path.GetFullPath(oldName), newFull = Path.GetFullPath(newName);
            foreach (var file in SD.Workbench.ViewContentCollection.SelectMany(v => v.Files))
            {
                string current = (string)file.FileName;
                if (string.Equals(current, oldFull, StringComparison.OrdinalIgnoreCase))
                    file.FileName = new FileName(newFull);
                else if (isDirectory && current.StartsWith(oldFull + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                    file.FileName = new FileName(newFull + current.Substring(oldFull.Length));
            }
            return true;
        }
    }
}
