/*
 * Describes a requirement for COM callers: identifying and descriptive strings, two 64-bit item
 * counts, a link flag, a URL and the list of its verification entries. Everything on this
 * interface is read-only. The members that change anything sit on the list that
 * GetVerificationItems returns (Add) and on its entries (SetStatus).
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
  [Guid("DC460961-8E49-45C6-8F3B-F9F1A7689495")]
  [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IRequirementsItemInfo
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetId();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetTitle();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHrid();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDetails();

    long GetTotalItemsCount();
    long GetVerifiedItemsCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    Rt_Comments.Interfaces.IVerificationItemsList GetVerificationItems();

    /// <summary>
    /// Marshalled as a single byte rather than COM's default two-byte VARIANT_BOOL, so the native
    /// side must write exactly one byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsLinked();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetUrl();
  }
}
