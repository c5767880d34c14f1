/*
 * Declares a COM-visible interface over an indexed collection of TChainLink items, with a count,
 * indexed read and write, and a typed enumerator. Being IUnknown-based, its methods take vtable
 * slots in written order, so reordering them breaks native callers.
 */
namespace DynChainLinkArray_intf
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("76736042-20D2-422A-9585-B4BFA1A9620C")]
    
    public interface IDynChainLinkArray : TypeWrapperInterfaces.IDynamicArray<ConnectivityGraphDefs.TChainLink>, TypeWrapperInterfaces.IDynamicArray
    {
        int GetLength();
        ConnectivityGraphDefs.TChainLink GetItems(int argIndex);
        void SetItems(int argIndex, [System.Runtime.InteropServices.In] ConnectivityGraphDefs.TChainLink argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ChainLinkEnumerator_intf.IChainLinkEnumerator GetEnumerator();
    }
}
