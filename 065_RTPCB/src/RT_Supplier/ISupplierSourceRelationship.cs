using System.Runtime.InteropServices;
using Rt_MelnotroLibrary;

namespace RT_Supplier
{
    /// <summary>
    /// A supplier link of a part: the supplier and its part number, the manufacturer and its part
    /// number, description, category, RoHS, stock, the price breaks (quantity and unit price by
    /// index, in one currency), supporting documents and further parameters.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISupplierSourceRelationship
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SupplierName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SupplierSource();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SupplierPartNumber();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ManufacturerName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ManufacturerPartNumber();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Category();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_RoHS();
        int GetState_QuantityInStock();
        int GetState_UnitPriceCount();
        int GetState_BreakQuantity(int argIndex);
        double GetState_UnitPrice(int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Currency();
        int GetState_SupportingDocumentsIdsCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SupportingDocumentIdAt(int argIndex);
        int GetState_ParametersCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IItemParameter GetState_ParameterAt(int argIndex);
    }
}
