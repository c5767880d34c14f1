/*
 * Reports parts whose alternate variations differ between the channels of a multi-channel design.
 * Visit(CompiledData) stores the hierarchies and the project variants, and each
 * Visit(SchematicData) then computes that schematic's hierarchy paths. Each part visit compares,
 * for every variant, the variation at the first path with the variations at all the other paths.
 * Part visits therefore depend on both earlier visits having run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.CheckEngine.Attributes;
using Melnotro.Sch.Validation.Violations.Others;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Others;

[CheckInfo(TErrorKind.TE_ALTERNATE_NOT_EQUIVALENT)]
public class MultiChannelAlternateCheck(): SchematicViolationCheck(TErrorKind.TE_ALTERNATE_NOT_EQUIVALENT)
{
  private IReadOnlyList<ProjectVariant> projectVariants = null!;
  private Melnotro.Sch.SignalCreator.Project.ProjectHierarchies hierarchies = null!;
  private IReadOnlyList<Melnotro.Sch.SignalCreator.Project.HierarchyPath> hierarchyPaths = null!;

  public override void Visit(CompiledData compiledData)
  {
    hierarchies = compiledData.Hierarchies;
    projectVariants = compiledData.ProjectVariants;
  }

  public override void Visit(SchematicData schematic)
  {
    base.Visit(schematic);

    // With no variants the paths are left empty, so every part visit in this schematic returns at
    // once.
    if (projectVariants.Count != 0)
    {
      hierarchyPaths = hierarchies.GetAllHierarchy(schematic.Id);
    }
    else
    {
      hierarchyPaths = [];
    }
  }

  public override void Visit(Part part)
  {
    // No point proceeding if we are not in a multi-channel design.
    if (hierarchyPaths.Count <= 1)
    {
      return;
    }

    foreach (ProjectVariant projectVariant in projectVariants)
    {
      // A part can be reported once for each variant that fails.
      MultiChannelAlternate? violation = Check(part, projectVariant, hierarchyPaths);

      if (violation is not null)
      {
        AddViolation(violation, Suppression.GetNoErcsCollectiveInfo(part));
      }
    }
  }

  private static MultiChannelAlternate? Check(Part part, ProjectVariant projectVariant, IReadOnlyList<Melnotro.Sch.SignalCreator.Project.HierarchyPath> hierarchyPaths)
  {
    // The first hierarchy path is the base channel that every other path is compared against.
    string basePathString = hierarchyPaths[0].GetUniqueIdsPathString(part.GetUniqueId());
    _ = projectVariant.TryGetVariationByUniqueId(basePathString, out Variation? basePartVariation);

    // First case: the base has no alternate variation, so any other channel that has one is a
    // mismatch. For example, with three paths where only the third has an alternate, the loop
    // returns a violation at i = 2.
    if (basePartVariation is null || basePartVariation.Kind != TVariationKind.eVariation_Alternate)
    {
      for (int i = 1; i < hierarchyPaths.Count; i++)
      {
        string currPathString = hierarchyPaths[i].GetUniqueIdsPathString(part.GetUniqueId());

        if (projectVariant.TryGetVariationByUniqueId(currPathString, out Variation? currPartVariation)
         && currPartVariation.Kind == TVariationKind.eVariation_Alternate)
        {
          return new MultiChannelAlternate(TErrorKind.TE_ALTERNATE_NOT_EQUIVALENT, part, projectVariant.Description);
        }
      }
    }
    else
    {
      for (int i = 1; i < hierarchyPaths.Count; i++)
      {
        string currpathString = hierarchyPaths[i].GetUniqueIdsPathString(part.GetUniqueId());

        // Second case: the base is an alternate, so every other channel must also have an
        // alternate variation that is equivalent to it. A missing or non-alternate variation fails
        // at once.
        if (!projectVariant.TryGetVariationByUniqueId(currpathString, out Variation? cvar)
         || cvar is not { Kind: TVariationKind.eVariation_Alternate }
         || !AreEquivalent(basePartVariation, cvar))
        {
          return new MultiChannelAlternate(TErrorKind.TE_ALTERNATE_NOT_EQUIVALENT, part, projectVariant.Description);
        }
      }
    }

    return null;
  }

  /// <summary>
  /// Two variations match when neither has an alternate library link, or when both have one with
  /// the same footprint (ignoring case) and the same item identity. The identity is the design item
  /// id when both vault guids are empty, and the item guid otherwise.
  /// </summary>
  private static bool AreEquivalent(Variation basePartVariation, Variation currPartVariation)
  {
    if (basePartVariation.AlternateLibraryLink is not null)
    {
      if (currPartVariation.AlternateLibraryLink is not null)
      {
        Melnotro.Sch.Data.Project.Project.AlternateLibraryLink basePartVariationAlternateLibraryLink = basePartVariation.AlternateLibraryLink;
        Melnotro.Sch.Data.Project.Project.AlternateLibraryLink currPartVariationAlternateLibraryLink = currPartVariation.AlternateLibraryLink;
        if (!basePartVariationAlternateLibraryLink.Footprint.Equals(currPartVariationAlternateLibraryLink.Footprint, StringComparison.OrdinalIgnoreCase))
        {
          return false;
        }

        if (basePartVariationAlternateLibraryLink.VaultGuid.Length == 0 && currPartVariationAlternateLibraryLink.VaultGuid.Length == 0)
        {
          return basePartVariationAlternateLibraryLink.DesignItemId.Equals(currPartVariationAlternateLibraryLink.DesignItemId, StringComparison.OrdinalIgnoreCase);
        }

        return basePartVariationAlternateLibraryLink.ItemGuid.Equals(currPartVariationAlternateLibraryLink.ItemGuid, StringComparison.OrdinalIgnoreCase);
      }

      return false;
    }

    return currPartVariation.AlternateLibraryLink is null;
  }
}
