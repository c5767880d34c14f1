/*
 * Exposes enumeration over contained-object implementations to COM as a non-generic IUnknown
 * interface.
 */
using System.Runtime.InteropServices;
using ContainedObject_intf;
using TypeWrapperInterfaces;

namespace ContainedObjectImplementationEnumerator_intf;

[Guid("B2E99D0E-C46C-46DC-97A3-EBA4F11A6070")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IContainedObjectImplementationEnumerator : IEnumeratorWrapper<IContainedObjectImplementation>
{
    [return: MarshalAs(UnmanagedType.Interface)]
    new IContainedObjectImplementation GetCurrent();

    /// <summary>
    /// I1 marshals the bool as one byte instead of a four-byte Win32 BOOL, and native callers must
    /// read it the same way.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool MoveNext();
}
