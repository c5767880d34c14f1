/*
 * Answers two yes-or-no questions about a component definition against a vault, one by name and
 * one by part choices. Each answer crosses as a single byte.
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
using Rt_EDMS;

namespace Rt_ComponentLibrary
{
  [Guid("2C5EB61F-E2E0-4D3B-B798-85CCE2D55B66")]
  [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IComponentDuplicateSearchService
  {
    [return: MarshalAs(UnmanagedType.I1)]
    bool ComponentDuplicatesByNameExist([MarshalAs(UnmanagedType.Interface), In] Rt_EDMS.IEDMS_Vault argVault, [MarshalAs(UnmanagedType.Interface)] Rt_ComponentLibrary.IComponentDefinition argComponentDefinition);

    /// <summary>
    /// Takes the same pair of arguments as the by-name check, so a caller can run both checks on
    /// one definition and vault and then combine the two answers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ComponentDuplicatesByPartChoicesExist([MarshalAs(UnmanagedType.Interface), In] Rt_EDMS.IEDMS_Vault argVault, [MarshalAs(UnmanagedType.Interface)] Rt_ComponentLibrary.IComponentDefinition argComponentDefinition);
  }
}
