/*
 * Dispatches incoming notification text. OnNotifyMessage parses the text into a PNotify whose
 * param object is the one registered for its notify_event name. When that object is a NotifyParam,
 * its OnNotify override handles the message and the CommondNotifyMsgEvent subscribers are not
 * called; otherwise the subscribers receive it. Registering a name again replaces the earlier
 * object, and a null object is ignored.
 */
using System.Collections.Generic;

namespace NcEditorWPF.Message
{
    public class NotifyParam : PParam
    {
        public NotifyParam(){}
        /// <summary>
        /// Receives the parsed notification whose content param is this object; the base does
        /// nothing.
        /// </summary>
        public virtual void OnNotify(PNotify notify)
        {
        }
    }

    public static class NotifyMessage
    {
        public delegate void NotifyMsgHandle(PNotify notify);
        
        /// <summary>
        /// 订阅查询是消息事件
        /// </summary>
        public static event NotifyMsgHandle CommondNotifyMsgEvent;

        //notify name 查询 notify 对应的类
        public static Dictionary<string, PParam> NotifyParams { get; set; }

        static NotifyMessage()
        {
            NotifyParams = new Dictionary<string, PParam>();
        }

        public static void RegisterNofifyParam(string notifyname, PParam notifyparam)
        {
            if(notifyparam == null)
            {
                return;
            }
            NotifyParams[notifyname] = notifyparam;
        }

        public static void OnNotifyMessage(string notify)
        {
            if(notify == null)
            {
                return;
            }
            var pnotify = new PNotify();
            // Text that fails to parse is dropped without notifying anyone.
            if (!MessageParse.ParseNotify(pnotify, notify))
            {
                return;
            }

            var notifyparam = pnotify.Content.Param as NotifyParam;
            if (notifyparam != null)
            {
                notifyparam.OnNotify(pnotify);
                return;
            }

            if (CommondNotifyMsgEvent != null)
            {
                CommondNotifyMsgEvent(pnotify);
            }
        }
    }

}
