/*
 * Merges the lsm document's data into the pcb document and prepares pcb documents with default
 * settings. Merge changes only the pcb document. It first copies missing features; then, for every
 * pcb stack whose Id also exists in the lsm document, it merges layers, then via spans, then drill
 * spans. Layers are matched by Id, and spans by type plus their pair of start and stop layer ids.
 * SetupDefaults is a separate entry point that drops paste mask layers, assigns copper orientation
 * and adds two features.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Features;
using static Melnotro.LayerStackManager.LayerSchema.Extensions;
using Melnotro.LayerStackManager.Extensions;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Component.Configuration;
using CopperOrientation = Melnotro.LayerStackManager.LayerSchema.CopperOrientation;

namespace Melnotro.LayerStackManager.Module.PcbIntegration.Providers;

public class SimpleDocumentMapper
{
    /// <summary>
    /// Pcb stacks with no lsm counterpart stay untouched, and lsm-only stacks are not added. The
    /// first pcb stack counts as the default stack, which changes how its via spans are matched.
    /// </summary>
    public void Merge(StackupDocumentData pcbDocumentData, StackupDocumentData lsmDocumentData)
    {
        MergeFeatureSet(pcbDocumentData, lsmDocumentData);

        LayerStackData defaultStack = pcbDocumentData.Stackup.Stacks.FirstOrDefault();
        foreach (var pcbStack in pcbDocumentData.Stackup.Stacks)
        {
            LayerStackData lsmDataStack;
            if (lsmDocumentData.Stackup.Stacks.TryGetByKey(pcbStack.Id, out lsmDataStack))
            {
                MergeLayers(pcbStack, lsmDataStack);
                MergeViaSpans(pcbStack, lsmDataStack, pcbStack == defaultStack);
                MergeDrillSpans(pcbStack, lsmDataStack);
            }
        }
    }

    /// <summary>
    /// Adds each lsm feature whose Id the pcb feature set lacks; a feature already present by Id
    /// keeps its pcb version.
    /// </summary>
    private void MergeFeatureSet(StackupDocumentData pcbDocumentData, StackupDocumentData lsmDocumentData)
    {
        var lsmDocumentFeatures = lsmDocumentData.FeatureSet;
        foreach (var lsmDocumentFeature in lsmDocumentFeatures)
        {
            if (!pcbDocumentData.FeatureSet.ContainsKey(lsmDocumentFeature.Id))
            {
                pcbDocumentData.FeatureSet.Add(lsmDocumentFeature);
            }
        }
    }
     
    /// <summary>
    /// Here leftStack is the pcb stack and rightStack the lsm stack. leftStackSpanList starts as a
    /// copy of the lsm spans and ends up holding the lsm spans that no pcb span matched, while
    /// rightStackSpanList holds the pcb spans to walk. Each matched pcb span takes symmetry and
    /// start and stop layer ids from its lsm match. Unmatched pcb spans are removed, and leftover
    /// lsm spans are appended to the pcb stack.
    /// </summary>
    private void MergeViaSpans(LayerStackData leftStack, LayerStackData rightStack, bool isDefaultStack)
    {
        var viaSpansToRemove = new List<ViaSpanData>();
        var leftStackSpanList = rightStack.ViaSpans.ToList();
        var rightStackSpanList = leftStack.ViaSpans.ToList();
            
        // For the default stack, the first span on both sides is left out of both working lists.
        // As a result, the pcb first span is never removed or updated, and the lsm first span is
        // never appended.
        if (leftStack.ViaSpans.Count > 0 & isDefaultStack)
        {
            // skip first (full stack) span as it doesn't include any info about start layer and stop layer
            rightStackSpanList = leftStack.ViaSpans.Skip(1).ToList();
            leftStackSpanList = rightStack.ViaSpans.Skip(1).ToList();
        }
        foreach (var rightViaSpanData in rightStackSpanList)
        {
            ViaSpanData leftViaSpan;
            // The search runs over every lsm span, including a skipped first one, so one lsm span
            // can match several pcb spans; when the match is already gone from the list, Remove
            // finds nothing.
            if (!TryFindViaSpanLayersGuid(rightStack.ViaSpans, rightViaSpanData, out leftViaSpan))
            {
                viaSpansToRemove.Add(rightViaSpanData);
                continue;
            }
                
            leftStackSpanList.Remove(leftViaSpan);
            rightViaSpanData.IsSymmetric = leftViaSpan.IsSymmetric;
            rightViaSpanData.StartLayerId = leftViaSpan.StartLayerId;
            rightViaSpanData.StopLayerId = leftViaSpan.StopLayerId;
        }

        foreach (var viaSpan in viaSpansToRemove)
        {
            leftStack.ViaSpans.Remove(viaSpan);
        }
            
        // Leftover lsm spans go to the end of the pcb span list in their lsm order.
        foreach (var leftViaSpan in leftStackSpanList)
        {
            leftStack.ViaSpans.Add(leftViaSpan);
        }
    }
        
    /// <summary>
    /// Works the same way as the via span merge, except that no first span is skipped and the
    /// search runs over the shrinking list of unmatched lsm spans, so each lsm span pairs with at
    /// most one pcb span. Example with pcb [A→B, C→D] and lsm [B→A, E→F] of one type: A→B matches
    /// B→A and becomes start B, stop A; C→D is removed; E→F is appended.
    /// </summary>
    private void MergeDrillSpans(LayerStackData leftStack, LayerStackData rightStack) 
    {
        var viaSpansToRemove = new List<DrillSpanData>();
        var leftStackSpanList = rightStack.DrillSpans.ToList();
            
        foreach (var viaSpanData in leftStack.DrillSpans)
        {
            DrillSpanData leftViaSpan;
            if (!TryFindDrillSpanLayersGuid(leftStackSpanList, viaSpanData, out leftViaSpan))
            {
                viaSpansToRemove.Add(viaSpanData);
                continue;
            }
                
            leftStackSpanList.Remove(leftViaSpan);
            viaSpanData.IsSymmetric = leftViaSpan.IsSymmetric;
            viaSpanData.StartLayerId = leftViaSpan.StartLayerId;
            viaSpanData.StopLayerId = leftViaSpan.StopLayerId;
        }

        foreach (var viaSpan in viaSpansToRemove)
        {
            leftStack.DrillSpans.Remove(viaSpan);
        }

        foreach (var leftViaSpan in leftStackSpanList)
        {
            leftStack.DrillSpans.Add(leftViaSpan);
        }
    }

    /// <summary>
    /// A span matches when Type is equal and its start and stop layer ids equal the template's in
    /// either order. The first match in enumeration order wins, and null means there is none.
    /// </summary>
    private bool TryFindDrillSpanLayersGuid(IEnumerable<DrillSpanData> searchCollection, DrillSpanData template, out DrillSpanData drillSpan)
    {
        drillSpan = searchCollection.FirstOrDefault(d => {
                if (d.Type == template.Type)
                {
                    if (d.StopLayerId == template.StopLayerId && d.StartLayerId == template.StartLayerId)
                        return true;

                    if (d.StopLayerId == template.StartLayerId && d.StartLayerId == template.StopLayerId)
                        return true;

                    return false;
                }

                return false;
            });
        return drillSpan != null;
    }
        
    /// <summary>
    /// Uses the same matching rule as TryFindDrillSpanLayersGuid, applied to via spans.
    /// </summary>
    private bool TryFindViaSpanLayersGuid(IEnumerable<ViaSpanData> searchCollection, ViaSpanData template, out ViaSpanData viaSpan)
    {
        viaSpan = searchCollection.FirstOrDefault(d => {
                if (d.Type == template.Type)
                {
                    if (d.StopLayerId == template.StopLayerId && d.StartLayerId == template.StartLayerId)
                        return true;

                    if (d.StopLayerId == template.StartLayerId && d.StartLayerId == template.StopLayerId)
                        return true;

                    return false;
                }

                return false;
            });
        return viaSpan != null;
    }
        
    /// <summary>
    /// Merges lsm layers (rightStack) into the pcb stack (leftStack) in three phases. First, for
    /// each matched layer, it updates properties and queues advanced layers for insertion; then it
    /// performs the insertions; then it removes paste mask layers. Deferring insertions and
    /// removals leaves leftStack.Layers unchanged while it is being enumerated.
    /// </summary>
    private void MergeLayers(LayerStackData leftStack, LayerStackData rightStack)
    {
        var layersToRemove = new List<LayerData>();
        var layersToInsert = new List<Tuple<LayerData, LayerData, bool>>();
        foreach (var leftLayer in leftStack.Layers)
        {
            // Paste mask layers are dropped from the pcb stack and take no part in merging.
            if (leftLayer.TypeId == BaseLayerSchemaTypes.PasteMaskTypeId)
            {
                layersToRemove.Add(leftLayer);
                continue;
            }

            LayerData rightLayer;
            // A pcb layer with no lsm layer of the same Id keeps its data as is.
            if (!rightStack.Layers.TryGetByKey(leftLayer.Id, out rightLayer))
                continue;

            // layers with the same Id doesn't bear the same type
            if (rightLayer.TypeId != leftLayer.TypeId)
            {
                // assigned free type of layer
                if (!rightLayer.IsAdhesive() || !leftLayer.IsIsolationPrepreg())
                {
                    // Layers of differing types are merged only when the lsm layer is adhesive and
                    // the pcb layer is an isolation prepreg; every other type mismatch skips the
                    // layer.
                    continue;
                }
            }

            // The lsm properties win: missing keys are added and differing values overwrite the
            // pcb value, while pcb-only keys stay.
            foreach (var kvp in rightLayer.Properties)
            {
                if (!leftLayer.Properties.ContainsKey(kvp.Key))
                {
                    leftLayer.Properties.Add(kvp.Key, kvp.Value);
                }
                else if (!Equals(leftLayer.Properties[kvp.Key], kvp.Value))
                {
                    // When the pcb holds a CopperOrientation and the lsm value is a boxed int, the
                    // int is cast to the enum so the stored type stays CopperOrientation; an int 1
                    // becomes (CopperOrientation)1.
                    if (leftLayer.Properties[kvp.Key]?.GetType() == typeof(CopperOrientation) &&
                        kvp.Value is int)
                        leftLayer.Properties[kvp.Key] = (CopperOrientation)kvp.Value;
                    else
                        leftLayer.Properties[kvp.Key] = kvp.Value;
                }
            }

            // IsEnabled is copied from lsm only for plating, misc or surface finish layers that
            // have the same type on both sides.
            if (IsAdvancedLayer(leftLayer) && IsAdvancedLayer(rightLayer) &&
                leftLayer.TypeId == rightLayer.TypeId)
            {
                leftLayer.IsEnabled = rightLayer.IsEnabled;
            }

            // Walks upward in the lsm stack from the matched layer and queues each consecutive
            // advanced layer for insertion above the previous one. The walk stops at the first
            // layer that is not advanced. Each queued lsm layer becomes the anchor for the next
            // one, so the chain keeps its lsm order.
            var currentRightLayer = rightLayer;
            var currentLeftLayer = leftLayer;
            var aboveRightLayer = GetLayerAbove(currentRightLayer, rightStack, false);
            if (aboveRightLayer != null)
            {
                while (IsAdvancedLayer(aboveRightLayer))
                {
                    layersToInsert.Add(new Tuple<LayerData, LayerData, bool>(currentLeftLayer, aboveRightLayer, true));
                    currentRightLayer = aboveRightLayer;
                    currentLeftLayer = aboveRightLayer;
                    aboveRightLayer = GetLayerAbove(currentRightLayer, rightStack, false);
                }
            }

            // Performs the same walk downward; the false flag means the layer is inserted after
            // its anchor.
            currentRightLayer = rightLayer;
            currentLeftLayer = leftLayer;
            var belowRightLayer = GetLayerBelow(currentRightLayer, rightStack, false);
            if (belowRightLayer != null)
            {
                while (IsAdvancedLayer(belowRightLayer))
                {
                    layersToInsert.Add(new Tuple<LayerData, LayerData, bool>(currentLeftLayer, belowRightLayer, false));
                    currentRightLayer = belowRightLayer;
                    currentLeftLayer = belowRightLayer;

                    belowRightLayer = GetLayerBelow(currentRightLayer, rightStack, false);
                }
            }
        }

        // Layers whose Id the pcb stack already has are skipped. Example with lsm [SurfaceFinish,
        // Plating, Signal] and pcb [Signal]: the queue holds (Signal, Plating, above) and
        // (Plating, SurfaceFinish, above). Plating goes in at Signal's index 0, then SurfaceFinish
        // at Plating's index 0, giving [SurfaceFinish, Plating, Signal].
        foreach (var layerInsertData in layersToInsert)
        {
            if (leftStack.Layers.ContainsKey(layerInsertData.Item2.Id))
                continue;

            if (layerInsertData.Item3)
            {
                // Anchors are looked up by Id, so an anchor that was skipped as already present
                // resolves to the existing pcb layer.
                var insertIndex = leftStack.Layers.IndexOf(leftStack.Layers.First(l => l.Id == layerInsertData.Item1.Id));
                leftStack.Layers.Insert(insertIndex, layerInsertData.Item2);
            }
            else
            {
                // Adding 1 places the new layer directly after its anchor.
                var insertIndex = leftStack.Layers.IndexOf(leftStack.Layers.First(l => l.Id == layerInsertData.Item1.Id)) + 1;
                leftStack.Layers.Insert(insertIndex, layerInsertData.Item2);
            }
        }

        // Paste masks are removed last, so insert indices were computed with them still in place.
        foreach (var layerToRemove in layersToRemove)
        {
            leftStack.Layers.Remove(layerToRemove);
        }
    }
        
    /// <summary>
    /// Plating, misc and surface finish layers are the ones carried over from lsm and whose enabled
    /// state is merged.
    /// </summary>
    private bool IsAdvancedLayer(LayerData layer)
    {
        return layer.IsPlating() || layer.IsMisc() || layer.IsSurfaceFinish();
    }
        
    /// <summary>
    /// Lists the stack bottom-up, skips to refLayer and returns the next entry, which is the
    /// neighbour above. It returns null when refLayer is topmost or absent. With skipDisabled true,
    /// disabled layers are filtered out, including refLayer itself, which then yields null. Every
    /// caller here passes false.
    /// </summary>
    private LayerData GetLayerAbove(LayerData refLayer, LayerStackData stack, bool skipDisabled)
    {
        return stack.Layers
            .Where(x => x.IsEnabled || !skipDisabled)
            .Reverse()
            .SkipWhile(l => l.Id != refLayer.Id)
            .Skip(1)
            .FirstOrDefault();
    }

    /// <summary>
    /// Mirrors GetLayerAbove in top-down order, returning the neighbour below or null.
    /// </summary>
    private LayerData GetLayerBelow(LayerData refLayer, LayerStackData stack, bool skipDisabled)
    {
        return stack.Layers
            .Where(x => x.IsEnabled || !skipDisabled)
            .SkipWhile(l => l.Id != refLayer.Id)
            .Skip(1)
            .FirstOrDefault();
    }

    /// <summary>
    /// For each stack, removes paste mask layers and sets CopperOrientation on each electrical
    /// layer, replacing any existing value. The value is Below when the layer directly above,
    /// enabled or not, is a standard or PE core; otherwise it is Above, which includes the topmost
    /// layer. For example, [Core, Signal] gives Signal Below, while [Prepreg, Signal] gives Above.
    /// Finally it adds the standard stackup and impedance calculator features.
    /// </summary>
    public void SetupDefaults(StackupDocumentData pcbDocumentData)
    {
        foreach (var stack in pcbDocumentData.Stackup.Stacks)
        {
            var layersToRemove = new List<LayerData>();
            foreach (var layer in stack.Layers)
            {
                if (layer.TypeId == BaseLayerSchemaTypes.PasteMaskTypeId)
                {
                    layersToRemove.Add(layer);
                    continue;
                }


                if (!layer.TypeId.IsElectricalLayerTypeId())
                    continue;

                CopperOrientation orientation = CopperOrientation.Above;

                var layerAboveRefLayer = GetLayerAbove(layer, stack, false);
                if (layerAboveRefLayer != null && IsIsolationCore(layerAboveRefLayer))
                {
                    orientation = CopperOrientation.Below;
                }

                if (layer.Properties.ContainsKey("CopperOrientation"))
                {
                    layer.Properties["CopperOrientation"] = orientation;
                }
                else
                {
                    layer.Properties.Add("CopperOrientation", orientation);
                }
            }

            // Removal happens after the loop so that stack.Layers is not changed while it is being
            // enumerated.
            foreach (var layer in layersToRemove)
            {
                stack.Layers.Remove(layer);
            }
        }

        pcbDocumentData.FeatureSet.Add(FeatureDescriptors.StandardStackupFeature);
        pcbDocumentData.FeatureSet.Add(FeatureDescriptors.ImpedanceCalculatorFeature);
    }
        
    /// <summary>
    /// A null layer gives a null TypeId, which equals neither core id, so the result is false.
    /// </summary>
    private bool IsIsolationCore(LayerData? layerAboveRefLayer)
    {
        // Compares the layer TypeId with the core type ids.
        return layerAboveRefLayer?.TypeId == StandardLayerSchemaTypes.CoreLayerTypeId ||
               layerAboveRefLayer?.TypeId == PELayerSchemaTypes.PECoreLayerTypeId;
    }        
}
