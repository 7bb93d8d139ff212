/*
 * Sends a channel's handwheel notifications through write-only Enter and Leave flags stored under
 * the channel's base key plus ".Handwheel", e.g. base key "Ch1" gives "Ch1.Handwheel".
 */
using Bravevia.Phoenix.MotionControl.Channel;

namespace NcTune
{
    public class Handwheel
    {
        public Handwheel(Channel ch)
        {
            Channel = ch;
            BaseKey = Channel.BaseKey + ".Handwheel";
        }

        public string BaseKey { get; private set; }

        public Channel Channel { get; }

        /// <summary>
        /// 进入手轮模式通知
        /// </summary>
        public bool Enter
        {
            set { PhoenixDelegate.Set(BaseKey, "Enter", value); }
        }

        /// <summary>
        /// 离开手轮模式通知
        /// </summary>
        public bool Leave
        {
            set { PhoenixDelegate.Set(BaseKey, "Leave", value); }
        }
    }
}
