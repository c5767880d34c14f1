/*
 * A COM list of component definitions, returned by IAbstractGroup.ComponentDefinitions, with
 * count, append and indexed read.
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
  [Guid("29BD44CE-6753-4B66-87AA-8C7A0663D2E7")]
  [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IComponentDefinitionList: Rt_ComponentLibrary.IAbstractObjectList, Rt_ComponentLibrary.IAbstractObject
  {
    IntPtr I_ObjectAddress();

    int Count();

    /// <summary>
    /// Add accepts any IAbstractItem, while Get hands back IComponentDefinition; Add returns an int
    /// whose meaning this signature does not state.
    /// </summary>
    int Add([MarshalAs(UnmanagedType.Interface)] Rt_ComponentLibrary.IAbstractItem argItem);

    [return: MarshalAs(UnmanagedType.Interface)]
    Rt_ComponentLibrary.IComponentDefinition Get(int argI);
  }
}
