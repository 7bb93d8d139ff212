/*
 * Switches motion-control channels between Auto, the manual modes Jog, HW and Inc, and Home,
 * logging a localized warning and returning false when the channel's state forbids the change.
 * Each manual switch records its mode in ManualFlag by channel index, and ToManual reads that
 * record to return to the last manual mode used. ToAuto consults IsNeedBackHome and IsHomed so
 * that, when the channel requires it, Auto is refused until every axis is homed. All state is
 * static and shared by every caller.
 */
using System;
using ICSharpCode.Core;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Events;

namespace NcTune
{
    /// <summary>
    /// 操作模式
    /// </summary>
    [Obsolete("Using Delegate.ModeManager instead")]
    public static class ModeManager
    {
        /// <summary>
        /// 记录每个通道上次手工模式
        /// </summary>
        public static int[] ManualFlag = new int[10];

        /// <summary>
        /// 将通道切换为自动
        /// </summary>
        /// <param name="channel">指定通道</param>
        /// <returns>切换成功时返回true</returns>
        public static bool ToAuto(Bravevia.Phoenix.MotionControl.Channel.Channel channel)
        {
            // Only an Idle channel has its mode changed here; any other state falls through to the
            // Running check and then the warning.
            if (channel.State == Bravevia.Phoenix.MotionControl.Channel.ChannelState.Idle )
            {
                // Homing is demanded only when IsNeedBackHome reports it; then a single unhomed
                // axis is enough to refuse Auto.
                if (IsNeedBackHome(channel) && (!IsHomed(channel)))
                {
                    Log.Warning(ResourceService.GetString("NcTune.Base.ModeManager.NeedBackHome"));
                    return false;
                }
                channel.Mode = "Auto";
                return true;
            }
            // A Running channel is reported as success without touching Mode.
            if (channel.State == Bravevia.Phoenix.MotionControl.Channel.ChannelState.Running )
            {
                return true;
            }

            Log.Warning(ResourceService.GetString("NcTune.Base.ModeManager.StateCannotOperation"));
            return false;
        }

        /// <summary>
        /// 将通道切换到上一次使用的手工模式
        /// </summary>
        /// <param name="channel">指定通道</param>
        /// <returns>切换成功时返回true</returns>
        public static bool ToManual(Bravevia.Phoenix.MotionControl.Channel.Channel channel)
        {
            // ManualFlag holds 0 for Jog (also the initial value of every slot), 1 for HW and 2
            // for Inc; channel.Index must be below 10 or this lookup throws
            // IndexOutOfRangeException.
            switch (ManualFlag[channel.Index])
            {
                case 0:
                    if (ToJog(channel))
                    {
                        return true;
                    }
                    break;
                case 1:
                    if (ToHW(channel))
                    {
                        return true;
                    }
                    break;
                case 2:
                    if (ToInc(channel))
                    {
                        return true;
                    }
                    break;
            }
            // Reached when the recorded value is outside 0 to 2 or the chosen switch was refused
            // because the channel was not Idle.
            return false;
        }

        /// <summary>
        /// 将通道切换到 JOG 模式
        /// </summary>
        /// <param name="channel">指定通道</param>
        /// <returns>切换成功时返回true</returns>
        public static bool ToJog(Bravevia.Phoenix.MotionControl.Channel.Channel channel)
        {
            if (channel.State != Bravevia.Phoenix.MotionControl.Channel.ChannelState.Idle)
            {
                Log.Warning(ResourceService.GetString("NcTune.Base.ModeManager.NonIdle"));
                return false;
            }
            // The flag is written only after the Idle check passes, so a refused switch leaves the
            // last recorded manual mode unchanged.
            ManualFlag[channel.Index] = 0;
            channel.Mode = "Jog";
            return true;
        }

        /// <summary>
        /// 将通道切换到 HW 模式
        /// </summary>
        /// <param name="channel">指定通道</param>
        /// <returns>切换成功时返回true</returns>
        public static bool ToHW(Bravevia.Phoenix.MotionControl.Channel.Channel channel)
        {
            if (channel.State != Bravevia.Phoenix.MotionControl.Channel.ChannelState.Idle)
            {
                Log.Warning(ResourceService.GetString("NcTune.Base.ModeManager.NonIdle"));
                return false;
            }
            ManualFlag[channel.Index] = 1;
            channel.Mode = "HW";

            // After switching to HW, the channel's "Handwheel" entry, if present and of the motion
            // Handwheel type, is told to enter handwheel mode; if not, the switch still succeeds.
            var hw = channel["Handwheel"] as Bravevia.Phoenix.MotionControl.Channel.Motions.Handwheel;
            if (hw != null)
            {
                hw.Enter = true;
            }
            return true;
        }

        /// <summary>
        /// 将通道切换到 INC 模式
        /// </summary>
        /// <param name="channel">指定通道</param>
        /// <returns>切换成功时返回true</returns>
        public static bool ToInc(Bravevia.Phoenix.MotionControl.Channel.Channel channel)
        {
            if (channel.State != Bravevia.Phoenix.MotionControl.Channel.ChannelState.Idle)
            {
                Log.Warning(ResourceService.GetString("NcTune.Base.ModeManager.NonIdle"));
                return false;
            }
            ManualFlag[channel.Index] = 2;
            channel.Mode = "Inc";
            return true;
        }

        /// <summary>
        /// 将通道切换到 HOME 模式
        /// </summary>
        /// <param name="channel">指定通道</param>
        /// <returns>切换成功时返回true</returns>
        public static bool ToHome(Bravevia.Phoenix.MotionControl.Channel.Channel channel)
        {
            if (channel.State != Bravevia.Phoenix.MotionControl.Channel.ChannelState.Idle)
            {
                Log.Warning(ResourceService.GetString("NcTune.Base.ModeManager.NonIdle"));
                return false;
            }
            // Home is not recorded in ManualFlag, so ToManual never returns to it.
            channel.Mode = "Home";
            return true;
        }

        /// <summary>
        /// 通道内所有轴是否都回零
        /// </summary>
        /// <param name="channel">通道实例</param>
        /// <returns>通道内所有轴都已回零则返回true</returns>
        public static bool IsHomed(Bravevia.Phoenix.MotionControl.Channel.Channel channel)
        {
            // A channel with no axes counts as homed.
            for (var i = 0; i < channel.Axes.Length; i++)
            {
                if (!channel.Axes[i].IsHomed)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 检查通道是否将Auto模式切换为手工模式后，退出Auto模式再次进入Auto模式时需要回零
        /// </summary>
        /// <param name="channel">通道实例</param>
        /// <returns>检查结果</returns>
        public static bool IsNeedBackHome(Bravevia.Phoenix.MotionControl.Channel.Channel channel)
        {
            // The key joins Phoenix.Prefix_G, the channel name and ".NeedStartBackHome", e.g. a
            // channel named "CH0" reads Prefix_G + "CH0.NeedStartBackHome".
            return PhoenixDelegate.Get($"{Phoenix.Prefix_G}{channel.Name}.NeedStartBackHome", true);
        }
    }
}
