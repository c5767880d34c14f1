/*
 * Declares a COM-visible interface over an indexed collection of TMechanicalLayerToKindItem
 * entries, with a count, indexed read and write, and an enumerator.
 */
namespace DynMechanicalLayerToKindItemArray_intf
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("7D225B81-5722-4ED1-8F47-8CBF4FAE3DDD")]
    
    public interface IDynMechanicalLayerToKindItemArray : TypeWrapperInterfaces.IDynamicArray<RT_PCB.TMechanicalLayerToKindItem>, TypeWrapperInterfaces.IDynamicArray
    {
        int GetLength();
        RT_PCB.TMechanicalLayerToKindItem GetItems(int argIndex);
        /// <summary>
        /// The value parameter is marked in-only, so changes the callee makes to it are not
        /// marshaled back to the caller.
        /// </summary>
        void SetItems(int argIndex, [System.Runtime.InteropServices.In] RT_PCB.TMechanicalLayerToKindItem argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        MechanicalLayerToKindItemEnumerator_intf.IMechanicalLayerToKindItemEnumerator GetEnumerator();
    }
}
