/*
 * Message package tagged ADP_REP_DEVICEQRVERCODE that holds a verification code with request and
 * response times; copyFrom overwrites this instance from another package of the same class.
 */
using System;

namespace CNCPort
{
    public class ADP_REP_DEVICEQRVERCODE_CLASS : Package
    {
        /// <summary>
        /// Only the ID is set here, so both timestamps start at DateTime.MinValue and Vercode at
        /// null until they are assigned or copied.
        /// </summary>
        public ADP_REP_DEVICEQRVERCODE_CLASS()
        {
            this.ID = PackageID.ADP_REP_DEVICEQRVERCODE;
        }

        /// <summary>
        /// 请求时间
        /// </summary>
        public DateTime RequestTimeStamp { get;set; }
        /// <summary>
        /// 响应时间
        /// </summary>
        public DateTime ResponseTimeStamp { set; get; }
        /// <summary>
        /// 验证码
        /// </summary>
        public string Vercode { set; get; }


        protected override void copyFrom(object package)
        {
            base.copyFrom(package);
            ADP_REP_DEVICEQRVERCODE_CLASS tmpobj = package as ADP_REP_DEVICEQRVERCODE_CLASS;

            if (tmpobj == null)
                return;

            this.RequestTimeStamp = tmpobj.RequestTimeStamp;
            this.ResponseTimeStamp = tmpobj.ResponseTimeStamp;
            this.Vercode = tmpobj.Vercode;
        }
    }
}
