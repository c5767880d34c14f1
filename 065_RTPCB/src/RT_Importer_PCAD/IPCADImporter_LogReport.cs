namespace RT_Importer_PCAD;

using System.Runtime.InteropServices;

/// <summary>
/// The log report of one PCAD import, made by CreateLogReport and released by DestroyLogReport.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IPCADImporter_LogReport
{
}
