/*
 * Reply package tagged CNC_REP_REGINF that holds only a request time and a response time.
 */
using Newtonsoft.Json;
using System;

namespace CNCPort
{
    public class CNC_REP_ADDREGINF_CLASS : Package
    {
        public CNC_REP_ADDREGINF_CLASS()
        {
            ID = PackageID.CNC_REP_REGINF;
            // Stamped at creation; copyFrom copies just RequestTimeStamp, so this value survives a
            // copy.
            ResponseTimeStamp = DateTime.Now;
        }
        
        public DateTime RequestTimeStamp { get; set; }

        public DateTime ResponseTimeStamp { set; get; }

        protected override void copyFrom(object package)
        {
            base.copyFrom(package);
            CNC_REP_ADDREGINF_CLASS tmpobj = package as CNC_REP_ADDREGINF_CLASS;

            if (tmpobj == null)
                return;
            RequestTimeStamp =tmpobj.RequestTimeStamp;
        }
    }
}
