/*
 * Lets native code hand an asynchronous component-library result back to managed code as the base
 * result interface. To reach GetResult, the handler casts the argument to
 * IComponentLibraryAsyncResult or IComponentLibraryAsyncResultList; the cast runs a COM
 * QueryInterface.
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
  [Guid("313F3672-7A8B-46A6-9B61-9A35E5BB8E60")]
  [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IComponentLibraryAsyncCallback
  {
    void HandleResult([MarshalAs(UnmanagedType.Interface), In] Rt_ComponentLibrary.IAbstractComponentLibraryAsyncResult argResult);
  }
}
