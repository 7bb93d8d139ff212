using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using Bravevia.Phoenix.Localization.Resource;

namespace Bravevia.Phoenix.Localization
{
    /// <summary>
    /// 多语言: LS(key, default) gives the text of key in the current language, read from the
    /// boot folder's StringResources.&lt;Lang&gt;.resx; without a file or key it gives the default
    /// (the Chinese text written at the call).
    /// </summary>
    public static class Localizer
    {
        private static volatile Dictionary<string, string> strings;

        /// <summary>
        /// The current language, e.g. "zh-CN" or "en-US".
        /// </summary>
        public static string Lang { get; private set; }

        /// <summary>
        /// Loads folder\StringResources.&lt;lang&gt;.resx. A missing file leaves every text at its
        /// default; a file that is not resx XML throws.
        /// </summary>
        public static void Load(string folder, string lang)
        {
            strings = StringResources.Read(folder, lang);
            Lang = lang;
        }

        public static string LS(string key, string defaultText)
        {
            if (strings == null)
            {
                // Not loaded by the boot: the program's folder and the user's UI language.
                try
                {
                    Load(AppDomain.CurrentDomain.BaseDirectory, CultureInfo.CurrentUICulture.Name);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Localizer: " + ex.Message);
                    strings = new Dictionary<string, string>();
                }
            }
            string text;
            return key != null && strings.TryGetValue(key, out text) ? text : defaultText;
        }
    }
}
