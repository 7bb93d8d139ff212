using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace NcConfig.ConfigHelper
{
    /// <summary>
    /// The layer policy of one configuration folder, read from ThreeLevel.cfg:
    /// &lt;ConfigPolicy&gt;&lt;Folder Name="Tocs" FusionStrategy="Merge"&gt;&lt;Level Type="Boot"/&gt;...
    /// GetNextPolicyObject hands out the folder's layers in file order, then null.
    /// </summary>
    public class ConfigPolicy
    {
        public enum FusionStrategyType
        {
            /// <summary>The layer's items join the result, overriding earlier layers.</summary>
            Merge,
            /// <summary>The layer is skipped.</summary>
            Ignore
        }

        private readonly Queue<ConfigPolicyObject> objects = new Queue<ConfigPolicyObject>();

        /// <summary>The folder's own strategy; a layer's NodeFusionStrategy overrides it.</summary>
        public FusionStrategyType? FusionStrategy { get; private set; }

        /// <summary>
        /// Reads the policy of folderName from the file; false when the file or the folder entry is
        /// missing.
        /// </summary>
        public bool Init(string policyFile, string folderName)
        {
            objects.Clear();
            FusionStrategy = null;
            if (!File.Exists(policyFile)) return false;

            XElement folder = null;
            foreach (var f in XElement.Load(policyFile).Elements("Folder"))
            {
                if (string.Equals((string)f.Attribute("Name"), folderName, StringComparison.OrdinalIgnoreCase))
                {
                    folder = f;
                    break;
                }
            }
            if (folder == null) return false;

            FusionStrategy = ParseStrategy((string)folder.Attribute("FusionStrategy"));
            foreach (var level in folder.Elements("Level"))
            {
                objects.Enqueue(new ConfigPolicyObject
                {
                    ConfigFileType = (ConfigPolicyObject.ConfigType)Enum.Parse(typeof(ConfigPolicyObject.ConfigType), (string)level.Attribute("Type"), true),
                    NodeFusionStrategy = ParseStrategy((string)level.Attribute("FusionStrategy")),
                });
            }
            return true;
        }

        public ConfigPolicyObject GetNextPolicyObject()
        {
            return objects.Count > 0 ? objects.Dequeue() : null;
        }

        private static FusionStrategyType? ParseStrategy(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            return (FusionStrategyType)Enum.Parse(typeof(FusionStrategyType), text, true);
        }
    }

    /// <summary>One layer of a ConfigPolicy.</summary>
    public class ConfigPolicyObject
    {
        public enum ConfigType
        {
            Boot,
            DefaultConfig,
            OEMConfig,
            ActiveConfig
        }

        public ConfigType ConfigFileType { get; set; }

        public ConfigPolicy.FusionStrategyType? NodeFusionStrategy { get; set; }
    }
}
