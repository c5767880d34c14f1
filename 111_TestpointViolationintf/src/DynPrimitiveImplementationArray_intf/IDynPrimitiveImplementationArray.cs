/*
 * Declares a COM-visible interface over an indexed collection of IPrimitiveImplementation objects,
 * giving a count, indexed get and set, and a typed enumerator; the interface is IUnknown-based, so
 * slot order follows this declaration.
 */
namespace DynPrimitiveImplementationArray_intf
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("DB15C0F4-20D5-4445-A949-49FEC6F9AF5E")]
    
    public interface IDynPrimitiveImplementationArray : TypeWrapperInterfaces.IDynamicArray<Datalib0_intf.IPrimitiveImplementation>, TypeWrapperInterfaces.IDynamicArray
    {
        int GetLength();
        /// <summary>
        /// Elements come back as COM interface pointers.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetItems(int argIndex);
        /// <summary>
        /// The element to store is passed in-only as an interface pointer.
        /// </summary>
        void SetItems(int argIndex, [System.Runtime.InteropServices.In, 
                         System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PrimitiveImplementationEnumerator_intf.IPrimitiveImplementationEnumerator GetEnumerator();
    }
}
