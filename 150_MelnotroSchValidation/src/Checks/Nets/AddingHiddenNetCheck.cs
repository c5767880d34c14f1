/*
 * Reports one hidden-net violation for each visited signal whose IsHidden flag is set and skips
 * all other signals. The single pin query context is passed to every violation it creates.
 */
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.CheckEngine.Attributes;
using Melnotro.Sch.Validation.Violations.Nets;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Nets;

/// <summary>
/// Determines if a hidden net was added to a project.
/// </summary>
[CheckInfo(TErrorKind.TE_HIDDEN_GLOBAL)]
public class AddingHiddenNetCheck(): ProjectViolationCheck(TErrorKind.TE_HIDDEN_GLOBAL)
{
  /// <summary>
  /// One context instance is shared by all violations this check creates.
  /// </summary>
  private readonly SignalUniquePinsQueryContext signalUniquePinsQueryContext = new();
  
  public override void VisitSignal(SignalInfo signal)
  {
    if (!signal.IsHidden)
    {
      return;
    }

    AddViolation(new AddingHiddenNet(TErrorKind.TE_HIDDEN_GLOBAL, signal, signalUniquePinsQueryContext),  
      SuppressionProvider.GetNoErcsCollectiveInfo(signal));
  }
}
