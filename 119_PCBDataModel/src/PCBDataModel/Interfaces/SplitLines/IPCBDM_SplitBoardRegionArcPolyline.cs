using Basic;
using RT_PCB;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.BoardRegion;
using PCBDataModel.Interfaces.Primitive;

namespace PCBDataModel.Interfaces.SplitLines
{
    /// <summary>
    /// Derives from the simple line cut and adds edges, left and right regions and per-layer
    /// checks; all base members are declared again to keep the vtable slot order.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7FAA9DC3-5E31-4AF7-B39F-3E2E1CA0D292")]
    public interface IPCBDM_SplitBoardRegionArcPolyline : IPCBDM_SplitBoardRegionLine
    {
        /// <summary>
        /// Slot order from here to the end must match the native vtable; adding or moving a member
        /// shifts every later slot.
        /// </summary>
        nint UID();
        
        /// <summary>
        ///  [obsolete function] returns From point of split line.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_AnchorPoint GetProperty_FromPoint();
        
        /// <summary>
        ///  [obsolete function] returns To point of split line.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_AnchorPoint GetProperty_ToPoint();
        
        /// <summary>
        ///  [obsolete function] returns whether the split line is invalid. Invalid split line could have LE != RE split plane. Split plane has to be closed in any situation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsInvalid();

        /// <summary>
        ///  [obsolete function] sets whether the split line is invalid. Invalid split line could have LE != RE split plane. Split plane has to be closed in any situation.
        /// </summary>
        void SetProperty_IsInvalid([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Declared with the abstract type, so sources of any split line kind are accepted.
        /// </summary>
        void Assign([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_SplitPolyLineAbstract argSource);
        
        /// <summary>
        ///  [obsolete function] returns whether the  split line is hidden.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Hidden();
        
        /// <summary>
        ///  [obsolete function] sets whether the  split line is hidden.
        /// </summary>
        void SetProperty_Hidden([MarshalAs(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        ///  [obsolete function] returns board outline (list of split lines representing outer contour of the board) to which split line belongs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive GetProperty_BoardOutline();
        
        /// <summary>
        ///  [obsolete function] sets board outline (list of split lines representing outer contour of the board) to which split line belongs.
        /// </summary>
        void SetProperty_BoardOutline([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argBoardOutline);
        
        /// <summary>
        ///  [obsolete function] returns number of shapes in "cut" (board outline shape with hole).
        /// </summary>
        int GetProperty_EdgeCount();

        /// <summary>
        ///  [obsolete function] returns shape, of give index, on give layer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ShapeEdge GetProperty_Edge(int argIndex);

        /// <summary>
        ///  [obsolete function] sets shape, of give index, on give layer.
        /// </summary>
        void SetProperty_Edge(int argIndex, [MarshalAs(UnmanagedType.Interface)] IPCB_ShapeEdge argValue);

        /// <summary>
        ///  [obsolete function] returns board region on the left side of cut.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_BoardRegion GetProperty_LeftBoardRegion();

        /// <summary>
        ///  [obsolete function] sets board region on the left side of cut.
        /// </summary>
        void SetProperty_LeftBoardRegion([MarshalAs(UnmanagedType.Interface)] IPCBDM_BoardRegion argValue);

        /// <summary>
        ///  [obsolete function] returns board region on the right side of cut.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_BoardRegion GetProperty_RightBoardRegion();

        /// <summary>
        ///  [obsolete function] sets board region on the right side of cut.
        /// </summary>
        void SetProperty_RightBoardRegion([MarshalAs(UnmanagedType.Interface)] IPCBDM_BoardRegion argValue);
        /// <summary>
        /// Both layer checks return a one-byte bool via I1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool BreaksOnLayer(TV7_Layer argLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExistsOnLayer(TV7_Layer argLayer);
        /// <summary>
        /// AddEdge appends after the last edge; ClearEdges empties the list, after which
        /// GetProperty_EdgeCount returns 0.
        /// </summary>
        void AddEdge([MarshalAs(UnmanagedType.Interface)] IPCB_ShapeEdge argValue);
        /// <summary>
        /// Edge indices run from 0 to GetProperty_EdgeCount() minus one.
        /// </summary>
        void ClearEdges();
    }
}
