/*
 * Describes a bending line on a board. Its from and to points are read-only, while fold index,
 * radius and angle can be read and set. It also returns a board region object, and it takes region
 * names through AddRegion that IsAffectRegion later queries.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_BendingLine
    {
        TCoordPoint GetState_FromPoint();

        TCoordPoint GetState_ToPoint();

        int GetState_FoldIndex();

        void SetState_FoldIndex(int argValue);

        int GetState_Radius();

        void SetState_Radius(int argValue);

        double GetState_Angle();

        void SetState_Angle(double argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_BoardRegion GetState_BoardRegion();

        void AddRegion(string argRegionName);

    /// <summary>Whether the bend affects the named board region.</summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsAffectRegion(string argRegionName);
    }
}
