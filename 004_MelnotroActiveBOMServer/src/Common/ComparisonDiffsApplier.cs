/*
 * Turns one comparison item (a change record with a modification type, parameter updates,
 * instances and alternates) into edits on the active bill of materials. GetApplyKind inspects the
 * item and the current repository and catalog to choose the applicable actions, and Apply
 * dispatches one chosen action to a private handler. The handlers find the affected components and
 * catalog items by matching the item's instance designators, then call ItemManager or change
 * solutions, part choices and ranks directly. Most handlers call OnComplete when they succeed. The
 * async ones are started without being awaited, with the refresh-exception handler chained on.
 */
namespace Melnotro.ActiveBOM.Server.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Melnotro.ActiveBOM;
    using Melnotro.ActiveBOM.Catalog;
    using Melnotro.ActiveBOM.Server.EdpCommon;
    using Melnotro.ActiveBOM.Server.ViewModels;
    using Melnotro.BOM;
    using Melnotro.BOM.Catalog;
    using Melnotro.BOM.Common.UI.Utils;
    using Melnotro.BOM.Export.Contracts.JsonCompare;
    using Melnotro.BOM.Repository;
    using Melnotro.BOM.Schema;
    using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
    using ECO = Melnotro.BOM.Export.Contracts.JsonCompare.ModificationType;

    public partial class ComparisonDiffsApplier
    {
        /// <summary>
        /// The actions Apply can carry out. GetApplyKind yields at most two of them, and only
        /// ReplaceItem with AddReplacedAsAlternates ever appear together.
        /// </summary>
        public enum ApplyKind
        {
            DeleteItem,
            AddItem,
            ReplaceItem,
            AddReplacedAsAlternates,
            UpdateSolution,
            UpdateSupplier,
            DeleteAlternates,
            AddAlternates,
        }

        /// <summary>
        /// Source of the repository, catalog, options and logger that every lookup and handler
        /// reads.
        /// </summary>
        private readonly IActiveBomManager bomManager;
        /// <summary>
        /// Called only when a replace is applied, so the current project is fetched at that moment
        /// rather than when this object is built.
        /// </summary>
        private readonly Func<RT_Workspace.IProject>      getProject;

        /// <summary>
        /// Only stores its arguments. The comparison item is fixed for the object's lifetime, so
        /// one applier serves one item.
        /// </summary>
        public ComparisonDiffsApplier(
            IItem comparisonItem,
            IActiveBomManager bomManager,
            Func<RT_Workspace.IProject> getProject,
            Action onComplete)
        {
            this.ComparisonItem = comparisonItem;
            this.bomManager     = bomManager;
            this.getProject     = getProject;
            this.OnComplete     = onComplete;
        }

        protected IItem   ComparisonItem { get; }
        /// <summary>
        /// May be null. Every handler invokes it with a null-conditional call, so a missing
        /// callback is simply skipped.
        /// </summary>
        protected Action  OnComplete     { get; }
        /// <summary>
        /// Re-read from the repository on each access rather than cached.
        /// </summary>
        protected ILogger Logger         => this.bomManager.Repository.Logger;

        /// <summary>
        /// Checks run in a fixed priority order and the first match wins. Delete comes first, then
        /// Add, then a Change that touches item or revision GUIDs, then manufacturer solutions,
        /// then the supplier. Alternates are checked last. A Change item that matches none of the
        /// change rules still falls through to the alternates checks. An empty sequence means
        /// nothing applies.
        /// </summary>
        public virtual IEnumerable<ApplyKind> GetApplyKind()
        {
            // Deletion applies only if a Delete item still has at least one catalog item of a
            // deletable type among its designators.
            if (this.CanDeleteItem())
            {
                return ComparisonDiffsHelper.AsArray(ApplyKind.DeleteItem);
            }

            if (this.ComparisonItem.ModificationType == ECO.Add)
            {
                return ComparisonDiffsHelper.AsArray(ApplyKind.AddItem);
            }

            // A Change with null Updates skips straight to the alternates checks.
            if (this.ComparisonItem.ModificationType == ECO.Change && this.ComparisonItem.Updates != null)
            {
                // A new item or revision GUID means the part itself is swapped. The lookup uses
                // the enum names as keys.
                if (this.ComparisonItem.Updates.ContainsKey(ParameterName.ItemGUID.ToString()) ||
                    this.ComparisonItem.Updates.ContainsKey(ParameterName.RevisionGUID.ToString()))
                {
                    // When no repository component carries one of the instance designators, only a
                    // plain replace is offered. AddReplacedAsAlternates is offered only alongside
                    // a replace when such components exist.
                    if (!this.GetComponentsByComparisonItemInstances().Any())
                    {
                        return ComparisonDiffsHelper.AsArray(ApplyKind.ReplaceItem);
                    }

                    return new[] { ApplyKind.ReplaceItem, ApplyKind.AddReplacedAsAlternates };
                }
                else
                {
                    // Every manufacturer slot up to SolutionsPerItem is scanned. For example, with
                    // 3 slots, a non-empty new part number only in slot 2 still selects
                    // UpdateSolution.
                    for (int i = 0; i < this.bomManager.Options.SolutionsPerItem; i++)
                    {
                        if (ComparisonDiffsHelper.GetNewValueCheckNotEmpty(
                                this.ComparisonItem.Updates,
                                ParameterName.Manufacturer.Name(i),
                                out _) ||
                            ComparisonDiffsHelper.GetNewValueCheckNotEmpty(
                                this.ComparisonItem.Updates,
                                ParameterName.Manufacturer.PartNumber(i),
                                out _))
                        {
                            return ComparisonDiffsHelper.AsArray(ApplyKind.UpdateSolution);
                        }
                    }

                    // Reached only when no manufacturer slot has a non-empty new name or part
                    // number.
                    if (this.CanUpdateSupplier())
                    {
                        return ComparisonDiffsHelper.AsArray(ApplyKind.UpdateSupplier);
                    }
                }
            }

            if (this.ComparisonItem.Alternates != null)
            {
                // Deletions take priority over additions. Apply's DeleteAlternates branch then
                // also performs any pending managed additions, so both kinds are handled by one
                // action.
                if (this.ComparisonItem.Alternates.Any(alternate => alternate.ModificationType == ECO.Delete))
                {
                    return ComparisonDiffsHelper.AsArray(ApplyKind.DeleteAlternates);
                }

                // Only additions that carry all three vault GUIDs count here. Unmanaged additions
                // alone do not make AddAlternates available.
                if (this.CanAddAlternates())
                {
                    return ComparisonDiffsHelper.AsArray(ApplyKind.AddAlternates);
                }
            }

            return Enumerable.Empty<ApplyKind>();
        }

        /// <summary>
        /// Logs the action, then runs it synchronously. Handlers that work asynchronously return
        /// before their work finishes, so completion is signalled through OnComplete.
        /// </summary>
        public virtual void Apply(ApplyKind applyKind)
        {
            this.Logger.Info($"ApplyKind: {applyKind}");

            switch (applyKind)
            {
                case ApplyKind.DeleteItem:
                    this.DeleteItem();
                    break;

                case ApplyKind.AddItem:
                    this.AddItem();
                    break;

                case ApplyKind.ReplaceItem:
                    this.ReplaceItem();
                    break;

                case ApplyKind.AddReplacedAsAlternates:
                    this.AddReplacedAsAlternates();
                    break;

                case ApplyKind.UpdateSolution:
                    this.UpdateSolution();
                    break;

                case ApplyKind.UpdateSupplier:
                    this.UpdateSupplier();
                    break;

                case ApplyKind.DeleteAlternates:
                    this.DeleteAlternates();
                    // Needed because GetApplyKind reports only DeleteAlternates when an item has
                    // both removed and added alternates.
                    if (this.CanAddAlternates())
                    {
                        this.AddAlternates();
                    }

                    break;

                case ApplyKind.AddAlternates:
                    this.AddAlternates();
                    break;
            }
        }

        /// <summary>
        /// True only for Delete items, and only when at least one matching catalog item has a type
        /// in the allowed list. If no catalog item matches the designators, the result is false.
        /// </summary>
        private bool CanDeleteItem()
        {
            if (this.ComparisonItem.ModificationType != ECO.Delete)
            {
                return false;
            }

            var allowedToDeleteItemTypes = new List<BomItemType>
            {
                BomItemType.Unmanaged,
                BomItemType.Generic,
                BomItemType.VaultSearch,
                BomItemType.RemoteSearch,
                BomItemType.VaultPartSearchDisabled,
            };

            return this.GetCatalogItemsByComparisonItemInstances()
                       .Any(catalogItem => allowedToDeleteItemTypes.Contains(catalogItem.ItemType));
        }

        /// <summary>
        /// An alternate counts as managed only when vault, item and revision GUIDs are all present
        /// and non-empty. A missing parameter dictionary gives false.
        /// </summary>
        private bool IsManagedAlternate(IItem alternate)
        {
            if (alternate.Parameters == null)
            {
                return false;
            }

            alternate.Parameters.TryGetValue(nameof(ParameterName.VaultGUID),    out var vaultGuid);
            alternate.Parameters.TryGetValue(nameof(ParameterName.ItemGUID),     out var itemGuid);
            alternate.Parameters.TryGetValue(nameof(ParameterName.RevisionGUID), out var revisionGuid);
            return !string.IsNullOrEmpty(vaultGuid) &&
                   !string.IsNullOrEmpty(itemGuid) &&
                   !string.IsNullOrEmpty(revisionGuid);
        }

        /// <summary>
        /// Assumes Alternates is non-null. Both callers reach it only after that check.
        /// </summary>
        private bool CanAddAlternates()
        {
            return this.ComparisonItem.Alternates.Any(
                alternate => alternate.ModificationType == ECO.Add && this.IsManagedAlternate(alternate));
        }

        /// <summary>
        /// Only supplier slot 0 is considered, and a key counts only when both its old and new
        /// values are non-empty. So a supplier newly filled in from empty does not qualify, while
        /// changing supplier A to supplier B does.
        /// </summary>
        private bool CanUpdateSupplier()
        {
            string supplierKey = ParameterName.Supplier.Name(0);
            string supplierPartNumberKey = ParameterName.Supplier.PartNumber(0);

            if (this.ComparisonItem.Updates != null &&
                this.ComparisonItem.Updates.TryGetValue(supplierKey, out var supplierUpdate) &&
                !string.IsNullOrEmpty(supplierUpdate?.NewValue) &&
                !string.IsNullOrEmpty(supplierUpdate?.OldValue))
            {
                return true;
            }

            if (this.ComparisonItem.Updates != null &&
                this.ComparisonItem.Updates.TryGetValue(supplierPartNumberKey, out var supplierPartNumberUpdate) &&
                !string.IsNullOrEmpty(supplierPartNumberUpdate?.NewValue) &&
                !string.IsNullOrEmpty(supplierPartNumberUpdate?.OldValue))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Deletes by the comparison item's instance designators, then signals completion.
        /// </summary>
        private void DeleteItem()
        {
            ItemManager.DeleteItems(this.GetComparisonItemInstancesDesignators(), this.Logger);
            this.OnComplete?.Invoke();
        }

        /// <summary>
        /// Reads the slot-0 manufacturer and part number from the given parameters and makes sure a
        /// matching solution exists with rank 5. It then pins the slot-0 supplier part choice at
        /// priority 1. If either manufacturer value is empty, or there is no current BOM document,
        /// it returns without changing anything.
        /// </summary>
        private async Task EnsureManufacturerAndSupplierExistAsync(
            IActiveBomCatalogItem catalogItem,
            Dictionary<string, string> parameters)
        {
            if (parameters == null)
            {
                return;
            }

            parameters.TryGetValue(ParameterName.Manufacturer.Name(0), out var manufacturer);
            parameters.TryGetValue(ParameterName.Manufacturer.PartNumber(0), out var manufacturerPartNumber);
            var manufacturerPartKey = this.GetManufacturerPartKey(
                manufacturer,
                manufacturerPartNumber);

            if (manufacturerPartKey == null)
            {
                return;
            }

            var bom = ItemManager.GetCurrentBomDocument()?.Bom;
            if (bom == null)
            {
                return;
            }

            using (LongOperation.BeginEnd())
            {
                // Create solution if not exist
                var solution = await this.AddSolutionIfNotExistAndSetRankAsync(
                                   bom,
                                   catalogItem,
                                   manufacturerPartKey,
                                   5)
                                              .ConfigureAwait(true);

                // A null solution means the manufacturer link was added but the refreshed catalog
                // item still has no matching solution. Supplier handling is then skipped, yet the
                // BOM is still marked for update.
                if (solution != null)
                {
                    parameters.TryGetValue(ParameterName.Supplier.Name(0), out var supplier);
                    parameters.TryGetValue(ParameterName.Supplier.PartNumber(0), out var supplierPartNumber);
                    var supplierPartChoice = solution.PartChoices.Find(supplier, supplierPartNumber);
                    if (supplierPartChoice != null)
                    {
                        // Priority is set relative to the solution's other part choices, and
                        // pinning keeps this choice selected.
                        supplierPartChoice.SetPriority(1, solution.PartChoices);
                        supplierPartChoice.Pinned = true;
                    }
                }

                bom.OnNeedUpdate();
            }
        }

        /// <summary>
        /// Starts the async add without awaiting it. Failures go to the chained refresh-exception
        /// handler, and OnComplete is called only when the add finishes.
        /// </summary>
        private void AddItem()
        {
            this.AddItemAsync().OnException(ViewModels.BillOfMaterials.OnRefreshException).ConfigureAwait(true);
        }

        /// <summary>
        /// Does nothing when the comparison item has no parameters. Otherwise it creates one
        /// catalog row covering all the item's instance designators.
        /// </summary>
        private async Task AddItemAsync()
        {
            if (this.ComparisonItem.Parameters == null)
            {
                return;
            }

            string vaultGuid, itemGuid, revisionGuid;

            this.ComparisonItem.Parameters.TryGetValue(nameof(ParameterName.VaultGUID),    out vaultGuid);
            this.ComparisonItem.Parameters.TryGetValue(nameof(ParameterName.ItemGUID),     out itemGuid);
            this.ComparisonItem.Parameters.TryGetValue(nameof(ParameterName.RevisionGUID), out revisionGuid);

            var designators = this.ComparisonItem.Instances.Select(
                comparisonItemInstance => comparisonItemInstance.Designator);
            // An empty or missing ItemGUID means the part is not linked to a vault, so a custom
            // row is built from the raw parameters. Otherwise a vault item is created from the
            // three GUIDs, and the vault and revision GUIDs may still be null here.
            var newCatalogItem = string.IsNullOrEmpty(itemGuid)
                                     ? ItemManager.AddNewCustomRow(
                                         designators,
                                         this.ComparisonItem.Parameters)
                                     : ItemManager.AddNewCustomVaultItem(
                                         vaultGuid,
                                         itemGuid,
                                         revisionGuid,
                                         designators,
                                         this.ComparisonItem.Parameters);

            // Runs after the row exists so that manufacturer and supplier data can be attached to
            // the new catalog item.
            await this.EnsureManufacturerAndSupplierExistAsync(newCatalogItem, this.ComparisonItem.Parameters)
                      .ConfigureAwait(true);

            this.OnComplete?.Invoke();
        }

        /// <summary>
        /// Prefers the new value from the updates dictionary and falls back to the plain
        /// parameters. The fallback is used only when the key is absent or maps to a null entry. An
        /// entry whose NewValue is null returns null and does not fall back. For example, Updates {
        /// ItemGUID: new "B" } with Parameters { ItemGUID: "A" } yields "B".
        /// </summary>
        private string GetNewValue(
            string parameterName,
            Dictionary<string, IUpdateValue>   source,
            Dictionary<string, string>         alternativeSource)
        {
            return source != null && source.TryGetValue(parameterName, out var parameter) && parameter != null
                       ? parameter.NewValue
                       : alternativeSource != null && alternativeSource.TryGetValue(parameterName, out var value)
                           ? value
                           : null;
        }

        /// <summary>
        /// Replaces the part in place when repository components match the instance designators.
        /// Their sub-part IDs are updated to the new vault GUIDs taken from the updates, or from
        /// the parameters when absent. With no matching component it falls back to deleting and
        /// re-adding the whole item. In that case the delete signals completion at once and the add
        /// signals again when it finishes.
        /// </summary>
        private void ReplaceItem()
        {
            var components = this.GetComponentsByComparisonItemInstances();

            if (components.Any())
            {
                // Each component contributes its comma-separated sub-part IDs. For example,
                // "P1,P2" yields "P1" and "P2", and an empty value contributes nothing.
                IEnumerable<string> purchPlusSubpartIDs =
                    components.SelectMany(this.GetComponentSubPartsUniqueIdNames);

                var vaultGuid    = this.GetNewValue(nameof(ParameterName.VaultGUID), this.ComparisonItem.Updates,    this.ComparisonItem.Parameters);
                var itemGuid     = this.GetNewValue(nameof(ParameterName.ItemGUID), this.ComparisonItem.Updates, this.ComparisonItem.Parameters);
                var revisionGuid = this.GetNewValue(nameof(ParameterName.RevisionGUID), this.ComparisonItem.Updates, this.ComparisonItem.Parameters);

                this.Logger.Info($"Replacing Item: vaultGuid={vaultGuid}, itemGuid={itemGuid}, revisionGuid={revisionGuid} ...");

                // Uses the project as it is at this moment through the stored delegate.
                ItemManager.Run(
                    ItemManagerAction.UpdateTo, this.bomManager.Repository, this.getProject(),
                    purchPlusSubpartIDs,
                    vaultGuid, itemGuid, revisionGuid);

                this.OnComplete?.Invoke();
            }
            else
            {
                this.DeleteItem();
                this.AddItem();
            }

            // Tracked on both branches.
            BomAnalyticsMonitor.TrackFeature("BOMP.CoDesign.Apply.ECO");
        }

        /// <summary>
        /// Both the manufacturer and the part number must be non-empty. Otherwise null is returned,
        /// which callers treat as no change to apply.
        /// </summary>
        private ManufacturerPartKey GetManufacturerPartKey(string manufacturer, string partNumber)
        {
            return (!string.IsNullOrEmpty(manufacturer) && !string.IsNullOrEmpty(partNumber))
                       ? new ManufacturerPartKey(manufacturer, partNumber)
                       : null;
        }

        /// <summary>
        /// Resolves both values for one manufacturer slot through GetNewValue, so a new value wins
        /// over the existing parameter.
        /// </summary>
        private ManufacturerPartKey GetManufacturerPartKey(
            int manufacturerIndex,
            Dictionary<string, IUpdateValue> source,
            Dictionary<string, string>       alternativeSource)
        {
            var manufacturer = this.GetNewValue(
                ParameterName.Manufacturer.Name(manufacturerIndex),
                source,
                alternativeSource);
            var mpn = this.GetNewValue(
                ParameterName.Manufacturer.PartNumber(manufacturerIndex),
                source,
                alternativeSource);

            return this.GetManufacturerPartKey(manufacturer, mpn);
        }

        /// <summary>
        /// With no current BOM document the update is abandoned silently and OnComplete is not
        /// called. Otherwise the async work starts unawaited, with the refresh-exception handler
        /// attached.
        /// </summary>
        private void UpdateSolution()
        {
            var bom = ItemManager.GetCurrentBomDocument()?.Bom;
            if (bom == null)
            {
                return;
            }

            this.UpdateSolutionAsync(bom)
                .OnException(ViewModels.BillOfMaterials.OnRefreshException)
                .ConfigureAwait(true);
        }

        /// <summary>
        /// Only manufacturer slot 0 is used to build the new primary solution key. Catalog items
        /// are taken from both lookups and merged with Union, and the list is materialised before
        /// any item is deleted or re-added.
        /// </summary>
        private async Task UpdateSolutionAsync(BillOfMaterials bom)
        {
            var newPrimaryManufacturerPartKey = this.GetManufacturerPartKey(0,
                this.ComparisonItem.Updates, this.ComparisonItem.Parameters);

            if (newPrimaryManufacturerPartKey == null)
            {
                this.Logger.Error("ManufacturerPart not found");
                return;
            }

            using (LongOperation.BeginEnd())
            {
                var catalogItems = this.GetCatalogItems().ToList();

                foreach (var catalogItem in catalogItems)
                {
                    // Items of this type get no solution. Instead the whole item is deleted and
                    // rebuilt from the comparison parameters, and that rebuild adds its own
                    // manufacturer solution.
                    if (catalogItem.ItemType == BomItemType.VaultPartSearchDisabled)
                    {
                        this.DeleteItem();
                        await this.AddItemAsync().ConfigureAwait(true);
                    }
                    else
                    {
                        // Rank 5 is the value passed everywhere in this class when a solution is
                        // promoted.
                        await this.AddSolutionIfNotExistAndSetRankAsync(
                                  bom,
                                  catalogItem,
                                  newPrimaryManufacturerPartKey,
                                  5)
                              .ConfigureAwait(true);
                    }
                }

                // Called once after all catalog items are processed, not once per item.
                bom.OnNeedUpdate();

                this.OnComplete?.Invoke();
            }
        }

        /// <summary>
        /// Reuses an existing solution for the manufacturer part when there is one. Otherwise it
        /// adds a manufacturer link and refreshes the BOM so the catalog item's solutions are
        /// rebuilt, then searches again. The result can still be null, in which case no rank is
        /// set.
        /// </summary>
        private async Task<IActiveBomSolution> AddSolutionIfNotExistAndSetRankAsync(
            BillOfMaterials bom,
            IActiveBomCatalogItem item,
            ManufacturerPartKey manufacturerPartKey,
            uint rank)
        {
            var solution = item.Solutions.Find(manufacturerPartKey);
            if (solution == null)
            {
                var manufacturerLink = item.Catalog.Factory.CreateManufacturerLink(
                    manufacturerPartKey.ManufacturerName,
                    manufacturerPartKey.Mpn,
                    true);

                item.ManufacturerLinks.Add(manufacturerLink);

                // The new link does not appear as a solution until the BOM is refreshed, which is
                // why the second lookup follows.
                await bom.RefreshAsync().ConfigureAwait(true);
            }

            if (solution == null)
            {
                solution = item.Solutions.Find(manufacturerPartKey);
            }

            if (solution != null)
            {
                this.SetSolutionRank(solution, rank, item.Solutions);
            }

            return solution;
        }

        /// <summary>
        /// Gives the chosen solution the requested rank and shifts the other non-zero ranks below
        /// it. If the solution has no siblings it is left untouched. If no sibling is at or above
        /// the new rank, only the chosen solution changes.
        /// </summary>
        private void SetSolutionRank(
            IActiveBomSolution solution,
            uint rank,
            IEnumerable<IActiveBomSolution> solutionRange)
        {
            var solutions = solutionRange.Where(s => s != solution).ToList();
            if (solutions.Count == 0)
            {
                return;
            }

            // Tracked only when at least one sibling solution exists.
            solution.Rank = rank;

            BomAnalyticsMonitor.TrackFeature("BOMP.CoDesign.Apply.SetRank");

            if (!solutions.Where(s => s.Rank >= solution.Rank).Any())
            {
                return;
            }

            // A zero rank is left unchanged. Siblings at or above the new rank move just below it,
            // and lower ones drop by one. For example, target rank 5 with siblings 5, 3 and 0
            // gives 4, 2 and 0.
            foreach (var s in solutions.Where(s => s.Rank != 0))
            {
                if (s.Rank >= solution.Rank)
                {
                    s.Rank = solution.Rank - 1;
                }
                else
                {
                    s.Rank -= 1;
                }
            }
        }

        /// <summary>
        /// Pins the supplier part choice named by the slot-0 supplier and part number. Values come
        /// from the updates or, when absent, from the parameters. Each value must be non-empty, or
        /// the error is logged and OnComplete is not called.
        /// </summary>
        private void UpdateSupplier()
        {
            var supplier           = ParameterName.Supplier.Name(0);
            var supplierPartNumber = ParameterName.Supplier.PartNumber(0);

            var supplierValue           = this.GetNewValue(supplier,           this.ComparisonItem.Updates, this.ComparisonItem.Parameters);
            var supplierPartNumberValue = this.GetNewValue(supplierPartNumber, this.ComparisonItem.Updates, this.ComparisonItem.Parameters);

            if (string.IsNullOrEmpty(supplierValue))
            {
                this.Logger.Error("supplier not found");
                return;
            }

            if (string.IsNullOrEmpty(supplierPartNumberValue))
            {
                this.Logger.Error("supplierPartNumber not found");
                return;
            }

            var catalogItems = this.GetCatalogItems().ToList();

            foreach (var catalogItem in catalogItems)
            {
                var solutions = catalogItem.Solutions.ToList();

                // Solutions are scanned in list order. The break means only the first solution
                // containing the supplier part is changed for each catalog item.
                foreach (var solution in solutions)
                {
                    var supplierPartChoice = solution.PartChoices.Find(supplierValue, supplierPartNumberValue);
                    if (supplierPartChoice != null)
                    {
                        supplierPartChoice.SetPriority(1, solution.PartChoices);
                        supplierPartChoice.Pinned = true;
                        // The same list is passed as the sibling range, so the solution holding
                        // the pinned supplier moves to rank 5 and the others shift below it.
                        this.SetSolutionRank(solution, 5, solutions);
                        break;
                    }
                }
            }

            // Runs even when no part choice matched, and OnComplete is still called.
            ItemManager.UpdateCurrentBomDocument();

            this.OnComplete?.Invoke();
        }

        /// <summary>
        /// Matches a removed alternate to a catalog item by revision GUID when the alternate has
        /// one. It falls back to a comment match only when that GUID is absent or empty. Both
        /// comparisons ignore case, and an empty comment never matches.
        /// </summary>
        private bool IsMatch(IItem itemV2, IActiveBomCatalogItem catalogItem)
        {
            if (itemV2.Parameters == null)
            {
                return false;
            }

            if (itemV2.Parameters.TryGetValue(ParameterName.RevisionGUID.ToString(), out var itemV2RevisionGuid) && !string.IsNullOrEmpty(itemV2RevisionGuid))
            {
                return catalogItem.ComponentParameters.TryGet(ParameterName.RevisionGUID.ToString(), out var catalogItemRevisionGuid) &&
                       string.Equals(itemV2RevisionGuid, catalogItemRevisionGuid, StringComparison.OrdinalIgnoreCase);
            }

            return itemV2.Parameters.TryGetValue(ParameterName.Comment.ToString(), out var comment) && !string.IsNullOrEmpty(comment) &&
                   string.Equals(comment, catalogItem.Comment, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gathers the alternate items under the catalog items of the repository components and
        /// keeps those that match any removed alternate. It deletes them in one call. Distinct
        /// keeps an item that matches several removed alternates from being deleted twice.
        /// OnComplete is called even when nothing matched.
        /// </summary>
        protected void DeleteAlternates(List<IItem> removedAlternates)
        {
            var alternateItems = this.GetCatalogItemsByRepositoryComponents()
                                     .SelectMany(catalogItem => catalogItem.AlternateItems)
                                     .Where(alternateItem => alternateItem.IsAlternateItem)
                                     .ToList();

            this.Logger.Info($"A total of {alternateItems.Count} alternates found");

            var itemsToDelete = alternateItems.OfType<IActiveBomCatalogItem>()
                                              .Where(
                                                  alternateItem => removedAlternates.Any(
                                                      removedAlternate => this.IsMatch(removedAlternate, alternateItem)))
                                              .Distinct()
                                              .ToList();

            this.Logger.Info($"{itemsToDelete.Count} item(s) found to delete");

            ItemManager.DeleteItems(itemsToDelete, this.Logger);

            this.OnComplete?.Invoke();
        }

        /// <summary>
        /// Assumes Alternates is non-null. Only Apply calls it, after GetApplyKind has checked for
        /// alternates with a Delete type.
        /// </summary>
        private void DeleteAlternates()
        {
            var alternates = this.ComparisonItem.Alternates.Where(alternate => alternate.ModificationType == ECO.Delete)
                                 .ToList();

            this.DeleteAlternates(alternates);
        }

        /// <summary>
        /// Sorts entities into managed ones, keyed by their three vault GUIDs, and unmanaged ones,
        /// keyed by a parameter list built from their own parameters. Entities without parameters
        /// are dropped. Dictionary.Add throws if an equal key is already present.
        /// </summary>
        private void SplitEntities(
            IEnumerable<IItem>                                entities,
            out Dictionary<RT_ComponentSearch.ManagedComponentIdentifier, Dictionary<string, string>> managedEntities,
            out Dictionary<IParameterList, IItem>        unmanagedEntities)
        {
            managedEntities = new Dictionary<RT_ComponentSearch.ManagedComponentIdentifier, Dictionary<string, string>>();
            unmanagedEntities = new Dictionary<IParameterList, IItem>();

            foreach (var entity in entities)
            {
                if (entity.Parameters == null)
                {
                    continue;
                }

                entity.Parameters.TryGetValue(nameof(ParameterName.VaultGUID),    out var vaultGuid);
                entity.Parameters.TryGetValue(nameof(ParameterName.ItemGUID),     out var itemGuid);
                entity.Parameters.TryGetValue(nameof(ParameterName.RevisionGUID), out var revisionGuid);

                // Uses the same all-three-GUIDs rule as IsManagedAlternate. Any missing GUID makes
                // the entity unmanaged.
                if (!string.IsNullOrEmpty(vaultGuid) && !string.IsNullOrEmpty(itemGuid) &&
                    !string.IsNullOrEmpty(revisionGuid))
                {
                    managedEntities.Add(
                        new RT_ComponentSearch.ManagedComponentIdentifier()
                        {
                            VaultGUID    = vaultGuid,
                            ItemGUID     = itemGuid,
                            RevisionGUID = revisionGuid,
                        },
                        entity.Parameters);
                }
                else
                {
                    unmanagedEntities.Add(
                        ParameterList.FromEnumerable(entity.Parameters),
                        entity);
                }
            }
        }

        /// <summary>
        /// Adds the given alternates under the first catalog item of the repository components,
        /// with managed and unmanaged entries added through separate ItemManager calls. Both kinds
        /// of callback record each created catalog item together with its source parameters.
        /// Manufacturer and supplier data is attached only after both adds are done.
        /// </summary>
        protected async Task AddAlternatesAsync(List<IItem> alternatesToAdd)
        {
            var mainCatalogItem = this.GetCatalogItemsByRepositoryComponents().FirstOrDefault();

            // Logs and returns without calling OnComplete.
            if (mainCatalogItem == null)
            {
                this.Logger.Error("Catalog Item to add alternates not found");
                return;
            }

            using (LongOperation.BeginEnd())
            {
                this.SplitEntities(alternatesToAdd,
                    out var managedAlternatesToAdd,
                    out var unmanagedAlternatesToAdd);

                var allAddedAlternateItems = new Dictionary<IActiveBomCatalogItem, Dictionary<string, string>>();

                if (managedAlternatesToAdd.Count > 0)
                {
                    this.Logger.Info($"{managedAlternatesToAdd.Count} components are adding as an managed alternates...");
                    ItemManager.AddManagedAlternates(
                        mainCatalogItem,
                        managedAlternatesToAdd.Keys,
                        (component, catalogItem) =>
                        {
                            // Maps the created component back to its source parameters by
                            // comparing all three GUIDs ordinally. First throws if the callback
                            // reports an identifier that is not in the request.
                            var matchingPair = managedAlternatesToAdd.First(pair =>
                                string.Equals(pair.Key.VaultGUID, component.VaultGUID) &&
                                string.Equals(pair.Key.ItemGUID, component.ItemGUID) &&
                                string.Equals(pair.Key.RevisionGUID, component.RevisionGUID));
                            // Add throws if the same catalog item is reported twice across both
                            // callbacks.
                            allAddedAlternateItems.Add(catalogItem, matchingPair.Value);
                        },
                        this.Logger);
                }

                if (unmanagedAlternatesToAdd.Count > 0)
                {
                    this.Logger.Info($"{unmanagedAlternatesToAdd.Count} components are adding as an unmanaged alternates...");
                    ItemManager.AddUnmanagedAlternates(
                        mainCatalogItem,
                        unmanagedAlternatesToAdd.Keys,
                        (parameterList, catalogItem) =>
                        {
                            // The parameter list passed back is used as the key into the unmanaged
                            // dictionary, so the lookup depends on the callback returning the same
                            // key it was given.
                            var item = unmanagedAlternatesToAdd[parameterList];
                            allAddedAlternateItems.Add(catalogItem, item.Parameters);
                        });
                }

                // Processed one at a time. Each call may refresh the BOM before the next one
                // starts.
                foreach (var addedAlternateItems in allAddedAlternateItems)
                {
                    await this.EnsureManufacturerAndSupplierExistAsync(
                        addedAlternateItems.Key,
                        addedAlternateItems.Value)
                              .ConfigureAwait(true);
                }

                this.OnComplete?.Invoke();
            }
        }

        /// <summary>
        /// Includes both managed and unmanaged additions. The async work runs unawaited, with the
        /// refresh-exception handler attached.
        /// </summary>
        private void AddAlternates()
        {
            var alternatesToAdd = this.ComparisonItem.Alternates.Where(alternate => alternate.ModificationType == ECO.Add)
                                      .ToList();

            this.AddAlternatesAsync(alternatesToAdd).OnException(ViewModels.BillOfMaterials.OnRefreshException).ConfigureAwait(true);
        }

        /// <summary>
        /// Keeps the replacement part as a managed alternate of the first repository catalog item.
        /// The GUIDs come from the updates, with the parameters as fallback. Any empty GUID logs an
        /// error and returns without calling OnComplete.
        /// </summary>
        private void AddReplacedAsAlternates()
        {
            var mainCatalogItem = this.GetCatalogItemsByRepositoryComponents().FirstOrDefault();

            if (mainCatalogItem == null)
            {
                this.Logger.Error("Catalog Item to add alternates not found");
                return;
            }

            var vaultGuid    = this.GetNewValue(nameof(ParameterName.VaultGUID), this.ComparisonItem.Updates, this.ComparisonItem.Parameters);
            var itemGuid     = this.GetNewValue(nameof(ParameterName.ItemGUID), this.ComparisonItem.Updates, this.ComparisonItem.Parameters);
            var revisionGuid = this.GetNewValue(nameof(ParameterName.RevisionGUID), this.ComparisonItem.Updates, this.ComparisonItem.Parameters);

            if (string.IsNullOrEmpty(vaultGuid))
            {
                this.Logger.Error("alternateVaultGuid is empty");
                return;
            }

            if (string.IsNullOrEmpty(itemGuid))
            {
                this.Logger.Error("alternateItemGuid is empty");
                return;
            }

            if (string.IsNullOrEmpty(revisionGuid))
            {
                this.Logger.Error("alternateRevisionGuid is empty");
                return;
            }

            var identifier = new RT_ComponentSearch.ManagedComponentIdentifier
            {
                VaultGUID    = vaultGuid,
                ItemGUID     = itemGuid,
                RevisionGUID = revisionGuid,
            };

            // Passes a null callback, since no follow-up manufacturer or supplier work is done for
            // this alternate.
            ItemManager.AddManagedAlternates(mainCatalogItem, identifier.AsArray(), null, this.Logger);

            this.OnComplete?.Invoke();
        }

        private IEnumerable<string> GetComponentSubPartsUniqueIdNames(IBomRepositoryComponent component)
        {
            var subPartsUniqueIdNames = component.SubPartsUniqueIdNames;
            if (string.IsNullOrEmpty(subPartsUniqueIdNames))
            {
                return Enumerable.Empty<string>();
            }
            // Entries are not trimmed. For example, "A, B" yields "A" and " B".
            IEnumerable<string> result = subPartsUniqueIdNames.Split(',');
            return result;
        }

        private IEnumerable<string> GetComparisonItemInstancesDesignators()
        {
            return this.ComparisonItem.Instances.Select(instance => instance.Designator);
        }

        /// <summary>
        /// The query is lazy, so the repository is re-scanned each time the result is enumerated.
        /// Matching is exact on the physical designator.
        /// </summary>
        private IEnumerable<IBomRepositoryComponent> GetComponentsByComparisonItemInstances()
        {
            var comparisonItemInstancesDesignators = this.GetComparisonItemInstancesDesignators().ToHashSet();

            return this.bomManager.Repository.Components.Where(
                component => comparisonItemInstancesDesignators.Contains(component.PhysicalDesignator));
        }

        /// <summary>
        /// A catalog item matches when any one of its instances carries one of the comparison
        /// item's designators.
        /// </summary>
        private IEnumerable<IActiveBomCatalogItem> GetCatalogItemsByComparisonItemInstances()
        {
            var comparisonItemInstancesDesignators = this.GetComparisonItemInstancesDesignators().ToHashSet();

            return this.bomManager.Catalog.Items.Where(
                item => item.ItemInstances.Any(
                    instance => comparisonItemInstancesDesignators.Contains(instance.PhysicalDesignator)));
        }

        /// <summary>
        /// Union merges the catalog items found through repository components with those found
        /// through designators, so each item appears once.
        /// </summary>
        private IEnumerable<IActiveBomCatalogItem> GetCatalogItems()
        {
            return this.GetCatalogItemsByRepositoryComponents().Union(this.GetCatalogItemsByComparisonItemInstances());
        }
    }
}
