/*
 * Declares a COM-visible interface over an indexed collection of PCB.UnionManager.TUnionRec
 * records, exposing a count, indexed read and write, and an enumerator; its IUnknown base means
 * callers reach each method by its position in this list.
 */
namespace DynUnionRecArray_intf
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("362074DE-5F25-45D2-B17B-8153F42BF6E5")]
    
    public interface IDynUnionRecArray : TypeWrapperInterfaces.IDynamicArray<PCB.UnionManager.TUnionRec>, TypeWrapperInterfaces.IDynamicArray
    {
        int GetLength();
        PCB.UnionManager.TUnionRec GetItems(int argIndex);
        void SetItems(int argIndex, [System.Runtime.InteropServices.In] PCB.UnionManager.TUnionRec argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        UnionRecEnumerator_intf.IUnionRecEnumerator GetEnumerator();
    }
}
