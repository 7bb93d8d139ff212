/*
 * Reply package tagged CNC_REP_OPENDATAVIEW that carries a list of KeyItem entries with request
 * and response times; copyFrom takes the list and the request time from another instance.
 */
using System;
using System.Collections.Generic;

namespace CNCPort
{
    public class CNC_REP_OPENDATAVIEW_CLASS : Package
    {
        public CNC_REP_OPENDATAVIEW_CLASS()
        {
            this.ID = PackageID.CNC_REP_OPENDATAVIEW;
            Items = new List<KeyItem>();
            this.ResponseTimeStamp = DateTime.Now;
        }
        //CNC到服务器的开紧急更新请求时间
        public DateTime RequestTimeStamp { get; set; }
        //CNC到服务器的开紧急更新响应时间
        public DateTime ResponseTimeStamp { get; set; }
        //关键参数实体列表
        public List<KeyItem> Items { get; set; }


        protected override void copyFrom(object package)
        {
            base.copyFrom(package);
            CNC_REP_OPENDATAVIEW_CLASS tmpobj = package as CNC_REP_OPENDATAVIEW_CLASS;

            if (tmpobj == null)
                return;

            // Entries are replaced inside the existing list, which must be non-null on both sides;
            // ResponseTimeStamp is not copied and keeps its creation value.
            this.Items.Clear();
            this.Items.AddRange(tmpobj.Items);
            this.RequestTimeStamp = tmpobj.RequestTimeStamp;
        }
    }
}
