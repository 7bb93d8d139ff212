/*
 * Formats a date either as a full timestamp or as day-bound strings whose time is fixed at
 * 00:00:01 or 23:59:59, whatever the input time.
 */
using System;

namespace ProcessStatistic
{
    public static class DateTimeHelper
    {
        public static string ToDayMinString(this DateTime date)
        {
            return date.ToString("yyyy-MM-dd 00:00:01");
        }

        public static string ToDayMaxString(this DateTime date)
        {
            return date.ToString("yyyy-MM-dd 23:59:59");
        }

        public static string ToFormatDateTimeString(this DateTime date)
        {
            return date.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
