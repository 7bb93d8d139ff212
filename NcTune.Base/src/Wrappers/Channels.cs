using System.Collections.Generic;

namespace NcTune
{
    /// <summary>
    /// The channels of the machine, one wrapper per key "#Channels[i]" (i = 0, 1, ... while the key
    /// holds an object).
    /// </summary>
    public class Channels : List<Channel>
    {
        public static Channels Load()
        {
            var channels = new Channels();
            while (PhoenixDelegate.Get<object>(string.Format("#Channels[{0}]", channels.Count)) != null)
            {
                channels.Add(new Channel(channels.Count));
            }
            return channels;
        }
    }
}
