/*
 * Holds the chosen kerf compensation side and width, and reads or writes them as a small XML file
 * in the active configuration folder, or in the application folder when none is set. LoadData
 * keeps the current values when the file or one of its elements is missing. SaveData rewrites the
 * whole file.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;

namespace WaterJetControls
{
    /// <summary>
    /// Kerf compensation chosen in the editor's compensation dialog: side (index into the dialog's
    /// list) and width, kept in Compensation.xml of the active configuration.
    /// </summary>
    public class CompensationModel
    {
        public enum CompensationTypeEnum
        {
            /// <summary>
            /// The values match the dialog's list indices and are stored as the int
            /// CompensationType; for example, 2 means right.
            /// </summary>
            TypeAuto = 0,
            TypeLeft = 1,
            TypeRight = 2,
            TypeNone = 3,
        }

        /// <summary>
        /// These labels are resolved once, when the type is first used. The second argument is the
        /// text used when no translation is found.
        /// </summary>
        public static string CompensationTypeAuto = Localizer.LS("NcEditor.Compensation.Auto", "自动");
        public static string CompensationTypeLeft = Localizer.LS("NcEditor.Compensation.Left", "左补偿");
        public static string CompensationTypeRight = Localizer.LS("NcEditor.Compensation.Right", "右补偿");
        public static string CompensationTypeNone = Localizer.LS("NcEditor.Compensation.None", "无补偿");

        /// <summary>
        /// Starts as 3 (TypeNone) until LoadData reads a saved value.
        /// </summary>
        public int CompensationType { get; set; } = (int)CompensationTypeEnum.TypeNone;

        public double CompensationWidth { get; set; }

        private static string FilePath
        {
            get { return Path.Combine(Runtime.Instance.Setting.ActiveConfigDir ?? AppDomain.CurrentDomain.BaseDirectory, "Compensation.xml"); }
        }

        public void LoadData()
        {
            if (!File.Exists(FilePath))
                return;
            var root = XElement.Load(FilePath);
            // The int? and double? conversions give null for a missing element, so ?? keeps the
            // current value. An element that is present but not a number throws instead.
            CompensationType = (int?)root.Element("Type") ?? CompensationType;
            CompensationWidth = (double?)root.Element("Width") ?? CompensationWidth;
        }

        public void SaveData()
        {
            new XElement("Compensation",
                new XElement("Type", CompensationType),
                new XElement("Width", CompensationWidth)).Save(FilePath);
        }
    }
}
