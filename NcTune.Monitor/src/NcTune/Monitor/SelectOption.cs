/*
 * Dropdown entry that pairs display text with an integer value. Option looks up the stored source
 * through ResourceService on every read and returns the raw source if the lookup throws.
 */
namespace NcTune.Monitor
{
    using System;

    using GalaSoft.MvvmLight;

    using ICSharpCode.Core;

    public class SelectOption : ViewModelBase
    {
        private string source;

        public string Option
        {
            get
            {
                try
                {
                    return ResourceService.GetString(source);
                }
                catch (Exception)
                {
                    return source;
                }
            }
        }

        public int Value { get; set; }

        public SelectOption(string source, int value)
        {
            this.source = source;
            this.Value = value;
        }
    }
}
