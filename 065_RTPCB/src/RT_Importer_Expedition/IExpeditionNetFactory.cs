using System.Runtime.InteropServices;

namespace RT_Importer_Expedition
{
    /// <summary>
    /// The factory the host creates from part 095 for its Expedition imports: a cell library's or a
    /// board's importer (with the board's constraint database, its CES file and top block), and
    /// their release. Written from its implementation.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExpeditionNetFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IExpeditionFileImporter CreateLibImporter([In, MarshalAs(UnmanagedType.BStr)] string argPath);

        [return: MarshalAs(UnmanagedType.Interface)]
        IExpeditionFileImporter CreatePcbImporter([In, MarshalAs(UnmanagedType.BStr)] string argPath,
            [In, MarshalAs(UnmanagedType.BStr)] string argCesDB,
            [In, MarshalAs(UnmanagedType.BStr)] string argCes,
            [In, MarshalAs(UnmanagedType.BStr)] string argTopBlock);

        void DisposeImporter([MarshalAs(UnmanagedType.Interface)] IExpeditionFileImporter argImporter);
    }
}
