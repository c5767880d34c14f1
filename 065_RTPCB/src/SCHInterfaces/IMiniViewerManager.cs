using System.Runtime.InteropServices;
using RT_SafeInterfaceList;
using RT_Workspace;

namespace SCHInterfaces
{
    /// <summary>
    /// The mini viewer of a schematic document: browses to an object or to the nets of a list.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMiniViewerManager
    {
        void BrowseToNetsInList([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);
        void BrowseToObject([MarshalAs(UnmanagedType.Interface)] IDMObject argObject);
        void DisableHotTrack();
    }
}
