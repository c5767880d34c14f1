/*
 * Declares the COM-visible, IUnknown-based enumerator over TChainLink values. GetCurrent and
 * MoveNext are declared on this non-generic interface because COM cannot reach the generic
 * IEnumeratorWrapper base, and MoveNext's bool crosses as one byte.
 */
namespace ChainLinkEnumerator_intf
{
    /// <summary>
    ///    Generated from IDL interface: IChainLinkEnumerator
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("B22D077A-3485-4BB5-AEDE-01E811FDF961")]
    public interface IChainLinkEnumerator: TypeWrapperInterfaces.IEnumeratorWrapper<ConnectivityGraphDefs.TChainLink>
    {
        ConnectivityGraphDefs.TChainLink GetCurrent();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new //virtual
        bool MoveNext();
    }
}
