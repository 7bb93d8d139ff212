/*
 * Holds the file-import settings that are stored as XML. CanAutoImport is marked XmlIgnore, and
 * every set raises CanAutoImportPropertyChanged with the new value.
 */
using System;
using System.Xml.Serialization;

namespace ScanCode
{
    public class FileModel
    {
        public string FileDir { get; set; }

        public int BarCodeType { get; set; }

        public bool _CanAutoImport;
        [XmlIgnore]
        public bool CanAutoImport
        {
            get
            {
                return _CanAutoImport;
            }
            set
            {
                _CanAutoImport = value;
                // The event is raised on every assignment, even when the value is unchanged; the
                // null check covers having no subscribers.
                if (CanAutoImportPropertyChanged != null)
                {
                    CanAutoImportPropertyChanged(this, _CanAutoImport);
                }
            }
        }
        public event EventHandler<bool> CanAutoImportPropertyChanged;

        public int FileType { get; set; }

        public int CommunicationMode { get; set; }
    }
}
