/*
 * COM enumerator over TCoordPointWrapper values. GetCurrent has no MarshalAs, so its result uses
 * the default marshaling for that type.
 */
using System.Runtime.InteropServices;
using RT_PCB;
using TypeWrapperInterfaces;

namespace CoordPointEnumerator_intf;

[Guid("7FE37811-7BE0-4613-95E4-66ADBA25C4BC")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICoordPointEnumerator : IEnumeratorWrapper<TCoordPointWrapper>
{
    new TCoordPointWrapper GetCurrent();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool MoveNext();
}
