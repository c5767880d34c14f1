using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary;

/// <summary>
/// A library file and its components. First and Next walk the components and return null after
/// the last one.
/// </summary>
[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ILibraryData
{
   [return: MarshalAs(UnmanagedType.BStr)]
   String GUID();
   [return: MarshalAs(UnmanagedType.BStr)]
   String Name();
   TLibraryType Kind();
   [return: MarshalAs(UnmanagedType.Interface)]
   ILibraryComponentData First();
   [return: MarshalAs(UnmanagedType.Interface)]
   ILibraryComponentData Next();
   [return: MarshalAs(UnmanagedType.I1)]
   Boolean Activated();
   [return: MarshalAs(UnmanagedType.BStr)]
   String FilePath();
   [return: MarshalAs(UnmanagedType.Interface)]
   ISubLibraryDataList SubLibraryList();
}
