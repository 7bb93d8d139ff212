using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Localizer.Model
{
    public delegate void CorpusChangedHandler(Corpus corpus);

    /// <summary>
    /// The program's string resources (local corpus, read from ResourceFolder: StringResources.xlsx
    /// and StringResources.&lt;lang&gt;.resx) and a corpus imported from elsewhere (origin corpus),
    /// matched against each other.
    /// </summary>
    public class LocalizerManager
    {
        public const string SearchPattern = @"StringResources\.xlsx|StringResources\.(.*).Resx";

        /// <summary>Raised by whoever replaces or changes the local corpus.</summary>
        public static CorpusChangedHandler LocalCorpusChanged;

        /// <summary>Raised by whoever replaces the origin corpus.</summary>
        public static CorpusChangedHandler OriginCorpusChanged;

        private static LocalizerManager instance;

        private LocalizerManager()
        {
            ResourceFolder = DefaultFolder;
            LocalCorpus = new Corpus();
        }

        public static LocalizerManager Instance => instance ?? (instance = new LocalizerManager());

        /// <summary>The program's folder, where the string resources are kept.</summary>
        public static string DefaultFolder => AppDomain.CurrentDomain.BaseDirectory;

        public string ResourceName => "StringResources";

        public string ResourceFolder { get; set; }

        /// <summary>Where an origin corpus is looked for first.</summary>
        public string CorpusFolder => DefaultFolder;

        /// <summary>Where match reports are written.</summary>
        public string LocalizerCacheFolder => Path.Combine(Path.GetTempPath(), "Localizer");

        public bool IsDefaultFolder =>
            string.Equals(Path.GetFullPath(ResourceFolder).TrimEnd(Path.DirectorySeparatorChar), Path.GetFullPath(DefaultFolder).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase);

        public Corpus LocalCorpus { get; set; }

        public Corpus OriginCorpus { get; set; }

        public MatchReport Report { get; private set; }

        /// <summary>The files in folder whose whole name matches pattern (ignoring case).</summary>
        public List<string> SearchResourceFile(string folder, string pattern)
        {
            var regex = new Regex("^(" + pattern + ")$", RegexOptions.IgnoreCase);
            return Directory.GetFiles(folder).Where(f => regex.IsMatch(Path.GetFileName(f))).OrderBy(f => f).ToList();
        }

        public void LoadLocalCorpus(BackgroundWorker worker)
        {
            LocalCorpus = new Corpus(SearchResourceFile(ResourceFolder, SearchPattern), worker);
        }

        /// <summary>Writes each language back to the file it was read from.</summary>
        public void SaveLocalCorpus()
        {
            foreach (var group in LocalCorpus.ResourceCollections.Where(kv => kv.Value.Source != null).GroupBy(kv => kv.Value.Source.Path))
            {
                var collections = group.ToDictionary(kv => kv.Key, kv => kv.Value);
                var source = group.First().Value.Source;
                string file = Path.IsPathRooted(source.Path) ? source.Path : Path.Combine(ResourceFolder, source.Path);
                if (source.SourceType == FormatType.Excel)
                    ExcelIOServiceImpl.Instance.Export(collections, file);
                else
                    ResxIOServiceImpl.Instance.Export(collections, file);
            }
        }

        /// <summary>Keeps only the given languages of the origin corpus.</summary>
        public void FilterOriginCorpusLanguage(HashSet<string> languages)
        {
            foreach (var tag in OriginCorpus.ResourceCollections.Keys.Where(k => !languages.Contains(k)).ToList())
                OriginCorpus.ResourceCollections.Remove(tag);
            OriginCorpus.Initialize();
        }

        public void MatchLocalCorpusWithOriginCorpus()
        {
            Report = LocalCorpus.Match(OriginCorpus);
        }

        public void HandleReport(HandleStrategy strategy)
        {
            LocalCorpus.HandleReport(OriginCorpus, Report, strategy);
        }

        public void GenerateReport()
        {
            Directory.CreateDirectory(LocalizerCacheFolder);
            Report.GenerateReport(LocalizerCacheFolder);
        }

        public void AddLocalResourceCollection(string language, ResourceCollection collection)
        {
            LocalCorpus.ResourceCollections[language] = collection;
            LocalCorpus.Initialize();
            LocalCorpusChanged?.Invoke(LocalCorpus);
        }
    }
}
