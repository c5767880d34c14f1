using System;

namespace Rt_Util
{
    /// <summary>
    /// The host's runtime text and clock helpers: text padded to a column, tokens compared without
    /// case, the current date and time and their texts.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// The text right-aligned in a column of the width (longer text stays whole).
        /// </summary>
        public static string PadLeft(string aText, int aWidth) => (aText ?? string.Empty).PadLeft(aWidth);

        /// <summary>
        /// The text left-aligned in a column of the width (longer text stays whole).
        /// </summary>
        public static string PadRight(string aText, int aWidth) => (aText ?? string.Empty).PadRight(aWidth);

        /// <summary>
        /// Two tokens are equal when they agree ignoring case and surrounding blanks.
        /// </summary>
        public static bool TokenEqual(string aToken1, string aToken2)
            => string.Equals((aToken1 ?? string.Empty).Trim(), (aToken2 ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase);

        public static void GetCurrentDate(ref TDate aDate)
        {
            var now = DateTime.Now;
            aDate.Year = (ushort)now.Year;
            aDate.Month = (ushort)now.Month;
            aDate.Day = (ushort)now.Day;
        }

        public static void GetCurrentTimeRec(ref TTime aTime)
        {
            var now = DateTime.Now;
            aTime.Hours = (ushort)now.Hour;
            aTime.Minutes = (ushort)now.Minute;
            aTime.Seconds = (ushort)now.Second;
            aTime.MilliSeconds = (ushort)now.Millisecond;
        }

        /// <summary>
        /// The date as text, e.g. 14/12/2026.
        /// </summary>
        public static string DateString(TDate aDate) => $"{aDate.Day:D2}/{aDate.Month:D2}/{aDate.Year:D4}";

        /// <summary>
        /// The time as text, e.g. 02:45:07.
        /// </summary>
        public static string TimeString(TTime aTime) => $"{aTime.Hours:D2}:{aTime.Minutes:D2}:{aTime.Seconds:D2}";
    }
}
