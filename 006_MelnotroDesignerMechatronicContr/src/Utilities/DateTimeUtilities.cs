namespace Melnotro.Designer.Mechatronic.Contracts.Utilities
{
    /// <summary>
    /// Times the server gives in UTC, shown in the user's local time.
    /// </summary>
    public static class DateTimeUtilities
    {
        /// <summary>
        /// A time of unspecified kind is taken as UTC (as the server's times are).
        /// </summary>
        public static DateTime UtcToLocalTime(DateTime utcTime)
        {
            return DateTime.SpecifyKind(utcTime, DateTimeKind.Utc).ToLocalTime();
        }
    }
}
