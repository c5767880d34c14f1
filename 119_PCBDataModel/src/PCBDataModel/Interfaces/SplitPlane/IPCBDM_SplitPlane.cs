using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.GenericObject;

namespace PCBDataModel.Interfaces.SplitPlane
{
    /// <summary>
    ///  [obsolete interface] represents a split plane
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("5ECC4CCB-5DB7-4894-9674-E727593FDDC0")]
    public interface IPCBDM_SplitPlane : IPCBDM_Object
    {
        /// <summary>
        ///  Unique id of the object
        /// </summary>
        nint UID();
        /// <summary>
        /// The cached polygon is passed as a raw native-sized pointer, so the managed side neither
        /// owns nor frees it.
        /// </summary>
        nint GetProperty_FCachedGPCPolygon();
        /// <summary>
        /// Stores the pointer as given; lifetime stays with whoever allocated it.
        /// </summary>
        void SetProperty_FCachedGPCPolygon(nint argValue);
    }
}
