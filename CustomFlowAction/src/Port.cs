namespace CustomFlowAction
{
    /// <summary>
    /// 阀端口配置
    /// </summary>
    [System.Serializable]
    public class Port
    {
        /// <summary>
        /// 获取或设置阀内部名称
        /// </summary>
        public string ValveName { get; set; }

        /// <summary>
        /// 获取或设置阀显示名称
        /// </summary>
        public string ValveText { get; set; }

        /// <summary>
        /// 获取或设置阀控制类型
        /// </summary>
        public int ControlType { get; set; }

        /// <summary>
        /// 获取或设置阀控制地址
        /// </summary>
        public string ControlAddress { get; set; }

        /// <summary>
        /// 获取或设置阀控制端口地址
        /// </summary>
        public string PortAddress { get; set; }
        /// <summary>
        /// 获取或设置阀控制端口地址2
        /// </summary>
        public string PortAddress2 { get; set; }
        /// <summary>
        /// 初始化 <see cref="Port"/> 的新实例
        /// </summary>
        public Port()
        {
            // Defaults keep every text field non-null; ControlType -1 marks no control type
            // chosen.
            ValveName = string.Empty;
            ValveText = string.Empty;
            ControlType = -1;
            ControlAddress = string.Empty;
            PortAddress = string.Empty;
            PortAddress2 = string.Empty;
        }

        /// <summary>
        /// 初始化 <see cref="Port"/> 的新实例
        /// </summary>
        public Port(Port valve)
        {
            // Copy constructor taking values field by field; valve must not be null.
            ValveName = valve.ValveName;
            ValveText = valve.ValveText;
            ControlType = valve.ControlType;
            ControlAddress = valve.ControlAddress;
            PortAddress = valve.PortAddress;
            PortAddress2 = valve.PortAddress2;
        }

        /// <summary>
        /// 拷贝指定的对象
        /// </summary>
        /// <param name="valve"></param>
        public void Copy(Port valve)
        {
            // Overwrites every field in place so existing references to this port see the new
            // values.
            ValveName = valve.ValveName;
            ValveText = valve.ValveText;
            ControlType = valve.ControlType;
            ControlAddress = valve.ControlAddress;
            PortAddress = valve.PortAddress;
            PortAddress2 = valve.PortAddress2;
        }

        /// <summary>
        /// 克隆自身
        /// </summary>
        /// <returns></returns>
        public Port Clone()
        {
            // Returns a separate Port with the same field values through the copy constructor.
            var valve = new Port(this);

            return valve;
        }
    }
}
