/*
 * Declares a COM-visible interface over an indexed collection of pairs, each joining an
 * RT_PCB.TV7_LayerWrapper with an int, offering length, indexed get and set, and enumeration.
 */
namespace DynLayerCoordPairArray_intf
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("FCB234C9-F6DA-45C1-A0D4-298A79215D36")]
    
    public interface IDynLayerCoordPairArray : TypeWrapperInterfaces.IDynamicArray<System.Generics.Collections.TPair<RT_PCB.TV7_LayerWrapper, int>>, TypeWrapperInterfaces.IDynamicArray
    {
        int GetLength();
        System.Generics.Collections.TPair<RT_PCB.TV7_LayerWrapper, int> GetItems(int argIndex);
        void SetItems(int argIndex, [System.Runtime.InteropServices.In] System.Generics.Collections.TPair<RT_PCB.TV7_LayerWrapper, int> argValue);
        /// <summary>
        /// Unlike the other array interfaces here, enumeration uses the generic IEnumeratorWrapper
        /// over the same pair type, returned as a COM interface pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        TypeWrapperInterfaces.IEnumeratorWrapper<System.Generics.Collections.TPair<RT_PCB.TV7_LayerWrapper, int>> GetEnumerator();
    }
}
