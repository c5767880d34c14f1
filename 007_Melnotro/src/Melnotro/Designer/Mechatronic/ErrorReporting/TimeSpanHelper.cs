/*
 * Turns a TimeSpan into words such as "1 day 2 hours 5 seconds" for the report. Each component
 * that is zero or negative is skipped, and the others are joined by single spaces and pluralised
 * when above one, so a zero or negative span yields an empty string.
 */
using System;
using System.Text;

namespace Melnotro.Designer.Mechatronic.ErrorReporting
{
    internal static class TimeSpanHelper
    {
        public static string Format(this TimeSpan time)
        {
            var builder = new StringBuilder();
            WriteMetric(time.Days, "day", builder);
            WriteMetric(time.Hours, "hour", builder);
            WriteMetric(time.Minutes, "minute", builder);
            WriteMetric(time.Seconds, "second", builder);
            return builder.ToString();
        }


        private static void WriteMetric(int metric, string description, StringBuilder builder)
        {
            if (metric <= 0)
                return;

            if (builder.Length > 0)
                builder.Append(" ");

            builder.AppendFormat("{0} {1}", metric, description);
            if (metric > 1)
                builder.Append("s");
        }
    }
}
