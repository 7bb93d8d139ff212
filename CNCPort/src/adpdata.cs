/*
 * Defines the JSON packages exchanged over the reply socket. Every package derives from Package,
 * whose ID is serialized by enum name, and each constructor sets that ID. Reply and log
 * constructors also stamp their own time with DateTime.Now. tryGetJson serializes the whole object
 * with indentation. trySetJson deserializes a fresh T and has the overridden copyFrom copy its
 * fields into the calling instance. That is how each CNCRep handler fills a request object from
 * raw JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CNCPort
{
    public abstract class Package
    {
        /// <summary>
        /// Written as the enum name, for example "ADP_REQ_READ", which is the text process_dispatch
        /// compares against.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PackageID ID { get; set; } 
        
        

        protected virtual void copyFrom(Object package)
        {
            PackageID tempID = (package as Package).ID;
            var temp = this.ID;
        }

        /// <summary>
        /// Serializes every public property of the runtime type. It returns false with value null
        /// if serialization throws.
        /// </summary>
        public bool tryGetJson(out string value)
        { 
            bool ret = false;
            try
            {
                value = JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
                ret = true;
            }
            catch (Exception ex)
            {
                value = null;
                ex.ToString();
            }
            return ret;
        }

        /// <summary>
        /// T should be the caller's own type, because each override copies fields only when the
        /// as-cast succeeds. A different T still returns true with nothing copied.
        /// </summary>
        public bool trySetJson<T>(string j) where T : Package
        {
            bool ret = false;
            try
            {
                // JSON "null" yields a null object, and the base copyFrom then throws on the cast
                // result, so false is returned.
                var temp = JsonConvert.DeserializeObject<T>(j);
                this.copyFrom(temp);
                ret = true;
                
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return ret;
        }
    }

    /// <summary>
    /// Names one value in read and data-view requests.
    /// </summary>
    public class KeyItem
    {
        public string key { get; set; }
    }

    public class KeyValueItem
    {
        public string key { get; set; }
        /// <summary>
        /// Kept as object so replies keep JSON types. When a request is deserialized, Json.NET
        /// stores integers here as Int64 and text as string.
        /// </summary>
        public Object value { get; set; }
    }

    public class REP_UNKNOWN_CLASS : Package
    {
        public REP_UNKNOWN_CLASS() 
        { 
            this.ID = PackageID.REP_UNKNOWN;
            // Stamped when the reply object is created.
            this.ResponseTimeStamp = DateTime.Now;
        }

        public string REQ { get; set; }

        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public unknownReason Reason { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// Process_CNC_REP_UNKNOWN never sets this, so it serializes as default(DateTime).
        /// </summary>
        public DateTime RequestTimeStamp { get; set; }
        public DateTime ResponseTimeStamp { get; set; }

        protected override void copyFrom(Object package)
        {
            base.copyFrom(package);
            var temp = package as REP_UNKNOWN_CLASS;
            if (temp != null)
            {
                this.REQ = temp.REQ;
                this.Reason = temp.Reason;
                this.Message = temp.Message;
                this.RequestTimeStamp = temp.RequestTimeStamp;
                this.ResponseTimeStamp = temp.ResponseTimeStamp;
            }
        }
    }

    public class ADP_REQ_INIT_CLASS : Package
    {
        public ADP_REQ_INIT_CLASS() { this.ID = PackageID.ADP_REQ_INIT; }

        public DateTime RequestTimeStamp { get; set; }
        public string IP { get; set; }
        /// <summary>
        /// Kept as text and concatenated directly into AdapterAddress by the INIT handler.
        /// </summary>
        public string Port { get; set; }

        protected override void copyFrom(Object package)
        {
            base.copyFrom(package);
            var temp = package as ADP_REQ_INIT_CLASS;
            if (temp != null)
            {
                this.IP = temp.IP;
                this.Port = temp.Port;
                this.RequestTimeStamp = temp.RequestTimeStamp;
            }
        }
    }

    public class CNC_REP_INIT_CLASS : Package
    {
        public CNC_REP_INIT_CLASS()
        {
            this.ID = PackageID.CNC_REP_INIT;
            // Version and path fields are read from CNC each time a reply is constructed.
            this.VERSION = CNC.AddinVersion;
            this.CNCVERSION = CNC.CNCVersion;
            this.ADDINSPATH = CNC.AddinsPath;
            this.ResponseTimeStamp = DateTime.Now;
        }

        

        public string VERSION { get; set; }
        public string CNCVERSION { get; set; }
        public string ADDINSPATH { get; set; }

        public DateTime RequestTimeStamp { get; set; }
        public DateTime ResponseTimeStamp { get; set; }

        public string uuid { get; set; }

        public string rc { get; set; }

        /// <summary>
        /// Copies only the timestamp and identity fields; the version fields keep the values set by
        /// this instance's constructor.
        /// </summary>
        protected override void copyFrom(Object package)
        {
            base.copyFrom(package);
            var temp = package as CNC_REP_INIT_CLASS;
            if (temp != null)
            {
                this.RequestTimeStamp = temp.RequestTimeStamp;
                this.uuid = temp.uuid;
                this.rc = temp.rc;
            }
        }
    }

    public class ADP_REQ_READ_CLASS : Package
    {
        public ADP_REQ_READ_CLASS()
        {
            this.ID = PackageID.ADP_REQ_READ;
            // Created up front so copyFrom can Clear and AddRange into it.
            this.Items = new List<KeyItem>();
        }

        public List<KeyItem> Items { get; set; }

        public DateTime RequestTimeStamp { get; set; }

        protected override void copyFrom(Object package)
        {
            base.copyFrom(package);
            var temp = package as ADP_REQ_READ_CLASS;
            if (temp != null)
            {
                this.RequestTimeStamp = temp.RequestTimeStamp;
                this.Items.Clear();
                // AddRange shares the deserialized item objects and does not clone them. An
                // explicit "Items": null makes this throw, so trySetJson returns false.
                this.Items.AddRange(temp.Items);
            }
        }
    }

    public class CNC_REP_READ_CLASS : Package
    {
        public CNC_REP_READ_CLASS() 
        {
            this.ID = PackageID.CNC_REP_READ;
            this.ResponseTimeStamp = DateTime.Now;
            this.Items = new List<KeyValueItem>();
           
        }

        public List<KeyValueItem> Items { get; set; }

        public DateTime RequestTimeStamp { get; set; }
        public DateTime ResponseTimeStamp { get; set; }

        protected override void copyFrom(Object package)
        {
            base.copyFrom(package);
            var temp = package as CNC_REP_READ_CLASS;
            if (temp != null)
            {
                this.Items.Clear();
                this.Items.AddRange(temp.Items);
                this.RequestTimeStamp = temp.RequestTimeStamp;
               
            }
        }
    }

    /// <summary>
    /// A published log entry carrying a tag, a value and the time the entry was created.
    /// </summary>
    public class CNC_PUB_LOG_CLASS : Package
    {
        public CNC_PUB_LOG_CLASS() 
        { 
            this.ID = PackageID.CNC_PUB_LOG;
            this.PubTimeStamp = DateTime.Now;
        }
        public string Tag { get; set; }
        public string Value { get; set; }

        public DateTime PubTimeStamp { get; set; }

        protected override void copyFrom(Object package)
        {
            base.copyFrom(package);
            var temp = package as CNC_PUB_LOG_CLASS;
            if (temp != null)
            {
                this.Tag = temp.Tag;
                this.Value = temp.Value;
                this.PubTimeStamp = temp.PubTimeStamp;
               
            }
        }
    }

    public class ADP_REQ_WRITE_CLASS : Package
    {
        public ADP_REQ_WRITE_CLASS()
        {
            this.ID = PackageID.ADP_REQ_WRITE;
            this.Items = new List<KeyValueItem>();
        }

        public List<KeyValueItem> Items { get; set; }

        public DateTime RequestTimeStamp { get; set; }

        protected override void copyFrom(Object package)
        {
            base.copyFrom(package);
            var temp = package as ADP_REQ_WRITE_CLASS;
            if (temp != null)
            {
                this.RequestTimeStamp = temp.RequestTimeStamp;
                this.Items.Clear();
                this.Items.AddRange(temp.Items);
            }
        }
    }

    public class CNC_REP_WRITE_CLASS : Package
    {
        public CNC_REP_WRITE_CLASS() 
        {
            this.ID = PackageID.CNC_REP_WRITE;
            this.ResponseTimeStamp = DateTime.Now;
            this.Items = new List<KeyValueItem>();
        }
        public List<KeyValueItem> Items { get; set; }

        public DateTime RequestTimeStamp { get; set; }

        public DateTime ResponseTimeStamp { get; set; }

        protected override void copyFrom(Object package)
        {
            base.copyFrom(package);
            var temp = package as CNC_REP_WRITE_CLASS;
            if (temp != null)
            {
                this.RequestTimeStamp = temp.RequestTimeStamp;
                this.Items.Clear();
                this.Items.AddRange(temp.Items);
            }
        }
    }

    public class ADP_REQ_OPENDATAVIEW_CLASS : Package
    {
        public ADP_REQ_OPENDATAVIEW_CLASS()
        {
            this.ID = PackageID.ADP_REQ_OPENDATAVIEW;
            this.Items = new List<KeyItem>();
        }

        public List<KeyItem> Items { get; set; }

        public DateTime RequestTimeStamp { get; set; }

        /// <summary>
        /// Polling interval forwarded to CNC.OpenDataView; 0 when absent from the JSON.
        /// </summary>
        public int Interval { get; set; }

        protected override void copyFrom(Object package)
        {
            base.copyFrom(package);
            var temp = package as ADP_REQ_OPENDATAVIEW_CLASS;
            if (temp != null)
            {
                this.RequestTimeStamp = temp.RequestTimeStamp;
                this.Interval = temp.Interval;
                this.Items.Clear();
                this.Items.AddRange(temp.Items);
            }
        }
    }
}
