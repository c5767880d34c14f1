/*
 * A COM-visible list of user profiles with append, count and indexed read. It has no remove or
 * insert, so entries only grow through Add.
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
  [Guid("DBBED8C5-0BAD-4B20-91D6-D23EA76CD786")]
  [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IUserProfileList
  {
    void Add([In]  [MarshalAs(UnmanagedType.Interface)] Rt_Comments.Interfaces.IUserProfile argItem);
    int GetCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    Rt_Comments.Interfaces.IUserProfile GetItem(int argIndex);
  }
}
