using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;

namespace NcConfig
{
    /// <summary>
    /// 设备事件发生类型，枚举
    /// </summary>
    public enum OperatorType
    {
        /// <summary>
        /// None is 0, the default when no operation type was assigned.
        /// </summary>
        None,
        /// <summary>
        /// 替换
        /// </summary>
        Replace=1,
        /// <summary>
        /// 增加
        /// </summary>
        Add =2,
        /// <summary>
        /// 删除
        /// </summary>
        Delete =3,

    }
    /// <summary>
    /// 设备事件
    /// </summary>
    public class ControllerChangedArgs : EventArgs
    {
        public OperatorType OperatorType
        { get; set; }

        /// <summary>
        /// The type tells handlers whether a controller was replaced, added or deleted.
        /// </summary>
        public ControllerChangedArgs(OperatorType operatorType)
        {
            this.OperatorType = operatorType;
        }
    }
}
