/*
 * Inserts, edits, moves and deletes layers in a stackup where the same layer Guid can appear in
 * several stacks and a symmetric stack mirrors each change onto the layer its LayerStackInfo pairs
 * with it. Most property edits go through UpdateLayerImpl, which applies a setter to the layer in
 * every stack that holds it and, unless told not to, to its mirror. It records the affected layers
 * and stacks in the outer UpdateLayerScope so the rebuilds can run later. Mirror lookups read
 * LayerStackInfo, so structural changes rebuild it right after they run. Deletion disables or
 * removes the layer, then removes it from every stack only once no stack still has it enabled.
 */
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Transactions;
using Melnotro.ExtensibleLibraries;
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.LayerStackManager.Implementation.DataModel;

public partial class StackupDataModel
{
    /// <summary>
    /// Inserts a new layer next to a reference layer and, in a symmetric stack, a second layer with
    /// a fresh Guid on the opposite side of the mirror reference. When refLayerId is absent or not
    /// in the stack, the first enabled layer (before) or the last enabled layer (after) is used.
    /// For example, with four layers where index 2 is the last enabled one, inserting after gives
    /// refIndex 3.
    /// </summary>
    private ILayer InsertLayerToStack(LayerStack stack, Guid id, Guid layerTypeId, Guid? refLayerId, bool insertBefore, bool isSharedLayer)
    {
        // check optionally specified desired ref layer
        int refIndex = refLayerId.HasValue ? stack.Layers.IndexByKey(refLayerId.Value) : -1;
        // With no enabled layer, the fallback is index 0 for before and Count - 1 for after, so
        // after on an empty stack yields -1 and then 0.
        if (refIndex < 0)
        {
            if (insertBefore)
            {
                var firstEnabled = stack.Layers.FirstOrDefault(x => x.IsEnabled);
                refIndex = firstEnabled == null ? 0 : stack.Layers.IndexByKey(firstEnabled.Id);
            }
            else
            {
                var lastEnabled = stack.Layers.LastOrDefault(x => x.IsEnabled);
                refIndex = lastEnabled == null ? stack.Layers.Count - 1 : stack.Layers.IndexByKey(lastEnabled.Id);
            }
        }

        // The insert position is the reference index for before and one past it for after.
        if (!insertBefore)
            refIndex++;

        // check if symmetric mode is enabled and if the stack is symmetric
        Guid? symmetricRefLayerId = refLayerId.HasValue && stack.IsSymmetric ? stack.LayerStackInfo.GetSymmetricMasterLayer(refLayerId)?.Id : null;

        // The mirrored layer goes on the opposite side of its reference, so that both layers keep
        // the same distance from the stack centre.
        bool   insertBeforeSymm = !insertBefore;
        Guid?  symmetricLayerId = stack.IsSymmetric ? Guid.NewGuid() : (Guid?)null;

        InsertLayerImpl(refIndex, stack.Id, id, layerTypeId, isSharedLayer, false);

        // The mirror index is looked up by key after the first insertion, so any index shift
        // caused by the new layer is already included.
        if (stack.IsSymmetric && !Document.IsSingleLayerMode)
        {
            int symmetricRefIndex = symmetricRefLayerId.HasValue ? stack.Layers.IndexByKey(symmetricRefLayerId.Value) : -1;
            if (symmetricRefIndex < 0)
            {
                // Without a mirror reference, the fallback is the stack's first slot, or one past
                // the last slot (Count after the increment).
                symmetricRefIndex = insertBeforeSymm ? 0 : stack.Layers.Count - 1;
            }

            if (!insertBeforeSymm)
                symmetricRefIndex++;

            if (symmetricLayerId != null)
            {
                InsertLayerImpl(symmetricRefIndex, stack.Id, symmetricLayerId.Value, layerTypeId, isSharedLayer, false);
            }
        }

        // Rebuilt here because the mirror pairing must include the inserted layers before any
        // later symmetric edit looks them up.
        UpdateLayerStackInfo(stack);

        return stack.Layers.GetByKey(id);
    }

