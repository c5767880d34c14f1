/*
 * Shared formatting helpers used by the report code. They produce a local timestamp, the module of
 * the innermost exception, a one-line message for the whole inner chain, and a lazy walk over that
 * chain from outer to inner.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Melnotro.CrashReport
{
    internal static class ReportHelper
    {
        public static string GetCurrentDateTime()
        {
            return string.Format("{0:yyyy-MM-dd, hh:mm:ss, fff}ms", DateTime.Now);
        }

        /// <summary>
        /// Walks to the innermost exception. It returns an empty string when that exception has no
        /// TargetSite, for example one that was never thrown.
        /// </summary>
        public static string GetBaseExceptionModuleName(Exception e)
        {
            var baseException = e;
            while (baseException.InnerException != null)
            {
                baseException = baseException.InnerException;
            }

            if (baseException.TargetSite is not null && baseException.TargetSite.Module is not null)
            {
                return baseException.TargetSite.Module.Name;
            }
            return "";
        }

        /// <summary>
        /// Joins the messages from outer to inner. Each CR and LF becomes a space. An outer "Load
        /// failed" wrapping an IOException "Disk", CR, LF, "error" gives "Load failed ---&gt;
        /// System.IO.IOException: Disk  error", with two spaces.
        /// </summary>
        public static string GetExceptionMessage(Exception e)
        {
            if (e is null)
            {
                return string.Empty;
            }

            var message = FormatExceptionMessage(e.Message);
            for (var ex = e.InnerException; ex != null; ex = ex.InnerException)
            {
                message += " ---> " + ex.GetType().FullName + ": " + FormatExceptionMessage(ex.Message);
            }
            return message;
        }

        private static string FormatExceptionMessage(string message)
        {
            return string.IsNullOrEmpty(message) ? string.Empty : message.Replace('\r', ' ').Replace('\n', ' ');
        }

        /// <summary>
        /// Lazy extension that yields the exception first and then each InnerException. A null
        /// start yields nothing.
        /// </summary>
        public static IEnumerable<Exception> GetExceptionSequence(this Exception e)
        {
            while (e != null)
            {
                yield return e;
                e = e.InnerException;
            }
        }
    }
}
