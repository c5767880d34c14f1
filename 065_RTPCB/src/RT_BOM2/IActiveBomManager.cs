using System.Runtime.InteropServices;

namespace RT_BOM2
{
    /// <summary>
    /// An ActiveBOM document's BOM manager: its options and catalog, schema export and loading a
    /// BOM document.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IActiveBomManager : IBomManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        new IActiveBomManagerOptions GetOptions();
        [return: MarshalAs(UnmanagedType.Interface)]
        IActiveBomCatalog GetCatalog();
        void ExportSchema([MarshalAs(UnmanagedType.BStr)] string argExporterName, [MarshalAs(UnmanagedType.BStr)] string argFileName);
        void LoadDocument([MarshalAs(UnmanagedType.BStr)] string argBomFilePath);
    }
}
