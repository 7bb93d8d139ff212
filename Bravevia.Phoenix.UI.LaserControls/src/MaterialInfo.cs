/*
 * Holds one material entry (an order number, a name and a shorthand) and raises PropertyChanged
 * with the property's name after each assignment, once the field already holds the new value.
 */
using System.ComponentModel;

namespace Bravevia.Phoenix.UI.LaserControls
{
    public class MaterialInfo : INotifyPropertyChanged
    {
        private int orderID = 0;
        /// <summary>
        /// Both strings start empty rather than null.
        /// </summary>
        private string materialName = string.Empty;
        private string materialShorthand = string.Empty;
        public event PropertyChangedEventHandler PropertyChanged;

        public int OrderID
        {
            get { return orderID; }
            set
            {
                orderID = value;
                if (PropertyChanged != null)
                {
                    // Raised on every set, even when the value is unchanged, and skipped when no
                    // handler is attached.
                    PropertyChanged(this, new PropertyChangedEventArgs("OrderID"));
                }
            }
        }

        public string MaterialName
        {
            get { return materialName; }
            set
            {
                materialName = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("MaterialName"));
                }
            }
        }

        public string MaterialShorthand
        {
            get { return materialShorthand; }
            set
            {
                materialShorthand = value;
                if (PropertyChanged != null)
                {
                    // This literal has to be kept in step with the property name if the property
                    // is renamed.
                    PropertyChanged(this, new PropertyChangedEventArgs("MaterialShorthand"));
                }
            }
        }
    }
}
