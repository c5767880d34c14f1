/*
 * IUnknown-based COM callbacks that bracket a drag and its progress phase. Only DragProgressEnd
 * carries data, a one-byte flag.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_AnalyticsSch
{
    /// <summary>
    /// Tracks feature use for analytics.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFeatureTracker
    {
        void DragBegin();
        void DragEnd();
        void DragProgressBegin();
        void DragProgressEnd([MarshalAs(UnmanagedType.I1)] bool argProcessed);
    }
}
