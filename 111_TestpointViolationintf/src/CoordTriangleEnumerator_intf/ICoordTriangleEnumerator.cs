/*
 * COM enumerator whose elements are pointer-sized integers, so each item crosses unmarshaled and
 * nothing is reference-counted for it.
 */
using System.Runtime.InteropServices;
using TypeWrapperInterfaces;

namespace CoordTriangleEnumerator_intf;
[Guid("E56189D1-3D77-4E90-97A3-29B77E1784AA")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICoordTriangleEnumerator : IEnumeratorWrapper<nint>
{
    new nint GetCurrent();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool MoveNext();
}
