/*
 * COM enumerator over TCoordRectWrapper values. The bool from MoveNext is fixed to one byte so
 * native callers read it correctly.
 */
using System.Runtime.InteropServices;
using RT_PCB;
using TypeWrapperInterfaces;

namespace CoordRectEnumerator_intf;
[Guid("58AE89D8-89FD-485C-909F-31A67E6849CC")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICoordRectEnumerator : IEnumeratorWrapper<TCoordRectWrapper>
{
    new TCoordRectWrapper GetCurrent();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool MoveNext();
}
