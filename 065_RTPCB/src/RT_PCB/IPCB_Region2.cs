using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's region, second version: its location and the hole contours added to it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Region2 : IPCB_Region
    {
        int GetState_X();

        int GetState_Y();

        void AddHoleContour(IPCB_Contour argContour);

        void SetState_ArcApproximation(int argValue);

        int GetState_ArcApproximation();

        // The points where the region's outline crosses itself, and the area of its triangles (091's
        // self-intersection check compares it with the outline's area).
        int GetState_SelfIntersectionsCount();

        long GetTrisArea();
    }
}