    public UpdateLayerScope NewUpdateLayerScope()
    {
        return UpdateLayerScopeManager.NewScope(null);
    }

    /// <summary>
    /// Returns true when a property must not be copied to the mirror layer. That is the case for
    /// properties whose metadata source equals the given schema name, or whose schema extension
    /// sets ExcludeFromStackSymmetry. A property the type does not declare returns false, so it is
    /// mirrored.
    /// </summary>
    public bool IsLayerPropertySymmetryIndependent(ITypeMetadata layerType, string propertyName)
    {
        var propertyMetadata = layerType.DefaultProperties.Dictionary.GetOrDefault(propertyName, null);
        if (propertyMetadata == null)
            return false;

        if (propertyMetadata.Source == "StackupDocumentLayerSchema")
            return true;

        var schemaExt = propertyMetadata.GetSchemaExtension();
        return schemaExt != null && schemaExt.ExcludeFromStackSymmetry;
    }

    /// <summary>
    /// Sets CopperOrientation directly, without a scope, in every stack that has the layer with
    /// that property, and writes the opposite orientation to the mirror. Because nothing is queued,
    /// the aggregated properties are updated here straight away. The mirror is resolved through the
    /// stackInfo passed in, not through each stack's own info.
    /// </summary>
    public void UpdateLayerOrientation(ILayerStackInfo stackInfo, Guid layerId, CopperOrientation orientation)
    {
        foreach (var stack in StackupImpl.Stacks)
        {
            var layer = stack.Layers.GetByKey(layerId);
            if (layer != null && layer.Properties.ContainsKey("CopperOrientation"))
            {
                UpdateLayerImpl(null, layer.LayerId, l => l.Properties["CopperOrientation"] = orientation, true);
                if (stack.IsSymmetric)
                {
                    var masterLayer = stackInfo.GetSymmetricMasterLayer(layerId) as Layer;
                    if (masterLayer?.Properties.ContainsKey("CopperOrientation") == true)
                    {
                        // Above maps to Below and Below maps to Above; any other value also maps
                        // to Below.
                        UpdateLayerImpl(null, masterLayer.LayerId, l => l.Properties["CopperOrientation"] = orientation == CopperOrientation.Below ? CopperOrientation.Above : CopperOrientation.Below, true);
                        stack.Layers.Dictionary.GetOrDefault(masterLayer.Id)?.AggregatedProperties.Update();
                    }
                }
                stack.Layers.Dictionary.GetOrDefault(layerId)?.AggregatedProperties.Update();
            }
        }
    }

