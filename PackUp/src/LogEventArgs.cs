/*
 * Carries a progress message and percentage for Log's NotifyProgressChanged event.
 */
using System;

namespace PackUp
{
    class LogEventArgs : EventArgs
    {
        internal string Message { get; set; }

        internal int Percentage { get; set; }
    }
}
