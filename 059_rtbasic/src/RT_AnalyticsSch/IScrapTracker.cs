/*
 * IUnknown-based COM callbacks that bracket a scrap run on a path. ScrapBegin receives three
 * option flags and ScrapEnd whether the run was aborted; all are one-byte booleans, and the path
 * is a BSTR.
 */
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
        void ScrapBegin([MarshalAs(UnmanagedType.BStr)] string argPath, [MarshalAs(UnmanagedType.I1)] bool argForceCompile, [MarshalAs(UnmanagedType.I1)] bool argAllowAbort, [MarshalAs(UnmanagedType.I1)] bool argSpatialAnalysis);
        void ScrapEnd([MarshalAs(UnmanagedType.BStr)] string argPath, [MarshalAs(UnmanagedType.I1)] bool argScrapAborted);
    }
}