    /// <summary>
    /// Applies layerData and then either rebuilds the aggregated properties in every stack at once
    /// (forceRebuildProperties) or queues them in the outer scope. A change of type or enabled
    /// state queues a rebuild of the stack's info. In a symmetric stack, the same data and the same
    /// enabled state are copied to the mirror layer.
    /// </summary>
    public void UpdateLayer(UpdateLayerScope updateScope, LayerId layerId, ILayerData layerData, bool forceRebuildProperties = false)
    {
        var layer = StackupImpl.GetLayer(layerId);
        if (layer == null)
            throw new ArgumentException($"Layer not found: {layerId}", nameof(layerId));

        if (Document.LayerSchema.GetTypeMetadata(layerData.TypeId) == null)
            throw new ArgumentException($"Layer type not found: {layerData.TypeId}", nameof(layerData));

        var stack = StackupImpl.Stacks.GetByKey(layerId.StackId);

        var oldType = layer.Type;
        var oldIsEnabled = layer.IsEnabled;

        UpdateLayerImpl(layerId, layerData, false);

        if (forceRebuildProperties)
        {
            foreach (var s in StackupImpl.Stacks)
                s.Layers.Dictionary.GetOrDefault(layer.Id)?.AggregatedProperties.Update();
        }
        else
        {
            updateScope.OuterScope.LayersToRebuildProperties.Add(layer);
        }

        if (layer.Type != oldType || layer.IsEnabled != oldIsEnabled)
            updateScope.OuterScope.StacksToRebuildInfo.Add(stack);

        if (stack.IsSymmetric)
        {
            var symmetricLayerId = stack.LayerStackInfo.GetSymmetricMasterLayer(layerId.Id)?.Id;
            var masterLayer = symmetricLayerId != null ? stack.Layers.Dictionary.GetOrDefault(symmetricLayerId.Value) : null;
            // Without a mirror layer, nothing more is done, including the mirror rebuild below.
            if (masterLayer == null)
                return;

            UpdateLayerImpl(masterLayer.LayerId, layerData, true);
            masterLayer.IsEnabled = layer.IsEnabled;
            // Copying layerData gives both layers the same orientation, so an equal Above/Below
            // pair is flipped on the mirror. For example, if both are Above, the mirror becomes
            // Below. Other orientation values are left alone.
            if (layer.Properties.ContainsKey("CopperOrientation"))
            {
                if (stack.LayerStackInfo == null)
                    UpdateLayerStackInfo(stack);
                var symmetricLayer = stack.Layers.GetByKey(symmetricLayerId.Value);

                var orientation       = LayerHelper.GetCooperOrientation(layer);
                var symmetricLayerOri = LayerHelper.GetCooperOrientation(symmetricLayer);
                if (orientation == symmetricLayerOri)
                {
                    if (orientation == CopperOrientation.Above)
                    {
                        UpdateLayerImpl(updateScope, symmetricLayer.LayerId, l => l.Properties["CopperOrientation"] = CopperOrientation.Below, true);
                    }
                    else if (orientation == CopperOrientation.Below)
                    {
                        UpdateLayerImpl(updateScope, symmetricLayer.LayerId, l => l.Properties["CopperOrientation"] = CopperOrientation.Above, true);
                    }
                }
            }

            if (forceRebuildProperties)
            {
                foreach (var s in StackupImpl.Stacks)
                    s.Layers.Dictionary.GetOrDefault(masterLayer.Id)?.AggregatedProperties.Update();
            }
            else
            {
                updateScope.OuterScope.LayersToRebuildProperties.Add(masterLayer);
            }
        }
    }

    /// <summary>
    /// Type changes are mirrored (skipSymmetricLayerUpdate is false), and UpdateLayerImpl queues a
    /// rebuild of the stack info because Type changes.
    /// </summary>
    public void UpdateLayerType(UpdateLayerScope updateScope, LayerId layerId, Guid typeId)
    {
        var layer = StackupImpl.GetLayer(layerId);
        if (layer == null)
            throw new ArgumentException($"Layer not found: {layerId}", nameof(layerId));

        var type = Document.LayerSchema.GetTypeMetadata(typeId);
        if (type == null)
            throw new ArgumentException($"Layer type not found: {typeId}", nameof(typeId));

        UpdateLayerImpl(updateScope, layer.LayerId, l =>
        {
            l.TypeId = type.Id;
            l.Type = type;
        }, false);
    }

    public void UpdateLayerName(UpdateLayerScope updateScope, LayerId layerId, string name)
    {
        var layer = StackupImpl.GetLayer(layerId);
        if (layer == null)
            throw new ArgumentException($"Layer not found: {layerId}", nameof(layerId));

        // Names are not copied to the mirror layer.
        UpdateLayerImpl(updateScope, layer.LayerId, l => l.Name = name, true);
    }
    
    public void UpdateLayerDisplayName(UpdateLayerScope updateScope, LayerId layerId, string displayName)
    {
        var layer = StackupImpl.GetLayer(layerId);
        if (layer == null)
            throw new ArgumentException($"Layer not found: {layerId}", nameof(layerId));

        UpdateLayerImpl(updateScope, layer.LayerId, l => l.DisplayName = displayName, true);
    }

    /// <summary>
    /// Writes only the layer in layerId.StackId. Nothing is queued in the scope and the mirror
    /// layer is not changed.
    /// </summary>
    public void UpdateLayerNumber(UpdateLayerScope updateScope, LayerId layerId, int? layerNumber)
    {
        var layer = StackupImpl.GetLayer(layerId);
        if (layer == null)
            throw new ArgumentException($"Layer not found: {layerId}", nameof(layerId));

        StackupImpl.Stacks.GetByKey(layerId.StackId).Layers.GetByKey(layerId.Id).LayerNumber = layerNumber;
    }

