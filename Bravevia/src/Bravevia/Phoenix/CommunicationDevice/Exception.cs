/*
 * Defines the exception family for communication devices. Each type derives from CdmBaseException,
 * which stores an AlarmID next to the message, empty by default. CdmConfigFault is the middle base
 * for CdmConfigNotExists and CdmDictConfigFault, so a single catch of CdmConfigFault covers all
 * three. Every other type derives directly from the base.
 */
using System;
using Bravevia.Phoenix.CommunicationDevice;

namespace Bravevia.Phoenix.CommunicationDevice
{
    public class CdmAccessCncException : CdmBaseException
    {
        /// <summary>
        /// Unlike its siblings, this type has no default alarmID, so callers must pass one.
        /// </summary>
        public CdmAccessCncException(string message, string alarmID) : base(message, alarmID) { }
    }
    /// <summary>
    /// 配置文件不存在
    /// </summary>
    public class CdmConfigNotExists : CdmConfigFault
    {
        public CdmConfigNotExists(string message, string alarmId = "") : base(message, alarmId) { }
    }

    /// <summary>
    /// 配置文件出现问题
    /// </summary>
    public class CdmConfigFault : CdmBaseException
    {
        public CdmConfigFault(string message, string alarmId = "") : base(message, alarmId) { }
    }

    /// <summary>
    /// 对象字典
    /// </summary>
    public class CdmDictConfigFault : CdmConfigFault
    {
        public CdmDictConfigFault(string message, string alarmId = "") : base(message, alarmId) { }
    }

    public class CdmBaseException : Exception
    {
        public string AlarmID { get; }
        /// <summary>
        /// AlarmID is never null unless a caller passes null explicitly.
        /// </summary>
        public CdmBaseException(string message, string alarmID = "") : base(message)
        {
            this.AlarmID = alarmID;
        }
    }

    public class CdmKeyException : CdmBaseException
    {
        public CdmKeyException(string message, string alarmID = "") : base(message, alarmID) { }
    }

    public class CdmNotSupportException : CdmBaseException
    {
        public CdmNotSupportException(string message, string alarmID = "") : base(message, alarmID) { }
    }

    public class CdmOutofRangeException : CdmBaseException
    {
        public CdmOutofRangeException(string message, string alarmID = "") : base(message, alarmID) { }
    }

    /// <summary>
    /// 禁止操作
    /// </summary>
    public class CdmForbidOperationException : CdmBaseException
    {
        public CdmForbidOperationException(string message, string alarmID = "") : base(message, alarmID) { }
    }

    /// <summary>
    /// 协议类通用异常
    /// </summary>
    public class CdmProtocolBaseException : CdmBaseException
    {
        /// <summary>
        /// No alarm ID can be given here; AlarmID is always empty.
        /// </summary>
        public CdmProtocolBaseException(string message) : base(message, "") { }
    }
}
