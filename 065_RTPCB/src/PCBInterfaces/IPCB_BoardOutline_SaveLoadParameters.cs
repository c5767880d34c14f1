/*
 * Declares a COM interface of board-outline operations named for saving and loading. It clears
 * bending lines, split lines and user board regions, adds arc split lines and user regions one per
 * call, checks a split line for compatibility, reads X and Y as ints, and gets or sets the
 * outline-valid flag. It has no base interface, so its own declaration order alone sets the vtable
 * layout.
 */
using System.Runtime.InteropServices;
using PCBInterfaces;
using RT_PCB;

namespace PCBInterfaces
{
    [ComVisible(true)]
    [Guid("0A354AE7-E638-4708-B926-E6742045E0CC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_BoardOutline_SaveLoadParameters
    {
        new void ClearBendingLines();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool SplitLineIsCompatible(
            [In, MarshalAs(UnmanagedType.Interface)]
                RT_PCB.IPCB_SplitBoardRegionLine argSplitBoardRegionLine
        );

        new void ClearSplitLines();

        new void AddArcSplitLine(
            [In, MarshalAs(UnmanagedType.Interface)]
                RT_PCB.IPCB_SplitBoardRegionWithArcs argSplitLine
        );

        new void ClearUserBoardRegions();

        new void AddUserBoardRegion(
            [In, MarshalAs(UnmanagedType.Interface)]
                RT_PCB.IPCB_BoardRegion argBoardRegion
        );

        new int GetX();

        new int GetY();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_BoardOutlineVaild();

        new void SetState_BoardOutlineVaild([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
