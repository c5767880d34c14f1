/*
 * Declares the COM contract for a selection filter: an enabled flag, a test of whether one
 * graphical object may be selected, and a list of selection objects read by count and then by
 * index.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Selection filter of a schematic document kind.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_SelectionFilter
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled();
        void SetState_Enabled([In, MarshalAs(UnmanagedType.I1)] bool value);
        bool IsSelectionAllowed(SCHInterfaces.IGraphicalObject graphicalObject);
        int GetState_SelectionObjectsCount();
        ISch_SelectionObject GetState_SelectionObjects(int index);
    }
}
