namespace RT_Importer_PCAD;

using System.Runtime.InteropServices;

/// <summary>
/// A node read from a PCAD ascii file (net, node, attribute, component instance ...).
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IPCADImporter_FileNode
{
}
