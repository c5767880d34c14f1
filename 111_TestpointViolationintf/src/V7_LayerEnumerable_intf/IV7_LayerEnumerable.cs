/*
 * Exposes a COM-visible, IUnknown-based collection of layer wrappers whose GetEnumerator hands
 * back the matching COM layer enumerator interface.
 */
using System.Runtime.InteropServices;
using RT_PCB;
using TypeWrapperInterfaces;
using V7_LayerEnumerator_intf;

namespace V7_LayerEnumerable_intf;

[ComVisible(true)]
[Guid("4C0252F4-DE38-4924-8BA5-E448681EEE6A")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IV7_LayerEnumerable : IEnumerableWrapper<TV7_LayerWrapper>
{
    [return: MarshalAs(UnmanagedType.Interface)]
    IV7_LayerEnumerator GetEnumerator();
}
