using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary;

/// <summary>
/// What the library server knows of a library by its GUID, installed or not: its name, kind and
/// file.
/// </summary>
[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ILibraryMetadata
{
   [return: MarshalAs(UnmanagedType.BStr)]
   String GUID();
   [return: MarshalAs(UnmanagedType.BStr)]
   String Name();
   TLibraryType Kind();
   [return: MarshalAs(UnmanagedType.BStr)]
   String FilePath();
}
