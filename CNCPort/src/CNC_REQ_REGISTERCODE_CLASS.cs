/*
 * Request package tagged CNC_REQ_REGISTERCODE that carries DeviceNo and DyCode strings along with
 * request and response times; copyFrom copies all four from a source of the same class.
 */
using System;

namespace CNCPort
{
    public class CNC_REQ_REGISTERCODE_CLASS : Package
    {
        public CNC_REQ_REGISTERCODE_CLASS()
        {
            this.ID = PackageID.CNC_REQ_REGISTERCODE;
            // Only the request time is stamped here; ResponseTimeStamp stays DateTime.MinValue and
            // both strings stay null until assigned or copied.
            this.RequestTimeStamp = DateTime.Now;
        }

        /// <summary>
        /// 请求时间
        /// </summary>
        public DateTime RequestTimeStamp { get;set;}

        public DateTime ResponseTimeStamp { get; set; }

        /// <summary>
        /// 设备编码
        /// </summary>
        public String DeviceNo { get; set; }

        /// <summary>
        /// 动态验证码
        /// </summary>
        public String DyCode { get; set; }

        protected override void copyFrom(object package)
        {
            base.copyFrom(package);
            CNC_REQ_REGISTERCODE_CLASS tmpobj = package as CNC_REQ_REGISTERCODE_CLASS;

            if (tmpobj == null)
                return;

            this.RequestTimeStamp = tmpobj.RequestTimeStamp;
            this.ResponseTimeStamp = tmpobj.ResponseTimeStamp;
            this.DeviceNo = tmpobj.DeviceNo;
            this.DyCode = tmpobj.DyCode;

        }
    }
}
