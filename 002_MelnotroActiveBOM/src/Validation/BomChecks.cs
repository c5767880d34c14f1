/*
 * Defines the fixed set of checks on BOM components, each one a static instance with an id, a
 * display group, a text and a default issue level. Component checks test one component's catalog
 * item or revision. Solution checks test the solutions handed to them. Part choice checks carry
 * only their id, group, text and level. Exception checks turn update errors of one exception type
 * into issues. All lists every instance, and a check missing from it is left out of anything that
 * goes through All.
 */
using Melnotro.ActiveBOM.Catalog;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Validation;

/// <summary>
/// The ActiveBOM's own checks, by group; a check's id is the key of its level in the check
/// options. Checks of the component's item and its server data, and checks of its supply chain
/// (its solutions and their part choices, which BomValidation picks for each).
/// </summary>
public static class BomChecks
{
    /// <summary>A group of checks as the check settings show them.</summary>
    public sealed class Group : IBomCheckGroup
    {
        /// <summary>
        /// The constructor is private, so these two instances are the only groups.
        /// </summary>
        public static readonly Group ItemRelated = new("Item related");
        public static readonly Group SupplyChainRelated = new("Supply chain related");

        private Group(string displayName)
        {
            DisplayName = displayName;
        }

        public string DisplayName { get; }

        public override string ToString() => DisplayName;
    }

    /// <summary>
    /// Ids come from nameof of each field, so renaming a field changes the key under which its
    /// level is kept in the check options.
    /// </summary>
    public static readonly DuplicateLineNumberCheck DuplicateLineNumber = new(nameof(DuplicateLineNumber));

    /// <summary>
    /// Looks for repeated Designator values at component scope and reports them as errors, while
    /// the Value check below works per group and only warns.
    /// </summary>
    public static readonly DuplicateParameterValueCheck DuplicateDesignator = new("Designator", UniquenessSeverity.ForComponent, IssueLevel.Error);

    public static readonly DuplicateParameterValueCheck DuplicateValueParameter = new("Value", UniquenessSeverity.ForGroup, IssueLevel.Warning);

    /// <summary>
    /// The generic argument selects which update errors this check claims, in this case
    /// ItemSourceServerNotAvailableException.
    /// </summary>
    public static readonly ExceptionErrorCheck SourceServerNotFound = ExceptionErrorCheck.ForUpdateErrors<ItemSourceServerNotAvailableException>(
        nameof(SourceServerNotFound), Group.ItemRelated, "Source server not found", IssueLevel.Error);

    public static readonly ExceptionErrorCheck ItemNotFoundOnServer = ExceptionErrorCheck.ForUpdateErrors<ItemNotFoundAtServerException>(
        nameof(ItemNotFoundOnServer), Group.ItemRelated, "Item not found on server", IssueLevel.Error);

    public static readonly ExceptionErrorCheck NoAccessToPartsProviderServer = ExceptionErrorCheck.ForUpdateErrors<PartCatalogException>(
        nameof(NoAccessToPartsProviderServer), Group.SupplyChainRelated, "No access to parts provider server", IssueLevel.Warning);

    /// <summary>
    /// Compared with == true, so any result other than true raises nothing.
    /// </summary>
    public static readonly ComponentCheck ComponentHasBeenDeleted = new(nameof(ComponentHasBeenDeleted), Group.ItemRelated,
        component => component.IsDeleted() == true, "Component has been deleted", IssueLevel.Error);

    /// <summary>
    /// Fires only for an ActiveBOM catalog item, when one of its priority solutions is used in the
    /// BOM and reports a no-solutions issue. Its text is
    /// ValidationExtensions.NoSolutionInfoComment.
    /// </summary>
    public static readonly ComponentCheck SolutionIsNotRecognized = new(nameof(SolutionIsNotRecognized), Group.SupplyChainRelated,
        component => component.CatalogItem is IActiveBomCatalogItem item
                     && component.Schema.Manager.AsActiveBom().GetPrioritySolutions(item).Any(solution => solution.UseInBom && solution.CheckHasNoSolutionsIssue(out _)),
        ValidationExtensions.NoSolutionInfoComment, IssueLevel.Warning);

    /// <summary>
    /// Only an ActiveBOM catalog item with zero item instances raises this check.
    /// </summary>
    public static readonly ComponentCheck NoInstances = new(nameof(NoInstances), Group.ItemRelated,
        component => component.CatalogItem is IActiveBomCatalogItem item && item.ItemInstances.Count == 0, "No instances", IssueLevel.Warning);

