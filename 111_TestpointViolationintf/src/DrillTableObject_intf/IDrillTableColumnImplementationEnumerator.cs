/*
 * Declares a COM-visible, IUnknown-based enumerator over drill-table columns, with GetCurrent and
 * MoveNext as its vtable slots in that order.
 */
#pragma warning disable CA1822
namespace DrillTableObject_intf;

[System.Runtime.InteropServices.ComVisible (true)]
[System.Runtime.InteropServices.InterfaceType (System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid ("FED9C682-38C7-43FF-84F8-099097618E8E")]
public interface IDrillTableColumnImplementationEnumerator : TypeWrapperInterfaces.IEnumeratorWrapper<IDrillTableColumnImplementation>
{
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.Interface)]
    IDrillTableColumnImplementation GetCurrent ();
    /// <summary>
    /// With I1, MoveNext returns its result as a single byte, not a four-byte BOOL.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]

    bool MoveNext ();
}
