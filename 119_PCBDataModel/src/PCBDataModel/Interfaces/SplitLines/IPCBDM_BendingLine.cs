using Basic;
using RT_PCB;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.BoardRegion;
using PCBDataModel.Interfaces.LayerObj;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.SafeGenericList;

namespace PCBDataModel.Interfaces.SplitLines
{
    /// <summary>
    ///  represents bending line
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("49B4C907-545D-4BF6-B301-7A3259AD9A3A")]
    public interface IPCBDM_BendingLine : IPCBDM_SplitPolyLineAbstract
    {
        /// <summary>
        /// The interface repeats every base member: with InterfaceIsIUnknown, COM lays out the
        /// vtable from this declaration alone, so this order must match the native side and must
        /// not change.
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
        /// Takes the abstract split line type, so a source of any split line kind can be passed;
        /// its values replace this line's.
        /// </summary>
        void Assign([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_SplitPolyLineAbstract argSource);
        
        /// <summary>
        ///  [obsolete function] returns whether the object is selected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        
        /// <summary>
        ///  [obsolete function] sets whether the object is selected.
        /// </summary>
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        ///  [obsolete function] returns radius of the bending arc (mils).
        /// </summary>
        int GetProperty_Radius();
        
        /// <summary>
        ///  [obsolete function] sets radius of the bending arc (mils).
        /// </summary>
        void SetProperty_Radius([In] int argValue);
        
        /// <summary>
        ///  [obsolete function] returns the bending angle (degrees).
        /// </summary>
        double GetProperty_Angle();
        
        /// <summary>
        ///  [obsolete function] sets the bending angle (degrees).
        /// </summary>
        void SetProperty_Angle([In] double argValue);
        
        /// <summary>
        ///  [obsolete function] returns order in the fold chain (count from 0). Not the index in split lines's list. Only for rigid-flex designs.
        /// </summary>
        int GetProperty_FoldIndex();
        
        /// <summary>
        ///  [obsolete function] sets order in the fold chain (count from 0). Not the index in split lines's list. Only for rigid-flex designs.
        /// </summary>
        void SetProperty_FoldIndex(int argValue);
        
        /// <summary>
        ///  [obsolete function] returns board region that owns the bending line
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive GetProperty_BoardRegion();
        
        /// <summary>
        ///  [obsolete function] sets board region that owns the bending line
        /// </summary>
        void SetProperty_BoardRegion([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argRegion);
        
        /// <summary>
        /// The name crosses COM as a BSTR and may be null.
        /// </summary>
        void SetState_Name([In] [MarshalAs(UnmanagedType.BStr)] string? argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string? GetState_Name();
        /// <summary>
        /// I1 marshals the result as a one-byte bool, not the four-byte default, to match the
        /// native signature.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAffectRegion([In] [MarshalAs(UnmanagedType.BStr)] string? argRegionName);
        /// <summary>
        /// The parameter is named as a layer stack ID while the neighbouring region methods take a
        /// region name.
        /// </summary>
        void AddRegion([In] [MarshalAs(UnmanagedType.BStr)] string? argLayerStackID);
        void RemoveRegion([In] [MarshalAs(UnmanagedType.BStr)] string? argRegionName);
        /// <summary>
        /// Index runs from 0 to GetProperty_RegionNamesCount() minus one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string? GetProperty_RegionName(int argIndex);
        int GetProperty_RegionNamesCount();
        
        /// <summary>
        ///  [obsolete function] returns whether the split line is locked
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Locked();
        
        /// <summary>
        ///  [obsolete function] sets whether the split line is locked
        /// </summary>
        void SetProperty_Locked([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
