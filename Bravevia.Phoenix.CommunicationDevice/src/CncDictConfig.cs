/*
 * Holds the entries read from a CNC dictionary file; each Item gives an access key, a monitoring
 * interval and source, a CNC address and a data type string.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Bravevia.Phoenix.CommunicationDevice.CmtCore;

namespace Bravevia.Phoenix.CommunicationDevice
{
    public class CncDictConfig{
        public class Item : IDictConfigItem
        {
            public string Key { get; set; }
            public int MonitorInterval { get; set; }
            public EnumMonitorDataSource MonitorDataSource { get; set; }
            public string PhoenixAddress { get; set; }
            public string DataType { get; set; }
        }

        public List<Item> ItemArr { get; set; }
    }
}
