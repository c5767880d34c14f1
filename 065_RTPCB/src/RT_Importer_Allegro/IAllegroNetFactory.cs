using System.Runtime.InteropServices;

namespace RT_Importer_Allegro
{
    /// <summary>
    /// The factory the host creates from part 093 for its Allegro imports: a board's or a footprint
    /// library's importer and an empty layer map. Written from its implementation.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAllegroNetFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IAllegroFileImporter CreatePCBFileInterface([In, MarshalAs(UnmanagedType.BStr)] string argFilePath);

        [return: MarshalAs(UnmanagedType.Interface)]
        IAllegroFileImporter CreatePCBLibFileInterface([In, MarshalAs(UnmanagedType.BStr)] string argFilePath);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Importer.ILayerMap CreateLayerMap();
    }
}
