/*
 * Package tagged ADP_REQ_SCRIPT that holds a script string and the time it was requested; copyFrom
 * replaces both from another instance.
 */
using System;

namespace CNCPort
{
    public class ADP_REQ_SCRIPT_CLASS : Package
    {
        public ADP_REQ_SCRIPT_CLASS()
        {
            this.ID = PackageID.ADP_REQ_SCRIPT;
            // Stamped with local creation time; Script stays null until it is assigned.
            this.RequestTimeStamp =DateTime.Now;
        }

        /// <summary>
        /// 请求时间
        /// </summary>
        public DateTime RequestTimeStamp { get;set;}
        /// <summary>
        /// 脚本
        /// </summary>
        public string Script { set; get; }


        protected override void copyFrom(object package)
        {
            base.copyFrom(package);
            // A source of another class gives null here, so it only affects the base part.
            ADP_REQ_SCRIPT_CLASS tmpobj = package as ADP_REQ_SCRIPT_CLASS;

            if (tmpobj == null)
                return;

            this.RequestTimeStamp = tmpobj.RequestTimeStamp;
            this.Script = tmpobj.Script;
        }
    }
}
