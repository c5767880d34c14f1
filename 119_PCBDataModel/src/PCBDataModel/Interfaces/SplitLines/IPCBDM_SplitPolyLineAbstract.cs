using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.GenericObject;

namespace PCBDataModel.Interfaces.SplitLines
{
    /// <summary>
    ///  Abstract split shape
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7D60FBEE-BFF2-4707-B257-8F166354908E")]
    public interface IPCBDM_SplitPolyLineAbstract : IPCBDM_Object
    {
        /// <summary>
        ///  unique id of the object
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
        /// The source parameter is input only, marked In; its values are copied into this object.
        /// </summary>
        void Assign([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_SplitPolyLineAbstract argSource);
    }
}
