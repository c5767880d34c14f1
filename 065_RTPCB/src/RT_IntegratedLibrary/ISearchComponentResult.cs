using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary;

/// <summary>
/// One component a library search found: the component and the GUID of its library.
/// </summary>
[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISearchComponentResult
{
   [return: MarshalAs(UnmanagedType.Interface)]
   ILibraryComponentData ComponentData();
   [return: MarshalAs(UnmanagedType.BStr)]
   String LibraryGUID();
}
