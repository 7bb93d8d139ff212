/*
 * Package tagged ADP_REP_REGISTERCODE that holds a register code and a WriteCode string along with
 * request and response times; copyFrom makes this instance a field-by-field copy of another
 * instance of the same class.
 */
using System;

namespace CNCPort
{
    public class ADP_REP_REGISTERCODE_CLASS : Package
    {
        public ADP_REP_REGISTERCODE_CLASS()
        {
            this.ID = PackageID.ADP_REP_REGISTERCODE;
            // ResponseTimeStamp is stamped with local time when the object is built, while
            // RequestTimeStamp stays DateTime.MinValue until set; both strings start empty instead
            // of null.
            this.ResponseTimeStamp = DateTime.Now;

            this.RegisterCode = "";
            this.WriteCode = "";
        }

        /// <summary>
        /// 请求时间
        /// </summary>
        public DateTime RequestTimeStamp { get;set;}
        /// <summary>
        /// 响应时间
        /// </summary>
        public DateTime ResponseTimeStamp { set; get; }
        /// <summary>
        /// 注册码
        /// </summary>
        public string RegisterCode { set; get; }

        public string WriteCode { set; get; }


        protected override void copyFrom(object package)
        {
            base.copyFrom(package);
            ADP_REP_REGISTERCODE_CLASS tmpobj = package as ADP_REP_REGISTERCODE_CLASS;

            if (tmpobj == null)
                return;

            this.RequestTimeStamp = tmpobj.RequestTimeStamp;
            this.ResponseTimeStamp = tmpobj.ResponseTimeStamp;
            this.RegisterCode = tmpobj.RegisterCode;
            this.WriteCode = tmpobj.WriteCode;

        }
    }
}
