/*
 * Event arguments that carry only the operation (OperatorType) that happened to a device, given in
 * the constructor.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;

namespace NcConfig
{
    /// <summary>
    /// 设备事件
    /// </summary>
    public class ControllerChangedArgs : EventArgs
    {
        public OperatorType OperatorType
        { get; set; }

        public ControllerChangedArgs(OperatorType operatorType)
        {
            this.OperatorType = operatorType;
        }
    }
}
