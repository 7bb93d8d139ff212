/*
 * Pairs one dictionary item with its data type on the CNC side and on the peripheral side, and
 * adds a settable Val slot; AccessKey reads through to the item's Key.
 */
using Bravevia.Phoenix.CommunicationDevice.CmtCore;

namespace Bravevia.Phoenix.CommunicationDevice
{
    public class CncCachedItem
    {
        public CncDictConfig.Item CfgItem { get; }
        public string AccessKey { get => CfgItem.Key; }
        public DictItemDataTypeInfo CncSideType { get; }
        public DictItemDataTypeInfo PeripheralSideType { get; }

        public CncCachedItem(CncDictConfig.Item cfgItem, DictItemDataTypeInfo cncSideType, DictItemDataTypeInfo peripheralSideType)
        {
            this.CfgItem = cfgItem;
            this.CncSideType = cncSideType;
            this.PeripheralSideType = peripheralSideType;
        }

        public object Val { get; set; }

    }
}
