/*
 * Reply package tagged CNC_REP_ACTIVEALARM that holds a list of AlarmInfo entries plus request and
 * response times.
 */
using System;
using System.Collections.Generic;

namespace CNCPort
{
    public class CNC_REP_ACTIVEALARM_CLASS : Package
    {
        public CNC_REP_ACTIVEALARM_CLASS()
        {
            ID = PackageID.CNC_REP_ACTIVEALARM;
            ResponseTimeStamp = DateTime.Now;
            Items = new List<AlarmInfo>();
        }
        
        public List<AlarmInfo> Items { get; set; }
        public DateTime RequestTimeStamp { get; set; }

        public DateTime ResponseTimeStamp { set; get; }

        protected override void copyFrom(object package)
        {
            base.copyFrom(package);
            CNC_REP_ACTIVEALARM_CLASS tmpobj = package as CNC_REP_ACTIVEALARM_CLASS;

            if (tmpobj == null)
                return;
            // Only RequestTimeStamp comes from the source; Items and ResponseTimeStamp keep this
            // instance's values, so ResponseTimeStamp remains its creation time.
            RequestTimeStamp =tmpobj.RequestTimeStamp;
        }
    }
}
