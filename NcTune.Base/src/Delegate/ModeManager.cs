using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using ICSharpCode.Core;

namespace NcTune.Delegate
{
    /// <summary>
    /// Switches a channel's mode (Auto, Jog, HW, Inc, Home). A switch is refused with a warning
    /// unless the channel is Idle (Auto also while Running, where it already is), and Auto needs a
    /// homed machine where homing is required. ManualFlag keeps each channel's manual mode
    /// (0 Jog, 1 HW, 2 Inc), which ToManual returns to; MagnifyRatio keeps its step ratio.
    /// </summary>
    public static class ModeManager
    {
        public static int[] ManualFlag = new int[10];

        public static int[] MagnifyRatio = new int[10];

        public static bool ToAuto(Channel channel)
        {
            if (channel.State == ChannelState.Idle)
            {
                if (IsNeedBackHome(channel) && !IsHomed(channel))
                {
                    Log.Warning(ResourceService.GetString("NcTune.Base.ModeManager.NeedBackHome"));
                    return false;
                }
                channel.Mode = "Auto";
                return true;
            }
            if (channel.State == ChannelState.Running)
            {
                return true;
            }
            Log.Warning(ResourceService.GetString("NcTune.Base.ModeManager.StateCannotOperation"));
            return false;
        }

        public static bool ToManual(Channel channel)
        {
            switch (ManualFlag[channel.Index])
            {
                case 0:
                    return ToJog(channel);
                case 1:
                    return ToHW(channel);
                case 2:
                    return ToInc(channel);
            }
            return false;
        }

        public static bool ToJog(Channel channel)
        {
            return To(channel, "Jog", 0);
        }

        public static bool ToHW(Channel channel)
        {
            if (!To(channel, "HW", 1)) return false;
            channel.Handwheel.Enter = true;
            return true;
        }

        public static bool ToInc(Channel channel)
        {
            return To(channel, "Inc", 2);
        }

        public static bool ToHome(Channel channel)
        {
            return To(channel, "Home", -1);
        }

        public static bool IsHomed(Channel channel)
        {
            foreach (var axis in channel.Axes)
            {
                if (!axis.IsHomed) return false;
            }
            return true;
        }

        public static bool IsNeedBackHome(Channel channel)
        {
            return PhoenixDelegate.Get($"{Phoenix.Prefix_G}{channel.Name}.NeedStartBackHome", true);
        }

        private static bool To(Channel channel, string mode, int manualFlag)
        {
            if (channel.State != ChannelState.Idle)
            {
                Log.Warning(ResourceService.GetString("NcTune.Base.ModeManager.NonIdle"));
                return false;
            }
            if (manualFlag >= 0) ManualFlag[channel.Index] = manualFlag;
            channel.Mode = mode;
            return true;
        }
    }
}
