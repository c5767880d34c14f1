using System.Runtime.InteropServices;

namespace RT_SupplyChain
{
    /// <summary>
    /// A supplier part (a source relationship): the supplier, its part number, the manufacturer part it sells, the parameters it imports, and adding itself to a schematic library component.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISupplierPart
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IManufacturerPart GetManufacturerPart();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSupplierName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSupplierPartNumber();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSupplierSource();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();
        int GetImportParametersCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetImportParameterNameAt(int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetImportParameterValueAt(int argIndex);
        void AddSupplierPartToSchComponent([MarshalAs(UnmanagedType.Interface)] SCHInterfaces.ISchComponent argComponent, [MarshalAs(UnmanagedType.I1)] bool argAddParameters);
        void AddSourceRelationshipToSchComponent([MarshalAs(UnmanagedType.Interface)] SCHInterfaces.ISchComponent argComponent, [MarshalAs(UnmanagedType.I1)] bool argAddParameters);
    }
}
