namespace RT_Importer_PCAD;

using System.Runtime.InteropServices;

/// <summary>
/// The netlist part of a PCAD ascii file structure.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IPCADImporter_Netlist
{
}
