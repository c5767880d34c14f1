/*
 * Implements an interop factory that hands out Allegro importer objects. The caller passes a file
 * path as a BSTR and gets back a new board-file importer, library-file importer or layer map as a
 * COM interface. No state is kept between calls.
 */
using System.Runtime.InteropServices;
using Basic;
using RT_Importer;
using RT_Importer_Allegro;
using static Melnotro.Importers.Allegro.AllegroFile.LayerMap;
using static Melnotro.Importers.Allegro.AllegroFile.Load;

namespace Melnotro.Importers.Allegro;

public class AllegroFactory : IAllegroNetFactory
{
    [return: MarshalAs(UnmanagedType.Interface)]
    public IAllegroFileImporter CreatePCBFileInterface([In] [MarshalAs(UnmanagedType.BStr)] string argFilePath)
    {
        return new TAllegroPCBFile(argFilePath);
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public IAllegroFileImporter CreatePCBLibFileInterface([In] [MarshalAs(UnmanagedType.BStr)] string argFilePath)
    {
        return new TAllegroPCBLibFile(argFilePath);
    }
    
    [return: MarshalAs(UnmanagedType.Interface)]
    public ILayerMap CreateLayerMap()
    {
        return new TLayerMap();
    }

}
