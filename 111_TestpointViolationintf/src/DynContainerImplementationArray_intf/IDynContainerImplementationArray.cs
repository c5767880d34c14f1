/*
 * Declares a COM-visible interface over an indexed collection of IContainerImplementation objects,
 * offering a count, indexed get and set, and a typed enumerator. Its IUnknown base puts the
 * methods in vtable slots by declaration order.
 */
namespace DynContainerImplementationArray_intf
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("D3297CCA-F001-46E5-B7F7-C84BFD11B130")]
    
    public interface IDynContainerImplementationArray : TypeWrapperInterfaces.IDynamicArray<AbstractContainer_intf.IContainerImplementation>, TypeWrapperInterfaces.IDynamicArray
    {
        int GetLength();
        /// <summary>
        /// Each element is returned as a COM interface pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetItems(int argIndex);
        /// <summary>
        /// The new element is passed in only, also as a COM interface pointer.
        /// </summary>
        void SetItems(int argIndex, [System.Runtime.InteropServices.In, 
                         System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainerImplementationEnumerator_intf.IContainerImplementationEnumerator GetEnumerator();
    }
}
