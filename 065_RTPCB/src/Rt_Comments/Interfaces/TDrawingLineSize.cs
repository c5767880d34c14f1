/*
 * Names four line widths as the ints 0 to 3; they pass through IPolylineDrawingItem's line-size
 * getter and setter.
 */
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
  public enum TDrawingLineSize: int
  {
    dlsZeroSize = 0,
    dlsSmall = 1,
    dlsMedium = 2,
    dlsLarge = 3,
  }

  /// <summary>
  /// First and Last bound a contiguous range, so a value v is valid when First &lt;= v &lt;= Last.
  /// For example, (TDrawingLineSize)4 fails this check. dlsZeroSize is also the default value of
  /// the type.
  /// </summary>
  public static class TDrawingLineSizeConsts
  {
    public const Rt_Comments.Interfaces.TDrawingLineSize First = Rt_Comments.Interfaces.TDrawingLineSize.dlsZeroSize;
    public const Rt_Comments.Interfaces.TDrawingLineSize Last = Rt_Comments.Interfaces.TDrawingLineSize.dlsLarge;
  }
}
