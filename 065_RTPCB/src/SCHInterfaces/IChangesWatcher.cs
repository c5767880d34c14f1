/*
 * Declares a COM interface for a watcher that receives an object together with the full paths of
 * its project and its document, through separate register and update slots. It also has three
 * calls without arguments, named for the start and end of a process. Every path goes in as a BSTR
 * that the caller owns for the duration of the call, so an implementation that keeps a path must
 * copy it.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace SCHInterfaces
{
// ******************************************************************
// *      Automatically Generated Code by Dssh - do not change      *
// *              Generated from Project: Schematic                 *
// ******************************************************************

using Rt_Schematic;
using SCHTypes;
using RT_Graphics;



[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("C949AAFA-F88B-4898-A579-7750D2E1CEB7")]
public interface IChangesWatcher
{
    void RegisterObject(
        [In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject,
        [In, MarshalAs(UnmanagedType.BStr)] string argProjectFullPath,
        [In, MarshalAs(UnmanagedType.BStr)] string argDocumentFullPath
    );

    void UpdateObject(
        [In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject,
        [In, MarshalAs(UnmanagedType.BStr)] string argProjectFullPath,
        [In, MarshalAs(UnmanagedType.BStr)] string argDocumentFullPath
    );

    void ProcessStart();

    void BeforeProcessEnd();

    void ProcessEnd();

} // IChangesWatcher

} // SCHInterfaces
