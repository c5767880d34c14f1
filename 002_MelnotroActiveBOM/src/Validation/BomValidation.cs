/*
 * Runs the BOM validation checks and streams their issues: for each component of the schema it
 * gathers per-component issues, then appends the schema-wide duplicate checks. GetComponentIssues
 * combines the supply-chain results from GetSupplyChainIssues with server, solution and revision
 * checks, and the results of some checks decide whether others run at all. Individual checks may
 * return null when disabled or not triggered; GetIssues drops those nulls so callers see only real
 * issues. All component issues come before the schema-wide ones.
 */
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Solutions;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Validation;

internal static class BomValidation
{
    /// <summary>
    /// Iterator method: no check runs until the result is enumerated, and enumerating it again runs
    /// every check again.
    /// </summary>
    public static IEnumerable<ComponentIssue> GetIssues(IBomSchema schema, IBomValidationSettings settings)
    {
        foreach (var component in schema.Components)
        foreach (var componentIssue in GetComponentIssues(component, settings))
            if (componentIssue is not null)
                yield return componentIssue;

        foreach (var bomWideIssue in GetBomWideIssues(schema, settings))
            if (bomWideIssue is not null)
                yield return bomWideIssue;
    }

    /// <summary>
    /// The three duplicate checks compare components with one another, so they take the whole
    /// schema rather than a single component.
    /// </summary>
    private static IEnumerable<ComponentIssue> GetBomWideIssues(IBomSchema schema, IBomValidationSettings settings)
    {
        List<ComponentIssue> issues = [];
        issues.AddRange(BomChecks.DuplicateLineNumber.GetIssues(schema, settings));
        issues.AddRange(BomChecks.DuplicateDesignator.GetIssues(schema, settings));
        issues.AddRange(BomChecks.DuplicateValueParameter.GetIssues(schema, settings));
        return issues;
    }

    private static IEnumerable<ComponentIssue> GetComponentIssues(IBomComponent component, IBomValidationSettings settings)
    {
        List<ComponentIssue> issues = [];
        issues.AddRange(GetSupplyChainIssues(component, settings));

        var cciCheckSettings = new List<ComponentIssue>();
        // The out flags are true when the check reported at least one issue. The extension
        // materializes the issues, so both flags are set before the condition below reads them.
        cciCheckSettings.AddRange(BomChecks.SourceServerNotFound.GetIssues(settings, component, out var foundAnySources));
        cciCheckSettings.AddRange(BomChecks.ItemNotFoundOnServer.GetIssues(settings, component, out var foundAnyItems));


        // The deleted-component check is consulted only when neither the source-server check nor
        // the item check reported anything.
        if (!foundAnySources && !foundAnyItems)
            issues.AddRange(BomChecks.ComponentHasBeenDeleted.GetIssues(component, settings));

        cciCheckSettings.AddRange(BomChecks.SolutionIsNotRecognized.GetIssues(component, settings));
        cciCheckSettings.AddRange(BomChecks.NoAccessToPartsProviderServer.GetIssues(component, settings));
        issues.AddRange(BomChecks.NoInstances.GetIssues(component, settings));
        issues.AddRange(BomChecks.AmbiguousComponentParameters.GetIssues(component, settings));
        var lifecycle = component.Schema.Manager.Repository.IsComponentsLifecycleAllowed;
        // The restricted-revision check has the same precondition and additionally requires the
        // repository to allow component lifecycles.
        if (!foundAnySources && !foundAnyItems && lifecycle)
            issues.AddRange(BomChecks.ComponentRevisionRestrictedFromUse.GetIssues(component, settings));

        // The server and solution issues are appended after the other component issues, so only
        // the out-of-date check can follow them.
        issues.AddRange(cciCheckSettings);

        // The out-of-date revision check runs only when none of the four checks collected in
        // cciCheckSettings reported anything; for example, a single SourceServerNotFound issue
        // suppresses it.
        if (cciCheckSettings.Count == 0)
            issues.AddRange(BomChecks.ComponentRevisionOutOfDate.GetIssues(component, settings));
        return issues;
    }

