using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary;

/// <summary>
/// Told when a library search starts and, batch by batch, of the components it found.
/// </summary>
[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISearchLibraryEventHandler
{
   void HandleStart();
   void HandleProgress([MarshalAs(UnmanagedType.Interface)] ISearchComponentResultList argResult, [In, MarshalAs(UnmanagedType.BStr)] String argMessage);
}
