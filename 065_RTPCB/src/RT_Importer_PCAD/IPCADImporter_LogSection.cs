namespace RT_Importer_PCAD;

using System.Runtime.InteropServices;

/// <summary>
/// A section of the PCAD import log, passed to RunImport.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IPCADImporter_LogSection
{
}
