/*
 * Tags drawing items by kind for COM, where the int value crosses unchanged; IPolylineDrawingItem
 * reads and writes this tag.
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
  public enum TDrawingItemType: int
  {
    ditPolyline = 1,
  }

  /// <summary>
  /// First and Last are both ditPolyline, so the valid range is the single value 1.
  /// default(TDrawingItemType) is 0, which no member names.
  /// </summary>
  public static class TDrawingItemTypeConsts
  {
    public const Rt_Comments.Interfaces.TDrawingItemType First = Rt_Comments.Interfaces.TDrawingItemType.ditPolyline;
    public const Rt_Comments.Interfaces.TDrawingItemType Last = Rt_Comments.Interfaces.TDrawingItemType.ditPolyline;
  }
}
