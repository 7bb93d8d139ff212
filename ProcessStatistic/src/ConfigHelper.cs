/*
 * Reads one setting by XPath from an XML file that is reloaded on every call, and returns an empty
 * string on any failure.
 */
using System;
using System.Xml;

namespace ProcessStatistic
{
    public class ConfigHelper
    {
        public static string ConfigPath = "ProcessStatisticConfig.xml";

        public static string GetConfig(string name)
        {
            try
            {
                var xDoc = new XmlDocument();
                // With no resolver, external DTD or entity references in the file are not fetched.
                xDoc.XmlResolver = null;
                xDoc.Load(ConfigPath);

                return xDoc.DocumentElement.SelectSingleNode(name).InnerText;
            }
            catch (Exception )
            {
                return string.Empty;
            }
        }
    }
}
