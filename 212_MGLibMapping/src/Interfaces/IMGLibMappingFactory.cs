using System.Runtime.InteropServices;

namespace MGLibMapping.Interfaces;

/// <summary>
/// What the host asks of the part's COM entry point (Factory): a mapping generator backed by an
/// Oracle library database.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IMGLibMappingFactory
{
  [return: MarshalAs(UnmanagedType.Interface)]
  IMGLibMappingGenerator CreateOracleMGLibMappingGenerator();
}
