/*
 * Defines AlarmInfo, a plain record of one alarm whose fields are all strings, and the
 * ADP_REQ_ACTIVEALARM package, whose only own data is its request time; the CNC_REP_ACTIVEALARM
 * package carries its alarms as a list of AlarmInfo.
 */
using System;

namespace CNCPort
{
    public class AlarmInfo
    {
        //类型Operator操作类警告Message消息Warning报警
        public string Flag;
        //类型(只有Warning类型才有该字段)Information通知Warning警告Fatals错误
        public string Type;
        //状态Id；
        public string StateId;
        //报警来源Plc/Nc；
        public string Source;
        //报警消息Text；
        public string Text;
        //发生时间CreateTime；
        public string CreateTime;
        //报警历史IsHistory，
        public string IsHistory;
    }

    public class ADP_REQ_ACTIVEALARM_CLASS : Package
    {
        public ADP_REQ_ACTIVEALARM_CLASS()
        {
            this.ID = PackageID.ADP_REQ_ACTIVEALARM;
        }
        //服务器到CNC的报警数据请求时间
        public DateTime RequestTimeStamp { get; set; }
        protected override void copyFrom(object package)
        {
            base.copyFrom(package);
            // `as` yields null for a source of any other class, so such a source leaves
            // RequestTimeStamp unchanged after the base copy.
            ADP_REQ_ACTIVEALARM_CLASS tmpobj = package as ADP_REQ_ACTIVEALARM_CLASS;

            if (tmpobj == null)
                return;

            this.RequestTimeStamp = tmpobj.RequestTimeStamp;

        }
    }
}
