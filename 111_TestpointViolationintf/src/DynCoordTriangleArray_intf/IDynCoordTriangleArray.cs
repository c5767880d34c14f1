/*
 * Declares a COM-visible interface over an indexed collection of TCoordTriangle items, exposing
 * length, per-index get and set, and a typed enumerator.
 */
namespace DynCoordTriangleArray_intf
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("AD5978E1-B9DE-4210-B1D2-9C997199C69C")]
    
    public interface IDynCoordTriangleArray : TypeWrapperInterfaces.IDynamicArray<Melnotro.Pcb.Datamodel.Interfaces.Common.TCoordTriangle>, TypeWrapperInterfaces.IDynamicArray
    {
        int GetLength();
        Melnotro.Pcb.Datamodel.Interfaces.Common.TCoordTriangle GetItems(int argIndex);
        void SetItems(int argIndex, [System.Runtime.InteropServices.In] Melnotro.Pcb.Datamodel.Interfaces.Common.TCoordTriangle argValue);
        /// <summary>
        /// The enumerator is returned as a COM interface pointer, and its slot after SetItems is
        /// part of the vtable layout that native code depends on.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CoordTriangleEnumerator_intf.ICoordTriangleEnumerator GetEnumerator();
    }
}
