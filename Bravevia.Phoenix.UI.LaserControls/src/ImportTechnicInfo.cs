/*
 * Holds the state of one entry in a file import: an order number, a checked flag, the current and
 * new file names, and text for the parse and import outcomes. Each setter stores the new value
 * first and then raises PropertyChanged naming that property, so a listener reading the property
 * during the event sees the new value.
 */
using System.ComponentModel;

namespace Bravevia.Phoenix.UI.LaserControls
{
    public class ImportTechnicInfo : INotifyPropertyChanged
    {
        private int orderID = 0;
        private bool isChecked = false;
        /// <summary>
        /// The string fields start as empty strings rather than null, so getters return an empty
        /// string until a value is assigned.
        /// </summary>
        private string technicFileName = string.Empty;
        private string newTechnicFileName = string.Empty;
        private string parseResult = string.Empty;
        private string importResult = string.Empty;
        /// <summary>
        /// Stays null until something subscribes, and every setter checks for that before raising
        /// it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public int OrderID
        {
            get { return orderID; }
            set
            {
                orderID = value;
                if (PropertyChanged != null)
                {
                    // The name passed here must match the property name exactly, since the event
                    // carries only this string to identify what changed.
                    PropertyChanged(this, new PropertyChangedEventArgs("OrderID"));
                }
            }
        }

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                // No comparison with the old value is made, so assigning the same value again
                // still raises the event.
                isChecked = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsChecked"));
                }
            }
        }

        public string TechnicFileName
        {
            get { return technicFileName; }
            set
            {
                technicFileName = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("TechnicFileName"));
                }
            }
        }

        public string NewTechnicFileName
        {
            get { return newTechnicFileName; }
            set
            {
                newTechnicFileName = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("NewTechnicFileName"));
                }
            }
        }

        public string ParseResult
        {
            get { return parseResult; }
            set
            {
                parseResult = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ParseResult"));
                }
            }
        }

        public string ImportResult
        {
            get { return importResult; }
            set
            {
                importResult = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ImportResult"));
                }
            }
        }
    }
}
