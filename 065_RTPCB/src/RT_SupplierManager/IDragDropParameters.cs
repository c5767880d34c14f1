/*
 * Declares the COM contract for a set of supplier parameters, which callers walk by index with
 * ParameterCount and GetParameter, and which AddSupplierParametersToSchComponent applies to a
 * schematic component.
 */
using System.Runtime.InteropServices;

namespace RT_SupplierManager
{
    /// <summary>
    /// Supplier parameters dragged onto a schematic library component.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDragDropParameters
    {
        int ParameterCount();
        void AddSupplierParametersToSchComponent([MarshalAs(UnmanagedType.Interface)] SCHInterfaces.ISchComponent argComponent);
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_MelnotroLibrary.IItemParameter GetParameter(int argIndex);
    }
}