    /// <summary>
    /// Affects only the given stack and does not touch the mirror. The stack info is queued only
    /// when the value actually changes, and nothing is queued when updateScope is null.
    /// </summary>
    public void UpdateLayerIsEnabled(UpdateLayerScope updateScope, LayerId layerId, bool isEnabled)
    {
        var layer = StackupImpl.GetLayer(layerId);
        if (layer == null)
            throw new ArgumentException($"Layer not found: {layerId}", nameof(layerId));

        var stack = StackupImpl.Stacks.GetByKey(layerId.StackId);
        var stackLayer = stack.Layers.GetByKey(layerId.Id);
        var oldIsEnabled = stackLayer.IsEnabled;
        stackLayer.IsEnabled = isEnabled;
        if (oldIsEnabled != isEnabled)
            updateScope?.OuterScope.StacksToRebuildInfo.Add(stack);
    }

    /// <summary>
    /// A null value removes the property instead of storing null. Mirroring is skipped when the
    /// caller asks for it or when the property is symmetry-independent for the layer's type in that
    /// stack.
    /// </summary>
    public void UpdateLayerProperty(UpdateLayerScope updateScope, LayerId layerId, string propertyName, object value, bool skipSymmetricLayerUpdate = false)
    {
        var layer = StackupImpl.GetLayer(layerId);
        if (layer == null)
            throw new ArgumentException($"Layer not found: {layerId}", nameof(layerId));

        foreach (var stack in StackupImpl.Stacks)
        {
            if (stack.Layers.ContainsKey(layerId.Id))
            {
                layer = stack.Layers.GetByKey(layerId.Id);
                UpdateLayerImpl(updateScope, layer.LayerId, l =>
                {
                    if (value != null)
                        l.Properties[propertyName] = value;
                    else
                        l.Properties.Remove(propertyName);
                }, skipSymmetricLayerUpdate || IsLayerPropertySymmetryIndependent(layer.Type, propertyName));
            }
        }
    }

    /// <summary>
    /// Applies the material through LayerHelper to the layer's own type and properties, and also to
    /// the mirror layer.
    /// </summary>
    public void UpdateLayerMaterial(UpdateLayerScope updateScope, LayerId layerId, IEntity material, bool keepLayerProperties = false)
    {
        var layer = StackupImpl.GetLayer(layerId);
        if (layer == null)
            throw new ArgumentException($"Layer not found: {layerId}", nameof(layerId));

        foreach (var stack in StackupImpl.Stacks)
        {
            if (stack.Layers.ContainsKey(layerId.Id))
            {
                layer = stack.Layers.GetByKey(layerId.Id);
                UpdateLayerImpl(updateScope, layer.LayerId, l => { LayerHelper.ApplyLayerMaterial(l.Type, l.Properties, material, keepLayerProperties); }, false);
            }
        }
    }

    /// <summary>
    /// Only queues the layer. The rebuild runs when the outer scope processes
    /// LayersToRebuildProperties.
    /// </summary>
    public void RebuildLayerProperties(UpdateLayerScope updateScope, LayerId layerId)
    {
        var layer = StackupImpl.GetLayer(layerId);
        updateScope.OuterScope.LayersToRebuildProperties.Add(layer);
    }

