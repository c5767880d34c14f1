using System.Runtime.InteropServices;

namespace RT_Importer_Dratatia
{
    /// <summary>
    /// Checks whether a file is a Dratatia design file the importer can read; made by the importer's factory.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDratatiaFileValidator
    {
    }
}
