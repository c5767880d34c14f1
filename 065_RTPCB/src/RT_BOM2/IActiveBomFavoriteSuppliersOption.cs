using System.Runtime.InteropServices;

namespace RT_BOM2
{
    /// <summary>
    /// The ActiveBOM's favourite suppliers ('|'-separated) and whether their order ranks them.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IActiveBomFavoriteSuppliersOption
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSuppliers();
        void SetSuppliers([MarshalAs(UnmanagedType.BStr)] string value);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUseSupplierOrder();
        void SetUseSupplierOrder([MarshalAs(UnmanagedType.I1)] bool value);
    }
}
