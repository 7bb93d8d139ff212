/*
 * Holds one device parameter's settings and connects its value to the current device's Modbus RTU
 * link. All fields except ParamType are strings; only CurValue raises change notification. Reading
 * Read passes this instance to ReadData with the read-holding-registers code and returns CurValue
 * if that call succeeds. Setting Write stores the new text in CurValue, then passes this instance
 * to WriteData with the write-single-register code.
 */
using System.ComponentModel;

namespace ModBus
{
    /// <summary>
    /// 参数视图模型
    /// </summary>
    public class ParamViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 寄存器地址
        /// </summary>
        public string RegAddr { get; set; }

        /// <summary>
        /// 参数号
        /// </summary>
        public string ParamNo { get; set; }

        /// <summary>
        /// 参数类型
        /// </summary>
        public int ParamType { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 当前值
        /// </summary>
        private string curValue = string.Empty;
        public string CurValue
        {
            get { return this.curValue; }
            set
            {
                //值改变后，重新设定其值，并通知改变
                if (this.curValue != value)
                {
                    // The field is updated before notifying, so handlers that read CurValue during
                    // PropertyChanged see the new value.
                    this.curValue = value;

                    //通知改变
                    OnPropertyChanged("CurValue");
                }
            }
        }

        /// <summary>
        /// 参数上次值
        /// </summary>
        public string PreValue { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        public string DefaultV { get; set; }

        /// <summary>
        /// 最小值
        /// </summary>
        public string MinV { get; set; }

        /// <summary>
        /// 最大值
        /// </summary>
        public string MaxV { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 倍数
        /// </summary>
        public string Multiple { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Desc { get; set; }
       
        /// <summary>
        /// 属性
        /// </summary>
        public string Attri { get; set; }

        /// <summary>
        /// 起始位
        /// </summary>
        public string BeginBit { get; set; }

        /// <summary>
        /// 结束位
        /// </summary>
        public string EndBit { get; set; }

        /// <summary>
        /// 可读写
        /// </summary>
        public string Read
        {
            // Every access to this getter sends a request over DeviceManager.Instance.CurDevice,
            // so a data binding that refreshes Read triggers a device read each time.
            get
            {
                if (this != null)
                {
                    // The whole view model is passed, so ReadData receives this instance's fields,
                    // including RegAddr and CurValue.
                    if (DeviceManager.Instance.CurDevice.ModbusRtu.ReadData(DeviceManager.Instance.CurDevice, FunctionCodeFlag.ReadHoldingRegisters, this))
                    {
                        return this.CurValue;
                    }
                }

                // A failed read returns an empty string rather than the last CurValue.
                return string.Empty;
            }
        }

        /// <summary>
        /// 写
        /// </summary>
        public string Write
        {
             // Write has only a setter, so it can be set but not read back.
             set
            {
                if (this != null)
                {
                    //修改值
                    if (!string.IsNullOrEmpty(value))
                    {
                        // CurValue is set before WriteData runs, so the write call receives the
                        // new value in this instance and listeners are notified first. Null or
                        // empty input changes nothing and sends no write.
                        this.CurValue = value;
                        DeviceManager.Instance.CurDevice.ModbusRtu.WriteData(DeviceManager.Instance.CurDevice, FunctionCodeFlag.WriteSingleRegisters, this);
                    }
                }
            }
        }

        #region INotifyPropertyChanged 成员

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                // Setting CurValue from "10" to "10" raises nothing. Setting it from "10" to "12"
                // raises this once with the name "CurValue".
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
