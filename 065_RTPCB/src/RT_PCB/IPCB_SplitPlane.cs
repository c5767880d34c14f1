/*
 * Declares a split plane as a group whose outline is an indexed list of polygon segments with a
 * settable point count, plus Pour.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_SplitPlane : IPCB_Group, IPCB_Primitive
    {
        int GetState_PointCount();

        void SetState_PointCount(int argNewPointCount);

        /// <summary>
        /// The segment index goes with GetState_PointCount, and segments are passed by value as
        /// TPolySegment.
        /// </summary>
        RT_PCB.TPolySegment GetState_Segments(int argIndex);

        void SetState_Segments(int argIndex, RT_PCB.TPolySegment argSegment);

        void Pour();
    }
}
