/*
 * Declares a COM interface, reached through IUnknown, that tells analytics tracking when placing
 * or modifying an object starts and ends.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_AnalyticsSch
{
    /// <summary>
    /// Tracks schematic user activities for analytics.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchematicUserActivitiesTracker
    {
        /// <summary>
        /// The bool result is marshalled over COM as one byte, not the four-byte default for bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PlaceModifyStart(int argObjectId);
        /// <summary>
        /// Takes no object id, unlike PlaceModifyStart.
        /// </summary>
        void PlaceModifyEnd();
    }
}
