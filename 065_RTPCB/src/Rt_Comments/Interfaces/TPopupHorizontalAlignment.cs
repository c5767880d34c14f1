/*
 * Picks the horizontal side for a popup, with left as 0 and right as 1; a second pair of names
 * maps onto the same two values.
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
  public enum TPopupHorizontalAlignment: int
  {
    phaLeft = 0,
    phaRight = 1,
    // The ActiveBOM server's (004) names.
    Left = phaLeft,
    /// <summary>
    /// Left shares its value with phaLeft, and Right with phaRight. ToString or Enum.GetName on 0
    /// or 1 may therefore return either name, so compare these values by number, not by name.
    /// </summary>
    Right = phaRight,
  }

  public static class TPopupHorizontalAlignmentConsts
  {
    public const Rt_Comments.Interfaces.TPopupHorizontalAlignment First = Rt_Comments.Interfaces.TPopupHorizontalAlignment.phaLeft;
    public const Rt_Comments.Interfaces.TPopupHorizontalAlignment Last = Rt_Comments.Interfaces.TPopupHorizontalAlignment.phaRight;
  }
}
