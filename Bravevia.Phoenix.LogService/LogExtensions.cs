using System;

namespace Bravevia.Phoenix.LogService
{
    public static class LogExtensions
    {
        /// <summary>
        /// The exception as a log text: type, message, inner exceptions and stack trace.
        /// </summary>
        public static string GetTraceMessage(this Exception e)
        {
            return e.ToString();
        }
    }
}
