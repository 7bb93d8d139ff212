/*
 * Small data types built on DeviceConfigEntity. OperatorReplaceEntity pairs a replaced controller
 * with its replacement, as recorded by DeviceConfigViewModel.ReplaceController and replayed on
 * Apply. DeviceProductEntity carries display data and bus name lists. FilterEntity wraps a value
 * with a check flag that an editing grid can roll back through IEditableObject.
 */
using GalaSoft.MvvmLight;
using System.Collections.Generic;
using System.ComponentModel;

namespace NcConfig
{
    /// <summary>
    /// 操作实体,用来Add和Delete
    /// </summary>
    public class OperatorEntity : DeviceConfigEntity
    {
        public Controller Controller {
            get;
            set;
        }
    }
    /// <summary>
    /// 替换实体
    /// </summary>
    public class OperatorReplaceEntity : OperatorEntity
    {
        public Controller NewController
        {
            get;
            set;
        }
    }
    /// <summary>
    /// 产品实体
    /// </summary>
    public class DeviceProductEntity : DeviceConfigEntity
    {
        public string Name { get; set; }

        public string Desc { get; set; }

        public string ImageSource { get; set; }

        public List<string> Bus0 { get; set; }

        public List<string> Bus1 { get; set; }

        public List<string> BusPort { get; set; }=new List<string>();

    }


    /// <summary>
    /// 可选列表
    /// </summary>
    public class FilterEntity<T>:DeviceConfigEntity,IEditableObject
    {
        public T Value
        {
            get;
            set;
        }

        public bool IsChecked
        {
            get; set;
        } = true;

        FilterEntity<T> backup;

        public void BeginEdit()
        {
            // MemberwiseClone makes a shallow snapshot, and CancelEdit restores only IsChecked
            // from it.
            backup = MemberwiseClone() as FilterEntity<T>;
        }

        public void CancelEdit()
        {
            IsChecked = backup.IsChecked;
            RaisePropertyChanged(nameof(IsChecked));
        }

        public void EndEdit()
        {
            // The snapshot is retaken so that a later cancel returns to this committed state.
            backup = MemberwiseClone() as FilterEntity<T>;
            RaisePropertyChanged(nameof(IsChecked));
        }
    }
}
