/*
 * An IUnknown-based COM interface for reporting feature use, with each call keyed by a scope and a
 * feature name. The variants differ in the extra value they carry or in being start, stop or
 * cancel calls. Declaration order is vtable slot order.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_AnalyticsMonitorInterface
{
    /// <summary>
    /// Tracks feature use for analytics, by scope and feature name.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnalyticsMonitor
    {
        void TrackFeature([In, MarshalAs(UnmanagedType.BStr)] string argScope, [In, MarshalAs(UnmanagedType.BStr)] string argFeature);
        /// <summary>
        /// argValue crosses as a four-byte int here; TrackFeatureBoolean sends its value as a
        /// one-byte I1 bool.
        /// </summary>
        void TrackFeatureValue([In, MarshalAs(UnmanagedType.BStr)] string argScope, [In, MarshalAs(UnmanagedType.BStr)] string argFeature, [In] int argValue);
        void TrackFeatureBoolean([In, MarshalAs(UnmanagedType.BStr)] string argScope, [In, MarshalAs(UnmanagedType.BStr)] string argFeature, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void TrackFeatureStart([In, MarshalAs(UnmanagedType.BStr)] string argScope, [In, MarshalAs(UnmanagedType.BStr)] string argFeature);
        void TrackFeatureStop([In, MarshalAs(UnmanagedType.BStr)] string argScope, [In, MarshalAs(UnmanagedType.BStr)] string argFeature);
        void TrackFeatureCancel([In, MarshalAs(UnmanagedType.BStr)] string argScope, [In, MarshalAs(UnmanagedType.BStr)] string argFeature);
        /// <summary>
        /// Returns a one-byte bool, like every boolean in these interfaces.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetEnabled();
    }
}
