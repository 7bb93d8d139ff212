/*
 * Package tagged ADP_REQ_CLOSEDATAVIEW whose only own data is the request time; the constructor
 * leaves that time at DateTime.MinValue, and copyFrom takes it from a source of the same class.
 */
using System;

namespace CNCPort
{
    public class ADP_REQ_CLOSEDATAVIEW_CLASS : Package
    {
        public ADP_REQ_CLOSEDATAVIEW_CLASS()
        {
            this.ID = PackageID.ADP_REQ_CLOSEDATAVIEW;
        }
        //服务器到CNC的关紧急更新请求时间
        public DateTime RequestTimeStamp { get; set; }




        protected override void copyFrom(object package)
        {
            base.copyFrom(package);
            ADP_REQ_CLOSEDATAVIEW_CLASS tmpobj = package as ADP_REQ_CLOSEDATAVIEW_CLASS;

            if (tmpobj == null)
                return;

            this.RequestTimeStamp = tmpobj.RequestTimeStamp;
        }
    }
}
