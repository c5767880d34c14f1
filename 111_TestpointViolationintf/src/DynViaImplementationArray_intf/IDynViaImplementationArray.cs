/*
 * Declares a COM-visible interface over an indexed collection of IViaImplementation objects, with
 * length, indexed get and set, and a typed enumerator; the IUnknown base ties each method to a
 * vtable slot in declaration order.
 */
namespace DynViaImplementationArray_intf
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("4A984F5E-1096-4458-BFC0-F1A156563BC1")]
    
    public interface IDynViaImplementationArray : TypeWrapperInterfaces.IDynamicArray<Viaobj_intf.IViaImplementation>, TypeWrapperInterfaces.IDynamicArray
    {
        int GetLength();
        /// <summary>
        /// Items are returned as COM interface pointers.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Viaobj_intf.IViaImplementation GetItems(int argIndex);
        /// <summary>
        /// The item to store is passed in-only as an interface pointer.
        /// </summary>
        void SetItems(int argIndex, [System.Runtime.InteropServices.In, 
                         System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Viaobj_intf.IViaImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ViaImplementationEnumerator_intf.IViaImplementationEnumerator GetEnumerator();
    }
}
