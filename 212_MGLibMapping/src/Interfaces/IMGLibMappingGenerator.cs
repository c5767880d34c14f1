using System.Runtime.InteropServices;
using RT_Importer;

namespace MGLibMapping.Interfaces;

/// <summary>
/// A library mapping generator as the host drives it: connect to the library database, read the
/// component data and footprint catalog, write the pin mapping file or the combined lists, disconnect.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IMGLibMappingGenerator
{
  [return: MarshalAs(UnmanagedType.I1)]
  bool ConnectToDB([In, MarshalAs(UnmanagedType.BStr)] string host,
                   [In, MarshalAs(UnmanagedType.BStr)] string port,
                   [In, MarshalAs(UnmanagedType.BStr)] string database,
                   [In, MarshalAs(UnmanagedType.BStr)] string userName,
                   [In, MarshalAs(UnmanagedType.BStr)] string password,
                   [MarshalAs(UnmanagedType.BStr)] out string? errorMessage);

  void Disconnect();

  void ReadComponentData([In, MarshalAs(UnmanagedType.Interface)] IHandler_Status handler);

  void ReadFootCatalog([In, MarshalAs(UnmanagedType.Interface)] IHandler_Status handler);

  void GenerateMappingData([In, MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProject project, [In, MarshalAs(UnmanagedType.BStr)] string outputFileName,
    [In, MarshalAs(UnmanagedType.Interface)] IHandler_Status handler, [In, MarshalAs(UnmanagedType.Interface)] ILogSection logSection);

  void GenerateCombinedList([In, MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProject project, [In, MarshalAs(UnmanagedType.BStr)] string outputFolder, [In, MarshalAs(UnmanagedType.BStr)] string paramMapFileName,
    [In, MarshalAs(UnmanagedType.Interface)] IHandler_Status handler, [In, MarshalAs(UnmanagedType.Interface)] ILogSection logSection);
}
