/*
 * Keeps one shared list of avoid areas, loaded from an XML file picked from the default, OEM or
 * active parameter folders, and saves it back to the active folder. GetObjects hands out a single
 * lazily created instance. Refresh reloads that instance's list in place. SaveToFile writes the
 * list out.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using Bravevia.Phoenix.Framework;

namespace WaterJetControls
{
    public class AvoidAreasParam
    {
        #region Data

        //指向默认参数文件夹的配置文件
        readonly string DefaultConfigPath = Utils.DefaultParamPath + "WaterJetAvoidAreasDef.xml";

        //指向OEM文件夹的配置文件
        readonly string OEMConfigPath = Utils.OEMParamPath + "WaterJetAvoidAreas.xml";
        //指向活动参数文件夹的配置文件
        readonly string ActiveConfigPath = Utils.ActiveParamPath + "WaterJetAvoidAreas.xml";

        /// <summary>
        /// Holds the file chosen by the most recent LoadData call.
        /// </summary>
        private string configPath;

        [NoCache]
        public ObservableCollection<Area> AreaList { get; set; }

        /// <summary>
        /// Created on first GetObjects call and returned to every later caller.
        /// </summary>
        static AvoidAreasParam currentParam;
        #endregion

        private void UpdateAreaList()
        {
            // Clearing first stops reloaded entries from being appended after the old ones, and it
            // keeps the same collection object for anything bound to it.
            AreaList.Clear();
            LoadData();
        }


        bool LoadData()
        {
            try
            {
                // Later checks overwrite earlier ones, so the active file beats OEM, which beats
                // default.
                configPath = DefaultConfigPath;

                if (File.Exists(OEMConfigPath))
                {
                    configPath = OEMConfigPath;
                }
                if (File.Exists(ActiveConfigPath))
                {
                    configPath = ActiveConfigPath;
                }

                ObservableCollection<Area> list = (ObservableCollection<Area>)XmlSerializer.LoadFromXml(configPath, typeof(ObservableCollection<Area>));
                
                // Returns false when the loader yields null, leaving the list cleared.
                if (list == null)
                {
                    return false;
                }

                for (int i = 0; i < list.Count; i++)
                {
                    AreaList.Add(list[i]);
                }
            }
            catch (Exception)
            {
                // Any exception is swallowed and reported only as false.
                return false;
            }
            return true;
        }

        public void SaveToFile()
        {
            // Saving always targets the active folder, so the next load prefers this file.
            XmlSerializer.SaveToXml(ActiveConfigPath, AreaList, null, "");
        }

        public static AvoidAreasParam GetObjects()
        {
            if (currentParam == null)
            {
                currentParam = new AvoidAreasParam();
            }

            return currentParam;
        }

        public void Refresh()
        {
            UpdateAreaList();
        }
    }
}
