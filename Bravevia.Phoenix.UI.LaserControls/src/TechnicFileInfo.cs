/*
 * Holds one entry of a file list for data binding: order number, check state, name, path, remarks,
 * material, thickness and gas. Every property setter stores its value and then raises
 * PropertyChanged with that property's name, so a bound view refreshes each field on its own. No
 * setter compares the old and new values, so assigning the same value still notifies.
 */
using System.ComponentModel;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// 文件列表信息内容
    /// </summary>
    public class TechnicFileInfo:INotifyPropertyChanged
    {
        /// <summary>
        /// The text fields start as empty strings, so an untouched entry binds as blank rather than
        /// null.
        /// </summary>
        private string fileName = string.Empty;

        private string filePath = string.Empty;

        private string remarks = string.Empty;

        private string material = string.Empty;

        private string materialThickness = string.Empty;

        private string gas = string.Empty;

        /// <summary>
        /// 序号
        /// </summary>
        private int orderID = 0;
        /// <summary>
        /// Raises PropertyChanged for OrderID whenever a handler is attached, even when the number
        /// is unchanged.
        /// </summary>
        public int OrderID
        {
            get { return orderID; }
            set
            {
                orderID = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("OrderID"));
                }
            }
        }

        /// <summary>
        /// 挑中
        /// </summary>
        private bool isChecked = false;
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                // The check state is stored before the event fires, so handlers reading IsChecked
                // see the new value.
                isChecked = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("IsChecked"));
                }
            }
        }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set
            {
                // Null is accepted and stored as is, replacing the empty-string default.
                fileName = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("FileName"));
                }
            }
        }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath
        {
            get { return filePath; }
            set
            {
                filePath = value;
                if (PropertyChanged != null)
                {
                    // The event name is a literal that must match the property name exactly, or
                    // bindings on FilePath are not refreshed.
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("FilePath"));
                }
            }
        }

        /// <summary>
        /// 说明
        /// </summary>
        public string Remarks
        {
            get { return remarks; }
            set
            {
                remarks = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("Remarks"));
                }
            }
        }

        /// <summary>
        /// 材料
        /// </summary>
        public string Material
        {
            get { return material; }
            set
            {
                material = value;
                if (PropertyChanged != null)
                {
                    // As with the other setters, handlers run synchronously inside the setter
                    // after the field has changed.
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("Material"));
                }
            }
        }

        /// <summary>
        /// 材料厚度
        /// </summary>
        public string MaterialThickness
        {
            get { return materialThickness; }
            set
            {
                materialThickness = value;
                if (PropertyChanged != null)
                {
                    // MaterialThickness is kept as text, so no numeric range or unit is enforced
                    // here.
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("MaterialThickness"));
                }
            }
        }

        /// <summary>
        /// 辅助气体
        /// </summary>
        public string Gas
        {
            get { return gas; }
            set
            {
                gas = value;
                if (PropertyChanged != null)
                {
                    // Raising the event with no handler attached is skipped by the null check, so
                    // setting Gas before any binding exists is harmless.
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("Gas"));
                }
            }
        }

        /// <summary>
        /// 属性改变事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
