using System;
using System.Runtime.InteropServices;

namespace RT_AnalyticsSch
{
    /// <summary>
    /// Tracks document use for analytics.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocumentTracker
    {
        void TrackBegin(TDocumentTrackScope argScope);
        void TrackEnd();
    }
}
