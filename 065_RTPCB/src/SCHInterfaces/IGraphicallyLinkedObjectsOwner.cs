using System.Runtime.InteropServices;
using RT_SafeInterfaceList;

namespace SCHInterfaces
{
    /// <summary>
    /// An object that other objects are graphically linked to (a harness component and the labels
    /// and coverings drawn for it), which move with it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGraphicallyLinkedObjectsOwner
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISafeInterfaceList GetGraphicallyLinkedObjects();
    }
}
