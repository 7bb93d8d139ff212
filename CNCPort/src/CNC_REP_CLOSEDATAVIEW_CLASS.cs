/*
 * Reply package tagged CNC_REP_CLOSEDATAVIEW that has request and response times and no other data
 * of its own.
 */
using System;

namespace CNCPort
{
    public class CNC_REP_CLOSEDATAVIEW_CLASS : Package
    {
        public CNC_REP_CLOSEDATAVIEW_CLASS()
        {
            this.ID = PackageID.CNC_REP_CLOSEDATAVIEW;
            // Set to local creation time here; copyFrom never overwrites it and copies only
            // RequestTimeStamp, which otherwise stays DateTime.MinValue.
            ResponseTimeStamp = DateTime.Now;
        }
        //CNC到服务器的关紧急更新请求时间
        public DateTime RequestTimeStamp { get; set; }
        //CNC到服务器的关紧急更新响应时间
        public DateTime ResponseTimeStamp { get; set; }


        protected override void copyFrom(object package)
        {
            base.copyFrom(package);
            CNC_REP_CLOSEDATAVIEW_CLASS tmpobj = package as CNC_REP_CLOSEDATAVIEW_CLASS;

            if (tmpobj == null)
                return;

            this.RequestTimeStamp = tmpobj.RequestTimeStamp;
        }
    }
}
