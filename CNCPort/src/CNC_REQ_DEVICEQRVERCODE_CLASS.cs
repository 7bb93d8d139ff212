/*
 * Request package tagged CNC_REQ_DEVICEQRVERCODE whose only own data is the request time, stamped
 * with local time when it is built and overwritten by copyFrom from a source of the same class.
 */
using System;

namespace CNCPort
{
    public class CNC_REQ_DEVICEQRVERCODE_CLASS : Package
    {
        public CNC_REQ_DEVICEQRVERCODE_CLASS()
        {
            this.ID = PackageID.CNC_REQ_DEVICEQRVERCODE;
            this.RequestTimeStamp = DateTime.Now;
        }

        /// <summary>
        /// 请求时间
        /// </summary>
        public DateTime RequestTimeStamp { get;set;}


        protected override void copyFrom(object package)
        {
            base.copyFrom(package);
            CNC_REQ_DEVICEQRVERCODE_CLASS tmpobj = package as CNC_REQ_DEVICEQRVERCODE_CLASS;

            if (tmpobj == null)
                return;

            this.RequestTimeStamp = tmpobj.RequestTimeStamp;
        }
    }
}
