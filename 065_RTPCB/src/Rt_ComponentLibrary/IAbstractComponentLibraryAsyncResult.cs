/*
 * Common base for asynchronous component-library results: a message, a success flag, a done flag
 * and a bounded wait. IComponentLibraryAsyncResult and IComponentLibraryAsyncResultList extend it
 * with GetResult, and IComponentLibraryAsyncCallback receives it.
 */
using System;
using System.Runtime.InteropServices;


using Melnotro.DXP.DelphiInterop;
using Melnotro.DXP.DelphiInterop.DIOPascal;
using Melnotro.DXP.DelphiInterop.DIOVCL;
using Melnotro.DXP.DelphiInterop.DIOGraphics;
using Melnotro.DXP.DelphiInterop.DIOInternalTypes;
using Melnotro.DXP.DelphiInterop.DIOVCLSupport;
using Melnotro.DXP.DelphiInterop.DIORTSupport;
using Melnotro.DXP.DelphiInterop.DIOSystem;

namespace Rt_ComponentLibrary
{
  [Guid("55D9244A-2FAB-4EDB-B1F6-7F7658F4D3E3")]
  [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAbstractComponentLibraryAsyncResult
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetMessage();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetSuccess();

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsDone();

    /// <summary>
    /// The wait limit is an int in seconds, and the returned flag crosses as one byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool WaitUntilDone(int argSeconds);
  }
}
