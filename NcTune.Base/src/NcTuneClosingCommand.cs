/*
 * Keeps the main window from closing while any channel is busy: Execute attaches a Closing handler
 * that cancels the close when a channel's state is neither Idle nor EStop.
 */
using System;
using System.ComponentModel;
using System.Windows;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.NcAdapter;
using Bravevia.Phoenix.LogService;

namespace NcTune
{
    /// <summary>
    /// NcTune关闭命令
    /// </summary>
    public sealed class NcTuneClosingCommand : NcTuneSimpleCommand
    {
        /// <summary>
        /// 因为需根据各通道状态来判断是否取消关闭，故希望有一个通道的引用
        /// </summary>
        private Channels channels = Delegate.ChannelManager.Channels;

        public NcTuneClosingCommand(Codon codon)
            : base(codon)
        {
        }


        private void OnMainWindowClosing(object sender, CancelEventArgs e)
        {
            // The loop does not stop at the first busy channel, so a warning is logged for each
            // one.
            for (int i = 0; i < channels.Count; i++)
            {
                if (channels[i].State != ChannelState.Idle &&
                    channels[i].State != ChannelState.EStop)
                {
                    e.Cancel = true;
                    Log.Warning(ResourceService.GetString("NcTune.MainWindowClosing"));
                }
            }
        }

        /// <summary>
        /// 重写Execute方法
        /// </summary>
        /// <param name="parameter"></param>
        public override void Execute(object parameter)
        {
            // A null channel collection leaves closing unguarded.
            if (channels == null)
            {
                return;
            }
            // Removing before adding keeps one subscription however often Execute runs.
            NcAdapter.NcTunesWindow.Closing -= OnMainWindowClosing;

            NcAdapter.NcTunesWindow.Closing += OnMainWindowClosing;
        }
    }
}
