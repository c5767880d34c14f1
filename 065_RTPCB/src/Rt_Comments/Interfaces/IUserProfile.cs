/*
 * Gives COM callers a user's profile: name parts, login name, email, two user ids, a flag about
 * global ids, an avatar URL and a default icon brush. All of these are read-only. Each string
 * comes back as a BSTR, which the interop layer copies into a managed string and then frees.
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
  [Guid("4610C576-B4A3-49BB-A87A-8BA9A64FDA35")]
  [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IUserProfile
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetFirstName();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLastName();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetUserName();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetEmailAddress();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetUserId();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGlobalUserId();

    /// <summary>
    /// Because of I1 this is one byte on the wire: zero reads as false and any other byte as true.
    /// It sits beside GetUserId and GetGlobalUserId, but this interface itself does not choose
    /// between the two ids.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetUseGlobalIds();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetAvatarUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDefaultIconBrush();
  }
}
