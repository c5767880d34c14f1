/*
 * Declares read-only accessors for one sourcing option: manufacturer and supplier identity, stock,
 * rank, price, currencies, lifecycle and descriptions. Nothing in this interface can be set.
 */
using System.Runtime.InteropServices;

namespace RT_BOM2
{
    /// <summary>
    /// One sourcing option of a BOM component.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomPartChoice
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetManufacturer();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetManufacturerPartNo();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAlnevioId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSupplier();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSupplierPartNo();
        int GetAvailableQuantity();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCurrency();
        /// <summary>
        /// The last update time crosses as a double; this interface uses no date type.
        /// </summary>
        double GetLastUpdatedAt();
        int GetRank();
        /// <summary>
        /// The best unit price is a double. GetCurrency and GetSupplierCurrency are separate
        /// strings beside it.
        /// </summary>
        double GetBestUnitPrice();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSupplierCurrency();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLifecycleStatus();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetManufacturerDescription();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetManufacturerPackaging();
    }
}
