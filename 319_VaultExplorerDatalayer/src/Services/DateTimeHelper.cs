/*
 * Turns loosely formatted local date-time text into a DateTime: a fixed list of day-first and
 * ISO-style patterns is tried first under the invariant culture, then general invariant parsing,
 * and any failure comes back as null.
 */
using System;
using System.Globalization;

namespace VaultExplorer.Datalayer.Services
{
    internal static class DateTimeHelper
    {
        /// <summary>
        /// Whitespace is accepted anywhere; a time-only string gets the minimum date instead of
        /// today, and a result with no zone is marked as local time.
        /// </summary>
        private static readonly DateTimeStyles dateTimeParameterStyles =
            DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite |
            DateTimeStyles.AllowInnerWhite | DateTimeStyles.NoCurrentDateDefault |
            DateTimeStyles.AssumeLocal;

        private static readonly string[] dateTimeParameterStringFormats =
            ["dd/MM/yyyy hh:mm:ss tt", "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy", "dd-MM-yyyy hh:mm:ss tt", "dd-MM-yyyy HH:mm:ss", "dd-MM-yyyy", "yyyy-MM-dd'T'HH:mm:ss.fff", "yyyy-MM-dd"];


        /// <summary>
        /// Null or whitespace input fails at once; if no exact pattern matches, TryParse overwrites
        /// the output, which is left at default when both attempts fail.
        /// </summary>
        private static bool TryParseDelphiLocalDateTime(string? localDateTimeInDelphiFormat, out DateTime localDateTime)
        {
            localDateTime = default;
            return !string.IsNullOrWhiteSpace(localDateTimeInDelphiFormat) &&
                (DateTime.TryParseExact(localDateTimeInDelphiFormat, dateTimeParameterStringFormats,
                    CultureInfo.InvariantCulture, dateTimeParameterStyles, out localDateTime) ||
                    DateTime.TryParse(localDateTimeInDelphiFormat, CultureInfo.InvariantCulture,
                    dateTimeParameterStyles, out localDateTime));
        }

        internal static DateTime? ParseDelphiLocalDateTime(string? localDateTimeInDelphiFormat)
        {
            if (TryParseDelphiLocalDateTime(localDateTimeInDelphiFormat, out var value))
            {
                return value;
            }
            else
            {
                return null;
            }
        }
    }
}
