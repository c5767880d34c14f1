/*
 * Declares the COM-visible, IUnknown-based enumerator over TCalculatedReliefData values. Because
 * the generic IEnumeratorWrapper base is not visible to COM, GetCurrent and MoveNext are declared
 * here, with MoveNext restated using new and its bool crossing as one byte.
 */
namespace CalculatedReliefDataEnumerator_intf
{
    /// <summary>
    ///    Generated from IDL interface: ICalculatedReliefDataEnumerator
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("984586A4-35FD-4812-84E1-D4AF9C98386A")]
    public interface ICalculatedReliefDataEnumerator: TypeWrapperInterfaces.IEnumeratorWrapper<PcbCustomReliefDefs.TCalculatedReliefData>
    {
        PcbCustomReliefDefs.TCalculatedReliefData GetCurrent();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new //virtual
        bool MoveNext();
    }
}
