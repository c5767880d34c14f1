/*
 * Turns raw design differences into reviewable rows and decides which changes may be accepted.
 * Bending-line diffs are delegated to ChangeDetectionHelper, with factories that report added or
 * removed bends as BoardOutline changes. CheckAcceptable marks a single change as forbidden and
 * sets its warning. It weighs the host application, the component recognition settings,
 * flex-region placement and the design-change policy. MakeViewModel routes each change into a
 * per-change row or a combined row (holes and cuts, component properties, locked state,
 * appearance, top and bottom decals) and returns them in that order. PairChildren matches child
 * objects of the old and new designs by a key built from their kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Designer.Mechatronic.Utils;

namespace Melnotro.Designer.Mechatronic
{
    /// <summary>
    /// Service that detects changes in design data and converts them to DesignChangeItems
    /// This is the main service that will be used by the MCAD services
    /// </summary>
    internal partial class DesignChangeDetectionService : IDesignChangeDetectionService
    {
        /// <summary>
        /// Detects bending line collections changes
        /// </summary>
        /// <param name="newBendingLines">New collection of bending lines </param>
        /// <param name="oldBendingLines">Old collection of bending lines </param>
        /// <returns>detected changes</returns>
        private IEnumerable<DesignChangeItem> DetectBendingLineCollectionChanges(
            IReadOnlyList<BendingLine> newBendingLines,
            IReadOnlyList<BendingLine> oldBendingLines)
        {
            // Bends are compared with AreBendingLinesEqual. An added bend carries only NewObject
            // and a removed bend only OldObject. Both are typed BoardOutline, so MakeViewModel
            // later puts them in its material bucket rather than giving them their own row.
            return ChangeDetectionHelper.DetectCollectionChanges(newBendingLines, oldBendingLines,
                (BendingLine newItem, BendingLine oldItem) => { return ChangeDetectionHelper.AreBendingLinesEqual(newItem, oldItem); },
                ChangeDetectionHelper.DetectBendingLineChanges,
                (BendingLine newItem) => new DesignChangeItem
                {
                    ObjectType = DataChangeObjectType.BoardOutline,
                    NewObject = newItem,
                    ChangeType = DataChangeType.Added,
                    BoardOutlineChangeDetails = "Bend added"
                },
                (BendingLine oldItem) => new DesignChangeItem
                {
                    ObjectType = DataChangeObjectType.BoardOutline,
                    OldObject = oldItem,
                    ChangeType = DataChangeType.Removed,
                    BoardOutlineChangeDetails = "Bend removed"
                });
        }

        /// <summary>
        /// Sets wheter change is acceptable 
        /// </summary>
        private void CheckAcceptable(DesignChangeItem change, IDesignData newDesign, IDesignData oldDesign, ServerSettingsLazyCache serverSettingsCache)
        {
            // Starts as the change's own type but may be reclassified for free 3D bodies. Only
            // this local copy is passed to the policy lookup at the end; change.ObjectType itself
            // is never altered.
            var designChangesType = change.ObjectType;
            // Local veto flag, combined with the policy result at the end. Code below only ever
            // sets it to true.
            bool changestAcceptForbidden = false;
            // Left empty unless a specific reason is found; empty means the policy's own
            // description becomes the warning.
            string warningMessage = string.Empty;
            if (change.ObjectType == DataChangeObjectType.Component)
            {
                if (change.BoardObject is BoardComponent boardComponent)
                {
                    // Free 3D bodies are only reclassified here and never vetoed directly.
                    if (boardComponent.IsFree3DBody)
                    {
                        // for E-CAD handle recognized and unrecognized as free3d body
                        if (serverSettingsCache.EnableComponentsRecognition && serverSettingsCache.ComponentRecognitionType == ComponentRecognitionType.ByDesignators)
                        {
                            // ECAD always uses 3dbodies intentionally (when recognition by ccid is switched off)
                            designChangesType = DataChangeObjectType.Component;
                        }
                        else
                        {
                            // FreeBody is used when recognition is off or its type is anything
                            // other than ByDesignators.
                            designChangesType = DataChangeObjectType.FreeBody;
                        }
                    }
                    else
                    {
                        // On a PCB host the veto depends on whether the component type has a CCID.
                        if (hostingEnvironmentService.HostApp == HostingApplicationType.PCB)
                        {
                            if (!boardComponent.ComponentType.HasCCID)
                            {
                                // Without a CCID, additions and removals are forbidden, but plain
                                // changes still pass to the policy check. No specific warning is
                                // set, so the policy description is shown.
                                if (change.ChangeType == DataChangeType.Added || change.ChangeType == DataChangeType.Removed)
                                {
                                    changestAcceptForbidden = true;
                                }
                            }
                            else if (change.NewObject is BoardComponent newOne && boardComponent.ModelInComponentTransform == null && newOne.IsMcadUsesOwn3dBody && change.ChangeType != DataChangeType.Removed && change.ChangeType != DataChangeType.Added)
                            {
                                // Reached for a CCID component that is neither added nor removed.
                                // The old board object has no ModelInComponentTransform and the
                                // new object uses its own MCAD body.
                                changestAcceptForbidden = true;
                                warningMessage = string.Format(Properties.LocalizedStrings.Unable_define_proper_orientation_of_component__0_, boardComponent.Designator);
                            }
                        }
                        else if (change.ChangeType == DataChangeType.Added && !string.IsNullOrEmpty(boardComponent.BoardRegionName))
                        {
                            // Non-PCB host, newly added component placed in a named board region.
                            // The flags are passed by ref so the helper can set both veto and
                            // message.
                            CheckComponentOnFlexOverride(newDesign, ref changestAcceptForbidden, ref warningMessage, boardComponent, "Placing a component on flex region is not supported.");
                        }
                    }
                }

                // Independent of the checks above; this one inspects the new object and can run
                // even when the board-object branch did not.
                if (change.NewObject is BoardComponent bc)
                {
                    if (change.ChangeType == DataChangeType.Changed || change.ChangeType == DataChangeType.FileAdded)
                    {
                        if (!string.IsNullOrEmpty(bc.BoardRegionName))
                        {
                            // The flex check runs if the model is on the server, if the designator
                            // is empty, or if the new design does not have exactly one hole linked
                            // to the designator. Example: a non-empty designator, no server model
                            // and exactly one linked hole skips it; zero or two linked holes
                            // trigger it.
                            if (bc.ComponentType.BodyShape?.ModelData?.ModelIdOnServer != null 
                                || string.IsNullOrEmpty(bc.Designator) 
                                || newDesign.Holes.Count(h => h.AssociatedComponentDesignator == bc.Designator) != 1)
                                CheckComponentOnFlexOverride(newDesign, ref changestAcceptForbidden, ref warningMessage, bc, "Placing a component on flex region is not supported.");
                        }
                    }
                }
            }
            if (change.ObjectType == DataChangeObjectType.Hole && hostingEnvironmentService.HostApp != HostingApplicationType.PCB && change.ChangeType == DataChangeType.Added)
            {
                // Searches all component types for the first component whose designator equals the
                // hole's associated designator; components with a null designator are skipped.
                var associatedBoardComponent = newDesign.ComponentTypes
                    .SelectMany(ct => ct.Components)
                    .FirstOrDefault(c => c.Designator != null && c.Designator.Equals(change.AssociatedComponentDesignator));
                // Only components whose model is on the server are checked; an unmatched
                // designator leaves the hole acceptable here.
                if (associatedBoardComponent != null && associatedBoardComponent.ComponentType.BodyShape?.ModelData?.ModelIdOnServer != null)
                {
                    CheckComponentOnFlexOverride(newDesign, ref changestAcceptForbidden, ref warningMessage, associatedBoardComponent, "Adding holes for components placed on flex region is not supported.");
                }
            }

            // Either the policy or a local veto forbids the change. The policy is queried with the
            // possibly reclassified type, so a free 3D body is judged under FreeBody or Component
            // rules.
            if (!designChangesPolicy.IsChangeEnableGet(change.ChangeType, designChangesType) || changestAcceptForbidden)
            {
                change.AcceptForbidden = true;
                if (string.IsNullOrEmpty(warningMessage))
                {
                    // Also used when a local veto was raised without its own message, as in the
                    // PCB no-CCID add/remove case.
                    change.WarningMessage = designChangesPolicy.ChangeEnableDescriptionGet(change.ChangeType, designChangesType);
                }
                else
                {
                    change.WarningMessage = warningMessage;
                }
            }
        }


        /// <summary>
        /// Makes view model for changes
        /// </summary>
        private List<DesignChangeItemsViewModel> MakeViewModel(DesignChangeItem[] designChangeItems, ServerSettingsLazyCache serverSettingsCache, bool advancedHistorySupported)
        {
            // Rows are appended in a fixed order: per-change rows in input order, then hole/cut
            // groups, component properties, locked states, appearance, top decals, bottom decals.
            var viewModel = new List<DesignChangeItemsViewModel>();
            // Holds the first component row seen for each designator, so that linked hole and cut
            // changes can later be attached to it.
            var aggregatedComponentChanges = new Dictionary<string, DesignChangeItemsViewModel>();
            // Hole and cut changes that name a component, grouped by that designator.
            var singleChangeItems = new Dictionary<string, List<DesignChangeItem>>();
            var componentPropertiesChanges = new List<DesignChangeItem>();
            var lockedStateChanges = new List<DesignChangeItem>();
            var appearanceChanges = new List<DesignChangeItem>();
            var decalChanges = new List<DesignChangeItem>();
            // Reassigned on every Moved change, so it ends up as the row of the last one.
            DesignChangeItemsViewModel componentXSchemeChanges = null;
            List<DesignChangeItem> materialChanges = new List<DesignChangeItem>();

            // Computed once for all rows: enabled unless switched off locally, and then only if
            // either feature name is allowed by the server.
            bool advancedHandlingEnabled = !LocalSettingsUtils.DisableAdvancedHistory
                && (serverConnectionService.IsFeatureAllowed("Melnotro_AFS_MCAD_AdvancedHistory")
                    || serverConnectionService.IsFeatureAllowed("Melnotro_AFS_MCAD_AdvancedHistory.ALPHA"));
            foreach (var change in designChangeItems)
            {
                // Built for every change before routing; changes diverted into a bucket discard
                // this row. Recognition counts as on only when the server enables it and the
                // policy does not ignore CCIDs.
                var itemViewModel = new DesignChangeItemsViewModel(change,
                            serverSettingsCache.EnableComponentsRecognition && !designChangesPolicy.DoNotUseCCID,
                            hostingEnvironmentService.HostApp, designChangesPolicy.HandleUnrecognizedModelAsFree3dBody, advancedHistorySupported, advancedHandlingEnabled);

                // The warning only flags the row; it does not make the change forbidden.
                if (hostingEnvironmentService.HostApp == HostingApplicationType.Mcad
                    && change.ChangeType == DataChangeType.Removed
                    && change.BoardObject is BoardComponent bc && bc.IsMcadUsesOwn3dBody)
                {
                    itemViewModel.HasWarnings = true;
                    itemViewModel.WarningMessage = Properties.LocalizedStrings.Part_Mcad_placed_deleted_in_Ecad;
                }
                // Decal changes are held back and split into top and bottom rows after the loop.
                if (change.ObjectType == DataChangeObjectType.DecalLayer)
                {
                    decalChanges.Add(change);
                    continue;
                }
                else if (change.ObjectType == DataChangeObjectType.Component)
                {
                    // Appearance and locked-state changes of components get dedicated rows later,
                    // so they skip the per-designator map.
                    if (change.ChangeType == DataChangeType.AppearanceChanged)
                    {
                        appearanceChanges.Add(change);
                        continue;
                    }
                    else if (change.ChangeType == DataChangeType.LockedStateChange)
                    {
                        lockedStateChanges.Add(change);
                        continue;
                    }
                    else if (!aggregatedComponentChanges.ContainsKey(change.ObjectDesignator))
                    {
                        // Only the first component change for a designator is registered; later
                        // ones still get their own rows below.
                        aggregatedComponentChanges.Add(change.ObjectDesignator, itemViewModel);
                    }
                }
                else if (change.ObjectType == DataChangeObjectType.Hole || change.ObjectType == DataChangeObjectType.BoardCut)
                {
                    // Holes and cuts without an associated designator fall through and get an
                    // ordinary row.
                    if (!string.IsNullOrEmpty(change.AssociatedComponentDesignator))
                    {
                        if (!singleChangeItems.TryGetValue(change.AssociatedComponentDesignator, out var associatedChanges))
                        {
                            associatedChanges = new List<DesignChangeItem>();
                            singleChangeItems.Add(change.AssociatedComponentDesignator, associatedChanges);
                        }

                        associatedChanges.Add(change);
                        continue;
                    }
                }

                // Property changes need a component type to be pooled into the single combined
                // row.
                if (change.ChangeType == DataChangeType.ComponentPropertiesChanged && change.BoardComponentType != null)
                {
                    componentPropertiesChanges.Add(change);
                }
                else
                {
                    if (change.ChangeType == DataChangeType.ComponentChanged && change.BoardComponentType != null)
                    {
                        // The row is relabelled with the associated component's designator and
                        // shown as a component or free body rather than its raw object type.
                        itemViewModel.ObjectName = change.AssociatedComponentDesignator;
                        itemViewModel.ObjectType = (change.ObjectType == DataChangeObjectType.FreeBodyType) ? nameof(DataChangeObjectType.FreeBody) : nameof(DataChangeObjectType.Component);
                    }

                    // Recorded before the material check, so the Moved row is what material
                    // changes attach to.
                    if (change.ChangeType == DataChangeType.Moved)
                    {
                        componentXSchemeChanges = itemViewModel;
                    }

                    // These types never get their own row.
                    if (change.ObjectType == DataChangeObjectType.McadProperties || change.ObjectType == DataChangeObjectType.MaterialAndColor || change.ObjectType == DataChangeObjectType.BoardOutline)
                    {
                        materialChanges.Add(change);
                    }
                    else
                    {
                        // Unchanged items are shown pre-accepted and cannot be toggled.
                        if (change.ChangeType == DataChangeType.NoChanged)
                        {
                            itemViewModel.Accepted = true;
                            itemViewModel.IsReadonly = true;
                        }

                        itemViewModel.Changes.Add(change);
                        viewModel.Add(itemViewModel);
                    }
                }
            }

            // If no Moved change exists, the collected material, MCAD property and outline changes
            // end up in no row.
            if (componentXSchemeChanges != null && materialChanges.Count > 0)
            {
                // add material changes to move row. This teniquw help differ material changes from others at ProjectChangesWidgetPresenter::Presentation_SelectChanges method
                componentXSchemeChanges.Changes.AddRange(materialChanges);
            }

            foreach (KeyValuePair<string, List<DesignChangeItem>> pair in singleChangeItems)
            {
                var changeDesignator = pair.Key;
                var changes = pair.Value;
                // A component row for the designator is reused when one exists. Otherwise a
                // synthetic "Sync Component Holes" row is added, and that row is forbidden in the
                // MCAD domain.
                if (!aggregatedComponentChanges.TryGetValue(changeDesignator, out var viewModelItem))
                {
                    viewModelItem = new DesignChangeItemsViewModel
                    {
                        ObjectName = changeDesignator,
                        ObjectType = DataChangeObjectType.Hole.ToString(),
                        ChangeType = "Sync Component Holes"
                    };
                    if (hostingEnvironmentService.Domain == RepositoryDomain.Mcad)
                    {
                        viewModelItem.SetAcceptForbidden();
                        viewModelItem.WarningMessage = "Cannot move holes linked to component";
                    }

                    viewModel.Add(viewModelItem);
                }

                // The grouped changes are attached only in the EDA domain. In other domains the
                // row, whether reused or synthetic, receives none of them.
                if (hostingEnvironmentService.Domain == RepositoryDomain.Eda)
                {
                    viewModelItem.Changes.AddRange(changes);
                }
            }

            // All property changes share one row, which is forbidden in the MCAD domain.
            if (componentPropertiesChanges.Count > 0)
            {
                var newVm = new DesignChangeItemsViewModel
                {
                    ObjectName = "<Multiple Components>",
                    ObjectType = DataChangeObjectType.Component.ToString(),
                    ChangeType = "Sync Component Properties"
                };
                if (hostingEnvironmentService.Domain == RepositoryDomain.Mcad)
                {
                    newVm.SetAcceptForbidden();
                    newVm.WarningMessage = "Cannot apply component properties changes originated from MCAD side.";
                }

                newVm.Changes.AddRange(componentPropertiesChanges);
                viewModel.Add(newVm);
            }

            // A fresh row is built per locked-state change because the loop's row for it was
            // discarded by continue.
            foreach (var item in lockedStateChanges)
            {
                var newVm = new DesignChangeItemsViewModel(item,
                            serverSettingsCache.EnableComponentsRecognition && !designChangesPolicy.DoNotUseCCID,
                            hostingEnvironmentService.HostApp, designChangesPolicy.HandleUnrecognizedModelAsFree3dBody, advancedHistorySupported, advancedHandlingEnabled);
                newVm.ObjectType = DataChangeObjectType.Component.ToString();
                newVm.ChangeType = "Sync Locked State";
                newVm.Changes.Add(item);

                viewModel.Add(newVm);
            }

            // One read-only, pre-accepted row; its name includes the count, so three appearance
            // changes give a name formatted with 3.
            if (appearanceChanges.Any())
            {
                var newVm = new DesignChangeItemsViewModel
                {
                    ObjectName = string.Format(Properties.LocalizedStrings.Multiple_0_components, appearanceChanges.Count),
                    ObjectType = DataChangeObjectType.Component.ToString(),
                    ChangeType = Properties.LocalizedStrings.ChangeAppearanceChanged
                };
                newVm.Changes.AddRange(appearanceChanges);
                newVm.IsReadonly = true;
                newVm.Accepted = true;
                viewModel.Add(newVm);
            }

            // Only decals whose new object is a top copper layer qualify; a change whose NewObject
            // is not a copper layer, for example one carrying only OldObject, is in neither decal
            // row.
            List<DesignChangeItem> topDecalChanges = decalChanges.Where(item =>
            {
                var layer = item.NewObject as BoardCopperLayer;
                return layer != null && layer.IsTopLayer();
            }).ToList();

            if (topDecalChanges.Any())
            {
                var newVm = new DesignChangeItemsViewModel()
                {
                    ObjectName = Properties.LocalizedStrings.TopDecalName,
                    ObjectType = DesignChangeItemsViewModel.ObjectTypeToString(DataChangeObjectType.DecalLayer),
                    ChangeType = Properties.LocalizedStrings.ChangeChanged
                };

                newVm.Changes.AddRange(topDecalChanges);
                viewModel.Add(newVm);
            }

            // Same filter as the top group, selecting bottom copper layers.
            List<DesignChangeItem> bottomDecalChanges = decalChanges.Where(item =>
            {
                var layer = item.NewObject as BoardCopperLayer;
                return layer != null && layer.IsBottomLayer();
            }).ToList();

            if (bottomDecalChanges.Any())
            {
                var newVm = new DesignChangeItemsViewModel()
                {
                    ObjectName = Properties.LocalizedStrings.BottomDecalName,
                    ObjectType = DesignChangeItemsViewModel.ObjectTypeToString(DataChangeObjectType.DecalLayer),
                    ChangeType = Properties.LocalizedStrings.ChangeChanged
                };


                newVm.Changes.AddRange(bottomDecalChanges);
                viewModel.Add(newVm);
            }

            return viewModel;
        }

        /// <summary>
        /// Used to check if change is need to be hided from view model
        /// </summary>
        private bool HideRemoveComponentChange(DesignChangeItem change)
        {
            // PCB shouldn't allow component removing if comp is present on ECAD
            // But Flex-to-MCAD can delete components from design document so we should allow it.
            if (hostingEnvironmentService.HostApp != HostingApplicationType.PCB)
            {
                // Only PCB hosts hide removals; every other host shows them.
                return false;
            }

            if (change.ObjectType != DataChangeObjectType.Component || change.ChangeType != DataChangeType.Removed)
            {
                // Only component removals are candidates for hiding.
                return false;
            }

            // Hidden when the removed object is a real component (not a free 3D body) whose type
            // has no CCID. These are the same removals CheckAcceptable forbids on PCB.
            return change.BoardObject is BoardComponent bc && !bc.IsFree3DBody && !bc.ComponentType.HasCCID;
        }

        /// <summary>
        /// Fills pairs with old-to-new matches, as the key and value exclusion below shows.
        /// Children that cannot be matched go to newNoPair or oldNoPair.
        /// </summary>
        private void PairChildren(
            IMbaDesignData newDesign,
            IMbaDesignData oldDesign,
            List<ProjectData> childPcbProjects,
            out Dictionary<IMbaObject, IMbaObject> pairs,
            out List<IMbaObject> newNoPair,
            out List<IMbaObject> oldNoPair)
        {
            // PCB parts are keyed by managed project GUID and body parts by model display name;
            // everything else uses its name. Two body parts built from the same model share a key,
            // and FindPairsForGroups resolves the pairing inside that group.
            string GetMbaObjectKey(IMbaObject mbaObject)
            {
                if (mbaObject.ObjectKind == MbaObjectKind.PcbPart)
                {
                    if (mbaObject is IMbaPartPcb mbaPartPcb)
                    {
                        return $"{mbaPartPcb.ObjectKind}_{mbaPartPcb.ManagedProjectGuid}";
                    }
                }


                if (mbaObject.ObjectKind == MbaObjectKind.BodyPart)
                {
                    if (mbaObject is IMbaPartBody mbaPartBody)
                    {
                        return $"{mbaPartBody.ObjectKind}_{mbaPartBody.ModelData.ModelDisplayName}";
                    }
                }

                return $"{mbaObject.ObjectKind}_{mbaObject.Name}";
            }

            pairs = new Dictionary<IMbaObject, IMbaObject>();
            newNoPair = new List<IMbaObject>();
            oldNoPair = new List<IMbaObject>();

            // PCB parts are kept only if IsChildPcbProjectOnServer accepts them; other kinds are
            // always kept.
            var oldGroups = oldDesign.Children
                .Where(mbaObject => mbaObject.ObjectKind != MbaObjectKind.PcbPart || IsChildPcbProjectOnServer(mbaObject, childPcbProjects))
                .GroupBy(GetMbaObjectKey);

            // Materialized because it is searched once per old group and enumerated again at the
            // end.
            var newGroups = newDesign.Children
                .Where(mbaObject => mbaObject.ObjectKind != MbaObjectKind.PcbPart || IsChildPcbProjectOnServer(mbaObject, childPcbProjects))
                .GroupBy(GetMbaObjectKey).ToList();

            var processedNewGroupKeys = new List<string>();
            foreach (var oldGroup in oldGroups)
            {
                // Keys are matched case-insensitively here, though GroupBy itself groups them
                // case-sensitively.
                var newGroup = newGroups.FirstOrDefault(g => g.Key.Equals(oldGroup.Key, StringComparison.OrdinalIgnoreCase));
                if (newGroup == null)
                {
                    // An old group with no counterpart is unpaired as a whole.
                    oldNoPair.AddRange(oldGroup);
                    continue;
                }

                // Recorded so the final loop can find new groups no old group claimed.
                processedNewGroupKeys.Add(newGroup.Key);

                var pairsForGroups = FindPairsForGroups(newGroup, oldGroup);
                pairs.AddRange(pairsForGroups);

                // Members of matched groups that FindPairsForGroups left unpaired go to the
                // unpaired lists.
                newNoPair.AddRange(newGroup.Except(pairsForGroups.Values));
                oldNoPair.AddRange(oldGroup.Except(pairsForGroups.Keys));
            }

            // New groups that no old group matched are wholly unpaired.
            foreach (var newGroup in newGroups.Where(g => !processedNewGroupKeys.Contains(g.Key)))
            {
                newNoPair.AddRange(newGroup);
            }
        }
    }
}
