/*
 * Formatting helpers for report header values: a local timestamp, the module where the innermost
 * exception was thrown, and a one-line message covering a whole exception chain.
 */
using System;

namespace Melnotro.Designer.Mechatronic.ErrorReporting
{
    internal static class ReportHelper
    {
        public static string GetCurrentDateTime()
        {
            // Local time, with milliseconds as a separate field followed by "ms".
            return $"{DateTime.Now:yyyy-MM-dd, hh:mm:ss, fff}ms";
        }

        public static string GetBaseExceptionModuleName(System.Exception e)
        {
            // e must not be null. The loop walks down to the innermost exception, whose target
            // site gives the module name.
            var last = e;
            while (last.InnerException != null)
            {
                last = last.InnerException;
            }

            // TargetSite is null for an exception that was never thrown, which gives an empty
            // module name.
            if (last.TargetSite != null && last.TargetSite.Module != null)
            {
                return last.TargetSite.Module.Name;
            }

            return "";
        }

        public static string GetExceptionMessage(System.Exception e)
        {
            if (e == null)
            {
                return string.Empty;
            }

            var message = FormatExceptionMessage(e.Message);
            var inner = e.InnerException;
            while (inner != null)
            {
                // Each inner exception adds its type and message. For example, an outer "Save
                // failed" with an inner InvalidOperationException "Busy" gives "Save failed --->
                // System.InvalidOperationException: Busy".
                message += " ---> " + inner.GetType().FullName + ": " + FormatExceptionMessage(inner.Message);
                inner = inner.InnerException;
            }

            return message;
        }

        private static string FormatExceptionMessage(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return string.Empty;
            }

            // Line breaks become spaces so the message fits on one header line; a CRLF pair
            // becomes two spaces.
            return message
                .Replace('\r', ' ')
                .Replace('\n', ' ');
        }
    }
}
