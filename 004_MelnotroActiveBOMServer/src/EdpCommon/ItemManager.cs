/*
 * Runs item-manager actions, such as updating to the latest revision, and adds, deletes or
 * attaches alternates to items in the BOM document of the current client view. Run splits the
 * chosen items into regular and custom ones. Regular items go to a workspace module command as one
 * pipe-delimited key=value string, and afterwards their unique IDs and revision GUIDs are re-read
 * from the refreshed repository. Custom items are updated in place through a vault helper.
 * Notifications on the document are suspended while this runs. GetDocument, Validate and
 * DM_NeedsCompile find, load and compile the target document before any command is sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Server.Common;
using Melnotro.ActiveBOM.Server.ViewModels;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Repository;
using Melnotro.BOM.Schema;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.DataHelpers;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Interfaces;
using Melnotro.Edp.SupplyChain.Contracts.Interfaces.FlowDefinition;
using Melnotro.SupplyChain.Views;
using DXP;
using RT_ClientServerInterface;
using RT_ComponentSearch;
using RT_Workspace;
using Rt_EDMS;
using TaskDialog;
using IParameterList = Melnotro.BOM.IParameterList;


namespace Melnotro.ActiveBOM.Server.EdpCommon
{
    public static class ItemManager
    {
        /// <summary>
        /// Does nothing when the active view is not owned by an ActiveBomServerDocument.
        /// </summary>
        public static void UpdateCurrentBomDocument()
        {
            var bomDocument = GetCurrentBomDocument();
            if (bomDocument != null)
            {
                bomDocument.Bom.OnNeedUpdate();
            }
        }

        /// <summary>
        /// Yields null when there is no current view or when its owner document is of another type;
        /// the public operations below treat null as a reason to stop without changes.
        /// </summary>
        public static ActiveBomServerDocument GetCurrentBomDocument()
        {
            var view = GlobalVars.Client.GetCurrentView();
            return view?.GetOwnerDocument() as ActiveBomServerDocument;
        }

        /// <summary>
        /// Stops before touching the document when the list is empty, the user declines the
        /// read-only device sheet prompt, or no BOM document is active. After that point the
        /// finally block always recompiles the project, awaits the BOM refresh and re-enables
        /// notifications, even when an exception escapes. Example: three items with one custom
        /// gives two sent through the workspace command and one handled by
        /// PerformBomCustomItemsAction.
        /// </summary>
        public static async Task Run(ItemManagerAction action, IList<BomItem> bomItems)
        {
            if (bomItems.Count == 0)
            {
                return;
            }

            if (!ConfirmDeviceSheetComponents(bomItems))
            {
                return;
            }

            var bomView = GlobalVars.Client.GetCurrentView();
            if (bomView == null)
            {
                return;
            }

            var bomDocument = bomView.GetOwnerDocument() as ActiveBomServerDocument;
            if (bomDocument is null)
            {
                return;
            }

            // Held off for the whole batch and restored only in the finally block, after the
            // refresh has been awaited.
            bomDocument.SuspendNotification = true;

            try
            {
                BomAnalyticsMonitor.TrackFeatureStart("A365.Performance.BOM.UpdateToLatest");

                var customBomItems = bomItems.Where(item => item.IsCustom).ToList();

                var regularBomItems = bomItems.Where(item => !item.IsCustom).ToList();

                // Revision post-processing runs only if the command was actually sent; the send is
                // skipped when no project or document can be resolved.
                if (regularBomItems.Count > 0 && RunEdpItemManagerCommand(bomView, action, regularBomItems))
                {
                    UpdateRegularItemsAfterGetLatestRevision(regularBomItems, bomDocument.Bom.Manager.Repository);
                }

                // Custom items are handled after the regular ones, even when the command for the
                // regular items was not sent.
                if (customBomItems.Count > 0)
                {
                    PerformBomCustomItemsAction(action, customBomItems);
                }
            }
            finally
            {
                BomAnalyticsMonitor.TrackFeatureStop("A365.Performance.BOM.UpdateToLatest");

                // The project is compiled before the refresh so the refreshed BOM reflects the
                // changed revisions.
                bomDocument.Project.DM_Compile();
                await bomDocument.Bom.RefreshAsync(null).OnException(BillOfMaterials.OnRefreshException).ConfigureAwait(true);
                bomDocument.SuspendNotification = false;
            }
        }

        /// <summary>
        /// Overload that works from unique ID names and explicit vault, item and revision GUIDs
        /// instead of BOM items. When the command is not sent, for example because uniqueIdNames is
        /// empty, it returns without refreshing, and the finally block still re-enables
        /// notifications.
        /// </summary>
        public static void Run(ItemManagerAction action, IBomRepository repository, IProject project, IEnumerable<string> uniqueIdNames, string vaultGuid, string itemGuid, string revisionGuid)
        {
            var bomView = GlobalVars.Client.GetCurrentView();
            if (bomView == null)
            {
                return;
            }

            var bomDocument = bomView.GetOwnerDocument() as ActiveBomServerDocument;
            if (bomDocument is null)
            {
                return;
            }

            bomDocument.SuspendNotification = true;

            try
            {
                if (!RunEdpItemManagerCommand(bomView, action, repository, project, uniqueIdNames, vaultGuid, itemGuid, revisionGuid))
                {
                    return;
                }

                bomDocument.Bom.RefreshAsync(null).OnException(BillOfMaterials.OnRefreshException).ConfigureAwait(true);
            }
            finally
            {
                bomDocument.SuspendNotification = false;
            }
        }

        /// <summary>
        /// Creates one item through the supplied factory, copies the given parameters onto its
        /// catalog item, and creates one instance per designator. It then selects every row that
        /// shares the new catalog item. It yields null when no BOM document is active. Example:
        /// designators R1 and R2 give two instances, R1 and R2, each with quantity 1.
        /// </summary>
        public static IActiveBomCatalogItem AddNewItem(Func<BomViewModel, BomItem> createItemMethod, IEnumerable<string> designators, Dictionary<string, string> parameters)
        {
            var doc = GetCurrentBomDocument();
            if (doc == null)
            {
                return null;
            }

            var bomViewModel = doc.View.MainDocumentView.Model.BomViewModel;
            var newItem = createItemMethod(bomViewModel);
            foreach(var kvp in parameters)
            {
                var key = kvp.Key;
                var value = kvp.Value;
                // A UniqueId key, in any letter case, is skipped, so the item keeps whatever
                // unique id it already has.
                if (string.Equals("UniqueId", key, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                
                newItem.CatalogItem.Parameters.Set(key, value);
            }

            // Materialised once, so the instance count and the callback's index refer to the same
            // ordered list.
            var designatorList = designators.ToList();
            
            bomViewModel.Bom.CreateInstances(newItem, designatorList.Count, (index, item) =>
            {
                item.PhysicalDesignator = designatorList[index];
                item.Quantity = 1;
            });

            // Matching is by reference on the catalog item, so every instance created above is
            // selected together.
            var flattenedItems = bomViewModel.Items.ActualFlatten().Select(vm => vm.BomItem);
            var added = flattenedItems.Where(bomItem => ReferenceEquals(bomItem.CatalogItem, newItem.CatalogItem));
            bomViewModel.SetSelection(added.ToArray());
            return newItem.CatalogItem;
        }

        public static IActiveBomCatalogItem AddNewCustomVaultItem(string vaultGuid, string itemGuid, string revisionGuid, IEnumerable<string> designators, Dictionary<string, string> parameters)
        {
            return AddNewItem(bomViewModel => bomViewModel.AddNewCustomVaultItem(vaultGuid, itemGuid, revisionGuid), designators, parameters);
        }

        public static IActiveBomCatalogItem AddNewCustomRow(IEnumerable<string> designators, Dictionary<string, string> parameters)
        {
            return AddNewItem(bomViewModel => bomViewModel.Bom.AddNewCustomRow(), designators, parameters);
        }

        /// <summary>
        /// Yields null both when the Designator parameter is absent and when it is stored as null.
        /// </summary>
        private static string GetDesignator(IBomComponent bomComponent)
        {
            IBomParameter designatorParameter;
            if (!bomComponent.Parameters.TryGet("Designator", out designatorParameter))
            {
                return null;
            }

            if (designatorParameter == null)
            {
                return null;
            }

            return designatorParameter.StrValue;
        }

        /// <summary>
        /// Maps each BOM item to those of its flattened components whose designator is in the
        /// requested set. Items with no match get no key, and duplicate designators collapse in the
        /// set. Example: an item with R1, R2 and R3 and designators {R1, R2, R9} maps to [R1, R2].
        /// </summary>
        private static Dictionary<BomItem, List<IBomComponent>> GetBomComponentsByDesignators(IEnumerable<BomItem> bomItems, IEnumerable<string> designators)
        {
            var bomItemsDict = new Dictionary<BomItem, List<IBomComponent>>();
            var designatorsSet = new HashSet<string>(designators);
            foreach (var bomItem in bomItems)
            {
                foreach (var component in bomItem.ComponentsFlatten)
                {
                    var designator = GetDesignator(component);
                    if (!string.IsNullOrEmpty(designator) && designatorsSet.Contains(designator))
                    {
                        List<IBomComponent> bomItemComponents;
                        if (!bomItemsDict.TryGetValue(bomItem, out bomItemComponents))
                        {
                            bomItemComponents = new List<IBomComponent>();
                            bomItemsDict.Add(bomItem, bomItemComponents);
                        }

                        bomItemComponents.Add(component);
                    }
                }
            }

            return bomItemsDict;
        }

        /// <summary>
        /// Deletes only whole items. An item goes only when every one of its flattened components
        /// was named and the BOM allows deleting it; partly matched items are kept without a
        /// message. Example: an item with R1 and R2, given only R1, is not deleted. The designators
        /// sequence is enumerated once for the log and again for the lookup.
        /// </summary>
        public static void DeleteItems(IEnumerable<string> designators, ILogger logger)
        {
            logger.Info("Delete Items " + string.Join(",", designators) + "...");
            var activeBomDocument = GetCurrentBomDocument();
            if (activeBomDocument == null)
            {
                return;
            }

            var bomViewModel = activeBomDocument.View.MainDocumentView.Model.BomViewModel;
            var bomItemsDict = GetBomComponentsByDesignators(bomViewModel.Bom.Items, designators);
            
            var bomItemsToDelete = new List<BomItem>();
            foreach (var pair in bomItemsDict)
            {
                var bomItem = pair.Key;
                var removedComponents = pair.Value;

                // Both counts come from the same ComponentsFlatten, so equal counts mean every
                // component of the item matched.
                if (!bomViewModel.Bom.CanDeleteItem(bomItem) || bomItem.ComponentsFlatten.Count() != removedComponents.Count)
                {
                    continue;
                }

                bomItemsToDelete.Add(bomItem);
                var removedComponentsDesignators = bomItem.ComponentsFlatten.Select(GetDesignator);
                logger.Info("Components to delete: " + string.Join(",", removedComponentsDesignators));
            }

            if (bomItemsToDelete.Any())
            {
                bomViewModel.Bom.DeleteItems(bomItemsToDelete);
            }
            
            logger.Info($"{bomItemsToDelete.Count} items were deleted");
        }

        /// <summary>
        /// Searches the flattened item tree, so nested items whose catalog item is in catalogItems
        /// are removed as well. The count is logged even when it is zero.
        /// </summary>
        public static void DeleteItems(IEnumerable<IBomCatalogItem> catalogItems, ILogger logger)
        {
            var activeBomDocument = GetCurrentBomDocument();
            if (activeBomDocument == null)
            {
                return;
            }

            var bomViewModel = activeBomDocument.View.MainDocumentView.Model.BomViewModel;
            // Contains uses the collection's own equality, so a catalog item matches only if
            // catalogItems considers it equal.
            var removedMainItems = bomViewModel.Bom.Items.Flatten().Where(bomItem => catalogItems.Contains((IBomCatalogItem)bomItem.CatalogItem)).ToList();
            if (removedMainItems.Any())
            {
                bomViewModel.Bom.DeleteItems(removedMainItems);
            }
            logger.Info($"{removedMainItems.Count} items were deleted");
        }

        /// <summary>
        /// Only top-level items are searched, by reference on the catalog item. When none matches,
        /// an error is logged and nothing else happens. Otherwise the component list and the
        /// callback are passed to the view model, and the feature use is recorded only on that
        /// path.
        /// </summary>
        public static void AddManagedAlternates(IActiveBomCatalogItem itemToAddAlternates, IEnumerable<ManagedComponentIdentifier> components, Action<ManagedComponentIdentifier, IActiveBomCatalogItem> onAddAlternateItem, ILogger logger)
        {
            var activeBomDocument = GetCurrentBomDocument();
            if (activeBomDocument == null)
            {
                return;
            }

            var bomViewModel = activeBomDocument.View.MainDocumentView.Model.BomViewModel;
            var bomItemToAddAlternates = bomViewModel.Bom.Items.Where(bomItem => ReferenceEquals(bomItem.CatalogItem, itemToAddAlternates)).FirstOrDefault();
            if (bomItemToAddAlternates == null)
            {
                logger.Error("BomItem to add Alternates not found");
                return;
            }

            bomViewModel.AddAlternativeItem(bomItemToAddAlternates, components.ToList(), onAddAlternateItem);
            BomAnalyticsMonitor.TrackFeature("BOMP.CoDesign.Apply.AddAlternate");
        }

        /// <summary>
        /// For each parameter list, marks it as an alternate, creates the alternate through the
        /// catalog's factory, attaches it to the main item and reports it to the callback. The
        /// caller's parameter lists are modified by the ItemType assignment. Afterwards the new
        /// alternate rows are selected.
        /// </summary>
        public static void AddUnmanagedAlternates(IActiveBomCatalogItem itemToAddAlternates, IEnumerable<IParameterList> parameterLists, Action<IParameterList, IActiveBomCatalogItem> onAddAlternateItem)
        {
            var activeBomDocument = GetCurrentBomDocument();
            if (activeBomDocument == null)
            {
                return;
            }

            var bomViewModel = activeBomDocument.View.MainDocumentView.Model.BomViewModel;
            var addedAlternates = new HashSet<IActiveBomCatalogItem>();
            foreach (IParameterList alternateParameters in parameterLists)
            {
                alternateParameters.Set("ItemType", BomItemType.Alternate);

                var alternateItem = itemToAddAlternates.Catalog.Factory.CreateAlternateItem(itemToAddAlternates, alternateParameters);
                itemToAddAlternates.AlternateItems.Add(alternateItem);
                onAddAlternateItem(alternateParameters, alternateItem);
                addedAlternates.Add(alternateItem);
            }

            // Must come before the row lookup, since the rows for the new alternates are found in
            // the view model's items only after this catalog change.
            bomViewModel.Bom.OnCatalogChanged();
            var addedItems = bomViewModel.Items.ActualFlatten().Select(vm => vm.BomItem).Where(bomItem => addedAlternates.Contains(bomItem.CatalogItem));
            bomViewModel.SetSelection(addedItems.ToArray());
        }

        /// <summary>
        /// Runs after the workspace command has changed revisions. The cache is dropped first so
        /// repository components are re-read. For each vault item, its first component's item GUID
        /// and designator find the matching repository component, limited to the component's
        /// variant when one is set. That component's revision GUID then rebuilds the unique ID and
        /// overwrites the supply info revision. Items that fail any of these checks are left
        /// unchanged.
        /// </summary>
        private static void UpdateRegularItemsAfterGetLatestRevision(IList<BomItem> bomItems, IBomRepository repository)
        {
            repository.InvalidateCache();

            foreach (var bomItem in bomItems)
            {
                if (bomItem.IsFromVault)
                {
                    // Only the first flattened component is used to identify the whole item.
                    var component = bomItem.ComponentsFlatten.First();
                    if (component.CatalogItem.SupplyInfo.IsVaultSupplyInfo())
                    {
                        var itemGuid = component.CatalogItem.SupplyInfo.AsVaultSupplyInfo().ItemGuid;
                        var componentDesignator = component.Parameters.FirstOrDefault(p => p.Name == "Designator")?.Value?.ToString();
                        if (componentDesignator is not null)
                        {
                            var variantName = component.Parameters["Variant"]?.Value?.ToString();
                            // An empty or missing Variant value searches the unfiltered component
                            // list.
                            var components = (string.IsNullOrEmpty(variantName) ? repository.Components : repository.Components.Variant(variantName)).ToList();
                            if (FindComponent(components, itemGuid, componentDesignator) is { } repositoryComponent)
                            {
                                var revisionGuid = repositoryComponent.RevisionGuid;
                                var uniqueId = bomItem.CatalogItem.Catalog.UniqueIdForVaultComponent(itemGuid, revisionGuid);
                                bomItem.CatalogItem.UniqueId = uniqueId;

                                bomItem.CatalogItem.SupplyInfo.AsVaultSupplyInfo().RevisionGuid = revisionGuid;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first <see cref="IBomRepositoryComponent"/> in <paramref name="repositoryComponents"/>
        /// that has both <paramref name="itemGuid"/> and <paramref name="componentDesignator"/>.
        /// </summary>
        private static IBomRepositoryComponent FindComponent(IEnumerable<IBomRepositoryComponent> repositoryComponents, string itemGuid, string componentDesignator)
        {
            // String == is ordinal and case-sensitive, so GUIDs or designators that differ only in
            // letter case do not match; null is returned when nothing matches.
            return repositoryComponents.FirstOrDefault(c => c.ItemGuid == itemGuid && c.PhysicalDesignator == componentDesignator);
        }

        /// <summary>
        /// The project comes from the first item's BOM and the document from its repository; if
        /// either is missing, nothing is sent. True means only that the command was sent to the
        /// workspace manager module, not that it succeeded.
        /// </summary>
        private static bool RunEdpItemManagerCommand(IServerDocumentView bomView, ItemManagerAction action, IList<BomItem> bomItems)
        {
            var project = GetProject(bomItems);
            if (project == null)
            {
                return false;
            }
            
            var document = GetDocument(project, bomItems.First().Bom.Manager.Repository);
            if (document == null)
            {
                return false;
            }
            
            var parameters = ToParameters(project, document, action, bomItems);

            // The string is passed by ref, but its value after the call is not read.
            Utils.MessageRouterSendCommandToModule("WorkspaceManager:RunItemManager", ref parameters, bomView);
            return true;
        }

        private static bool RunEdpItemManagerCommand(IServerDocumentView bomView, ItemManagerAction action,
            IBomRepository repository, IProject project, IEnumerable<string> uniqueIdNames, string vaultGuid, string itemGuid, string revisionGuid)
        {
            if (project == null)
            {
                return false;
            }

            var document = GetDocument(project, repository);
            if (document == null)
            {
                return false;
            }

            // An empty name list stops before sending. The sequence is enumerated here and again
            // when the parameters are built.
            if (!uniqueIdNames.Any())
            {
                return false;
            }

            var parameters = ToParameters(project, document, action, uniqueIdNames, vaultGuid, itemGuid, revisionGuid);

            Utils.MessageRouterSendCommandToModule("WorkspaceManager:RunItemManager", ref parameters, bomView);
            return true;
        }

        /// <summary>
        /// Checks that every item is custom. UpdateToLatestRevision is then handled locally.
        /// ChooseManually does nothing for an empty list and throws NotSupportedException
        /// otherwise; any other action throws ArgumentOutOfRangeException. Run only passes
        /// non-empty lists, so ChooseManually there throws, after its finally block has refreshed.
        /// </summary>
        private static void PerformBomCustomItemsAction(ItemManagerAction action, List<BomItem> bomItems)
        {
            if (bomItems.Any(item => item.IsCustom == false))
            {
                throw new ArgumentException("Operation can be performed on custom Bom items only.");
            }

            switch (action)
            {
                case ItemManagerAction.UpdateToLatestRevision:
                    UpdateToLatestRevision(bomItems);
                    break;
                case ItemManagerAction.ChooseManually:
                    if (bomItems.Count == 0)
                    {
                        return;
                    }
                    throw new NotSupportedException($"{action} for BOM custom items is not supported.");
                default:
                    throw new ArgumentOutOfRangeException(nameof(action), action, null);
            }
        }

        /// <summary>
        /// Skips non-vault items. For each vault item it keeps the vault and item GUIDs, asks the
        /// vault helper for the latest revision of that item, and writes back the GUIDs with the
        /// new revision GUID. A new helper is created for each item.
        /// </summary>
        private static void UpdateToLatestRevision(IEnumerable<BomItem> items)
        {
            foreach (var item in items)
            {
                if (!item.IsFromVault)
                {
                    continue;
                }

                item.CatalogItem.GetVaultGuids(out var vaultGuid, out var itemGuid, out _);

                var vaultHelper = new VaultHelperService();
                var latestItemRevision = vaultHelper.GetLatestItemRevisionByItemGuid(vaultGuid, itemGuid);
                item.CatalogItem.SetVaultGuids(vaultGuid, itemGuid, latestItemRevision.GetGUID());
            }
        }

        /// <summary>
        /// Yields true without asking when no item has components from a read-only device sheet;
        /// otherwise yields the user's answer to a No/Yes prompt.
        /// </summary>
        private static bool ConfirmDeviceSheetComponents(IList<BomItem> bomItems)
        {
            if (!bomItems.Any(bomItem => bomItem.HasComponentsFromReadOnlyDeviceSheet()))
            {
                return true;
            }

            return Utils.ConfirmNoYes("There are one or more components referenced from read only device sheet that can not be changed, do you want to continue?");
        }

        /// <summary>
        /// Builds key=value pairs joined by pipes, for example
        /// Project=P|Document=D|Mode=Silent|Action=A|UniqueIdNames=u1,u2. If any item lacks
        /// SubPartsUniqueNames, InvalidOperationException is thrown before a command is sent.
        /// </summary>
        private static string ToParameters(IProject project, IDocument document, ItemManagerAction action, IList<BomItem> bomItems)
        {
            var parameters = new List<string>();
            parameters.Add($"{"Project"}={project.DM_ProjectFullPath()}");
            parameters.Add($"{"Document"}={document.DM_FullPath()}");
            parameters.Add($"{"Mode"}=Silent");
            parameters.Add($"{"Action"}={action.AsString()}");
            var uniqueIdNameList = new List<string>();
            foreach (var bomItem in bomItems)
            {
                if (!bomItem.Component.Parameters.TryGet<string>("SubPartsUniqueNames", out string uniqueIdName))
                {
                    throw new InvalidOperationException($"{bomItem} has no {"SubPartsUniqueNames"} parameter and can't be updated to latest revision using Workspace ItemManager.");
                }

                uniqueIdNameList.Add(uniqueIdName);
            }

            parameters.Add($"{"UniqueIdNames"}={string.Join(",", uniqueIdNameList)}");
            return string.Join("|", parameters);
        }

        /// <summary>
        /// Same format as the item-based overload, with the names comma-joined and the vault, item
        /// and revision GUIDs appended in that order.
        /// </summary>
        private static string ToParameters(IProject project, IDocument document, ItemManagerAction action, IEnumerable<string> uniqueIdNames, string vaultGuid, string itemGuid, string revisionGuid)
        {
            var parameters = new List<string>
            {
                $"{"Project"}={project.DM_ProjectFullPath()}",
                $"{"Document"}={document.DM_FullPath()}",
                $"{"Mode"}=Silent",
                $"{"Action"}={action.AsString()}",
                $"{"UniqueIdNames"}={string.Join(",", uniqueIdNames)}",
                $"{"VaultGuid"}={vaultGuid}",
                $"{"ItemGuid"}={itemGuid}",
                $"{"RevisionGuid"}={revisionGuid}",
            };
            return string.Join("|", parameters);
        }

        /// <summary>
        /// Relies on a non-empty list; Run returns early on an empty one.
        /// </summary>
        private static IProject GetProject(IList<BomItem> bomItems)
        {
            return bomItems.First().Bom.Project;
        }

        /// <summary>
        /// When the repository's document path equals the project path, the BOM belongs to the
        /// project. A multi-board assembly then resolves to the project's first logical document of
        /// that kind. Any other kind resolves to the flattened document, and the project is
        /// compiled first when that document is missing or needs compiling. Other paths are looked
        /// up in the workspace. Every result passes through Validate, which passes null through.
        /// </summary>
        private static IDocument GetDocument(IProject project, IBomRepository repository)
        {
            var documentFullPath = repository.DocumentFullPath;
            var documentKind = repository.DocumentKind;
            // Equals here is ordinal and case-sensitive, so paths that differ only in letter case
            // take the workspace lookup branch.
            if (documentFullPath.Equals(project.DM_ProjectFullPath()))
            {
                if (documentKind == "MultiBoardAssembly")
                {
                    return project.LogicalDocuments("MultiBoardAssembly").FirstOrDefault().Validate();
                }

                var doc = project.DM_DocumentFlattened();
                if (doc == null || project.DM_NeedsCompile())
                {
                    project.DM_Compile();
                    doc = project.DM_DocumentFlattened();
                }

                return doc.Validate();
            }
            return EDP.GlobalVars.EDPWorkspace.DM_GetDocumentFromPath(documentFullPath).Validate();
        }

        private static IDocument Validate(this IDocument document)
        {
            if (document == null)
            {
                return null;
            }

            // Loads only when the document is not already loaded; if loading fails, an exception
            // naming the document's path is thrown.
            if (!document.DM_DocumentIsLoaded() && !document.DM_LoadDocument())
            {
                throw new Exception($"Cannot load document \"{document.DM_FullPath()}\".");
            }

            if (document.DM_NeedsCompile())
            {
                document.DM_Compile();
            }

            return document;
        }

        /// <summary>
        /// Only PCB and multi-board assembly documents can report that they need compiling; every
        /// other kind yields false, so Validate never compiles them.
        /// </summary>
        private static bool DM_NeedsCompile(this IDocument document)
        {
            var documentKind = document.DM_DocumentKind();
            if (documentKind != "PCB" && documentKind != "MultiBoardAssembly")
            {
                return false;
            }

            return document.DM_NeedsScrapCompile();
        }
    }
}
