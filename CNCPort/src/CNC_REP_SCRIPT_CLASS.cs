/*
 * Reply package tagged CNC_REP_SCRIPT that returns key/value items together with a success flag
 * and a message for the call, plus request and response times. The constructor starts it in a
 * success state with an empty message, and copyFrom mirrors every field of its own from a source
 * of the same class.
 */
using System;
using System.Collections.Generic;

namespace CNCPort
{
    public class CNC_REP_SCRIPT_CLASS : Package
    {
        public CNC_REP_SCRIPT_CLASS()
        {
            this.ID = PackageID.CNC_REP_SCRIPT;
            this.ResponseTimeStamp = DateTime.Now;
            // Starts as an empty list rather than null, so callers can add entries and copyFrom
            // can clear it without a null check.
            this.Items = new List<KeyValueItem>();

            this.InterfaceCallFlag = true;
            this.InterfaceCallMsg = "";
        }
        /// <summary>
        /// CNC返回给适配器的指标数。
        /// </summary>
        public List<KeyValueItem> Items { set; get; }

        /// <summary>
        /// 请求时间
        /// </summary>
        public DateTime RequestTimeStamp { get; set; }

        /// <summary>
        /// 响应时间
        /// </summary>
        public DateTime ResponseTimeStamp { set; get; }

        /// <summary>
        /// 接口调用状态，true成功false失败
        /// </summary>
        public Boolean InterfaceCallFlag { set; get; }

        /// <summary>
        /// 接口调用状态提示信息
        /// </summary>
        public string InterfaceCallMsg { set; get; }


        /// <summary>
        /// The entries, the two timestamps, InterfaceCallFlag and InterfaceCallMsg are taken from the source.
        /// </summary>
        protected override void copyFrom(object package)
        {
            base.copyFrom(package);
            CNC_REP_SCRIPT_CLASS tmpobj = package as CNC_REP_SCRIPT_CLASS;

            if (tmpobj == null)
                return;

            this.Items.Clear();
            // Entries are added one by one into this object's own list, so the list instance is
            // kept; a null source list would throw here.
            foreach (KeyValueItem item in tmpobj.Items)
                this.Items.Add(item);
            this.RequestTimeStamp = tmpobj.RequestTimeStamp;
            this.ResponseTimeStamp = tmpobj.ResponseTimeStamp;
            this.InterfaceCallFlag = tmpobj.InterfaceCallFlag;
            this.InterfaceCallMsg = tmpobj.InterfaceCallMsg;

        }
    }
}
