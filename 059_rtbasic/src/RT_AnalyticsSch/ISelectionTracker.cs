using System;
using System.Runtime.InteropServices;

namespace RT_AnalyticsSch
{
    /// <summary>
    /// Tracks selections for analytics.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISelectionTracker
    {
    }
}
