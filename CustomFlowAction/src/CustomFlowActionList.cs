/*
 * Keeps one lazily created list of CustomFlowAction items that is read from and written to XML
 * files whose paths come from settings. Setting Initialize empties the list and triggers
 * LoadFromXml, which prefers the custom file, falls back to the default file and selects the last
 * item as CurLibItem. SaveToXml writes the list back to the custom path. PortsAndActionsToList
 * copies the current item's ports and actions onto every entry. These setters act as commands, and
 * only PortsAndActionsToList looks at the assigned value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
namespace CustomFlowAction
{
    public class CustomFlowActionList
    {
        readonly Encoding defaultEncoding = Encoding.UTF8;
        readonly string customPath;
        readonly string defaultPath;

        public CustomFlowActionList()
        {
            customPath = Phoenix.G.Setting.CustomFowActionLibXML;
            defaultPath = Phoenix.G.Setting.DefaultActionLibXML;
            curLibItem = new CustomFlowAction();
        }

        ~CustomFlowActionList()
        {
        }

        public List<CustomFlowAction> CustomFlowActionIns
        {
            get;
            set;
        }
        private CustomFlowAction curLibItem;
        public CustomFlowAction CurLibItem
        {
            get
            {
                return curLibItem;
            }
            set
            {
                curLibItem = value;
            }
        }

        private static CustomFlowActionList GetInstance()
        {
            return new CustomFlowActionList();
        }

        /// <summary>
        /// Lazy builds the single instance on the first read of Instance.
        /// </summary>
        private static Lazy<CustomFlowActionList> instance = new Lazy<CustomFlowActionList>(() => GetInstance());

        public static CustomFlowActionList Instance
        {
            get
            {
                return instance.Value;
            }
        }

        /// <summary>
        /// Deserializes only when list is null, so a list that already holds a value is kept and
        /// still reports true. Any exception is swallowed and leaves list null, which gives false.
        /// </summary>
        internal static bool TryLoadFromFile<T>(ref T list, string path, Encoding encoding)
        {
            
            if (list == null)
            {
                try
                {
                    list = XmlSerializeHelper.XmlDeserializeFromFile<T>(path, encoding);
                }
                catch (Exception)
                {

                }
            }

            
            return list != null;
        }
        public bool Initialize
        {
            set
            {
                // Starting from an empty list lets the Count check in LoadFromXml work even when
                // neither file loads.
                CustomFlowActionIns = new List<CustomFlowAction>();
                LoadFromXml = true;
            }
        }
        public bool LoadFromXml
        {
            set
            {
                List<CustomFlowAction> customFlowMenuFromXMLDynamic = null;
                if (File.Exists(customPath))
                {
                    if (TryLoadFromFile<List<CustomFlowAction>>(ref customFlowMenuFromXMLDynamic, customPath, defaultEncoding))
                    {
                        CustomFlowActionIns = customFlowMenuFromXMLDynamic;
                    }
                    else
                    {
                        Log.Warning(Localizer.LS("CustomFlowAction.CustomFileError", "流程编辑数据丢失，请重新设置。"), null);
                        
                    }
                }
                // After a successful custom load the variable is no longer null, so this call
                // skips reading and returns true. The default file is read only when the custom
                // file is absent or failed to load. If both fail, the previous list stays.
                if (TryLoadFromFile<List<CustomFlowAction>>(ref customFlowMenuFromXMLDynamic, defaultPath, defaultEncoding))
                {
                    CustomFlowActionIns = customFlowMenuFromXMLDynamic;
                }
                int count = CustomFlowActionIns.Count;
                // On an empty list CurLibItem stays as it was, at first the item made in the
                // constructor.
                if (count > 0)
                {
                    CurLibItem = CustomFlowActionIns[count - 1];
                }
            }
            
        }
        public bool SaveToXml
        {
            set {
                // Always writes to the custom path and never to the default file.
                XmlSerializeHelper.XmlSerializeToFile(CustomFlowActionIns, customPath, defaultEncoding);
            }
        }
        [XmlIgnore]
        public bool PortsAndActionsToList
        {
            set
            {
                // A false value, or no current item, does nothing.
                if (value && CurLibItem != null)
                {
                    for (int i = 0; i < CustomFlowActionIns.Count; i++)
                    {
                        // Each entry gets its own new list built from Clone() results, so entries
                        // do not share one list object. A null source leaves that entry's existing
                        // ports or actions untouched.
                        if (CurLibItem.Ports != null)
                        {
                             CustomFlowActionIns[i].Ports = CurLibItem.Ports
                                .Select(u => u.Clone()).ToList();
                        }
                        if(CurLibItem.Actions != null)
                        {
                            CustomFlowActionIns[i].Actions = CurLibItem.Actions
                                .Select(u => u.Clone()).ToList();
                        }
                        
                    }
                }
            }
        }
    }
}
