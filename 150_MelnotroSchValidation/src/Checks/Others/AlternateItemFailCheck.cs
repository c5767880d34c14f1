/*
 * For each visited part, reports every sub-part that is an alternate part without a component
 * definition. Sub-parts of other kinds are skipped.
 */
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.CheckEngine.Attributes;
using Melnotro.Sch.Validation.Violations.Others;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Others;

/// <summary>
/// Determines whether an alternate part of a multi part lacks a component definition.
/// </summary>
[CheckInfo(TErrorKind.TE_ALTERNATEITEMFAIL)]
public class AlternateItemFailCheck(): ProjectViolationCheck(TErrorKind.TE_ALTERNATEITEMFAIL)
{
  public override void Visit(IPartInfo partInfo)
  {
    foreach (PartInfo alternatePart in partInfo.GetSubParts())
    {
      if (alternatePart is AlternatePartInfo { HasComponentDefinition: false } alternatePartInfo)
      {
        // The no-ERC lookup uses the alternate's own Part, so suppression is decided separately
        // for each alternate.
        AddViolation(new AlternateItemFail(TErrorKind.TE_ALTERNATEITEMFAIL, alternatePartInfo),
          GetNoErcInfo(alternatePart.Part));
      }
    }
  }
}
