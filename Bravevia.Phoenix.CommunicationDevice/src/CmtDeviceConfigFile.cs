/*
 * Shapes for XML serialization. CdmDeviceManagerConfig is the root read from CdmConfig.xml and
 * holds the refresh base period plus one CdmDeviceConfigItem per device. Each item carries a key,
 * a start flag, CNC and peripheral connection strings, and lists of dictionary files.
 */
using System.Collections.Generic;
using PaketVersionTool;
using System.Xml.Serialization;
using Bravevia.Phoenix.CommunicationDevice.CmtCore;

namespace Bravevia.Phoenix.CommunicationDevice
{
    public class CdmDeviceManagerConfig{
        /// <summary>
        /// Milliseconds from the start of one refresh tick to the next; int.MaxValue turns the
        /// refresh loop off.
        /// </summary>
        public int CacheFreshBasePeriod { get; set; }
        public List<CdmDeviceConfigItem> DeviceArr { get; set; }
    }


    /// <summary>
    /// Key must stay unique across entries after ToLower, or Initialize throws; entries with
    /// Enabled set are started by Launch.
    /// </summary>
    public class CdmDeviceConfigItem
    {
        //CmtDevice识别用的
        [XmlAttribute]
        public string Key { get; set; }

        //是否初始化启动
        [XmlAttribute]
        public bool Enabled { get; set; }

        //CNC连接通讯初始化配置,由外界的CmtInCnc接口完成
        public string CncAccessAttachInfo { get; set; }

        //当模式为Discrete时，CNC为Principal，本设备为Append
        public bool IsMasterMode { get; set; }

        //配置描述文件，以PhoenixCnc地址为索引建立
        //     xxx.用地址.xxx  反索引它的顺序类型字典
        //     xxx.dict.xxx    正向索引它的地址给配置文件编辑工具或ECM工具使用
        [XmlArrayItem("Dict")]
        public List<string> CncDictConfigArr { get; set; }

        //规划器速率比
        public int SchedulerLowTaskRate { get; set; }


        //对端设备通讯初始化配置
        public PeripheralInfo Peripheral { get; set; }

        public class PeripheralInfo
        {
            //与对端设备通讯初始化配置,由外界的CmtInPeripheral接口完成
            public string AttachInfo { get; set; }

            //配置描述文件，以PhoenixCnc地址为索引建立
            //     xxx.用地址.xxx  反索引它的顺序类型字典
            //     xxx.dict.xxx    正向索引它的地址给配置文件编辑工具或ECM工具使用
            [XmlArrayItem("Dict")]
            public List<string> DictConfigArr { get; set; }
        }
    }
}
