/*
 * Exposes a motion channel's mode and state, and the localized names of all channels, to data
 * binding. It also exposes the current channel selection. The view model listens to the channel's
 * mode and state events and to language changes, and raises PropertyChanged so bindings re-read
 * the values. The channel-name list is built lazily and cleared when the language changes.
 * SelectedIndex reads and writes the current channel through the shared channel manager.
 * SLUConverter turns millimetre values into display-unit strings and parses them back.
 */
using System;
using System.Linq;
using System.Text;
using Bravevia.Phoenix.MotionControl;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.NCI;
using Bravevia.Phoenix.MotionControl.QEC;
using Bravevia.Phoenix.MotionControl.SPDL;
using Bravevia.Phoenix.UI.TrackControlAdapter;
using GalaSoft.MvvmLight;
using Bravevia.Phoenix.MotionControl.Core;
using ICSharpCode.Core;
using NcTune.DialogBox;
using Bravevia.Phoenix.Framework;
using System.Windows;
using System.Windows.Data;
using Bravevia.Phoenix.MotionControl.BusServo;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Editor;

namespace NcTune
{
    public class InnerSelectChannelViewModel:ViewModelBase
    {
        Channel channel;
        public InnerSelectChannelViewModel(Channel ch)
        {
            channel = ch;
            // Handlers are attached in the constructor, so the bound properties refresh without
            // polling.
            channel.ModeChanged+=new EventHandler<ChannelModeChangedEventArgs>(ModeChanged);
            channel.StateChanged+=new EventHandler<ChannelStateChangedEventArgs>(channel_StateChanged);
            SD.ResourceService.LanguageChanged+=new EventHandler(ResourceService_LanguageChanged);
        }

        public string Mode { get { return GetMode(); } }
        public int State { get { return (int)channel.State; } }

        public string ChannelName
        {
            // Every "Ch" in the channel name is replaced by the localized word; for example, "Ch1"
            // becomes that word followed by "1".
            get { return channel.Name.Replace("Ch",ResourceService.GetString("NcTune.Base.InfoView.Channel")); }
        }
        string[] channelsName;
        public string[] ChannelsName
        {
            get
            {
                // Built once and cached; the language handler sets it back to null so the next
                // read rebuilds it in the new language.
                if (channelsName == null)
                {
                    channelsName = new string[NcTune.Delegate.ChannelManager.Channels.Count];
                    for (int i = 0; i < NcTune.Delegate.ChannelManager.Channels.Count; i++)
                    {
                        Channel item = NcTune.Delegate.ChannelManager.Channels[i];
                        // A null channel leaves a null slot, keeping the array positions aligned
                        // with the channel list.
                        if (item != null)
                        {
                            string name = string.Empty;
                            try
                            {
                                name = ResourceService.GetString("NcTune.Base.InfoView.Channel.Ch"+item.Index);
                            }
                            catch (Exception)
                            {
                                name = string.Empty;
                            }
                            // A missing or blank per-channel string falls back to the localized
                            // word plus the index; for example, index 2 gives that word followed
                            // by "2".
                            if (string.IsNullOrWhiteSpace(name))
                            {
                                name = ResourceService.GetString("NcTune.Base.InfoView.Channel")+item.Index;
                            }                            
                            channelsName[i] = name;
                        }
                    }
                }
                return channelsName;
            }
        }
        public int SelectedIndex 
        {
            // The getter reports the channel's Index, while the setter uses the value as a list
            // position. The two agree only when each channel's Index equals its position.
            get { return NcTune.Delegate.ChannelManager.CurrentChannel.Index; }
            set { NcTune.Delegate.ChannelManager.CurrentChannel = NcTune.Delegate.ChannelManager.Channels[value]; }
        }

        string GetMode()
        {
            switch (channel.Mode)
            {
                case "Auto":
                    return ResourceService.GetString("NcTune.Base.InfoView.Auto");
                case "Jog":
                    return ResourceService.GetString("NcTune.Base.InfoView.Jog");
                case "Inc":
                    return ResourceService.GetString("NcTune.Base.InfoView.Inc");
                case "HW":
                    return ResourceService.GetString("NcTune.Base.InfoView.HW");
                case "Home":
                    return ResourceService.GetString("NcTune.Base.InfoView.Home");
            }
            // Modes outside the five listed names give null, so the bound text is empty.
            return null;
        }

        void ResourceService_LanguageChanged(object sender, EventArgs e)
        {
            // Clearing the cache must happen before the notification, otherwise ChannelsName would
            // return the old language's names.
            channelsName = null;
            RaisePropertyChanged<string>(() => this.Mode);
            RaisePropertyChanged<int>(() => this.State);
            RaisePropertyChanged<string[]>(() => this.ChannelsName);
        }
        void channel_StateChanged(object sender, ChannelStateChangedEventArgs e)
        {
            RaisePropertyChanged(() => this.State);
        }
        void ModeChanged(object sender, ChannelModeChangedEventArgs e)
        {
            RaisePropertyChanged(() => this.Mode);
        }
    }

    #region converter

    /// <summary>
    /// Metric单位和显示单位使用的转换
    /// </summary>
    [ValueConversion(typeof(Object), typeof(double))]
    public class SLUConverter : IValueConverter
    {
        /// <summary>
        /// Parses value.ToString() with the thread's current culture, not the culture argument;
        /// text that does not parse gives null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            double val;
            if (!double.TryParse(value.ToString(), out val))
            {
                return null;
            }
            // Three decimals unless the parameter parses as an int. When UnitSystem is not 0, one
            // more place is added; for example, parameter 2 gives "f3".
            int decimalPlace = 3;
            int place;
            if (parameter != null && int.TryParse(parameter.ToString(), out place))
            {
                decimalPlace = place;
            }

            // For example, 12.5 with no parameter and UnitSystem 0 is converted from mm and
            // formatted with "f3".
            double newValue = UnitService.MetricToSLU(val, "mm");
            return newValue.ToString("f" + (UnitService.UnitSystem == 0 ? decimalPlace : decimalPlace + 1));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            double val;
            if (!double.TryParse(value.ToString(), out val))
            {
                return null;
            }
            // Returns a double in millimetres without rounding; unparsable text gives null.
            return UnitService.MetricFromSLU(val, "mm");
        }
    }
    #endregion
}
