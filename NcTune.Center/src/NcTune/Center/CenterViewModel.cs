/*
 * Keeps one InnerCenterViewModel per channel and exposes the current channel's one as DataContext,
 * so recorded points stay with their channel when the user switches away and back. On each
 * CurrentChannelChanged the cached entry is reused, or a new one is created and stored.
 * DataContext change is then raised so bindings pick up the swap.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using GalaSoft.MvvmLight.Command;

namespace NcTune.Center
{
    public class CenterViewModel : ViewModelBase
    {
        /// <summary>
        /// Entries are never removed, so each channel's view model lives as long as this object
        /// does.
        /// </summary>
        Dictionary<Channel, InnerCenterViewModel> entityCollection;

        public InnerCenterViewModel DataContext { get; private set; }
        public CenterViewModel()
        {
            entityCollection = new Dictionary<Channel, InnerCenterViewModel>();
            NcTune.Delegate.ChannelManager.CurrentChannelChanged += OnChannelChanged;

            var entity = new InnerCenterViewModel(NcTune.Delegate.ChannelManager.CurrentChannel);
            DataContext = entity;
            // Without a current channel there is no key to keep the entity under.
            if (NcTune.Delegate.ChannelManager.CurrentChannel != null)
                entityCollection.Add(NcTune.Delegate.ChannelManager.CurrentChannel, entity);
        }

        void OnChannelChanged(object O, NcTune.Delegate.ChannelChangedEventArgs e)
        {
            Channel ch = e.NewChannel;
            // Example: switching from channel A to B and back to A returns A's original entry with
            // its recorded points intact.
            if (entityCollection.ContainsKey(ch))
            {
                DataContext = entityCollection[ch];
            }
            else
            {
                var entity = new InnerCenterViewModel(ch);
                entityCollection.Add(ch, entity);
                DataContext = entity;
            }
            RaisePropertyChanged("DataContext");
        }
    }
}
