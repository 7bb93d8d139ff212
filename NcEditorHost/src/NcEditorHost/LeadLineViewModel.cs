/*
 * Keeps one shared set of lead-in line values, reads them from an XML file in the active
 * configuration folder, and sends them to the editor as text in native memory. SynLeadLineParam
 * reloads the file before each send, so values held only in memory are replaced by the saved ones
 * whenever the file exists.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using Bravevia.Phoenix.Framework;

namespace NcEditorHost
{
    /// <summary>
    /// Lead-in line of the editor's technics (type 0 line / 1 arc, length, angle), kept in
    /// LeadLine.xml of the active configuration. SynLeadLineParam hands the saved values to the
    /// editor, as CompensationViewModel does for the kerf.
    /// </summary>
    class LeadLineViewModel
    {
        private static LeadLineViewModel instance;

        public static LeadLineViewModel Instance
        {
            get { return instance ?? (instance = new LeadLineViewModel()); }
        }

        public int LeadLineType { get; set; }

        /// <summary>
        /// These defaults apply when there is no file or the element is missing.
        /// </summary>
        public double LeadLineLength { get; set; } = 2.0;

        public double LeadLineAngle { get; set; } = 90.0;

        private static string FilePath
        {
            get { return Path.Combine(Runtime.Instance.Setting.ActiveConfigDir ?? AppDomain.CurrentDomain.BaseDirectory, "LeadLine.xml"); }
        }

        public void LoadData()
        {
            if (!File.Exists(FilePath))
                return;
            var root = XElement.Load(FilePath);
            LeadLineType = (int?)root.Element("Type") ?? LeadLineType;
            LeadLineLength = (double?)root.Element("Length") ?? LeadLineLength;
            LeadLineAngle = (double?)root.Element("Angle") ?? LeadLineAngle;
        }

        public void SynLeadLineParam()
        {
            LoadData();
            // The invariant culture keeps a decimal point, and the doubled braces become literal
            // braces: the defaults give "T={LeadLine={Type=0,Length=2,Angle=90,},}".
            IntPtr param = Marshal.StringToHGlobalAnsi(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "T={{LeadLine={{Type={0},Length={1},Angle={2},}},}}", LeadLineType, LeadLineLength, LeadLineAngle));
            try
            {
                // The type is also passed as the first parameter. When there is no host or
                // adapter, the null-conditional operators skip the send.
                NcEditorMainViewHost.Instance?.Adapter?.SendNcEditorMsg("SetLeadLine", new IntPtr(LeadLineType), param);
            }
            finally
            {
                // Freed in finally so the memory is released even if the send throws. The receiver
                // cannot use the pointer after this call returns.
                Marshal.FreeHGlobal(param);
            }
        }
    }
}
