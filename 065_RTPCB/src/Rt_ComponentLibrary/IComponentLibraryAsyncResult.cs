/*
 * Extends the base async result with GetResult. It first declares the four base methods again, in
 * the same order, so they keep the first vtable slots.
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
  [Guid("F13FF115-2EC3-44D9-997F-40FCFEF139E2")]
  [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IComponentLibraryAsyncResult: Rt_ComponentLibrary.IAbstractComponentLibraryAsyncResult
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetMessage();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetSuccess();

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsDone();

    [return: MarshalAs(UnmanagedType.I1)]
    bool WaitUntilDone(int argSeconds);

    /// <summary>
    /// Returns an object marshalled as an interface pointer, which behaves as IUnknown, so callers
    /// must cast it to the interface they expect.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetResult();
  }
}
