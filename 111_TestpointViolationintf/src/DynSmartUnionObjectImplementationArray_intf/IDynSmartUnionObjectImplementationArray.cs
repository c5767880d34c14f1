/*
 * Declares a COM-visible interface over an indexed collection of ISmartUnionObjectImplementation
 * objects, giving its length, indexed get and set, and a typed enumerator. Because it derives only
 * from IUnknown, native code binds each method by its slot position.
 */
namespace DynSmartUnionObjectImplementationArray_intf
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("086E8E13-B139-4BCB-B315-4AC84DDE770F")]
    
    public interface IDynSmartUnionObjectImplementationArray : TypeWrapperInterfaces.IDynamicArray<SmartUnionObject_intf.ISmartUnionObjectImplementation>, TypeWrapperInterfaces.IDynamicArray
    {
        int GetLength();
        /// <summary>
        /// Each element is marshaled as a COM interface pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SmartUnionObject_intf.ISmartUnionObjectImplementation GetItems(int argIndex);
        /// <summary>
        /// The stored element also travels as an in-only interface pointer.
        /// </summary>
        void SetItems(int argIndex, [System.Runtime.InteropServices.In, 
                         System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SmartUnionObject_intf.ISmartUnionObjectImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SmartUnionObjectImplementationEnumerator_intf.ISmartUnionObjectImplementationEnumerator GetEnumerator();
    }
}
