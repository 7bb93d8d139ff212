/*
 * Keeps the single scan configuration, loaded lazily from scan.config in the active config
 * directory. LoadData replaces Config with a default when the file is missing or fails to load.
 * When loading fails, it also deletes the file. SaveConfig writes Config back to the same path.
 */
using System.IO;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Path = System.IO.Path;

namespace ScanCode
{
    public class MainInfoModel
    {
        private string configPath;

        private static MainInfoModel instance;
        public ScanConfigModel Config;
        public static MainInfoModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MainInfoModel();
                }
                return instance;
            }
        }

        /// <summary>
        /// The path is fixed here, so a later change to the active config directory is not picked
        /// up by this instance.
        /// </summary>
        private MainInfoModel()
        {
            //loadconfig
            configPath = Path.Combine(Phoenix.G.Setting.ActiveConfigDir, "scan.config");
            LoadData();
        }

        public void LoadData()
        {
            try
            {
                if (File.Exists(configPath))
                {
                    Config = (ScanConfigModel)XmlSerializer.LoadFromXml(configPath, typeof(ScanConfigModel));
                }
                else
                {
                    Config = new ScanConfigModel();
                }
            }
            catch
            {
                //当反序列化出错时使用默认配置模板
                Config = new ScanConfigModel();
                // After deletion, the next load also yields defaults unless SaveConfig has written
                // the file again.
                File.Delete(configPath);
                Log.Inner("An exception occurred during the deserialization of scan-configuration！And the configuration has been deleted.");
            }
        }

        public void SaveConfig()
        {
            // When Config is null, nothing is written and the file on disk is left as it is.
            if (Config != null)
            {
                XmlSerializer.SaveToXml(configPath, Config, null, "");
            }
        }
    }
}
