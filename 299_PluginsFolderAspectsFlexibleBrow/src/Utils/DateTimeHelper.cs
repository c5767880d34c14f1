using System;
using System.Globalization;

namespace Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Utils
{
    internal static class DateTimeHelper
    {
        /// <summary>
        /// NoCurrentDateDefault makes a time-only string fall back to 0001-01-01 instead of today;
        /// AssumeLocal marks values with no zone as local.
        /// </summary>
        private static readonly DateTimeStyles dateTimeParameterStyles =
            DateTimeStyles.AllowLeadingWhite |
            DateTimeStyles.AllowTrailingWhite |
            DateTimeStyles.AllowInnerWhite |
            DateTimeStyles.NoCurrentDateDefault |
            DateTimeStyles.AssumeLocal;

        /// <summary>
        /// The exact formats are tried first, day before month, so "03/04/2020" reads as 3 April.
        /// The 12-hour hh with tt needs an AM/PM marker.
        /// </summary>
        private static readonly string[] dateTimeParameterStringFormats =
        {
            "dd/MM/yyyy hh:mm:ss tt", "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy",
            "dd-MM-yyyy hh:mm:ss tt", "dd-MM-yyyy HH:mm:ss", "dd-MM-yyyy",
            "yyyy-MM-dd'T'HH:mm:ss.fff", "yyyy-MM-dd",
        };

        /// <summary>
        /// Tries to convert a string representation of a local date and time into an equivalent <see cref="DateTime"/>.
        /// </summary>
        private static bool TryParseDelphiLocalDateTime(string localDateTimeInDelphiFormat, out DateTime localDateTime)
        {
            localDateTime = DateTime.MinValue;

            // Null, empty or blank input returns false without parsing. If no exact format
            // matches, an invariant-culture free parse runs as a fallback.
            return !string.IsNullOrWhiteSpace(localDateTimeInDelphiFormat)
                && (DateTime.TryParseExact(localDateTimeInDelphiFormat, dateTimeParameterStringFormats, CultureInfo.InvariantCulture, dateTimeParameterStyles, out localDateTime) ||
                    DateTime.TryParse(localDateTimeInDelphiFormat, CultureInfo.InvariantCulture, dateTimeParameterStyles, out localDateTime));
        }

        /// <summary>
        /// Tries to convert a string representation of a local date and time into an equivalent <see cref="DateTime"/>.
        /// </summary>
        internal static DateTime? ParseDelphiLocalDateTime(string localDateTimeInDelphiFormat)
        {
            // Turns a failed parse into null rather than DateTime.MinValue.
            if (!TryParseDelphiLocalDateTime(localDateTimeInDelphiFormat, out var result))
            {
                return null;
            }

            return result;
        }
    }
}
