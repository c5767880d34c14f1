using System.Runtime.InteropServices;

namespace RT_Importer_Dratatia
{
    /// <summary>
    /// Imports a Dratatia design file; made by the importer's factory.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDratatiaFileImporter
    {
    }
}
