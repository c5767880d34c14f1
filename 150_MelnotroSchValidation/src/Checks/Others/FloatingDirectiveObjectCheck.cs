using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Validation.Checks.Nets;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.CheckEngine.Attributes;
using Melnotro.Sch.Validation.Violations.Others;
using Melnotro.Sch.Validation.Violations.Parameters;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Others;

/// <summary>
/// Determines whether a directive object is a floating one.
/// </summary>
/// <remarks>
/// This check is related to <see cref="FloatingNetLabelCheck"/>. The check relates to directive objects of various classes.
/// </remarks>
[CheckInfo(TErrorKind.TE_FLOATINGDIRECTIVEOBJECT)]
public class FloatingDirectiveObjectCheck(): SchematicViolationCheck(TErrorKind.TE_FLOATINGDIRECTIVEOBJECT)
{
  /// <summary>
  /// Differential pairs, no-check markers, parameter sets and probes share one floating test and
  /// one violation kind.
  /// </summary>
  public override void Visit(DifferentialPair differentialPair)
  {
    ProcessDirectiveObject(differentialPair);
  }

  public override void Visit(NoErc noErc)
  {
    ProcessDirectiveObject(noErc);
  }

  public override void Visit(ParameterSet parameterSet)
  {
    ProcessDirectiveObject(parameterSet);
  }

  public override void Visit(Probe probe)
  {
    ProcessDirectiveObject(probe);
  }

  /// <summary>
  /// Reports a violation if a given directive object is considered floating.
  /// </summary>
  private void ProcessDirectiveObject(DirectiveObject directiveObject)
  {
    // Floating is decided against the current schematic's object provider, so the result depends
    // on that schematic's objects only.
    if (directiveObject.IsFloating(Schematic.ObjectProvider))
    {
      // Any no-check marker covering the directive object suppresses the report, including a NoErc
      // reporting itself as floating.
      AddViolation(new FloatingDirectiveObject(TErrorKind.TE_FLOATINGDIRECTIVEOBJECT, directiveObject), Suppression.GetNoErcsCollectiveInfo(directiveObject));
    }
  }
}