    public static readonly ComponentCheck AmbiguousComponentParameters = new(nameof(AmbiguousComponentParameters), Group.ItemRelated,
        component => component.CatalogItem is IActiveBomCatalogItem item && item.Status == BomItemStatus.DifferentCompParams, "Ambiguous component parameters", IssueLevel.Warning);

    /// <summary>
    /// Only an explicit false raises this check, and the out of date check below follows the same
    /// rule.
    /// </summary>
    public static readonly ComponentCheck ComponentRevisionRestrictedFromUse = new(nameof(ComponentRevisionRestrictedFromUse), Group.ItemRelated,
        component => component.IsRevisionApplicable() == false, "Component revision is restricted from use", IssueLevel.Error);

    public static readonly ComponentCheck ComponentRevisionOutOfDate = new(nameof(ComponentRevisionOutOfDate), Group.ItemRelated,
        component => component.IsRevisionUpToDate() == false, "Component revision is out of date", IssueLevel.Warning);

    /// <summary>
    /// Raised when any part choice of any given solution is marked Lost.
    /// </summary>
    public static readonly SolutionCheck ExpiredLifetime = new(nameof(ExpiredLifetime), Group.SupplyChainRelated,
        solutions => solutions.Any(solution => solution.PartChoices.Any(partChoice => partChoice.PartChoice.Lost)), "Expired lifetime", IssueLevel.Error);

    /// <summary>
    /// This check and the four that follow fire as soon as they are handed at least one solution,
    /// so which solutions reach them decides what they report.
    /// </summary>
    public static readonly SolutionCheck EolApproachComponent = new(nameof(EolApproachComponent), Group.SupplyChainRelated,
        solutions => solutions.Any(), "Component is approaching end of life", IssueLevel.Warning);

    public static readonly SolutionCheck HighRiskDuplicateComponent = new(nameof(HighRiskDuplicateComponent), Group.SupplyChainRelated,
        solutions => solutions.Any(), "High risk solution", IssueLevel.Warning);

    /// <summary>
    /// Its level is Undefined, whereas all the other checks are Warning or Error.
    /// </summary>
    public static readonly SolutionCheck ComponentIsManuallySetDistributor = new(nameof(ComponentIsManuallySetDistributor), Group.SupplyChainRelated,
        solutions => solutions.Any(), "Solution ranked by hand", IssueLevel.Undefined);

    public static readonly SolutionCheck NoInventoryAvailable = new(nameof(NoInventoryAvailable), Group.SupplyChainRelated,
        solutions => solutions.Any(), "No inventory available", IssueLevel.Warning);

    public static readonly SolutionCheck MultipleManufacturerSelected = new(nameof(MultipleManufacturerSelected), Group.SupplyChainRelated,
        solutions => solutions.Any(), "Multiple manufacturers selected", IssueLevel.Warning);

    /// <summary>
    /// Part choice checks take no predicate here, only an id, group, text and level.
    /// </summary>
    public static readonly PartChoiceCheck InsufficientInventory = new(nameof(InsufficientInventory), Group.SupplyChainRelated, "Insufficient inventory", IssueLevel.Warning);

    public static readonly PartChoiceCheck LowQuantityAvailable = new(nameof(LowQuantityAvailable), Group.SupplyChainRelated, "Low quantity available", IssueLevel.Warning);

    public static readonly PartChoiceCheck NoValidPriceAvailable = new(nameof(NoValidPriceAvailable), Group.SupplyChainRelated, "No valid price available", IssueLevel.Warning);

    public static readonly PartChoiceCheck OutdatedDataAvailable = new(nameof(OutdatedDataAvailable), Group.SupplyChainRelated, "Supply data is out of date", IssueLevel.Warning);

    /// <summary>Every check above, items first.</summary>
    public static IReadOnlyList<BomCheck> All { get; } = new List<BomCheck>
    {
        DuplicateLineNumber, DuplicateDesignator, DuplicateValueParameter, SourceServerNotFound, ItemNotFoundOnServer,
        ComponentHasBeenDeleted, NoInstances, AmbiguousComponentParameters, ComponentRevisionRestrictedFromUse,
        ComponentRevisionOutOfDate, NoAccessToPartsProviderServer, SolutionIsNotRecognized, ExpiredLifetime,
        EolApproachComponent, HighRiskDuplicateComponent, ComponentIsManuallySetDistributor, NoInventoryAvailable,
        MultipleManufacturerSelected, InsufficientInventory, LowQuantityAvailable, NoValidPriceAvailable, OutdatedDataAvailable
    };
}
