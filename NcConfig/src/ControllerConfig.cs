/*
 * Holds the bus index, icon and names of one configured controller and resolves its bus type once,
 * during construction. GetBusType first checks a static cache shared by all instances. If the name
 * is not cached, it reads ControllerType.cfg from the NcConfig folder of the data directory.
 * NonBus is the result when no entry matches or its Type cannot be parsed.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Windows;
using System.Windows.Media.Imaging;
using ICSharpCode.Core.Presentation;
using ICSharpCode.SharpDevelop;

namespace NcConfig
{
    public class ControllerConfig
    {
        public ControllerConfig(string busIndex, BitmapSource icon, string ctrlName, string ctrlNameWithIndex)
        {
            BusIndex = busIndex;
            this.Icon = icon;
            ControllerName = ctrlName;
            ControllerNameWithIndex = ctrlNameWithIndex;
            // Must run after ControllerName is assigned, since the lookup keys on it.
            BusType = GetBusType();
        }

        private const string CONTROLLER_BUSTYPE_CONFIG = "ControllerType.cfg";
        /// <summary>
        /// Only successfully parsed types are cached, so a name with no matching entry makes the
        /// file be read again on every construction.
        /// </summary>
        private static readonly Dictionary<string, BusType> busTypes = new Dictionary<string, BusType>();

        public string BusIndex { get; private set; }
        public BitmapSource Icon { get; private set; }
        public string ControllerName { get; private set; }
        public string ControllerNameWithIndex { get; private set; }
        public BusType BusType { get; private set; }

        private BusType GetBusType()
        {
            BusType type = NcConfig.BusType.NonBus;
            if (busTypes.ContainsKey(ControllerName))
            {
                type = busTypes[ControllerName];
            }
            else
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                string path = Path.Combine(SD.PropertyService.DataDirectory, "NcConfig", CONTROLLER_BUSTYPE_CONFIG);
                doc.Load(path);
                XmlNode node = null;
                // The first Controller element whose Name attribute equals ControllerName exactly
                // is used.
                foreach (XmlNode candidate in doc.SelectNodes("Controllers/Controller"))
                {
                    XmlAttribute nameAttribute = candidate.Attributes == null ? null : candidate.Attributes["Name"];
                    if (nameAttribute != null && nameAttribute.Value == ControllerName)
                    {
                        node = candidate;
                        break;
                    }
                }
                if (node != null)
                {
                    string t = node.Attributes["Type"].Value;
                    try
                    {
                        // Enum.Parse is case-sensitive here; a failed parse leaves NonBus and
                        // nothing is cached.
                        type = (BusType)Enum.Parse(typeof(BusType), t);
                        busTypes.Add(ControllerName, type);
                    }
                    catch
                    {
                        type = NcConfig.BusType.NonBus;
                    }
                }
            }

            return type;
        }
    }
}
