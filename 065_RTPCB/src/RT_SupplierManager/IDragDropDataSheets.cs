using System.Runtime.InteropServices;

namespace RT_SupplierManager
{
    /// <summary>
    /// Supplier datasheet links dragged onto a schematic library component.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDragDropDataSheets
    {
        int DataSheetCount();
        void AddDataSheetsToSchComponent([MarshalAs(UnmanagedType.Interface)] SCHInterfaces.ISchComponent argComponent);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDataSheetURL(int argIndex);
    }
}
