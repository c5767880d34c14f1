/*
 * Non-generic COM interface that enumerates container implementations, and GetCurrent hands each
 * element out as an interface pointer.
 */
using System.Runtime.InteropServices;
using AbstractContainer_intf;
using TypeWrapperInterfaces;

namespace ContainerImplementationEnumerator_intf;

[Guid("7FD04C18-6EDF-4164-8D8D-2D0581F13056")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IContainerImplementationEnumerator : IEnumeratorWrapper<IContainerImplementation>
{
    [return: MarshalAs(UnmanagedType.Interface)]
    new IContainerImplementation GetCurrent();

    /// <summary>
    /// Marshaled as a one-byte bool, not a four-byte BOOL.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool MoveNext();
}
