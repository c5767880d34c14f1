/*
 * Gives the verification states as the ints 0 to 3, read and written through
 * IRequirementVerificationItemInfo's status methods.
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
  public enum TRequirementVerificationStatus: int
  {
    /// <summary>
    /// Zero is the enum's default, so an unset or zero-filled status reads as notStarted.
    /// </summary>
    notStarted = 0,
    failed = 1,
    verified = 2,
    skipped = 3,
  }

  /// <summary>
  /// First and Last span notStarted (0) to skipped (3); a value such as 4 arriving from the other
  /// side falls outside them.
  /// </summary>
  public static class TRequirementVerificationStatusConsts
  {
    public const Rt_Comments.Interfaces.TRequirementVerificationStatus First = Rt_Comments.Interfaces.TRequirementVerificationStatus.notStarted;
    public const Rt_Comments.Interfaces.TRequirementVerificationStatus Last = Rt_Comments.Interfaces.TRequirementVerificationStatus.skipped;
  }
}
