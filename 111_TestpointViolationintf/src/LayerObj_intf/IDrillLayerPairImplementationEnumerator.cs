/*
 * Declares the COM-visible enumerator over drill layer pair implementations. It adds GetCurrent
 * and then MoveNext as their own IUnknown vtable slots in that order, with MoveNext's result
 * marshaled as a one-byte bool.
 */
namespace LayerObj_intf
{
    [global::System.Runtime.InteropServices.ComVisible(true)]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.Guid("3924DA37-DAC1-4A63-A8B2-6E7402158C98")]
    public interface IDrillLayerPairImplementationEnumerator : TypeWrapperInterfaces.IEnumeratorWrapper<IDrillLayerPairImplementation>
    {
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IDrillLayerPairImplementation GetCurrent();

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MoveNext();
    }
}
