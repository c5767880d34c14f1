using System.Runtime.InteropServices;
using RT_PCB;
using TypeWrapperInterfaces;

namespace V7_LayerEnumerator_intf;

/// <summary>
/// GetCurrent is declared before MoveNext, and COM binds by slot order, so reordering breaks
/// existing callers.
/// </summary>
[ComVisible(true)]
[Guid("64B00046-8A08-4976-9597-E5290A06F5EC")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IV7_LayerEnumerator : IEnumeratorWrapper<TV7_LayerWrapper>
{
    /// <summary>Gets the current element in the collection.</summary>
    /// <returns>The current element in the collection.</returns>
    TV7_LayerWrapper GetCurrent();
    /// <summary>
    /// Marshalled as a one-byte boolean, so both sides must agree on that width rather than the
    /// default four-byte BOOL.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool MoveNext();
}
