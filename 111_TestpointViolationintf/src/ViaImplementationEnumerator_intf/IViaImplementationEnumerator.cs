/*
 * Exposes a COM-visible, IUnknown-based enumerator over via implementations. GetCurrent and
 * MoveNext are redeclared with new so they carry interface-pointer and one-byte bool marshaling.
 */
using System.Runtime.InteropServices;
using TypeWrapperInterfaces;
using Viaobj_intf;

namespace ViaImplementationEnumerator_intf;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("99359E04-0C65-4116-AB58-E5A79A6E19C6")]
public interface IViaImplementationEnumerator : IEnumeratorWrapper<IViaImplementation>
{
    [return: MarshalAs(UnmanagedType.Interface)]
    new IViaImplementation GetCurrent();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool MoveNext();
}
