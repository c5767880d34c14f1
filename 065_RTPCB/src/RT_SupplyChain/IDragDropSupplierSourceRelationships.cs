using System.Runtime.InteropServices;

namespace RT_SupplyChain
{
    /// <summary>
    /// Supplier source relationships dragged onto a document: how many and each one (part 137's
    /// schematic drop target hands them to the host; 089's library imports them).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDragDropSupplierSourceRelationships
    {
        int SupplierSourceRelationshipCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Supplier.ISupplierSourceRelationship GetSupplierSourceRelationship(int argIndex);
    }
}
