/*
 * Observable record of one port: its name, its type and a count of how many users refer to it,
 * from which IsUsed and IsSystemPort are derived.
 */
using System.Linq;
using System.Windows;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;

namespace NcConfig
{
    public class PortStatus : ObservableObject
    {
        private string name = string.Empty;
        private int usageCounter;

        public string Name
        {
            get
            {
                return name;
            }
            internal set
            {
                if (name == value)
                {
                    return;
                }

                name = value;

                // Recomputed only when the name actually changes: a whole-word match against any
                // system port tag marks a system port. Since name starts empty, assigning an empty
                // string returns early and leaves IsSystemPort false.
                IsSystemPort = name.IsMatchWholeWord(PortMappingViewModel.SystemPortTag.ToArray());
            }
        }
        public PortType PortType { get; internal set; }
        public int UsageCounter
        {
            get
            {
                return usageCounter;
            }
            internal set
            {
                // Negative counts are clamped, so setting -1 stores 0 and IsUsed stays false; both
                // properties are notified because IsUsed is derived from the counter.
                if (value < 0)
                {
                    value = 0;
                }
                usageCounter = value;
                RaisePropertyChanged(() => UsageCounter);
                RaisePropertyChanged(() => IsUsed);
            }
        }
        public bool IsUsed
        {
            get
            {
                return UsageCounter > 0;
            }
        }
        public bool IsSystemPort { get; private set; }
    }
}
