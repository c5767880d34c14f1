/*
 * Compares the components of a remote and a local design and lazily yields DesignChangeItem
 * records for placement, designator, lock-state, footprint, appearance, removal and addition
 * differences. The component sets are first chosen by host application and variant mode. Unless
 * component recognition is off or policy disables it, components that share a company component id
 * are paired nearest-first, and each pair is compared. Unpaired locals and remotes are either
 * reported directly or passed, as component types, to DetectComponentsChangesNoCCID along with the
 * types that never entered a CCID group. Matching consumes components by writing null into the
 * grouped lists, so every later pass over those lists has to skip nulls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Designer.Mechatronic.Properties;
using NLog;


namespace Melnotro.Designer.Mechatronic
{
    internal partial class DesignChangeDetectionService : IDesignChangeDetectionService { 
        /// <summary>
        /// Iterator: nothing runs until the result is enumerated, and each change is yielded as
        /// soon as it is found. Changes from the no-CCID path and from the final fallback are
        /// filtered through HideRemoveComponentChange, while changes from CCID pairing are yielded
        /// without that filter.
        /// </summary>
        public IEnumerable<DesignChangeItem> DetectComponentsChanges(
            IDesignData remoteDesign,
            IDesignData localDesign,
            IEnumerable<BoardComponentType> remoteComponents,
            IEnumerable<BoardComponentType> localComponents,
            ServerSettingsLazyCache serverSettingsCache,
            bool variants,
            ChangeDetectionContext context)
        {
            var logger = errorHandlingService.Logger;
            if (!variants)
            {
                logger.Trace("Begin changes detection for components");
                // Filled only through the out argument of a variant lookup; it feeds the warning
                // about alternate parts below.
                var replacementComponentsUnprocessed = new List<String>();
                // In the Melnotro host, the remote variant is chosen either by the local variant
                // id or by the context's unique variant id, and the context takes precedence. The
                // Easm host filters the local side instead, using the remote variant id.
                if (hostingEnvironmentService.HostApp == HostingApplicationType.Melnotro
                    && (!String.IsNullOrEmpty(localDesign.DesignVariantName) || (context?.UpdateCurrentVariant ?? false)))
                {
                    // The variant name only gates entry to this branch; the lookup key is
                    // DesignVariantId, or VariantUniqueId when the context asks to update the
                    // current variant. If the chosen id is empty, the full remote set is used.
                    string variantName = localDesign.DesignVariantId;
                    if (context?.UpdateCurrentVariant ?? false)
                        variantName = context.VariantUniqueId;
                    remoteComponents = !String.IsNullOrEmpty(variantName)
                                ? remoteDesign.GetComponentTypesForBoardVariant(variantName, out replacementComponentsUnprocessed)
                                : remoteDesign.ComponentTypes;
                    localComponents = localDesign.ComponentTypes;
                }
                else if (hostingEnvironmentService.HostApp == HostingApplicationType.Easm)
                {
                    remoteComponents = remoteDesign.ComponentTypes;
                    // Mirror of the Melnotro branch: here the local side is narrowed to the remote
                    // design's variant, and the remote side stays whole.
                    localComponents = localDesign.GetComponentTypesForBoardVariant(remoteDesign.DesignVariantId, out replacementComponentsUnprocessed);
                }
                else
                {
                    remoteComponents = remoteDesign.ComponentTypes;
                    localComponents = localDesign.ComponentTypes;
                }

                // Unresolved alternate parts are joined with ", " into a single warning, and
                // detection then continues normally.
                if (replacementComponentsUnprocessed.Any())
                {
                    errorHandlingService.LogWarning(String.Format(LocalizedStrings.Alternate_parts__0_were_not_transferred_from_ecad, String.Join(", ", replacementComponentsUnprocessed)));
                }
            }
            else
            {
                logger.Trace("Begin changes detection for component variants");
                // In variant mode a side that has no Variants has no components.
                remoteComponents = remoteDesign.Variants?.ConvertToBoardComponents() ?? Enumerable.Empty<BoardComponentType>();
                localComponents = localDesign.Variants?.ConvertToBoardComponents() ?? Enumerable.Empty<BoardComponentType>();
            }

            // With recognition off, or with policy set to ignore CCIDs, the whole comparison is
            // delegated to no-CCID detection, and the yield break keeps CCID matching from running
            // at all.
            if (!serverSettingsCache.EnableComponentsRecognition || designChangesPolicy.DoNotUseCCID)
            {
                foreach (var item in DetectComponentsChangesNoCCID(remoteDesign, localDesign, remoteComponents, localComponents, serverSettingsCache, variants))
                {
                    if (HideRemoveComponentChange(item)) continue;
                    yield return item;
                }
                yield break;
            }


            // Locals sent to no-CCID detection: in Melnotro, all locals of a CCID that formed no
            // pairs (when free-3D-body handling is on); in Easm, every unmatched local.
            var addedComponents = new List<BoardComponent>();
            // Unmatched remote components whose types are added to the fallback's remote side and
            // taken out of its local side.
            var addedComponentsWithKnownModels = new List<BoardComponent>();
            // Ids of component types already reported as footprint changes, so a type shared by
            // several paired components yields a single Footprint item across all CCID groups.
            var processedFootprintChanges = new HashSet<string>(); //componet type id


            var localComponentsGroupedByCompanyComponentId = GroupByCCID(localComponents);
            // Outside Easm, the remote grouping also receives ECompanyComponentId from the server
            // settings.
            var remoteComponentsGroupedByCompanyComponentId =
                hostingEnvironmentService.HostApp == HostingApplicationType.Easm
                ? GroupByCCID(remoteComponents)
                : GroupByCCID(remoteComponents, serverSettingsCache.ECompanyComponentId);

            // Types of every component that entered a CCID group, captured with ToList before
            // matching writes nulls into the group lists; these types are kept out of the fallback
            // comparison.
            var unrecognizedComponentsTypesLocal = localComponentsGroupedByCompanyComponentId.SelectMany(i => i.Value).Select(i => i.ComponentType).Distinct().ToList();
            var unrecognizedComponentsTypesRemote = remoteComponentsGroupedByCompanyComponentId.SelectMany(i => i.Value).Select(i => i.ComponentType).Distinct().ToList();
            foreach (var ccid in localComponentsGroupedByCompanyComponentId.Keys)
            {
                // A CCID present only locally gets an empty remote list, so no pairs form and its
                // locals fall through to the unmatched handling below.
                var remotes = !remoteComponentsGroupedByCompanyComponentId.ContainsKey(ccid)
                    ? new List<BoardComponent>()
                    : remoteComponentsGroupedByCompanyComponentId[ccid];
                var locals = localComponentsGroupedByCompanyComponentId[ccid];

                // Every non-free-3D-body local is paired with every non-free-3D-body remote of the
                // same CCID, and the pairs are sorted by distance. For example, distances L1-R1 5,
                // L1-R2 1, L2-R1 2 and L2-R2 3 give the order L1-R2, L2-R1, L2-R2, L1-R1; the
                // first two pairs match and the last two are skipped.
                var nearestNeighbors = locals.Where(i => !i.IsFree3DBody)
                    .SelectMany(local => remotes.Where(i => !i.IsFree3DBody), (local, remote) =>
                    new { Local = local, Remote = remote, Distance = ComponentsDistance(local, remote) }).OrderBy(i => i.Distance).ToList();


                foreach (var nearestNeighbor in nearestNeighbors)
                {
                    // A component that is already matched was replaced by null in its list, so
                    // Contains fails and any later pair that uses it is skipped.
                    if (!locals.Contains(nearestNeighbor.Local)
                        || !remotes.Contains(nearestNeighbor.Remote)
                        )
                        continue;


                    // The Z ranges of each side's board region go to PrettyCloseComponents;
                    // termsOnly marks a difference in standoff height alone, which selects the
                    // StandoffHeightChanged subtype instead of the default.
                    var zRangeRemote = remoteDesign.GetBoardRegionZRange(nearestNeighbor.Remote.BoardRegionName);
                    var zRangeLocal = localDesign.GetBoardRegionZRange(nearestNeighbor.Local.BoardRegionName);
                    if (!PrettyCloseComponents(nearestNeighbor.Local, nearestNeighbor.Remote, zRangeLocal, zRangeRemote, out var termsOnly))
                    {
                        logger.Trace($"Detected 'Placement changed' by key '{nearestNeighbor.Local.ComponentType.CompanyComponentId}' for components: local - {nearestNeighbor.Local}, remote - {nearestNeighbor.Remote}, StandoffHeight only - {termsOnly}");
                        yield return NewChangeItem(nearestNeighbor.Local, nearestNeighbor.Remote,
                            DataChangeType.Placement, DataChangeObjectType.Component, termsOnly ? DataChangeSubType.StandoffHeightChanged : default);
                        
                    }

                    // In both branches, a designator difference between the paired components is
                    // reported as PropertiesChanged.
                    if (hostingEnvironmentService.HostApp == HostingApplicationType.Melnotro && serverSettingsCache.ComponentRecognitionType == ComponentRecognitionType.SingleLineComponent)
                    {
                        if (nearestNeighbor.Local.Designator.Equals(nearestNeighbor.Remote.Designator) == false)
                        {
                            logger.Trace($"Detected 'Properties changed' by key '{nearestNeighbor.Local.ComponentType.CompanyComponentId}' for components: local - {nearestNeighbor.Local}, remote - {nearestNeighbor.Remote}");
                            yield return NewChangeItem(nearestNeighbor.Local, nearestNeighbor.Remote,
                                DataChangeType.PropertiesChanged, DataChangeObjectType.Component, DataChangeSubType.Undefined);
                        }
                    }
                    else
                    {
                        if (nearestNeighbor.Local.Designator.Equals(nearestNeighbor.Remote.Designator) == false)
                        {
                            logger.Trace($"Detected 'Properties changed' by key '{nearestNeighbor.Local.ComponentType.CompanyComponentId}' for components: local - {nearestNeighbor.Local}, remote - {nearestNeighbor.Remote}");
                            yield return NewChangeItem(nearestNeighbor.Local, nearestNeighbor.Remote,
                                DataChangeType.PropertiesChanged, DataChangeObjectType.Component, DataChangeSubType.Undefined);
                        }
                    }

                    if (designChangesPolicy.DetectComponentLockedStateChange && nearestNeighbor.Local.IsLocked != nearestNeighbor.Remote.IsLocked)
                    {
                        // Cleared for locally constrained components in Melnotro, so their
                        // lock-state difference is not reported.
                        var canBeDetected = true;
                        // In the Melnotro host, a lock-state difference on a locally constrained
                        // component is not reported, and neither is one on a free 3D body.
                        if (hostingEnvironmentService.HostApp == HostingApplicationType.Melnotro && nearestNeighbor.Local.HasConstraints)
                        {
                            canBeDetected = false;
                        }

                        if (!nearestNeighbor.Remote.IsFree3DBody && canBeDetected)
                        {
                            logger.Trace($"Detected 'Locked state changed' by key '{nearestNeighbor.Local.ComponentType.CompanyComponentId}' for components: local - {nearestNeighbor.Local}, remote - {nearestNeighbor.Remote}");
                            // In variant mode, the object type depends on whether the remote
                            // component has a component type.
                            yield return new DesignChangeItem
                            {
                                ComponentId = nearestNeighbor.Local.Id,
                                VariantName = nearestNeighbor.Local.VariantName,
                                ObjectDesignator = nearestNeighbor.Local.Designator,
                                BoardObject = nearestNeighbor.Local,
                                ObjectType = variants
                                ? nearestNeighbor.Remote.ComponentType != null
                                    ? DataChangeObjectType.ComponentVariant
                                    : DataChangeObjectType.NonComponentVariant
                                : DataChangeObjectType.Component,
                                ChangeType = DataChangeType.LockedStateChange,
                                NewObject = nearestNeighbor.Remote
                            };
                        }
                    }

                    if (designChangesPolicy.DetectComponentTypeFootprintChange)
                    {
                        var localComponentType = nearestNeighbor.Local.ComponentType;
                        var remoteComponentType = nearestNeighbor.Remote.ComponentType;
                        // If any component of the local type uses its own 3D body in Melnotro,
                        // model hash differences are not reported as footprint changes.
                        var solidModelInProject = hostingEnvironmentService.HostApp == HostingApplicationType.Melnotro 
                            && (localComponentType?.Components.Any(i => i.IsMcadUsesOwn3dBody) ?? false);
                        Board3dBodyModelData localModel = localComponentType?.BodyShape?.ModelData;
                        Board3dBodyModelData remoteModel = remoteComponentType?.BodyShape?.ModelData;
                        // A footprint change needs model data on both sides and differing
                        // ModelFileHash values; a missing model on either side reports nothing.
                        if (!solidModelInProject && localModel != null && remoteModel != null
                            && !StringComparisonEx.AreEqual(localModel.ModelFileHash, remoteModel.ModelFileHash))
                        {
                            if (!processedFootprintChanges.Contains(localComponentType.Id))
                            {
                                processedFootprintChanges.Add(localComponentType.Id);
                                // AssociatedComponentDesignator lists every component of the local
                                // type, not only the paired one.
                                var designators = string.Join(ComponentDesignatorSeparator, localComponentType.Components.Select(i => i.ToString()));
                                yield return new DesignChangeItem
                                {
                                    ComponentId = localComponentType.Id,
                                    VariantName = localComponentType.Components.FirstOrDefault()?.VariantName,
                                    AssociatedComponentDesignator = designators,
                                    ObjectType = variants ? DataChangeObjectType.NonComponentVariant : DataChangeObjectType.Footprint,
                                    ChangeType = DataChangeType.Footprint,
                                    BoardComponentType = remoteComponentType
                                };
                                // Placed after the yield, so this trace runs only when the
                                // consumer asks for the next item.
                                logger.Trace($"Detected 'Shape changed' for recognized components types by key '{nearestNeighbor.Local.ComponentType.CompanyComponentId}' with IDs: local - {nearestNeighbor.Local.ComponentType.Id}, remote - {nearestNeighbor.Remote.ComponentType.Id}");
                            }
                        }
                    }

                    if (
                        hostingEnvironmentService.HostApp == HostingApplicationType.Melnotro
                        && !nearestNeighbor.Local.IsMcadUsesOwn3dBody
                        )
                    {
                        // Appearance is compared between the local component and the remote type's
                        // body shape, taking the local design's MinimalHeightComponentsShown into
                        // account.
                        foreach (var item in ProcessAppearanceChangesForComponent
                            (nearestNeighbor.Local, nearestNeighbor.Remote.ComponentType.BodyShape, localDesign.MinimalHeightComponentsShown))
                        {
                            yield return item;
                        }
                    }

                    // Nulling both slots consumes the pair, which drops it from later Contains
                    // checks and from the unmatched passes. These lists are the grouping
                    // dictionaries' own lists, so the nulls persist into the remote loop below.
                    var rastIdx = locals.IndexOf(nearestNeighbor.Local);
                    if (0 <= rastIdx) locals[rastIdx] = null;
                    var tashIdx = remotes.IndexOf(nearestNeighbor.Remote);
                    if (0 <= tashIdx) remotes[tashIdx] = null;
                }


                if (hostingEnvironmentService.HostApp == HostingApplicationType.Melnotro)
                {
                    // No pairs means one side of this CCID had no non-free-3D-body candidate; with
                    // HandleUnrecognizedModelAsFree3dBody on, all of its locals go to no-CCID
                    // detection. Otherwise, each local that is still non-null is reported as
                    // Removed.
                    if (nearestNeighbors.Any() == false && designChangesPolicy.HandleUnrecognizedModelAsFree3dBody)
                    {
                        addedComponents.AddRange(locals);
                    }
                    else
                    {
                        foreach (var localBoardComponent in locals.Where(i => i != null))
                        {
                            logger.Trace($"Detected 'Removed' change for local unrecognized component {localBoardComponent} with key '{localBoardComponent.ComponentType.CompanyComponentId}'");
                            yield return NewChangeItem(localBoardComponent, null, DataChangeType.Removed, DataChangeObjectType.Component, DataChangeSubType.Undefined);
                        }
                    }
                }

                if (hostingEnvironmentService.HostApp == HostingApplicationType.Easm)
                {
                    // In Easm, unmatched locals are never reported as Removed here; they are
                    // handed to no-CCID detection instead.
                    foreach (var localBoardComponent in locals.Where(i => i != null))
                    {
                        logger.Trace($"Put local unrecognized component {localBoardComponent} with key '{localBoardComponent.ComponentType.CompanyComponentId}' into no-ccid component changes detection");
                        addedComponents.Add(localBoardComponent);
                    }
                }

            }

            // Every remote CCID is visited, including those with no local group; the entries that
            // were matched are null by this point.
            foreach (var remoteCompanyComponentIdToRemove in remoteComponentsGroupedByCompanyComponentId.Keys)
            {
                var remoteCompsWithKnownModel = remoteComponentsGroupedByCompanyComponentId[remoteCompanyComponentIdToRemove];
                // Null entries pass the not-ByHash test, so the outcome is decided by the
                // unmatched remotes alone.
                if (remoteCompsWithKnownModel.All(c => c?.ComponentType.BodyShape?.ModelType != BodyShapeModelType.ByHash)
                    && designChangesPolicy.HandleUnrecognizedModelAsFree3dBody)
                {
                    if (hostingEnvironmentService.HostApp == HostingApplicationType.Melnotro && serverSettingsCache.ComponentRecognitionType == ComponentRecognitionType.SingleLineComponent)
                    {
                        // If any unmatched remote has the display name SOLID, only those are
                        // reported as Added; otherwise the non-SOLID ones go to the known-model
                        // list.
                        if (remoteCompsWithKnownModel.Any(m => StringComparisonEx.AreEqual(m?.ComponentType.BodyShape?.ModelData.ModelDisplayName, "SOLID")))
                        {
                            foreach (var rastComp in remoteCompsWithKnownModel.Where(m => StringComparisonEx.AreEqual(m?.ComponentType.BodyShape?.ModelData.ModelDisplayName, "SOLID")))
                            {
                                logger.Trace($"Detected 'Added' change for remote unrecognized component {rastComp} with key '{rastComp.ComponentType.CompanyComponentId}'");
                                yield return NewChangeItem(rastComp, rastComp, DataChangeType.Added, DataChangeObjectType.Component, DataChangeSubType.Undefined);
                            }
                        }
                        else
                        {
                            addedComponentsWithKnownModels.AddRange(remoteCompsWithKnownModel.Where(m => m != null && !StringComparisonEx.AreEqual(m.ComponentType.BodyShape?.ModelData.ModelDisplayName, "SOLID")));
                        }
                    }
                    else
                    {
                        foreach (var tashComp in remoteCompsWithKnownModel.Where(m => m != null))
                        {
                            // Remotes with a Pattern are reported as Added directly, and those
                            // without one are deferred to no-CCID detection.
                            if (!string.IsNullOrEmpty(tashComp.Pattern))
                            {
                                logger.Trace($"Detected 'Added' change for remote unrecognized component {tashComp} with key '{tashComp.ComponentType.CompanyComponentId}'");
                                yield return NewChangeItem(tashComp, tashComp, DataChangeType.Added, DataChangeObjectType.Component, DataChangeSubType.Undefined);
                            }
                            else
                            {
                                addedComponentsWithKnownModels.Add(tashComp);
                            }
                        }
                    }
                }
                else
                {
                    // When some remote model is ByHash, or the policy is off, only unmatched
                    // remotes without a Pattern are reported as Added.
                    foreach (var tashComp in remoteCompsWithKnownModel.Where(m => m != null && string.IsNullOrEmpty(m.Pattern)))
                    {
                        logger.Trace($"Detected 'Added' change for remote unrecognized component with key '{tashComp.ComponentType.CompanyComponentId}' with designator: {tashComp.Designator}");
                        yield return NewChangeItem(tashComp, tashComp, DataChangeType.Added, DataChangeObjectType.Component, DataChangeSubType.Undefined);
                    }
                }
            }

            var addedUnprocessedComponentsTypes = PrepareUnprocessedComponentTypes(addedComponents);
            var addedComponentsWithKnownModelTypes = PrepareUnprocessedComponentTypes(addedComponentsWithKnownModels);
            // Remote fallback set: all remote types, minus those seen in CCID groups and the types
            // of locals sent to fallback, plus the types of known-model remotes; Distinct removes
            // duplicates introduced by the Concat.
            var removedComponentsRemoteTypesCandidates =
                remoteComponents
                    .Except(unrecognizedComponentsTypesRemote).Where(el => !addedUnprocessedComponentsTypes.Contains(el)).Concat(addedComponentsWithKnownModelTypes)
                    .Distinct();
            // The local fallback set mirrors it: local types, minus those seen in CCID groups and
            // the known-model remote types, plus the types of locals sent to fallback.
            var removedComponentsLocalTypesCandidates =
                localComponents
                    .Except(unrecognizedComponentsTypesLocal).Where(el => !addedComponentsWithKnownModelTypes.Contains(el)).Concat(addedUnprocessedComponentsTypes)
                    .Distinct();
            // The fallback runs only after every change from the CCID pass has been yielded.
            foreach (var item in DetectComponentsChangesNoCCID(remoteDesign, localDesign, removedComponentsRemoteTypesCandidates,
                removedComponentsLocalTypesCandidates, serverSettingsCache, variants))
            {
                if (HideRemoveComponentChange(item)) continue;
                yield return item;
            }
        }
    }
}
