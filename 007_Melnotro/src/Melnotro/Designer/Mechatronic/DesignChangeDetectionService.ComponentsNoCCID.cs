/*
 * Compares the components of an old design with those of a new design and lazily yields a
 * DesignChangeItem for each detected deletion, placement change, lock-state change, board-region
 * change, shape change and addition. For each old component type, every component is matched to a
 * new one, first by Id and variant name and then by looser fallbacks that depend on the host
 * product, the host application and the designChangesPolicy flags. Every matched new component is
 * recorded in a shared key set. After all old types are processed, that set decides which new
 * components are reported as added. Type-level shape and appearance changes are checked per old
 * type once all of its components have been matched.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using Melnotro.Designer.Mechatronic.App;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using NLog;

#endregion

namespace Melnotro.Designer.Mechatronic;

internal partial class DesignChangeDetectionService : IDesignChangeDetectionService
{
    /// <summary>
    /// Iterator method, so nothing runs, not even the first trace, until the caller enumerates the
    /// result. Both type collections may be null. With a null old collection only additions are
    /// reported, and with a null new collection every non-enclosure old component is reported as
    /// deleted. When variants is true, components are told apart by Id plus variant name, and
    /// ObjectType is picked from the model categories rather than the component categories.
    /// </summary>
    private IEnumerable<DesignChangeItem> DetectComponentsChangesNoCCID(IDesignData newDesign, IDesignData oldDesign,
        IEnumerable<BoardComponentType> newComponentTypes, IEnumerable<BoardComponentType> oldComponentTypes,
        ServerSettingsLazyCache serverSettingsCache, bool variants)
    {
        var logger = errorHandlingService.Logger;
        logger.Trace("Begin changes detection for components without recognition");
        // Keys of new components that were matched to some old component, as Id, or Id@VariantName
        // in variant mode. The final pass reads it, so every old type must be processed before
        // additions are computed.
        var boardComponentsPresent = new HashSet<string>();
        if (oldComponentTypes != null)
        {
            foreach (var oldComponentType in oldComponentTypes)
            {
                // Receives the designator of every old component in the type, matched or not. It
                // is later joined into AssociatedComponentDesignator for a shape change.
                var deletedComponents = new StringBuilder();
                // Designators of deleted components, passed to DetectComponentAppearanceChanges
                // for this type.
                var modifiedComponents = new HashSet<string>();
                // Accumulates with OR over the old components, so one free 3D body makes the whole
                // type count as free 3D. In the Designer host it is overwritten by each matched
                // new component's flag instead.
                var free3dPresent = false;
                BoardComponentType newComponentType = null;
                foreach (var oldComponent in oldComponentType.Components)
                {
                    deletedComponents.Append(oldComponent.Designator + ComponentDesignatorSeparator);
                    free3dPresent = free3dPresent || oldComponent.IsFree3DBody;
                    // Looks up the new type whose ComponentIds contain the old type's Id, not the
                    // component's Id. It is recomputed per component, and fallbacks below may
                    // replace it.
                    newComponentType = newComponentTypes?.FirstOrDefault(t =>
                        t.ComponentIds.Contains(oldComponentType.Id));
                    // Primary match: same component Id and an equal variant name.
                    var newComponent = newComponentType?.Components.FirstOrDefault(c =>
                        c?.Id == oldComponent.Id &&
                        StringComparisonEx.AreEqual(c.VariantName, oldComponent.VariantName));
                    // File-host fallback: when the old Id can be split by
                    // VariantNameFromReference, its extracted Id and variant name are matched
                    // inside the same new type instead.
                    if (newComponent == null &&
                        hostingEnvironmentService.HostProduct == HostProduct.FileHost)
                    {
                        if (BoardVariants.VariantNameFromReference(oldComponent.Id, true, out var variantName,
                                out var idInBomFile))
                            newComponent = newComponentType?.Components.FirstOrDefault(c =>
                                c.Id == idInBomFile &&
                                StringComparisonEx.AreEqual(c.VariantName, variantName));
                    }

                    // Last resort under this policy: match by Id alone across all new types,
                    // ignoring variant name and type.
                    if (newComponent == null && designChangesPolicy.HandleUnrecognizedModelAsFree3dBody)
                    {
                        newComponent =
                            newComponentTypes?.SelectMany(t => t.Components).FirstOrDefault(c => c?.Id == oldComponent.Id);
                        // In the Designer, a match to a non-free-3D component of a non-enclosure
                        // old part is kept only if the types are in a footprint-update relation or
                        // the new type resolves to a DMS model path. Otherwise the match is
                        // dropped and the old part is handled as deleted.
                        if (hostingEnvironmentService.HostApp == HostingApplicationType.Designer &&
                            !oldComponent.PartOfEnclosure &&
                            newComponent != null &&
                            !newComponent.IsFree3DBody)
                        {
                            var isFootprintMatch =
                                BoardComponentTypeUtils.IsFootprintUpdateRelation(oldComponentType,
                                    newComponent.ComponentType, errorHandlingService);
                            var hasModel =
                                !string.IsNullOrEmpty(
                                    BoardComponentTypeUtils.GetDmsModelPathName(newComponent.ComponentType,
                                        serverSettingsCache)); // NOTE: cannot download model if some dms error occured or current workspace is stale
                            if (!isFootprintMatch && !hasModel)
                                newComponent = null; // NOTE: enclosure model will be substituted. 
                        }

                        // For an accepted non-enclosure fallback match, newComponentType is
                        // switched to the type that actually holds the matched component. First
                        // cannot fail here because newComponent was taken from these types.
                        if (newComponent != null && !oldComponent.PartOfEnclosure)
                        {
                            if (hostingEnvironmentService.HostApp == HostingApplicationType.Designer)
                                CheckPossibleReannotationForComponent(oldComponent, newComponentTypes, newDesign,
                                    oldDesign);
                            newComponentType = newComponentTypes.First(c =>
                                c.Components.Contains(newComponent));
                        }
                    }

                    // Enclosure parts with no match are skipped silently: no deletion item, and
                    // their designator is not added to modifiedComponents.
                    if (newComponent == null)
                    {
                        if (oldComponent.PartOfEnclosure) continue;
                        // Deleted
                        yield return new DesignChangeItem
                        {
                            ComponentId = oldComponent.Id,
                            VariantName = oldComponent.VariantName,
                            ObjectDesignator = oldComponent.Designator,
                            BoardObject = oldComponent,
                            ObjectType = !variants ? 
                                free3dPresent ? DataChangeObjectType.Free3DModel : DataChangeObjectType.Component 
                                    : newComponentType != null ? DataChangeObjectType.ComponentModel 
                                        : DataChangeObjectType.Model,
                            ChangeType = DataChangeType.Deletion
                        };
                        // Recorded only for deletions. It lets the appearance check below know
                        // which designators were removed.
                        modifiedComponents.Add(oldComponent.Designator);
                    }
                    else
                    {
                        logger.Trace(
                            $"Matched local component {oldComponent} with remote component {newComponent}");
                        // In the Designer the new component's flag wins over the accumulated old
                        // value, for this and later components of the type.
                        if (hostingEnvironmentService.HostApp == HostingApplicationType.Designer)
                            free3dPresent = newComponent.IsFree3DBody;

                        // For example, Id C5 with variant A is stored as C5@A in variant mode and
                        // as C5 otherwise. This must match the key built in the added-components
                        // filter. Enclosure parts are recorded too whenever they match.
                        boardComponentsPresent.Add(newComponent.Id + (variants ? "@" + newComponent.VariantName : ""));

                        // Detect changed placement
                        var boardZRange = newDesign.GetBoardRegionZRange(newComponent.BoardRegionName);
                        // Each side's Z range comes from its own design, because the component's
                        // board region may differ between designs.
                        var oldBoardZRange = oldDesign.GetBoardRegionZRange(oldComponent.BoardRegionName);
                        // A false result means the placement moved beyond tolerance.
                        // isJustStandoffChange marks a standoff-height-only difference, reported
                        // with the FloatInEnclosure subtype.
                        if (!PrettyCloseComponents(oldComponent, newComponent, oldBoardZRange, boardZRange,
                                out var isJustStandoffChange))
                        {
                            logger.Trace(
                                $"Detected 'Placement changed' for components: local - {oldComponent}, remote - {newComponent}, StandoffHeight only - {isJustStandoffChange}");
                            yield return new DesignChangeItem
                            {
                                ComponentId = oldComponent.Id,
                                VariantName = oldComponent.VariantName,
                                ObjectDesignator = oldComponent.Designator,
                                BoardObject = oldComponent,
                                NewObject = newComponent,
                                ObjectType = !variants ? 
                                    free3dPresent? DataChangeObjectType.Free3DModel : DataChangeObjectType.Component 
                                    : newComponentType != null ? DataChangeObjectType.ComponentModel
                                    : DataChangeObjectType.Model, 
                                ChangeType = DataChangeType.Position,
                                ChangeSubType = isJustStandoffChange ? DataChangeSubType.FloatInEnclosure : DataChangeSubType.Common
                            };

                            // In the Main host a moved, locked, free-3D old component also gets a
                            // Lock item. The general lock check below excludes this case, so this
                            // is the only Lock report for it.
                            if (designChangesPolicy.DetectComponentLockedStateChange &&
                                hostingEnvironmentService.HostApp == HostingApplicationType.Main &&
                                oldComponent.IsFree3DBody && oldComponent.IsLocked)
                            {
                                logger.Trace(
                                    $"Detected 'Locked State changed' for components: local - {oldComponent}, remote - {newComponent}");
                                yield return new DesignChangeItem
                                {
                                    ComponentId = oldComponent.Id,
                                    VariantName = oldComponent.VariantName,
                                    ObjectDesignator = oldComponent.Designator,
                                    BoardObject = oldComponent,
                                    ObjectType = !variants ? DataChangeObjectType.Free3DModel
                                        : newComponentType != null ? DataChangeObjectType.ComponentModel
                                        : DataChangeObjectType.Model,
                                    ChangeType = DataChangeType.Lock,
                                    NewObject = newComponent
                                };
                            }
                        }

                        // Detect changed lock state
                        if (designChangesPolicy.DetectComponentLockedStateChange &&
                            newComponent.IsLocked != oldComponent.IsLocked &&
                            !(hostingEnvironmentService.HostApp == HostingApplicationType.Main &&
                              oldComponent.IsFree3DBody ||
                              hostingEnvironmentService.HostApp is HostingApplicationType.Designer &&
                              newComponent.IsFree3DBody ||
                              hostingEnvironmentService.HostApp is HostingApplicationType.Designer &&
                              oldComponent.HasConstraints && !oldComponent.IsLocked))
                        {
                            // The general lock change fires only when the policy allows it and
                            // IsLocked differs, unless one of these holds: Main with a free-3D old
                            // component, Designer with a free-3D new component, or Designer with
                            // an old component that has constraints and is unlocked.
                            logger.Trace(
                                $"Detected 'Locked State changed' for components: local - {oldComponent}, remote - {newComponent}");
                            yield return new DesignChangeItem
                            {
                                ComponentId = oldComponent.Id,
                                VariantName = oldComponent.VariantName,
                                ObjectDesignator = oldComponent.Designator,
                                BoardObject = oldComponent,
                                ObjectType = !variants ? 
                                    free3dPresent? DataChangeObjectType.Free3DModel : DataChangeObjectType.Component 
                                    : newComponentType != null ? DataChangeObjectType.ComponentModel
                                    : DataChangeObjectType.Model,
                                ChangeType = DataChangeType.Lock,
                                NewObject = newComponent
                            };
                        }

                        // Detect Board Region name change
                        if ((MultiRegionUtilities.IsMultiRegion(oldDesign) ||
                             MultiRegionUtilities.IsMultiRegion(newDesign))
                            && newComponent.BoardRegionName != oldComponent.BoardRegionName)
                        {
                            // Region renames are reported only when at least one of the two
                            // designs is multi-region, so a single-region design never yields this
                            // item.
                            logger.Trace(
                                $"Detected 'Board Region changed' for components: local - {oldComponent}, remote - {newComponent}");
                            yield return new DesignChangeItem
                            {
                                ComponentId = oldComponent.Id,
                                VariantName = oldComponent.VariantName,
                                ObjectDesignator = oldComponent.Designator,
                                BoardObject = oldComponent,
                                ObjectType = !variants ? 
                                    free3dPresent? DataChangeObjectType.Free3DModel : DataChangeObjectType.Component 
                                    : newComponentType != null ? DataChangeObjectType.ComponentModel
                                    : DataChangeObjectType.Model,
                                ChangeType = DataChangeType.BoardRegionChanged,
                                NewObject = newComponent,
                            };
                        }
                    }
                }

                // For R1 and R2 the builder holds R1, separator, R2, separator. The trailing
                // separator is trimmed so the result lists designators with separators only
                // between them. An empty type gives an empty string.
                var designator = deletedComponents.ToString();
                if (designator.EndsWith(ComponentDesignatorSeparator))
                {
                    designator = designator.Remove(designator.Length - ComponentDesignatorSeparator.Length);
                }

                // Type-level checks run only if the policy enables them for this type's kind,
                // which is decided by the final free3dPresent value.
                if (!free3dPresent && designChangesPolicy.DetectComponentTypeFootprintChange ||
                    free3dPresent && designChangesPolicy.DetectComponentTypeFree3DModelChange)
                {
                    // Detect non-matching PCB component TYPES ("Perform Structure Update" happened)
                    var wasFree3d =
                        hostingEnvironmentService.HostApp == HostingApplicationType.Designer &&
                        oldComponentType.Components.Any(c => c.IsFree3DBody);
                    // The per-component loop may have left newComponentType pointing at a fallback
                    // type, so it is reset to the direct ComponentIds match before the fallbacks
                    // below.
                    newComponentType = newComponentTypes?.FirstOrDefault(t =>
                        t.ComponentIds.Contains(oldComponentType.Id)
                    );
                    // Designer fallback: take the type of the first new component sharing a
                    // designator with a non-free-3D old component. When the old type had any free
                    // 3D body, nothing is assigned here.
                    if (newComponentType == null && hostingEnvironmentService.HostApp == HostingApplicationType.Designer)
                    {
                        foreach (var oldComponent in oldComponentType.Components.Where(c => !c.IsFree3DBody))
                        {
                            var newComponent = newComponentTypes?
                                .SelectMany(t => t.Components)
                                .FirstOrDefault(c => c.Designator == oldComponent.Designator);
                            if (newComponent != null)
                            {
                                var matchedComponentType = newComponentTypes.First(c =>
                                    c.Components.Contains(newComponent));
                                if (!wasFree3d)
                                {
                                    newComponentType = matchedComponentType;
                                    break;
                                }
                            }
                        }
                    }

                    // Main fallback under the policy: match by designator. There is no break, so
                    // the last old component that finds a match decides the type.
                    if (newComponentType == null && hostingEnvironmentService.HostApp == HostingApplicationType.Main && 
                        designChangesPolicy.HandleUnrecognizedModelAsFree3dBody)
                    {
                        // assuming potential rename of the model itself
                        foreach (var oldComponent in oldComponentType.Components)
                        {
                            var newComponent =
                                newComponentTypes?.SelectMany(t => t.Components).FirstOrDefault(c =>
                                    c.Designator == oldComponent.Designator);
                            if (newComponent != null)
                                newComponentType = newComponentTypes.First(c =>
                                    c.Components.Contains(newComponent));
                        }
                    }

                    if (newComponentType != null)
                        logger.Trace(
                            $"Matched local component type {{TypeId = {oldComponentType.Id}}} with remote component type {{TypeId = {newComponentType.Id}}}");

                    // Either side may lack a body shape or model data. In that case no Shape item
                    // is produced, but the appearance check still runs.
                    var oldModelData = oldComponentType.BodyShape?.ModelData;
                    var newModelData = newComponentType?.BodyShape?.ModelData;
                    // A shape change is a difference in ModelFileHash. It is skipped when the old
                    // type held free 3D bodies in the Designer host.
                    if (!wasFree3d && oldModelData != null && newModelData != null &&
                        !StringComparisonEx.AreEqual(oldModelData.ModelFileHash, newModelData.ModelFileHash))
                    {
                        logger.Trace(
                            $"Detected 'Shape changed' for components types with IDs: local - {oldComponentType.Id}, remote - {newComponentType.Id}");
                        // VariantName is taken from the first old component, or left null for an
                        // empty type. ObjectType prefers Free3DModelType, then Model in variant
                        // mode, otherwise ComponentType.
                        yield return new DesignChangeItem
                        {
                            ComponentId = newComponentType.Id,
                            VariantName = oldComponentType.Components.FirstOrDefault()?.VariantName,
                            AssociatedComponentDesignator = designator,
                            ObjectType = free3dPresent? DataChangeObjectType.Free3DModelType : variants ? DataChangeObjectType.Model : DataChangeObjectType.ComponentType,
                            ChangeType = DataChangeType.Shape,
                            BoardComponentType = newComponentType, 
                            OldObject = oldComponentType, 
                        };
                    }

                    // Detect appearance changes for the whole component type
                    foreach (var designChange in DetectComponentAppearanceChanges(
                                 oldComponentType,
                                 newComponentType,
                                 oldDesign.MinimalHeightComponentsShown,
                                 modifiedComponents))
                    {
                        yield return designChange;
                    }
                }
            }
        }

        // Detect Added components
        if (newComponentTypes != null)
        {
            // New components whose key was not recorded while matching old types count as added.
            // The key format must match the one built during matching.
            foreach (var newComponent in newComponentTypes.SelectMany(t => t.Components).Where(c =>
                         c != null &&
                         !boardComponentsPresent.Contains(c.Id + (variants ? "@" + c.VariantName : ""))))
            {
                // Without variants, a new component whose type has no model Id on the server is
                // not reported.
                if (!variants && newComponent.ComponentType.BodyShape?.ModelData?.ModelIdOnServer is null)
                    continue;
                // The "Is3DBody" semantic means it is a "Free 3d Body" in Mechatronic
                var isFree3D = false;
                // In the Main host under this policy every added component is treated as a free 3D
                // body. Elsewhere the component's own flag is used.
                if (designChangesPolicy.HandleUnrecognizedModelAsFree3dBody &&
                    hostingEnvironmentService.HostApp == HostingApplicationType.Main)
                {
                    isFree3D = true;
                }
                else
                {
                    isFree3D = newComponent.IsFree3DBody;
                }
                
                logger.Trace($"Detected 'Added' for remote component {newComponent}");
                // In variant mode ObjectType is ComponentModel when the type has no body shape and
                // Model otherwise. This differs from the matched case, which decides by whether a
                // new type was found.
                yield return new DesignChangeItem
                {
                    ComponentId = newComponent.Id,
                    VariantName = newComponent.VariantName,
                    ObjectType = !variants ? 
                        isFree3D ? DataChangeObjectType.Free3DModel: DataChangeObjectType.Component
                            : newComponent.ComponentType.BodyShape is null? DataChangeObjectType.ComponentModel : DataChangeObjectType.Model,
                    BoardObject = newComponent,
                    ObjectDesignator = newComponent.Designator,
                    ChangeType = DataChangeType.Added
                };
            }
        }
    }
}
