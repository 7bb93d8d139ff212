/*
 * Holds one shared set of contact and problem fields and writes them, with the time of saving, to
 * an XML file. The single instance is created on the first read of Instance. Save creates the
 * target folder first and returns false after logging the message when anything throws.
 */
namespace NcConfig
{
    using System;
    using System.IO;
    using System.Xml.Linq;
    using GalaSoft.MvvmLight;

    /// <summary>
    /// Who sends the diagnosis package and what went wrong, as the user types it in; saved as
    /// UserInfo.xml into the package's diagnosis information folder (Package\Info).
    /// </summary>
    public class UserInfo : ObservableObject
    {
        public const string FILE_NAME = "UserInfo.xml";

        private static UserInfo instance;

        public static UserInfo Instance
        {
            // Created lazily on first access, and the same object is returned afterwards.
            get { return instance ?? (instance = new UserInfo()); }
        }

        private UserInfo()
        {
        }

        /// <summary>
        /// The fields start as empty strings, so an untouched field is saved as an empty element.
        /// </summary>
        public string UserName { get; set; } = string.Empty;
        public string Company { get; set; } = string.Empty;
        public string Phone { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;

        public bool Save()
        {
            try
            {
                string dir = PackageInfo.Instance.DiagnosisInfoDir;
                // CreateDirectory does nothing when the folder already exists, so Save works on
                // the first run and on later ones.
                Directory.CreateDirectory(dir);
                // Time is local time in a fixed 24-hour format, for example "2020-01-31 14:05:09".
                new XElement("UserInfo",
                    new XElement("UserName", UserName),
                    new XElement("Company", Company),
                    new XElement("Phone", Phone),
                    new XElement("Email", Email),
                    new XElement("Description", Description),
                    new XElement("Time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))).Save(Path.Combine(dir, FILE_NAME));
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, from the folder, the path or the write, ends here and is reported
                // as false.
                Installation.ProgressInfo.WriteLog(ex.Message);
                return false;
            }
        }
    }
}
