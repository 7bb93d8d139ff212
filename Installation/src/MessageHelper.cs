using System;

namespace Installation
{
    public class MessageHelper
    {
        /// <summary>
        /// Message of the outer exception, with source and stack trace of the inner one when there
        /// is one.
        /// </summary>
        internal static string GetExceptionMessage(Exception e)
        {
            Exception ex2 = e.InnerException ?? e;
            return "错误信息: " + e.Message + "\n" + "错误源: " + ex2.Source + "\n" + "调用堆栈: " + ex2.StackTrace + "\n";
        }
    }
}
