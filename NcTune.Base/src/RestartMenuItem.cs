/*
 * Menu command that asks the application to restart by setting the "#AppInfo.Restart" flag; it is
 * never shown checked.
 */
using ICSharpCode.Core;

namespace NcTune
{
    /// <summary>
    /// 控制菜单命令：[关闭并重启应用程序]
    /// </summary>
    public class RestartMenuItem : AbstractCheckableMenuCommand
    {
        /// <summary>
        /// Read once when the command object is created.
        /// </summary>
        private Channels channels = Delegate.ChannelManager.Channels;

        /// <summary>
        /// Enabled only when the channel collection exists and every channel is Idle or EStop; an
        /// empty collection counts as enabled.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                if (channels == null)
                {
                    return false;
                }

                for (var i = 0; i < channels.Count; i++)
                {
                    if (channels[i].State != ChannelState.Idle &&
                        channels[i].State != ChannelState.EStop)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public override bool IsChecked => false;

        public override void Run()
        {
            PhoenixDelegate.Set("#AppInfo.Restart", true);
        }
    }
}
