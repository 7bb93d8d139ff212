/*
 * Package tagged CNC_PUB_DATAVIEW that publishes a list of key/value items with the time of
 * publishing; copyFrom replaces both from another instance.
 */
using System;
using System.Collections.Generic;

namespace CNCPort
{
    public class CNC_PUB_DATAVIEW_CLASS : Package
    {
        public CNC_PUB_DATAVIEW_CLASS()
        {
            this.ID = PackageID.CNC_PUB_DATAVIEW;
            this.Items = new List<KeyValueItem>();
            // Defaults to local creation time and is overwritten by copyFrom.
            this.PubTimeStamp = DateTime.Now;
        }
        /// <summary>
        /// 关键参数实体列表
        /// </summary>
        public List<KeyValueItem> Items { get; set; }
        //CNC发布关键参数的时间
        public DateTime PubTimeStamp { get; set; }



        protected override void copyFrom(object package)
        {
            base.copyFrom(package);
            CNC_PUB_DATAVIEW_CLASS tmpobj = package as CNC_PUB_DATAVIEW_CLASS;

            if (tmpobj == null)
                return;

            this.PubTimeStamp = tmpobj.PubTimeStamp;
            // Cleared before refilling, so the copy holds exactly the source's entries inside the
            // same list object.
            this.Items.Clear();
            this.Items.AddRange(tmpobj.Items);
        }
    }
}
