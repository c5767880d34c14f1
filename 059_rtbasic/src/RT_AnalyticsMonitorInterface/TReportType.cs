namespace RT_AnalyticsMonitorInterface;

/// <summary>
/// Byte-backed; the ordinal of each report type is passed across COM.
/// </summary>
public enum TReportType : byte
{
    rtList,
    rtAvg,
    rtMin,
    rtMax,
    rtSum,
    rtCount,
    // A value reported as a percentage (part 091's health check reports).
    RT_Percent
}

public static class TReportTypeConsts
{
    /// <summary>
    /// Bounds for checking a report type value.
    /// </summary>
    public const TReportType First = TReportType.rtList;
    public const TReportType Last = TReportType.RT_Percent;
}
