namespace RT_Importer_PCAD;

using System.Runtime.InteropServices;

/// <summary>
/// The layer mappings of a PCAD file that has layers (PCB and library files).
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IPCADLayerMap
{
}
