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
  /// <summary>
  /// Values are explicit ints shared with native code; renumbering breaks stored and marshalled
  /// values.
  /// </summary>
  public enum TCommentThreadKind: int
  {
    ctkUnknown = 0,
    ctkPoint = 1,
    ctkArea = 2,
    ctkObject = 3,
    ctk3DObject = 4,
    eLarge = 5,
    eSmall = 6,
    eLine = 7,
    // A balloon: its commented area drawn as a filled ellipse.
    TCK_Balloon = 8,
    // The ActiveBOM server's (004) name for a thread on a graphical document's object.
    CommentThread_Graphical = ctkObject,
    // Part 137's comment placer's kinds: a point, an object's thread (included), a dragged area (outside).
    ctkNONE = ctkPoint,
    ctkINCLUDED = ctkObject,
    ctkOUTSIDE = ctkArea,
    // Part 146's painter: a freehand review drawing.
    tctkFreehand = 9
  }

  /// <summary>
  /// First and Last bound the range for iteration or validation, so any new member appended after
  /// ctk3DObject needs Last moved.
  /// </summary>
  public static class TCommentThreadKindConsts
  {
    public const Rt_Comments.Interfaces.TCommentThreadKind First = Rt_Comments.Interfaces.TCommentThreadKind.ctkUnknown;
    public const Rt_Comments.Interfaces.TCommentThreadKind Last = Rt_Comments.Interfaces.TCommentThreadKind.tctkFreehand;
  }
}
