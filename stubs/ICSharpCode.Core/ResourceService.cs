// Stand-in for SharpDevelop 5's ResourceService, StringParser and FileName (ICSharpCode.Core).
// Strings come from StringResources.<language>.resx files in the folders given to LoadStrings;
// a name found in none of them reads as the name itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace ICSharpCode.Core
{
    public static class ResourceService
    {
        static readonly List<string> folders = new List<string>();
        static Dictionary<string, string> strings = new Dictionary<string, string>();
        static string language = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

        /// <summary>The two-letter language ("zh", "en"), as the add-ins compare it.</summary>
        public static string Language
        {
            get { return language; }
            set
            {
                if (language == value) return;
                language = value;
                Reload();
                LanguageChanged?.Invoke(null, EventArgs.Empty);
            }
        }

        public static event EventHandler LanguageChanged;

        /// <summary>Adds a folder holding StringResources.&lt;lang&gt;.resx files and reads it.</summary>
        public static void LoadStrings(string folder)
        {
            folders.Add(folder);
            Reload();
        }

        static void Reload()
        {
            var map = new Dictionary<string, string>();
            foreach (var folder in folders.Where(Directory.Exists))
            {
                var file = Directory.GetFiles(folder, "StringResources.*.resx")
                    .FirstOrDefault(f => Path.GetFileName(f).Split('.')[1].StartsWith(language, StringComparison.OrdinalIgnoreCase));
                if (file == null) continue;
                foreach (var data in XDocument.Load(file).Root.Elements("data"))
                    if (data.Element("value") != null) map[(string)data.Attribute("name")] = data.Element("value").Value;
            }
            strings = map;
        }

        /// <summary>
        /// A name missing from every loaded file comes back unchanged here, and a null name gives
        /// null, whereas SharpDevelop's ResourceService throws ResourceNotFoundException for a
        /// string it cannot find.
        /// </summary>
        public static string GetString(string name)
        {
            string value;
            return name != null && strings.TryGetValue(name, out value) ? value : name;
        }
    }

    public class ResourceNotFoundException : CoreException
    {
        public ResourceNotFoundException(string resource) : base("Resource not found : " + resource) { }
    }

    /// <summary>Replaces ${res:Name} by the resource string and formats {0}-style items.</summary>
    public static class StringParser
    {
        static readonly Regex tag = new Regex(@"\$\{res:([^}]+)\}");

        /// <summary>
        /// Only ${res:...} tags are expanded here; SharpDevelop's StringParser also expands other
        /// tag kinds such as ${env:...}, and those pass through this stub as plain text.
        /// </summary>
        public static string Parse(string input)
        {
            if (string.IsNullOrEmpty(input)) return input;
            return tag.Replace(input, m => ResourceService.GetString(m.Groups[1].Value));
        }

        public static string Format(string formatString, params object[] formatArguments)
        {
            if (formatArguments == null || formatArguments.Length == 0) return formatString;
            return string.Format(formatString, formatArguments);
        }
    }

    /// <summary>A normalized file path.</summary>
    public sealed class FileName : IEquatable<FileName>
    {
        readonly string normalizedFileName;

        public FileName(string path)
        {
            if (path == null) throw new ArgumentNullException("path");
            normalizedFileName = Path.GetFullPath(path);
        }

        public static FileName Create(string path)
        {
            return string.IsNullOrEmpty(path) ? null : new FileName(path);
        }

        public string GetFileName() { return Path.GetFileName(normalizedFileName); }
        public string GetExtension() { return Path.GetExtension(normalizedFileName); }
        public string GetParentDirectory() { return Path.GetDirectoryName(normalizedFileName); }

        public static explicit operator string(FileName fileName) { return fileName?.normalizedFileName; }
        public static implicit operator FileName(string fileName) { return Create(fileName); }

        public override string ToString() { return normalizedFileName; }

        public bool Equals(FileName other)
        {
            return other != null && string.Equals(normalizedFileName, other.normalizedFileName, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj) { return Equals(obj as FileName); }
        public override int GetHashCode() { return StringComparer.OrdinalIgnoreCase.GetHashCode(normalizedFileName); }
        public static bool operator ==(FileName a, FileName b) { return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b)); }
        public static bool operator !=(FileName a, FileName b) { return !(a == b); }
    }
}
