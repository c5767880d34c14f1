using System;
using System.Runtime.InteropServices;

namespace RT_AnalyticsSch
{
    /// <summary>
    /// Tracks scrap operations for analytics.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IScrapTracker
    {
    }
}
