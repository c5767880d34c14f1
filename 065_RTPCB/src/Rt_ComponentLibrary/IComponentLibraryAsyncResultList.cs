/*
 * The list counterpart of IComponentLibraryAsyncResult: the same four base methods come first, in
 * order, followed by a GetResult that returns an rt_basic.IInterfaceList instead of a single
 * object.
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
using rt_basic;

namespace Rt_ComponentLibrary
{
  [Guid("BF38C9D2-C9D3-4561-9421-82D7C5131251")]
  [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IComponentLibraryAsyncResultList: Rt_ComponentLibrary.IAbstractComponentLibraryAsyncResult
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
    /// A caller holding only the base interface, as HandleResult supplies it, reaches this typed
    /// list by casting to IComponentLibraryAsyncResultList.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    rt_basic.IInterfaceList GetResult();
  }
}
