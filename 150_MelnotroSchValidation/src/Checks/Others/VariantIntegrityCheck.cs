/*
 * Checks every project variant for each non-alternate part and flags variants that know the part
 * by its physical designator but hold no entry under its hierarchy unique-id path.
 * Visit(ProjectData, CompiledData) must run first to copy the variants into a list.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.CheckEngine.Attributes;
using Melnotro.Sch.Validation.Violations.Others;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Others;

/// <summary>
/// Determines if the defined project variations have proper components assignment and correct names.
/// </summary>
[CheckInfo(TErrorKind.TE_VARIANT_INTEGRITY)]
public class VariantIntegrityCheck(): ProjectViolationCheck(TErrorKind.TE_VARIANT_INTEGRITY)
{
  private List<ProjectVariant> projectVariants = null!;
  
  public override void Visit(ProjectData project, CompiledData compiledData)
  {
    base.Visit(project, compiledData);
    projectVariants = compiledData.ProjectVariants.ToList();
  }

  public override void Visit(IPartInfo partInfo)
  {
    // Alternate parts return here and never reach Check.
    if (partInfo.IsAlternatePart)
    {
      return;
    }

    Check(partInfo);
  }

  private void Check(IPartInfo partInfo)
  {
    foreach (ProjectVariant projectVariant in projectVariants)
    {
      // report a variation found by the part's designator when none exists for its unique id
      string pathString = partInfo.HierarchyPath.GetUniqueIdsPathString(partInfo.UniqueId);

      bool containsVariationById = projectVariant.TryGetVariationByUniqueId(pathString, out _);
      
      if (!containsVariationById && projectVariant.TryGetVariationByDesignator(partInfo.FullDesignatorInfo.ComponentPhysicalDesignator, out _))
      {
        // Each failing variant adds its own violation, which carries that variant's description.
        AddViolation(new VariantIntegrity(TErrorKind.TE_VARIANT_INTEGRITY, partInfo.Part, projectVariant.Description),
          GetNoErcInfo(partInfo.Part));
      }
    }
  }
}
