using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.BoardRegion;
using PCBDataModel.Interfaces.Primitive;

namespace PCBDataModel.Interfaces.SplitLines
{
    /// <summary>
    ///  represents simple line cut
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("FABA4875-BD30-4538-9A9B-C468CDB51874")]
    public interface IPCBDM_SplitBoardRegionLine : IPCBDM_SplitPolyLineAbstract
    {
        /// <summary>
        /// Redeclares the abstract base members in the same order so the vtable slots line up; keep
        /// them first and in this order.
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
        /// The source is typed as the abstract base, so any split line kind can be passed.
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
    }
}
