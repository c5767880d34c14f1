/*
 * Declares a write-only COM parameter object describing a board-region split. It takes a list of
 * arc-capable shape edges, reset by ClearEdges and grown by AddEdge. Each of the right and left
 * regions can be given either as an object or as an index, and a flag records loading from the old
 * format.
 */
using RT_PCB;

namespace PCBInterfaces
{
    using System;
    using System.Runtime.InteropServices;
    
    
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("437A9620-600B-4B3E-BFC1-101EA86EBD62")]
    public interface IPCB_SplitBoardRegionWithArcs_SaveLoadParameters
    {
        
        /// <summary>
        /// Calling ClearEdges before a sequence of AddEdge calls starts the edge list from empty.
        /// </summary>
        void ClearEdges();

        
        void AddEdge([In()] [MarshalAs(UnmanagedType.Interface)] IPCB_ShapeEdge argEdge);

        
        void SetRightBoardRegion([In()] [MarshalAs(UnmanagedType.Interface)] IPCB_BoardRegion argBoardRegion);

        
        void SetLeftBoardRegion([In()] [MarshalAs(UnmanagedType.Interface)] IPCB_BoardRegion argBoardRegion);

        
        /// <summary>
        /// Each side has both an object setter and an index setter, and this signature does not say
        /// which one takes precedence.
        /// </summary>
        void SetRightBoardRegionIndex([In()] int argIndex);

        
        void SetLeftBoardRegionIndex([In()] int argIndex);

        
        void SetLoadedFromOldFormat([In()] [MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
