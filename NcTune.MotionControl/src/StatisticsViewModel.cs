/*
 * Keeps one StatisticsInfo per channel and exposes the current channel's entry through Source. It
 * swaps Source whenever ChannelManager reports a new current channel, and raises PropertyChanged
 * so bindings refresh. Entries are created on a channel's first visit and reused after that, so
 * each channel keeps one wrapper.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using NcTune.Delegate;

namespace NcTune
{
    /// <summary>
    /// ViewModel of statistics pad.
    /// </summary>
    public class StatisticsViewModel : ViewModelBase
    {
        private Dictionary<Channel, StatisticsInfo> statisticsInfoCollection;

        public object Source { get; set; }
        public StatisticsViewModel()
        {
            statisticsInfoCollection = new Dictionary<Channel, StatisticsInfo>();

            ChannelManager.CurrentChannelChanged += ChannelManager_ChannelChangedEventHandler;

            // The current channel must be non-null and must have an Auto part. StatisticsInfo
            // reads that part, and Dictionary.Add rejects a null key.
            StatisticsInfo statisticsInfo = new StatisticsInfo(ChannelManager.CurrentChannel);
            statisticsInfoCollection.Add(ChannelManager.CurrentChannel, statisticsInfo);
            this.Source = statisticsInfo;
        }

        private void ChannelManager_ChannelChangedEventHandler(object o, ChannelChangedEventArgs e)
        {
            Channel channel = e.NewChannel;
            if (statisticsInfoCollection.ContainsKey(channel))
            {
                this.Source = statisticsInfoCollection[channel];
            }
            else
            {
                StatisticsInfo statisticsInfo = new StatisticsInfo(channel);
                statisticsInfoCollection.Add(channel, statisticsInfo);
                this.Source = statisticsInfo;
            }
            this.RaisePropertyChanged("Source");
        }
    }
}
