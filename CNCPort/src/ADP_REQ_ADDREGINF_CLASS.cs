/*
 * Request package tagged PackageID.ADP_REQ_REGINF that carries a list of key/value items and a
 * request time; copyFrom replaces both from another instance.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace CNCPort
{
    public class ADP_REQ_ADDREGINF_CLASS : Package
    {
        public ADP_REQ_ADDREGINF_CLASS()
        {
            this.ID = PackageID.ADP_REQ_REGINF;
            Items = new List<KeyValueItem>();
        }
        public List<KeyValueItem> Items { get; set; }

        public DateTime RequestTimeStamp { get; set; }

        protected override void copyFrom(object package)
        {
            base.copyFrom(package);
            ADP_REQ_ADDREGINF_CLASS tmpobj = package as ADP_REQ_ADDREGINF_CLASS;

            if (tmpobj == null)
                return;

            this.RequestTimeStamp = tmpobj.RequestTimeStamp;
            // Clearing first keeps this object's list instance but drops its old entries; both
            // lists must be non-null, because AddRange throws on a null source.
            this.Items.Clear();
            this.Items.AddRange(tmpobj.Items);

        }
    }
}