    /// <summary>
    /// Core edit path: runs setter on the layer in each stack that holds layerId.Id. With a null
    /// updateScope the changes are made but nothing is queued. skipRebuildProperties affects only
    /// the primary layer, because the mirror is always queued.
    /// </summary>
    private void UpdateLayerImpl(UpdateLayerScope updateScope, LayerId layerId, Action<Layer> setter, bool skipSymmetricLayerUpdate, bool skipRebuildProperties = false)
    {
        foreach (var stack in StackupImpl.Stacks)
        {
            if (stack.Layers.ContainsKey(layerId.Id))
            {
                // The stack info is built on demand, because the mirror lookup below needs it.
                if (stack.LayerStackInfo == null)
                    UpdateLayerStackInfo(stack);
                var layer = stack.Layers.GetByKey(layerId.Id);
                var oldType = layer.Type;
                var oldIsEnabled = layer.IsEnabled;
                setter.Invoke(layer);
                if (!skipRebuildProperties)
                    updateScope?.OuterScope.LayersToRebuildProperties.Add(layer);

                // A changed type or enabled state can change the mirror pairing and the layer
                // order, so the stack's info is marked for rebuild.
                if (layer.Type != oldType || layer.IsEnabled != oldIsEnabled)
                    updateScope?.OuterScope.StacksToRebuildInfo.Add(stack);

                if (!skipSymmetricLayerUpdate && stack.IsSymmetric)
                {
                    var symmetricLayerId = stack.LayerStackInfo?.GetSymmetricMasterLayer(layerId.Id)?.Id;
                    var symmetricLayer = symmetricLayerId != null ? stack.Layers.Dictionary.GetOrDefault(symmetricLayerId.Value) : null;
                    if (symmetricLayer != null)
                    {
                        // The same setter runs on the mirror, so the mirror receives the same
                        // absolute value. Callers that need opposite values, such as orientation,
                        // pass skip and handle the mirror themselves.
                        setter.Invoke(symmetricLayer);
                        updateScope?.OuterScope.LayersToRebuildProperties.Add(symmetricLayer);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Moves a layer and, in a symmetric stack, moves its mirror to the mirror of the reference on
    /// the opposite side. The mirror move runs only when the primary move succeeds and both mirrors
    /// exist. Afterwards every stack info is rebuilt.
    /// </summary>
    public bool MoveLayer(Guid stackId, Guid layerId, Guid refLayerId, bool insertBefore)
    {
        ILayer symmetricLayerId = null;
        ILayer symmetricRefLayerId = null;
        bool symmetricInsertBefore = !insertBefore;

        if (StackupImpl.Stacks.GetByKey(stackId).IsSymmetric)
        {
            var layerStackInfo = StackupImpl.Stacks.GetByKey(stackId).LayerStackInfo;
            symmetricLayerId = layerStackInfo.GetSymmetricMasterLayer(layerId);
            symmetricRefLayerId = layerStackInfo.GetSymmetricMasterLayer(refLayerId);

            // If the moved layer is itself the reference's mirror, the mirror move would use the
            // moved layer as its reference. In that case a neighbour of that layer is used
            // instead, with the insert side adjusted to match.
            if (layerId == symmetricRefLayerId?.Id)
            {
                var refLayerAbove = symmetricRefLayerId.GetLayerAbove();
                var refLayerBelow = symmetricRefLayerId.GetLayerBelow();

                // A reference below MasterStackMidIndex anchors after the layer above it, or
                // before the layer below it if there is none above. A reference at or past the
                // middle prefers the layer below. The neighbours are read before anything is
                // moved.
                if (layerStackInfo.MasterLayers.FirstIndexWhere(l => l == symmetricRefLayerId) < layerStackInfo.MasterStackMidIndex)
                {
                    if (refLayerAbove != null)
                    {
                        symmetricRefLayerId = refLayerAbove;
                        symmetricInsertBefore = false;
                    }
                    else if (refLayerBelow != null)
                    {
                        symmetricRefLayerId = refLayerBelow;
                        symmetricInsertBefore = true;
                    }
                }
                else
                {
                    if (refLayerBelow != null)
                    {
                        symmetricRefLayerId = refLayerBelow;
                        symmetricInsertBefore = true;
                    }
                    else if (refLayerAbove != null)
                    {
                        symmetricRefLayerId = refLayerAbove;
                        symmetricInsertBefore = false;
                    }
                }
            }
        }

        var result = MoveLayerImpl(stackId, layerId, refLayerId, insertBefore);

        if (result && symmetricLayerId != null && symmetricRefLayerId != null)
        {
            // symmetric
            MoveLayerImpl(stackId, symmetricLayerId.Id, symmetricRefLayerId.Id, symmetricInsertBefore);
        }

        UpdateAllLayerStackInfos();

        return result;
    }

    /// <summary>
    /// Removes the layer from every stack. With switchOfSharedLayers, it instead works only in the
    /// layer's own stack: it disables the layer, unshares the outer layers and switches off the
    /// shared state. The mirror and the surface-finish layers are resolved first, because the stack
    /// info no longer pairs them once the layer is gone.
    /// </summary>
    public void DeleteLayer(LayerId layerId, bool switchOfSharedLayers = false)
    {
        var layer = StackupImpl.GetLayer(layerId);
        if (layer == null)
            throw new ArgumentException($"Layer not found: {layerId}", nameof(layerId));

        var stack = StackupImpl.Stacks.GetByKey(layerId.StackId);

        Guid? symmetricLayerId =  !stack.IsSymmetric ? null: this.Stackup.GetLayerStackInfo(layerId.StackId)?.GetSymmetricMasterLayer(layerId.Id)?.Id;
        var surfaceFinishLayer = TryGetSurfaceFinishLayer(layerId.StackId, layer.Id);
        var symmetricSurfaceFinishLayer =
            TryGetSurfaceFinishLayer(layerId.StackId, symmetricLayerId);

        foreach (var s in StackupImpl.Stacks)
        {
            if (switchOfSharedLayers && s.Id != layer.StackId)
                continue;

            var stackLayerStackInfo = Stackup.GetLayerStackInfo(s.Id);
            var stackLayer          = s.Layers.Dictionary.GetOrDefault(layerId.Id);
            if (switchOfSharedLayers) UnsharedOuterLayers(s, stackLayerStackInfo, stackLayer);
            if (switchOfSharedLayers) stackLayer.IsEnabled = false; else s.Layers.RemoveByKey(layerId.Id);
            // Surface-finish layers are only disabled inside the loop; removing them is left to
            // RemoveIfUnused below.
            if (surfaceFinishLayer is Layer sfLayer)
                sfLayer.IsEnabled = false;
            if (switchOfSharedLayers) SwitchOffSharedStateIfRequired(s, stackLayerStackInfo, stackLayer);
            // stackLayer was read before the removal, so sections that point at it can still be
            // remapped.
            ReMapSectionsIfRequired(stackLayer);

            if (symmetricLayerId != null)
            {
                stackLayer = s.Layers.Dictionary.GetOrDefault(symmetricLayerId.Value);
                if (switchOfSharedLayers) UnsharedOuterLayers(s, stackLayerStackInfo, stackLayer);
                if (switchOfSharedLayers) stackLayer.IsEnabled = false; else s.Layers.RemoveByKey(symmetricLayerId.Value);
                if (symmetricSurfaceFinishLayer is Layer ssfLayer)
                    ssfLayer.IsEnabled = false;
                if (switchOfSharedLayers) SwitchOffSharedStateIfRequired(s, stackLayerStackInfo, stackLayer);
                ReMapSectionsIfRequired(stackLayer);
            }
            // Rebuilt for each stack before the spans are checked, because the removal changes the
            // stack structure.
            UpdateLayerStackInfo(s);

            // Via and drill spans that end on the deleted layer or on its mirrored layer are
            // cleared to null instead of being removed.
            foreach (var via in s.ViaSpans)
            {
                if (via.StartLayerId == layerId.Id || via.StartLayerId == symmetricLayerId)
                    via.StartLayerId = null;
                if (via.StopLayerId == layerId.Id || via.StopLayerId == symmetricLayerId)
                    via.StopLayerId = null;
            }

            foreach (var drill in s.DrillSpans)
            {
                if (drill.StartLayerId == layerId.Id || drill.StartLayerId == symmetricLayerId)
                    drill.StartLayerId = null;
                if (drill.StopLayerId == layerId.Id || drill.StopLayerId == symmetricLayerId)
                    drill.StopLayerId = null;
            }
        }

        if (surfaceFinishLayer != null)
            RemoveIfUnused(surfaceFinishLayer.Id);

        // Without switchOfSharedLayers the layer is already gone from every stack, so this returns
        // true. With it, this returns true only when no other stack still has the layer enabled.
        var layerRemoved = RemoveIfUnused(layerId.Id);
        if (symmetricSurfaceFinishLayer != null)
            RemoveIfUnused(symmetricSurfaceFinishLayer.Id);

        var symmetricLayerRemoved = false;

        if (symmetricLayerId != null)
        {
            symmetricLayerRemoved = RemoveIfUnused(symmetricLayerId.Value);
        }

        // Transmission lines are dropped only for layers that were actually removed. References to
        // the deleted layer and its mirror from other lines are cleared afterwards.
        if (layerRemoved)
        {
            StackupImpl.TransmissionLines.RemoveAll(tl => tl.Id.LayerId == layerId.Id);
        }
        if (symmetricLayerRemoved)
        {
            StackupImpl.TransmissionLines.RemoveAll(tl => tl.Id.LayerId == symmetricLayerId);
        }
        // When there is no mirror, a null reference compares equal to the null symmetricLayerId
        // and just stays null.
        foreach (var tl in StackupImpl.TransmissionLines)
        {
            if (tl.BottomRefLayerId == layerId.Id || tl.BottomRefLayerId == symmetricLayerId)
                tl.BottomRefLayerId = null;
            if (tl.TopRefLayerId == layerId.Id || tl.TopRefLayerId == symmetricLayerId)
                tl.TopRefLayerId = null;
        }
    }

    /// <summary>
    /// Checks every stack first and removes the layer only if none has it enabled. The removal
    /// never stops part way, leaving the layer in some stacks and gone from others. Disabled copies
    /// do not count as use.
    /// </summary>
    private bool RemoveIfUnused(Guid layerId)
    {
        foreach (var stack in StackupImpl.Stacks)
        {
            var layer = stack.Layers.ContainsKey(layerId) ? stack.Layers.GetByKey(layerId) : null;
            if (layer != null && layer.IsEnabled)
                return false;
        }

        foreach (var stack in StackupImpl.Stacks)
        {
            stack.Layers.RemoveByKey(layerId);
        }

        return true;
    }

    /// <summary>
    /// Repoints each branch section stack that referenced the deleted layer. The new target is the
    /// first enabled electric layer, in the referenced stack's order, that is also present and
    /// enabled in the parent stack. Sections with no such layer, or missing stack or parent ids,
    /// are left unchanged.
    /// </summary>
    private void ReMapSectionsIfRequired(Layer layer)
    {
        if (layer == null)
            return;
        var allBranchSectionStackupLayers = new List<BranchSectionStack>();
        foreach (var parent in StackupImpl.Branches)
        {
            foreach (var branchSection in parent.BranchSections)
            {
                allBranchSectionStackupLayers.AddRange(branchSection.Stacks);
            }
        }

        foreach (var section in allBranchSectionStackupLayers)
        {
            if (!section.LayerId.HasValue) continue;

            if (section.LayerId.Value.Id != layer.Id) continue;
            if (!section.LayerStackId.HasValue) continue;
            if (!section.ParentLayerId.HasValue) continue;
            var referencedStack = StackupImpl.Stacks.Dictionary.GetOrDefault(section.LayerStackId.Value);
            var parentStack = StackupImpl.Stacks.Dictionary.GetOrDefault(section.ParentLayerId.Value.StackId);
            if (referencedStack == null || parentStack == null) continue;
            foreach (var sectionLayer in referencedStack.Layers.Where(x => x.IsEnabled))
            {
                // We are checking only layers which are conducting layers
                if (!sectionLayer.IsElectric()) continue;
                var refLayerExists = parentStack.Layers.ContainsKey(sectionLayer.Id) ? parentStack.Layers.GetByKey(sectionLayer.Id) : null;

                if (refLayerExists == null || !refLayerExists.IsEnabled) continue;
                // Both ids are taken from the layer objects, so LayerId points into the referenced
                // stack and ParentLayerId into the parent stack.
                section.LayerId = sectionLayer.LayerId;
                section.ParentLayerId = parentStack.Layers.Dictionary[sectionLayer.Id].LayerId;
                break;
            }
        }
    }
}
