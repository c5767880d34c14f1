using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary;

/// <summary>
/// A sub-library of a library file (a table of a database library): its GUID and name.
/// </summary>
[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISubLibraryData
{
   [return: MarshalAs(UnmanagedType.BStr)]
   String GUID();
   [return: MarshalAs(UnmanagedType.BStr)]
   String Name();
}
