/*
 * Declares the COM-visible, IUnknown-based interface for enumerating TCalculatedReliefData values.
 * COM cannot see a generic base such as IEnumerableWrapper, so GetEnumerator is declared here and
 * returns the concrete enumerator interface as a COM interface pointer.
 */
namespace CalculatedReliefDataEnumerable_intf
{
    /// <summary>
    ///    Generated from IDL interface: ICalculatedReliefDataEnumerable
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("96AA2B9D-38F8-47E2-9558-B56BF8B0B294")]
    public interface ICalculatedReliefDataEnumerable: TypeWrapperInterfaces.IEnumerableWrapper<PcbCustomReliefDefs.TCalculatedReliefData>
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CalculatedReliefDataEnumerator_intf.ICalculatedReliefDataEnumerator GetEnumerator();
    }
}
