/*
 * Holds multilingual resource strings as a map from language tag to a ResourceCollection of
 * key-to-text entries, loaded from .resx or .xlsx files and combined per language. Edits raise a
 * change event that sets a dirty flag, and UpdataAllDataStruct then rebuilds derived views,
 * including a key-to-(language-to-text) table in which a language lacking the key holds null.
 * Match compares this corpus with another and classifies each key in a MatchReport. HandleReport
 * applies origin values by strategy and gathers unmatched rows into the report's MismatchCorpus,
 * which GenerateReport exports as two Excel workbooks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel;
using ICSharpCode.Core;

namespace Localizer.Model
{
    public class Corpus
    {
        /// <summary>
        /// Dirty flag read by UpdataAllDataStruct; it starts true so the first rebuild always runs.
        /// </summary>
        private bool dataChanged = true;
        public delegate void DataChangedHandler();

        public Corpus()
        {
            // Subscribed first in every constructor so that the event raised by Initialize marks
            // the data as changed before the views are rebuilt.
            ResourceCollectionsChanged += OnDataChanged;
            ResourceCollections = new Dictionary<string, ResourceCollection>();
            Initialize();
        }
        /// <summary>
        /// The extension is upper-cased before the switch, so "a.resx" and "A.RESX" pick the same
        /// importer; the imported map becomes ResourceCollections directly, with no merging.
        /// </summary>
        public Corpus(string filePath)
        {
            ResourceCollectionsChanged += OnDataChanged;
            FileInfo fileInfo = new FileInfo(filePath);
            if (!fileInfo.Exists)
            {
                // A missing file throws before its extension is looked at.
                throw new Exception(ResourceService.GetString("NcConfig.Localizer.FileNotExist"));
            }
            switch (fileInfo.Extension.ToUpper())
            {
                case ".RESX":
                    ResourceCollections = ResxIOServiceImpl.Instance.Import(filePath);
                    break;
                case ".XLSX":
                    ResourceCollections = ExcelIOServiceImpl.Instance.Import(filePath);
                    break;
                default:
                    throw new Exception(ResourceService.GetString("NcConfig.Localizer.UnknowFileType"));
            }
            Initialize();
        }
        /// <summary>
        /// Files are merged in list order into an empty map, so a language found in several files
        /// is joined by ResourceCollection.Merge, which throws when one key has different texts in
        /// two files.
        /// </summary>
        public Corpus(List<string> fileList)
        {
            ResourceCollectionsChanged += OnDataChanged;
            ResourceCollections = new Dictionary<string, ResourceCollection>();
            foreach (string filePath in fileList)
            {
                MergeFrom(Load(filePath));
            }
            Initialize();
        }
        public Corpus(List<string> fileList, BackgroundWorker worker)
        {
            ResourceCollectionsChanged += OnDataChanged;
            // Progress is split evenly per file: with 4 files the step is 25, and the reported
            // values are 25, 50, 75 and 100.
            double step = 100.0 / fileList.Count;
            double currentProcess = 0;
            ResourceCollections = new Dictionary<string, ResourceCollection>();
            foreach (string filePath in fileList)
            {
                MergeFrom(Load(filePath));
                worker.ReportProgress((int)(currentProcess += step));
            }
            Initialize();
        }
        /// <summary>
        /// Raising the event first sets the dirty flag, so the rebuild that follows always reflects
        /// the current collections.
        /// </summary>
        public void Initialize()
        {
            ResourceCollectionsChanged?.Invoke();
            UpdataAllDataStruct();
        }
        /// <summary>
        /// Raised by Initialize, RemoveLanuage, CopyFrom and the public MergeFrom; the protected
        /// MergeFrom does not raise it, and the constructors call Initialize after using it.
        /// </summary>
        public event DataChangedHandler ResourceCollectionsChanged;
        private void OnDataChanged()
        {
            dataChanged = true;
        }

        /// <summary>
        /// Same extension dispatch as the single-file constructor, but it returns the imported map
        /// without touching any corpus.
        /// </summary>
        public static Dictionary<string, ResourceCollection> Load(string filePath)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            if (!fileInfo.Exists)
            {
                throw new Exception(ResourceService.GetString("NcConfig.Localizer.FileNotExist"));
            }
            Dictionary<string, ResourceCollection> resourceCollections;
            switch (fileInfo.Extension.ToUpper())
            {
                case ".RESX":
                    resourceCollections = ResxIOServiceImpl.Instance.Import(filePath);
                    break;
                case ".XLSX":
                    resourceCollections = ExcelIOServiceImpl.Instance.Import(filePath);
                    break;
                default:
                    throw new Exception(ResourceService.GetString("NcConfig.Localizer.UnknowFileType"));
            }
            return resourceCollections;
        }
        /// <summary>
        /// First gathers the union of keys over all languages, then builds one row per key with an
        /// entry for every language. Example: en {A:"x"} and de {B:"y"} give A {en:"x", de:null}
        /// and B {en:null, de:"y"}.
        /// </summary>
        public void UpdataAllDataStruct()
        {
            if (!dataChanged) return;

            LanguageTags = new HashSet<string>(ResourceCollections.Keys);
            Collections = new HashSet<ResourceCollection>(ResourceCollections.Values);
            ResourceItems = new Dictionary<string, Dictionary<string, string>>();
            ResourceItems.Clear();

            HashSet<string> keys = new HashSet<string>();
            // Enumerates a snapshot array of the collections rather than the live dictionary.
            foreach (ResourceCollection resourceCollection in ResourceCollections.Values.ToArray())
            {
                foreach (string key in resourceCollection.Resources.Keys)
                {
                    if (!keys.Contains(key)) keys.Add(key);
                }
            }
            foreach (string key in keys)
            {
                Dictionary<string, string> oneItem = new Dictionary<string, string>();
                foreach (KeyValuePair<string, ResourceCollection> languageResourceKV in ResourceCollections.ToArray())
                {
                    if (languageResourceKV.Value.Resources.ContainsKey(key))
                    {
                        oneItem.Add(languageResourceKV.Key, languageResourceKV.Value.Resources[key]);
                    }
                    else
                    {
                        // Null marks a language lacking the key; IsMismatch skips nulls, and
                        // MergeFrom treats a stored null as a gap to fill.
                        oneItem.Add(languageResourceKV.Key, null);
                    }
                }
                ResourceItems.Add(key, oneItem);
            }
        }

        /// <summary>
        /// Primary store; the properties below change only when UpdataAllDataStruct runs, so
        /// reading them after an edit without a rebuild shows the old state.
        /// </summary>
        public Dictionary<string, ResourceCollection> ResourceCollections { get; set; }
        public HashSet<string> LanguageTags { get; protected set; }
        public HashSet<string> Keys { get; protected set; }
        public HashSet<ResourceCollection> Collections { get; protected set; }
        public Dictionary<string, Dictionary<string, string>> ResourceItems { get; protected set; }

        /// <summary>
        /// An unknown tag throws with the tag formatted into the message; the change event is
        /// raised only after a successful removal.
        /// </summary>
        internal void RemoveLanuage(string languageTag)
        {
            if (ResourceCollections.ContainsKey(languageTag))
            {
                ResourceCollections.Remove(languageTag);
            }
            else
            {
                throw new Exception(string.Format(ResourceService.GetString("NcConfig.Localizer.LanguageNotExist"), languageTag));
            }
            ResourceCollectionsChanged?.Invoke();
        }
        /// <summary>
        /// Overwrites every language's text for the item's key, creating a collection for unseen
        /// languages; null values are copied too, so an origin null replaces local text.
        /// </summary>
        public void CopyFrom(KeyValuePair<string, Dictionary<string, string>> resourceItem)
        {
            foreach (KeyValuePair<string, string> languageResourceKV in resourceItem.Value)
            {
                if (!ResourceCollections.ContainsKey(languageResourceKV.Key))
                {
                    ResourceCollections.Add(languageResourceKV.Key, new ResourceCollection() { LanguageTag = languageResourceKV.Key });
                }
                ResourceCollection resourceCollection = ResourceCollections[languageResourceKV.Key];
                if (resourceCollection.Resources.ContainsKey(resourceItem.Key))
                {
                    resourceCollection.Resources[resourceItem.Key] = languageResourceKV.Value;
                }
                else
                {
                    resourceCollection.Resources.Add(resourceItem.Key, languageResourceKV.Value);
                }
            }
            ResourceCollectionsChanged?.Invoke();
        }
        /// <summary>
        /// Only fills gaps: a key that is absent or null locally takes the item's value, while
        /// existing text stays. Example: local en "Save" with item en "Store" keeps "Save"; local
        /// de null with item de "Speichern" becomes "Speichern".
        /// </summary>
        public void MergeFrom(KeyValuePair<string, Dictionary<string, string>> resourceItem)
        {
            foreach (KeyValuePair<string, string> languageResourceKV in resourceItem.Value)
            {
                if (!ResourceCollections.ContainsKey(languageResourceKV.Key))
                {
                    ResourceCollections.Add(languageResourceKV.Key, new ResourceCollection() { LanguageTag = languageResourceKV.Key });
                }
                ResourceCollection resourceCollection = ResourceCollections[languageResourceKV.Key];
                if (resourceCollection.Resources.ContainsKey(resourceItem.Key))
                {
                    if (resourceCollection.Resources[resourceItem.Key] == null)
                    {
                        resourceCollection.Resources[resourceItem.Key] = languageResourceKV.Value;
                    }
                }
                else
                {
                    resourceCollection.Resources.Add(resourceItem.Key, languageResourceKV.Value);
                }
            }
            ResourceCollectionsChanged?.Invoke();
        }
        /// <summary>
        /// Reads the live ResourceCollections instead of the cached ResourceItems, so the row
        /// reflects edits made since the last rebuild; languages lacking the key map to null.
        /// </summary>
        public KeyValuePair<string, Dictionary<string, string>> GetResourceItem(string key)
        {
            Dictionary<string, string> oneResourceItem = new Dictionary<string, string>();
            foreach (var languageTagCollection in ResourceCollections)
            {
                string languageTag = languageTagCollection.Key;
                Dictionary<string, string> resources = ResourceCollections[languageTag].Resources;
                string msg = resources.ContainsKey(key) ? resources[key] : null;
                oneResourceItem.Add(languageTag, msg);
            }
            return new KeyValuePair<string, Dictionary<string, string>>(key, oneResourceItem);
        }

        /// <summary>
        /// Takes the union of language tags: a tag on both sides is merged and throws on
        /// conflicting texts, a local-only tag is kept as is, and an origin-only tag is cloned so
        /// later edits here leave the origin's collection untouched.
        /// </summary>
        protected void MergeFrom(Dictionary<string, ResourceCollection> originCollections)
        {
            HashSet<string> languageTags = new HashSet<string>();
            foreach (var languageResourceKV in ResourceCollections)
            {
                if (!languageTags.Contains(languageResourceKV.Key)) languageTags.Add(languageResourceKV.Key);
            }
            foreach (var languageResourceKV in originCollections)
            {
                if (!languageTags.Contains(languageResourceKV.Key)) languageTags.Add(languageResourceKV.Key);
            }
            foreach (string tag in languageTags)
            {
                bool local = ResourceCollections.ContainsKey(tag);
                bool origin = originCollections.ContainsKey(tag);
                if (local && origin)
                {
                    ResourceCollection newCollection = ResourceCollection.Merge(ResourceCollections[tag], originCollections[tag]);
                    ResourceCollections[tag] = newCollection;
                }
                else if (local && !origin)
                {
                    continue;
                }
                else if (!local && origin)
                {
                    ResourceCollections.Add(tag, originCollections[tag].Clone());
                }
            }
        }

        /// <summary>
        /// Rebuilds both corpora first, because the checks below read LanguageTags, Collections and
        /// ResourceItems; only keys of this corpus are classified.
        /// </summary>
        public MatchReport Match(Corpus originCorpus)
        {
            MatchReport matchReport = new MatchReport();
            string key = "";

            UpdataAllDataStruct();
            originCorpus.UpdataAllDataStruct();
            foreach (var resourceItemKV in ResourceItems)
            {
                key = resourceItemKV.Key;

                MismatchType mismatchType = MismatchType.Match;
                if (IsLostInOrigin(key, originCorpus)) mismatchType = MismatchType.LostInOrigin;
                // Checked after LostInOrigin, so a key that is both lost and conflicting is
                // recorded as Mismatch.
                if (IsMismatch(key, originCorpus)) mismatchType = MismatchType.Mismatch;

                matchReport.AddRecord(key, mismatchType);
            }
            return matchReport;
        }

        /// <summary>
        /// Compares only languages present on both sides where both hold non-null text for the key,
        /// returning true at the first pair of strings that differ by ordinal comparison, such as
        /// "Open" and "Open ".
        /// </summary>
        private bool IsMismatch(string key, Corpus originCorpus)
        {
            foreach (string languageTag in LanguageTags)
            {
                if (!originCorpus.LanguageTags.Contains(languageTag)) continue;
                bool local = ResourceCollections[languageTag].Resources.ContainsKey(key);
                bool origin = originCorpus.ResourceCollections[languageTag].Resources.ContainsKey(key);
                if (local && origin)
                {
                    string localString = ResourceCollections[languageTag].Resources[key];
                    string originString = originCorpus.ResourceCollections[languageTag].Resources[key];
                    if (localString == null || originString == null) continue;

                    if (localString != originString) return true;
                }
            }
            return false;
        }

        
        /// <summary>
        /// True if any local language is missing from the origin, which marks every key as lost, or
        /// if any origin collection, including languages absent locally, lacks the key or holds
        /// null for it.
        /// </summary>
        private bool IsLostInOrigin(string key, Corpus originCorpus)
        {
            foreach (string languageTag in LanguageTags)
            {
                if (!originCorpus.LanguageTags.Contains(languageTag)) return true;
            }
            foreach (var collection in originCorpus.Collections)
            {
                if (!collection.Resources.ContainsKey(key)) return true;
                if (collection.Resources[key] == null) return true;
            }
            return false;
        }
        /// <summary>
        /// Relies on originCorpus.ResourceItems being current, as Match leaves it. Override copies
        /// every reported key, nulls included; Merge skips Mismatch keys and only fills gaps.
        /// </summary>
        public void HandleReport(Corpus originCorpus, MatchReport report, HandleStrategy strategy)
        {
            switch (strategy)
            {
                //全部覆盖 直接将Origin中所有的词条覆盖本地
                case HandleStrategy.Override:
                    foreach (var matchKV in report.MatchRecord)
                    {
                        // Report keys come from this corpus, so the origin may not have them; such
                        // keys are left unchanged.
                        if (originCorpus.ResourceItems.ContainsKey(matchKV.Key))
                        {
                            Dictionary<string, string> resources = originCorpus.ResourceItems[matchKV.Key];
                            KeyValuePair<string, Dictionary<string, string>> GetResourceItem = new KeyValuePair<string, Dictionary<string, string>>(matchKV.Key, resources);
                            CopyFrom(GetResourceItem);
                        }
                    }
                    break;
                //补全合并 将无冲突的资源 从Origin中 合并到本地
                case HandleStrategy.Merge:
                    foreach (var matchKV in report.MatchRecord)
                    {
                        if (matchKV.Value != MismatchType.Mismatch && originCorpus.ResourceItems.ContainsKey(matchKV.Key))
                        {
                            Dictionary<string, string> resources = originCorpus.ResourceItems[matchKV.Key];
                            KeyValuePair<string, Dictionary<string, string>> GetResourceItem = new KeyValuePair<string, Dictionary<string, string>>(matchKV.Key, resources);
                            MergeFrom(GetResourceItem);
                        }
                    }
                    break;
            }
            // Runs after the strategy is applied, so MismatchCorpus receives this corpus's texts
            // as they are after overriding or merging.
            foreach (var matchKV in report.MatchRecord)
            {
                if (matchKV.Value != MismatchType.Match)
                {
                    report.MismatchCorpus.MergeFrom(GetResourceItem(matchKV.Key));
                }
            }
        }
    }
    /// <summary>
    /// Result of Corpus.Match: one MismatchType per key, plus a corpus of the rows that did not
    /// match.
    /// </summary>
    public class MatchReport
    {
        public Dictionary<string, MismatchType> MatchRecord { get; set; }
        public Corpus MismatchCorpus { get; set; }
        /// <summary>
        /// Becomes true once any non-Match record is added.
        /// </summary>
        public bool NeedHandle { get; set; }
        public MatchReport()
        {
            MatchRecord = new Dictionary<string, MismatchType>();
            // Starts empty so the public MergeFrom can create its languages as rows arrive.
            MismatchCorpus = new Corpus();
        }
        public void AddRecord(string key, MismatchType type)
        {
            // Dictionary.Add throws on a repeated key; Corpus.Match supplies each ResourceItems
            // key once.
            MatchRecord.Add(key, type);
            if (type != MismatchType.Match) NeedHandle = true;
        }
        /// <summary>
        /// Local nulls are ignored; every other local language must have equal origin text.
        /// Indexing origin throws KeyNotFoundException when it lacks a local language. Example:
        /// local {en:"a", de:null} against origin {en:"a", de:"b"} returns true.
        /// </summary>
        public static bool Match(Dictionary<string, string> localLangString, Dictionary<string, string> originLangString)
        {
            foreach (var langStringKV in localLangString)
            {
                if (langStringKV.Value == null || originLangString[langStringKV.Key] == langStringKV.Value) continue;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Both files share one timestamp suffix built from unpadded numbers, so hour 9 and minute
        /// 5 appear as "_9_5". One file holds the mismatching rows, and the other starts with
        /// "Report" and holds the type of each key.
        /// </summary>
        public void GenerateReport(string generatePath)
        {
            try
            {
                DateTime now = DateTime.Now;
                string timeStamp = string.Format("_{0}_{1}_{2}_{3}_{4}_{5}", now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
                string mismatchFilePath = Path.Combine(generatePath, LocalizerManager.Instance.ResourceName + timeStamp);
                string xlsFileName = mismatchFilePath + ".xlsx";
                //add mismatch file
                ExcelIOServiceImpl.Instance.Export(MismatchCorpus.ResourceCollections, xlsFileName);

                //add report
                Dictionary<string, ResourceCollection> reportCollections = new Dictionary<string, ResourceCollection>();
                // The report is a single pseudo-language column named "Type"; keys recorded as
                // Match get no row.
                ResourceCollection collection = new ResourceCollection() { LanguageTag = "Type" };
                foreach (var recordKV in MatchRecord)
                {
                    switch (recordKV.Value)
                    {
                        case MismatchType.LostInOrigin:
                            collection.Resources.Add(recordKV.Key, "LostInOrigin");
                            break;
                        case MismatchType.Mismatch:
                            collection.Resources.Add(recordKV.Key, "Mismatch");
                            break;
                    }
                }
                reportCollections.Add("Type", collection);
                mismatchFilePath = Path.Combine(generatePath, "Report" + timeStamp);
                xlsFileName = mismatchFilePath + ".xlsx";
                ExcelIOServiceImpl.Instance.Export(reportCollections, xlsFileName);
            }
            catch (Exception)
            {
                // Any exception from either export shows a localized message; the first workbook
                // may already exist when the second one fails.
                System.Windows.MessageBox.Show(ResourceService.GetString("NcConfig.Localizer.FailedToGenerateReport"));
            }
        }
    }
    /// <summary>
    /// One language's key-to-text table together with its tag and a Locator for where it came from.
    /// </summary>
    public class ResourceCollection
    {
        public Dictionary<string, string> Resources { get; set; }
        public string LanguageTag { get; set; }
        public Locator Source { get; set; }

        public ResourceCollection()
        {
            Resources = new Dictionary<string, string>();
        }

        /// <summary>
        /// Copies the entries into a new dictionary and builds a new Locator from the source's
        /// three fields, so changing the clone's table or Locator leaves the original unchanged.
        /// </summary>
        public ResourceCollection Clone()
        {
            ResourceCollection clone = new ResourceCollection();
            clone.Resources.Clear();
            foreach (KeyValuePair<string, string> kv in Resources)
            {
                clone.Resources.Add(kv.Key, kv.Value);
            }
            clone.LanguageTag = LanguageTag;
            clone.Source = new Locator()
            {
                Path = Source.Path,
                Index = Source.Index,
                SourceType = Source.SourceType,
            };
            return clone;
        }

        /// <summary>
        /// Different language tags throw. Otherwise A's entries are added, then B's. A key already
        /// present with equal text is accepted, and differing text throws KeyConflict with the key.
        /// Example: A {k:"a"} and B {k:"a", m:"b"} give {k:"a", m:"b"}, while B {k:"c"} throws. The
        /// result has no Source set.
        /// </summary>
        public static ResourceCollection Merge(ResourceCollection collectionA, ResourceCollection collectionB)
        {
            ResourceCollection newCollection = new ResourceCollection();
            if (collectionA.LanguageTag != collectionB.LanguageTag)
            {
                throw new Exception(ResourceService.GetString("NcConfig.Localizer.CannotMergeDifferentResource"));
            }
            newCollection.LanguageTag = collectionA.LanguageTag;
            foreach (KeyValuePair<string, string> kv in collectionA.Resources)
            {
                if (newCollection.Resources.ContainsKey(kv.Key) && newCollection.Resources[kv.Key] != kv.Value)
                {
                    throw new Exception(string.Format(ResourceService.GetString("NcConfig.Localizer.KeyConflict"), kv.Key));
                }
                newCollection.Resources[kv.Key] = kv.Value;
            }
            foreach (KeyValuePair<string, string> kv in collectionB.Resources)
            {
                if (newCollection.Resources.ContainsKey(kv.Key) && newCollection.Resources[kv.Key] != kv.Value)
                {
                    throw new Exception(string.Format(ResourceService.GetString("NcConfig.Localizer.KeyConflict"), kv.Key));
                }
                newCollection.Resources[kv.Key] = kv.Value;
            }
            return newCollection;
        }
    }
}
