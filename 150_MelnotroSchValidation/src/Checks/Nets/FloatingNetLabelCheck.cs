using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.CheckEngine.Attributes;
using Melnotro.Sch.Validation.Violations.Nets;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Nets;

/// <summary>
/// Determines if a net label is a floating label.
/// </summary>
/// <remarks>
/// Related to <see cref="FloatingDirectiveObjectCheck"/>
/// </remarks>
[CheckInfo(TErrorKind.TE_FLOATINGNETLABEL)]
public class FloatingNetLabelCheck(): SchematicViolationCheck(TErrorKind.TE_FLOATINGNETLABEL)
{
  /// <summary>
  /// Uses the same floating test as directive objects, against the current schematic's objects.
  /// </summary>
  public override void Visit(NetLabel netLabel)
  {
    if (netLabel.IsFloating(Schematic.ObjectProvider))
    {
      AddViolation(new FloatingNetLabel(netLabel), Suppression.GetNoErcsCollectiveInfo(netLabel));
    }
  }
}
