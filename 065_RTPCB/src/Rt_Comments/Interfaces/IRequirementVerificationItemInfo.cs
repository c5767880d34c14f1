/*
 * Exposes one requirement-verification entry across COM. Its three strings come back as BSTRs,
 * which the marshaller turns into managed strings. The status is the only field with a setter.
 * Entries of this type are what IVerificationItemsList holds and hands out.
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
using Rt_Comments.Interfaces;
using Rt_Comments;
using Rt_vcl;
using Basic;
using Rt_Comments;
using Rt_vcl;
using Rt_Comments;
using Rt_Comments.Interfaces;
using Rt_vcl;

namespace Rt_Comments.Interfaces
{
  [Guid("B0E32F64-E78B-4ED3-B394-93F5398B0C82")]
  [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IRequirementVerificationItemInfo
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetId();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetName();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLastRunId();

    /// <summary>
    /// The status crosses as the plain int value of TRequirementVerificationStatus, 0 to 3.
    /// </summary>
    Rt_Comments.Interfaces.TRequirementVerificationStatus GetStatus();
    void SetStatus(Rt_Comments.Interfaces.TRequirementVerificationStatus argStatus);
  }
}
