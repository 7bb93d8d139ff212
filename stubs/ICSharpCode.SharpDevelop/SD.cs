// Stand-in for SharpDevelop 5's SD service locator and the services the add-in parts reach
// through it (ICSharpCode.SharpDevelop.SD, IResourceService, IPropertyService, IProjectService,
// IBookmarkManager, TaskService, MessageViewCategory), written from their callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Editor.Bookmarks;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop.Project;
using ICSharpCode.SharpDevelop.Workbench;

namespace ICSharpCode.SharpDevelop
{
    public static class SD
    {
        static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public static Workbench.Workbench Workbench { get { return ICSharpCode.SharpDevelop.Workbench.Workbench.Instance; } }
        public static IResourceService ResourceService { get; } = new ResourceServiceImpl();
        public static IPropertyService PropertyService { get; } = new PropertyServiceImpl();
        public static IProjectService ProjectService { get; } = new ProjectServiceImpl();
        public static IBookmarkManager BookmarkManager { get; } = new BookmarkManagerImpl();

        /// <summary>The service registered for T (AddService), or null.</summary>
        public static T GetService<T>() where T : class
        {
            object s;
            return services.TryGetValue(typeof(T), out s) ? (T)s : null;
        }

        public static void AddService<T>(T service) where T : class
        {
            services[typeof(T)] = service;
        }

        class ResourceServiceImpl : IResourceService
        {
            public string Language
            {
                get { return Core.ResourceService.Language; }
                set { Core.ResourceService.Language = value; }
            }

            public event EventHandler LanguageChanged
            {
                add { Core.ResourceService.LanguageChanged += value; }
                remove { Core.ResourceService.LanguageChanged -= value; }
            }

            public string GetString(string name) { return Core.ResourceService.GetString(name); }
        }

        class PropertyServiceImpl : IPropertyService
        {
            public string DataDirectory { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            public string ConfigDirectory { get; set; } =
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Bravevia");
        }

        class ProjectServiceImpl : IProjectService
        {
            /// <summary>
            /// No code here opens a solution, so CurrentSolution stays null until a caller assigns
            /// it. SharpDevelop sets it when a solution is opened and raises
            /// CurrentSolutionChanged, an event this stub does not have.
            /// </summary>
            public ISolution CurrentSolution { get; set; }
        }

        class BookmarkManagerImpl : IBookmarkManager
        {
            readonly List<SDBookmark> bookmarks = new List<SDBookmark>();
            public IReadOnlyCollection<SDBookmark> Bookmarks { get { return bookmarks; } }
            public void AddMark(SDBookmark bookmark) { bookmarks.Add(bookmark); }
            public void RemoveMark(SDBookmark bookmark) { bookmarks.Remove(bookmark); }
        }
    }

    public interface IResourceService
    {
        string Language { get; set; }
        event EventHandler LanguageChanged;
        string GetString(string name);
    }

    public interface IPropertyService
    {
        /// <summary>The program's data folder (add-in data, e.g. data\NcConfig\ThreeLevel.cfg).</summary>
        string DataDirectory { get; set; }
        /// <summary>The user's settings folder.</summary>
        string ConfigDirectory { get; set; }
    }

    public interface IProjectService
    {
        ISolution CurrentSolution { get; set; }
    }

    public interface IBookmarkManager
    {
        IReadOnlyCollection<SDBookmark> Bookmarks { get; }
        void AddMark(SDBookmark bookmark);
        void RemoveMark(SDBookmark bookmark);
    }

    public static class TaskService
    {
        public static MessageViewCategory BuildMessageViewCategory { get; } = new MessageViewCategory("Build");
    }
}

namespace ICSharpCode.SharpDevelop.Gui
{
    /// <summary>A category of the output pad: text appended by the add-ins (also traced).</summary>
    public class MessageViewCategory
    {
        readonly StringBuilder text = new StringBuilder();

        public MessageViewCategory(string category) { Category = category; }

        public string Category { get; private set; }
        public string Text { get { lock (text) return text.ToString(); } }
        public event EventHandler TextChanged;

        public void AppendLine(string line)
        {
            lock (text) text.AppendLine(line);
            System.Diagnostics.Trace.WriteLine(line, Category);
            TextChanged?.Invoke(this, EventArgs.Empty);
        }

        public void ClearText()
        {
            lock (text) text.Clear();
            TextChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace ICSharpCode.SharpDevelop.Project
{
    public interface ISolution
    {
        IEnumerable<object> Items { get; }
    }

    public interface ISolutionFolder
    {
        string Name { get; }
        IEnumerable<object> Items { get; }
    }

    public interface ISolutionFileItem
    {
        FileName FileName { get; }
    }
}

namespace ICSharpCode.SharpDevelop.Editor.Bookmarks
{
    public class SDBookmark
    {
        public FileName FileName { get; set; }
        public int LineNumber { get; set; }
    }

    public class BreakpointBookmark : SDBookmark
    {
        public bool IsEnabled { get; set; } = true;
    }
}

// Namespaces the parts import without using a type of them: each is anchored by one empty type.
namespace ICSharpCode.SharpDevelop.Dom { static class NamespaceAnchor { } }
namespace ICSharpCode.SharpDevelop.Refactoring { static class NamespaceAnchor { } }
namespace ICSharpCode.SharpDevelop.Parser { static class NamespaceAnchor { } }
