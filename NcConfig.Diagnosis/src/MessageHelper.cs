/*
 * Builds a localized error text from an exception: the outer message first, then source and stack
 * trace, taken from its first inner exception if present, otherwise from the exception itself.
 */
namespace NcConfig
{
    using ICSharpCode.Core;
    using NcConfig.Controls;
    using System;

    public class MessageHelper
    {
        internal static string GetExceptionMessage(Exception e)
        {
            Exception ex2 = e;
            if (e.InnerException != null)
            {
                ex2 = e.InnerException;
            }
            return string.Concat(new object[] { ResourceService.GetString("NcConfig.Package.ErrorMessage") + e.Message + "\n", ResourceService.GetString("NcConfig.Package.ErrorSource"), ex2.Source, "\n", ResourceService.GetString("NcConfig.Package.CallStack"), ex2.StackTrace, "\n" });
        }
    }
}
