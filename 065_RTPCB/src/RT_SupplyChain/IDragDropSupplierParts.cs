using System.Runtime.InteropServices;

namespace RT_SupplyChain
{
    /// <summary>
    /// Supplier parts dragged onto a schematic library: how many, each part, and adding them all to a component.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDragDropSupplierParts
    {
        int SupplierPartsCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISupplierPart GetSupplierPart(int argIndex);
        void AddSupplierPartsToSchComponent([MarshalAs(UnmanagedType.Interface)] SCHInterfaces.ISchComponent argComponent, [MarshalAs(UnmanagedType.I1)] bool argAddParameters);
    }
}
