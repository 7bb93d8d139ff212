/*
 * Reads and writes one language's string resources as a .resx file, through a lazily created
 * shared instance. Import takes the language tag from the file name, reads each entry with
 * ResXResourceReader and normalizes string values to CRLF line breaks. Export writes a single
 * collection's entries with ResXResourceWriter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;

using ICSharpCode.Core;

namespace Localizer.Model
{
    public class ResxIOServiceImpl : IResourceIOService
    {
        private static ResxIOServiceImpl instance = null;
        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static ResxIOServiceImpl Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ResxIOServiceImpl();
                }
                return instance;
            }
        }

        /// <summary>
        /// Uses the same CRLF normalization as the Excel side. The input must not be null, since
        /// Replace is called on it directly.
        /// </summary>
        public string FormatCRLF(string input)
        {
            return input.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        /// <summary>
        /// Accepts exactly one collection: none throws an empty-data-source error, and more than
        /// one throws without a message.
        /// </summary>
        public void Export(Dictionary<string, ResourceCollection> collections, string filePath)
        {
            if (collections == null || collections.Count == 0)
            {
                throw new Exception(ResourceService.GetString("NcConfig.Localizer.EmptyDataSource"));
            }
            if (collections?.Count > 1)
            {
                throw new Exception();
            }
            // Takes the only entry; MoveNext succeeds because the count is exactly one.
            var ite = collections.GetEnumerator();
            ite.MoveNext();
            var res = ite.Current.Value;
            using (var writer = new ResXResourceWriter(filePath))
            {
                foreach (var kvp in res.Resources)
                {
                    // Entries with a null or empty key, or with a null value, are left out of the
                    // file.
                    if (!string.IsNullOrEmpty(kvp.Key) && kvp.Value != null)
                    {
                        writer.AddResource(kvp.Key, kvp.Value);
                    }
                }
                writer.Generate();
            }
        }

        public Dictionary<string, ResourceCollection> Import(string filePath)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            if (!fileInfo.Exists)
            {
                throw new FileNotFoundException(filePath);
            }
            // The tag is the text between the last two dots of the file name, e.g.
            // "Strings.zh-CN.resx" gives "zh-CN". "Strings.resx" has only one dot and does not
            // match.
            var match = Regex.Match(fileInfo.Name, @"\.([^\.]*)\.[^\.]+\z");
            if (!match.Success || match?.Groups?.Count <= 1)
            {
                throw new Exception(ResourceService.GetString("NcConfig.Localzier.LackLanguageTagInName"));
            }
            string tag = match.Groups[1].Value;
            var result = new ResourceCollection()
            {
                Source = new Locator(FormatType.Resx, fileInfo.Name),
                LanguageTag = tag,
            };
            using (ResXResourceReader reader = new ResXResourceReader(fileInfo.FullName))
            {
                foreach (DictionaryEntry entry in reader)
                {
                    // Non-string values are stored as null.
                    var value = entry.Value as string;
                    if (value != null)
                    {
                        value = FormatCRLF(value);
                    }
                    result.Resources.Add(entry.Key as string, value);
                }
            }
            return new Dictionary<string, ResourceCollection>
            {
                { result.LanguageTag, result }
            };
        }
    }
}