    /// <summary>
    /// Yields a mix of single results, which may be null, and whole issue sequences; GetIssues
    /// filters out the nulls.
    /// </summary>
    private static IEnumerable<ComponentIssue> GetSupplyChainIssues(IBomComponent component, IBomValidationSettings settings)
    {
        // The manager's priority solutions of the component's catalog item; ToList keeps the many
        // filters below from re-enumerating the source.
        var priorityPartChoices = component.Schema.Manager.AsActiveBom().GetPrioritySolutions(component.CatalogItem.AsActiveBom()).ToList();

        // These are the used-in-BOM solutions whose lifecycle status is not recommended for new
        // designs. The expired-lifetime, EOL, low-quantity and multiple-manufacturer checks look
        // only at this set.
        List<IPrioritySolution> selectedSolutions =
            [.. priorityPartChoices.Where(s => s.UseInBom && s.Solution.LifecycleStatusId == BomLifecycleStatusId.NotRecommendForNewDesigns)];

        yield return BomChecks.ExpiredLifetime.GetIssues(settings, component, selectedSolutions);

        yield return BomChecks.EolApproachComponent.GetIssues(settings, component, selectedSolutions);

        var solutionsWithHighRisk = priorityPartChoices.Where(solution => solution.PartChoices.Any(pch => pch.RiskLevel == BomPartChoiceRiskLevel.High));
        yield return BomChecks.HighRiskDuplicateComponent.GetIssues(settings, component, solutionsWithHighRisk);

        var userSelectedProps = priorityPartChoices.Where(solution => solution.Solution.UserRankIsDefined() || solution.Solution.VaultRankIsDefined());
        yield return BomChecks.ComponentIsManuallySetDistributor.GetIssues(settings, component, userSelectedProps);

        // A part choice counts only when both its solution and the part choice itself are marked
        // for use in the BOM.
        var pchs = priorityPartChoices
            .Where(s => s.UseInBom)
            .SelectMany(s => s.PartChoices)
            .Where(pch => pch.UseInBom);
        // Compares each used part choice's stock with the component's production quantity; for
        // example, 40 available against a production quantity of 50 is reported.
        foreach (var insufficient in BomChecks.InsufficientInventory.GetIssues(settings, component, pchs.Where(pch => pch.AvailableQuantity < component.GetProductionQuantity())))
            yield return insufficient;

        // Selects solutions that have no part choices at all, whether or not they are used in the
        // BOM.
        var noInventory = priorityPartChoices.Where(logic => logic.PartChoices.Nothing());
        yield return BomChecks.NoInventoryAvailable.GetIssues(settings, component, noInventory);

        // Uses a fixed threshold independent of production quantity: a used part choice of a
        // selected solution with fewer than 100 units available is reported.
        foreach (var lowQuantity in BomChecks.LowQuantityAvailable.GetIssues(settings, component, selectedSolutions.SelectMany(s => s.PartChoices).Where(pch => pch.UseInBom).Where(s => s.AvailableQuantity < 100)))
            yield return lowQuantity;

        // Applies the same used-choice filter as above and keeps only the choices whose unit price
        // is not valid.
        var prices = priorityPartChoices.Where(s => s.UseInBom).SelectMany(s => s.PartChoices).Where(pch => pch.UseInBom).Where(pch => !pch.UnitPrice.IsPriceValid());
        foreach (var noValidPrice in BomChecks.NoValidPriceAvailable.GetIssues(settings, component, prices))
            yield return noValidPrice;

        // Only choices with a valid price are aged. A missing LastUpdatedAt counts as now, which
        // gives about 0 days, so it never passes the 90-day limit; a choice updated 91 days ago is
        // reported.
        var outdatedData = priorityPartChoices.Where(s => s.UseInBom).SelectMany(s => s.PartChoices).Where(pch => pch.UseInBom)
            .Where(pch => pch.UnitPrice.IsPriceValid()).Where(pch => (DateTime.Now - (((IBomPartChoice)pch.PartChoice).LastUpdatedAt ?? DateTime.Now)).TotalDays > 90);
        foreach (var dataIsOutdated in BomChecks.OutdatedDataAvailable.GetIssues(settings, component, outdatedData))
            yield return dataIsOutdated;

        // Selected solutions with more than one alternative are reported as having multiple
        // manufacturers.
        var multipleAlternatives = selectedSolutions.ToList().Where(solution => solution.UseInBom && ValidationExtensions.AlternativeCount(solution.Solution) > 1);
        yield return BomChecks.MultipleManufacturerSelected.GetIssues(settings, component, multipleAlternatives);
    }
}
