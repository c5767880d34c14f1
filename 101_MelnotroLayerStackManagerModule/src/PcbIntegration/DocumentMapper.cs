/*
 * Merges a second stackup document (right) into a first one (left) in place, and applies default
 * settings to a single document; both work through an editor scope opened on the left document.
 * Merge copies custom layer-schema properties and enables selected features. It then updates
 * impedance profiles and transmission lines, and merges each stack whose Id exists in both
 * documents: layers, advanced layers, via spans and drill spans. Last it copies stackup-wide
 * settings and fills in missing transmission line type names before completing the scope. Layers,
 * stacks, profiles and lines are paired by Id, spans by type and end layers.
 * DocumentMapperLayerData lets data from a right layer be written onto a newly inserted left
 * layer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Collections.Extensions;
using Melnotro.LayerStackManager.Component.Configuration;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.DataSource;
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;
using BaseLayerSchemaTypes = Melnotro.LayerStackManager.LayerSchema.BaseLayerSchemaTypes;
using System.Transactions;

namespace Melnotro.LayerStackManager.Module.PcbIntegration
{
    /// <summary>
    /// This class is used for cherry picking based merging of stackup documents
    /// </summary>
    public class DocumentMapper
    {
        #region Private members

        /// <summary>
        /// Feature Ids that MergeFeatures may turn on in the left document; any other feature
        /// active in the right document is not carried over.
        /// </summary>
        private Guid[] availableFeatureForMerge =
        [
            FeatureDescriptors.ImpedanceCalculatorFeature.Id,
            FeatureDescriptors.RigidFlexFeature.Id,
            FeatureDescriptors.DrillSpanFeatureId
        ];

        #endregion

        #region Public methods

        /// <summary>
        /// Returns a merged document
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public IStackupDocumentData Merge(IStackupDocument left, IStackupDocument right)
        {
            // The explicit cast throws InvalidCastException when left does not implement
            // IStackupDocumentInternal; the editor scope is reached only through that interface.
            IStackupDocumentInternal internalDocument = (IStackupDocumentInternal)left;
            // Every change below goes through this scope's data model, and the scope is completed
            // only after all steps have returned without throwing.
            using (IEditorScope editorScope = internalDocument.BeginEditorScope(null))
            {
                StackupDataModel dataModel = editorScope.StackupDataModel;

                // Runs first, so custom property definitions from the right schema are already in
                // the left schema when MergeLayers copies layer property values.
                MergeMetadata(left, right);

                // Enabling features before the data merges means feature-dependent data, such as
                // drill spans, is handled with those features already active.
                MergeFeatures(dataModel, right);

                MergeImpedanceProfiles(dataModel, right);

                // Only stacks whose Id exists in both documents are merged; stacks present on one
                // side only are not added or removed.
                MergeStacks(dataModel, right);

                // Symmetry is only ever switched on here, never off: it needs both a valid layer
                // symmetry in the left default stack and a symmetric right stackup.
                if (dataModel.Stackup.DefaultStack.LayerStackInfo.IsValidLayerSymmetry && right.Stackup.IsSymmetric)
                {
                    dataModel.SetSymmetric(true);
                }

                // Each stackup-wide setting below is taken from the right document, and its setter
                // is called only when the two values differ.
                if (dataModel.Stackup.RoughnessModelType != right.Stackup.RoughnessModelType)
                {
                    dataModel.SetStackupRoughnessType(right.Stackup.RoughnessModelType);
                }

                if (dataModel.Stackup.RoughnessFactorModelSR != right.Stackup.RoughnessFactorModelSR)
                {
                    dataModel.SetRoughnessFactorSR(right.Stackup.RoughnessFactorModelSR);
                }

                if (dataModel.Stackup.RoughnessFactorModelRF != right.Stackup.RoughnessFactorModelRF)
                {
                    dataModel.SetRoughnessFactorRF(right.Stackup.RoughnessFactorModelRF);
                }

                if (dataModel.Stackup.CopperResistance != right.Stackup.CopperResistance)
                {
                    dataModel.SetCopperResistance(right.Stackup.CopperResistance);
                }

                if (dataModel.Stackup.ViaPlatingThickness != right.Stackup.ViaPlatingThickness)
                {
                    dataModel.SetViaPlatingThickness(right.Stackup.ViaPlatingThickness);
                }

                if (dataModel.Stackup.AmbientTemperature != right.Stackup.AmbientTemperature)
                {
                    dataModel.SetAmbientTemperature(right.Stackup.AmbientTemperature);
                }

                if (dataModel.Stackup.TemperatureRise != right.Stackup.TemperatureRise)
                {
                    dataModel.SetTemperatureRise(right.Stackup.TemperatureRise);
                }

                // Runs after the transmission line merge, so type names copied from the right
                // lines are already present and only lines still lacking one are filled.
                SetAdditionalData(internalDocument, dataModel);

                // Reached only when no step above threw.
                editorScope.Complete();
            }

            // The left instance is returned, now holding the merged content; no new document is
            // created.
            return left;
        }

        /// <summary>
        /// Fills in a type name for each enabled transmission line whose TLTypeName is null or
        /// empty, asking the calculator with the document and the line Id. A null result from
        /// TryGetTypeName is passed on to the update unchanged.
        /// </summary>
        private void SetAdditionalData(IStackupDocumentInternal internalDocument, StackupDataModel dataModel)
        {
            if (internalDocument?.Stackup?.TransmissionLines is null)
            {
                return;
            }

            // Disabled lines and lines that already have a type name are skipped.
            foreach (var itemLine in internalDocument.Stackup.TransmissionLines
                         .Where(x => x.IsEnabled && string.IsNullOrEmpty(x.TLTypeName)))
            {
                string? typeName = TransmissionLineCalculator.TryGetTypeName(internalDocument, itemLine.Id);
                dataModel.UpdateTransmissionLineTlTypeName(itemLine.Id, typeName);
            }
        }

        /// <summary>
        /// Turns on, in the left document, each right-side feature that appears in
        /// availableFeatureForMerge and is not yet active on the left.
        /// </summary>
        private void MergeFeatures(StackupDataModel left, IStackupDocument right)
        {
            foreach (var featureDescriptor in right.FeatureSet)
            {
                if (availableFeatureForMerge.Contains(featureDescriptor.Id))
                {
                    // The check keeps a feature that is already active from being toggled a second
                    // time; a missing feature manager makes the comparison false, so ToggleFeature
                    // is attempted and its null-conditional call does nothing.
                    if (left?.Document.FeatureSetManager?.ActiveFeatureSet?.ContainsKey(featureDescriptor.Id) != true)
                    {
                        left?.Document.FeatureSetManager?.ToggleFeature(featureDescriptor.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Applies default settings to the document and returns it
        /// </summary>
        /// <param name="left"></param>
        /// <returns></returns>
        public IStackupDocumentData SetupDefaults(IStackupDocument left)
        {
            // Same cast and scope pattern as Merge; the document is changed in place and returned.
            IStackupDocumentInternal internalDocument = (IStackupDocumentInternal)left;
            using (IEditorScope editorScope = internalDocument.BeginEditorScope(null))
            {
                StackupDataModel dataModel = editorScope.StackupDataModel;

                // Marks the stackup symmetric whenever the default stack's layer arrangement
                // allows symmetry.
                if (dataModel.Stackup.DefaultStack.LayerStackInfo.IsValidLayerSymmetry)
                {
                    dataModel.SetSymmetric(true);
                }

                // The drill span feature is enabled only if some stack already has drill spans and
                // the feature manager lists that feature.
                if (dataModel.Stackup.Stacks.Any(x => x?.DrillSpans?.Count > 0) &&
                    dataModel.Document.FeatureSetManager?.Features?.ContainsKey(FeatureDescriptors
                        .DrillSpanFeatureId) == true)
                {
                    var drillSpanFeature = dataModel.Document.FeatureSetManager
                        ?.Features[FeatureDescriptors.DrillSpanFeatureId];
                    // The feature must also be available and not yet active; otherwise no toggle
                    // is made.
                    if (drillSpanFeature?.IsAvailable == true &&
                        dataModel.Document.FeatureSetManager?.ActiveFeatureSet?.ContainsKey(FeatureDescriptors.DrillSpanFeatureId) != true)
                    {
                        dataModel.Document.FeatureSetManager?.ToggleFeature(FeatureDescriptors.DrillSpanFeatureId);
                    }
                }

                // Applied on every call, whatever the symmetry and drill span outcomes.
                dataModel.SetDefaultCopperOrientation();

                editorScope.Complete();
            }

            return left;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Calls to this method are compiled only when the DEBUG_STACKUP symbol is defined.
        /// </summary>
        [Conditional("DEBUG_STACKUP")]
        private void DumpDebugInformation(IStackupDocument left, IStackupDocument right)
        {
            try
            {
                // Tick-based prefix gives each dump pair a distinct file name, so repeated merges
                // do not overwrite one another.
                string prefix = $"DocumentMerge{DateTime.Now.Ticks}";

                IStackupDocumentDataSerializer serializer = left.LayerStackManager.GetDocumentDataSerializer();
                string debugPath =
                    Path.Combine(@"C:\Temp\LsmDebugDump\",
                        nameof(DocumentMapper));

                // The folder is created on demand; any I/O or serialization failure is caught and
                // ignored.
                if (!Directory.Exists(debugPath))
                    Directory.CreateDirectory(debugPath);

                serializer.Serialize(Path.Combine(debugPath, prefix + "_left.stackup"), left,
                    StackupDocumentFormats.XmlDefault);
                serializer.Serialize(Path.Combine(debugPath, prefix + "_right.stackup"), right,
                    StackupDocumentFormats.XmlDefault);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Iterates the left stacks and merges each one with the right stack of the same Id;
        /// unmatched stacks on either side are left untouched.
        /// </summary>
        private void MergeStacks(StackupDataModel left, IStackupDocument right)
        {
            foreach (var leftStack in left.Stackup.Stacks)
            {
                // TryGetByKey looks the stack up by its Id in the right stackup.
                if (right.Stackup.Stacks.TryGetByKey(leftStack.Id, out ILayerStack? rightStack))
                {
                    MergeStack(left, right, leftStack, rightStack);
                }
            }
        }

        /// <summary>
        /// Merges one matched pair of stacks: symmetry flag, then layers (including advanced
        /// layers), then via spans, then drill spans.
        /// </summary>
        private void MergeStack(StackupDataModel left, IStackupDocument right, ILayerStack leftStack,
            ILayerStack rightStack)
        {
            // As with the stackup, a stack's symmetry is only set to true from the right, never
            // cleared.
            if (rightStack.IsSymmetric)
            {
                leftStack.IsSymmetric = true;
            }

            MergeLayers(left, right, leftStack, rightStack);

            MergeViaSpans(left, leftStack, rightStack);

            MergeDrillSpans(left, leftStack, rightStack);
        }

        /// <summary>
        /// Copies layer type, properties and enabled state from each right layer onto the left
        /// layer with the same Id, then inserts advanced layers present only on the right.
        /// </summary>
        private void MergeLayers(StackupDataModel left, IStackupDocument right, ILayerStack leftStack,
            ILayerStack rightStack)
        {
            foreach (ILayer leftLayer in leftStack.Layers)
            {
                if (rightStack.Layers.TryGetByKey(leftLayer.Id, out ILayer? rightLayer))
                {
                    // One update scope per matched layer; the using declaration disposes it at the
                    // end of each iteration, including when continue is hit.
                    using var updateScope = left.NewUpdateLayerScope();
                    // On a type mismatch, only an isolation prepreg on the left becoming an
                    // adhesive on the right is accepted; any other mismatch leaves that left layer
                    // entirely unchanged.
                    if (rightLayer.TypeId != leftLayer.TypeId)
                    {
                        if (rightLayer.IsAdhesive() && leftLayer.IsIsolationPrepreg())
                        {
                            left.UpdateLayerType(updateScope, leftLayer.LayerId, rightLayer.TypeId);
                        }
                        else
                        {
                            // Skips property copying and the enabled-state update for this layer.
                            continue;
                        }
                    }

                    // Properties missing on the left are added and differing ones overwritten;
                    // properties only on the left are kept.
                    foreach (var property in rightLayer.Properties)
                    {
                        if (!leftLayer.Properties.ContainsKey(property.Key))
                        {
                            left.UpdateLayerProperty(updateScope, leftLayer.LayerId, property.Key, property.Value);
                        }
                        else if (!object.Equals(leftLayer.Properties[property.Key], property.Value))
                        {
                            // When the left value is a CopperOrientation enum and the right value
                            // is a boxed int, the int is cast so the stored type stays the enum.
                            // For example, a left value CopperOrientation and a right value 1
                            // never compare equal through object.Equals, so they reach this
                            // branch.
                            if (((leftLayer.Properties[property.Key]?.GetType())) == typeof(CopperOrientation) &&
                                property.Value is int)
                            {
                                left.UpdateLayerProperty(updateScope, leftLayer.LayerId, property.Key,
                                    (CopperOrientation)property.Value);
                            }
                            else
                            {
                                left.UpdateLayerProperty(updateScope, leftLayer.LayerId, property.Key, property.Value);
                            }
                        }
                    }

                    // Enabled state is copied only between advanced layers (plating, misc or
                    // surface finish) whose types match.
                    if (IsAdvancedLayer(leftLayer) && IsAdvancedLayer(rightLayer) &&
                        rightLayer.TypeId == leftLayer.TypeId)
                    {
                        left.UpdateLayerIsEnabled(updateScope, leftLayer.LayerId, rightLayer.IsEnabled);
                    }
                }
            }

            // Runs after all matched layers are updated, so the Id checks there see the current
            // left layer set.
            MergeAdvancedLayers(left, right, leftStack);
        }

        /// <summary>
        /// Walks the right stackup outward from left layers and inserts any run of advanced layers
        /// that the left stack lacks. Upward from the first left layer only, downward from every
        /// left layer. Each walk stops at the first non-advanced layer or the stackup edge.
        /// </summary>
        private void MergeAdvancedLayers(StackupDataModel left, IStackupDocument right, ILayerStack leftStack)
        {
            List<ILayer> insertedLayers = new List<ILayer>();
            // AllLayers.Count is read again on every pass of the loop.
            for (int i = 0; i < leftStack.LayerStackInfo.AllLayers.Count; i++)
            {
                var containedLayer = leftStack.LayerStackInfo.AllLayers[i];
                // Only the first layer gets an upward walk, which picks up advanced layers above
                // the top of the stack; all other gaps are reached by walking down.
                if (i == 0)
                {
                    ILayer? layerAbove = right.Stackup.GetLayerAbove(containedLayer.LayerId);

                    // Tracks the layer the next insert is placed against. Example: right has
                    // SurfaceFinish, Plating, Copper and left has only Copper. Plating is inserted
                    // before Copper, then SurfaceFinish before Plating, and the walk ends at null.
                    var belowRightLayer = containedLayer;

                    while (layerAbove != null)
                    {
                        if (!IsAdvancedLayer(layerAbove))
                        {
                            break;
                        }

                        // insertedLayers and the Id check both prevent a layer reached by more
                        // than one walk from being inserted twice.
                        if (!insertedLayers.Contains(layerAbove) &&
                            !leftStack.Layers.ContainsKey(layerAbove.Id))
                        {
                            InsertAdvancedLayer(left, leftStack, layerAbove, belowRightLayer, true);
                            insertedLayers.Add(layerAbove);
                        }

                        // Advances the anchor even when no insert happened, so the chain follows
                        // the right stackup's order.
                        belowRightLayer = layerAbove;
                        layerAbove = right.Stackup.GetLayerAbove(layerAbove.LayerId);
                    }
                }

                // The neighbour is looked up in the right stackup by the left layer's LayerId, so
                // the walk starts from the matching position on the right.
                ILayer? layerBelow = right.Stackup.GetLayerBelow(containedLayer.LayerId);

                var aboveRightLayer = containedLayer;

                // Mirrors the upward walk, inserting after the previous layer instead of before
                // it.
                while (layerBelow != null)
                {
                    if (!IsAdvancedLayer(layerBelow))
                    {
                        break;
                    }

                    if (!insertedLayers.Contains(layerBelow) &&
                        !leftStack.Layers.ContainsKey(layerBelow.Id))
                    {
                        InsertAdvancedLayer(left, leftStack, layerBelow, aboveRightLayer, false);
                        insertedLayers.Add(layerBelow);
                    }

                    aboveRightLayer = layerBelow;
                    layerBelow = right.Stackup.GetLayerBelow(layerBelow.LayerId);
                }
            }
        }

        /// <summary>
        /// The argument named belowRightLayer receives the right-side layer being copied, and layer
        /// is the neighbour it is placed against. The new layer is created with the right layer's
        /// Id and type, then filled with its data.
        /// </summary>
        private void InsertAdvancedLayer(StackupDataModel left, ILayerStack leftStack, ILayer belowRightLayer,
            ILayer layer,
            bool insertBefore = false)
        {
            // insertBefore chooses whether the new layer goes before or after the neighbour.
            var newLayer = left.InsertLayer(leftStack.Id, belowRightLayer.Id, belowRightLayer.TypeId, layer.Id,
                insertBefore);

            using var updateScope = left.NewUpdateLayerScope();

            // DocumentMapperLayerData exposes the right layer as ILayerData so UpdateLayer can
            // copy its name, properties and flags.
            left.UpdateLayer(updateScope, newLayer.LayerId, new DocumentMapperLayerData(belowRightLayer));
        }

        /// <summary>
        /// Advanced layers are plating, misc or surface-finish layers; only these are inserted by
        /// MergeAdvancedLayers or have their enabled state copied.
        /// </summary>
        private bool IsAdvancedLayer(ILayer layer)
        {
            return layer.IsPlating() || layer.IsMisc() || layer.IsSurfaceFinish();
        }

        /// <summary>
        /// Merges impedance profiles and transmission lines paired by Id; entries present on only
        /// one side are neither added nor removed.
        /// </summary>
        private void MergeImpedanceProfiles(StackupDataModel left, IStackupDocument right)
        {
            foreach (var leftProfile in left.Stackup.ImpedanceProfiles)
            {
                if (right.Stackup.ImpedanceProfiles.TryGetByKey(leftProfile.Id, out IImpedanceProfile? rightProfile))
                {
                    // A whole profile is copied only for Single and DifferentialCoplanar types;
                    // the tolerance and impedance fallbacks below run for every matched type.
                    if (rightProfile.Type == ImpedanceProfileType.Single ||
                        rightProfile.Type == ImpedanceProfileType.DifferentialCoplanar)
                    {
                        left.UpdateImpedanceProfile(leftProfile.Id, rightProfile);
                    }

                    // A zero or negative tolerance is replaced by the right one when positive,
                    // else by 10 percent. For example, left 0 and right 5 percent gives 5 percent,
                    // while both 0 gives 10 percent.
                    if (leftProfile.Tolerance <= RelativePercentValue.Zero)
                    {
                        if (rightProfile.Tolerance <= RelativePercentValue.Zero)
                        {
                            left.UpdateImpedanceProfileTolerance(leftProfile.Id, (RelativePercentValue)(10.0 * Relative.Percent));
                        }
                        else
                        {
                            left.UpdateImpedanceProfileTolerance(leftProfile.Id, rightProfile.Tolerance);
                        }
                    }

                    // Same rule for impedance: right value if positive, else 50 ohm.
                    if (leftProfile.Impedance <= ElectricResistanceValue.Zero)
                    {
                        if (rightProfile.Impedance <= ElectricResistanceValue.Zero)
                        {
                            left.UpdateImpedanceProfileImpedance(leftProfile.Id, 50.0 * ElectricResistance.Ohm);
                        }
                        else
                        {
                            left.UpdateImpedanceProfileImpedance(leftProfile.Id, rightProfile.Impedance);
                        }
                    }
                }
            }

            // Transmission lines are merged separately from profiles, again only for Ids found in
            // both documents.
            foreach (var leftTransmissionLine in left.Stackup.TransmissionLines)
            {
                if (right.Stackup.TransmissionLines.TryGetByKey(leftTransmissionLine.Id, out var rightTransmissionLine))
                {
                    MergeTransmissionLine(left, right, leftTransmissionLine, rightTransmissionLine);
                }
            }
        }

        /// <summary>
        /// Overwrites the left line's calculation mode, plating, solder mask, type name, coated
        /// heights and clearance with the right values, then merges electric parameters.
        /// </summary>
        private void MergeTransmissionLine(StackupDataModel left, IStackupDocument right,
            ITransmissionLine leftTransmissionLine, ITransmissionLine righTransmissionLine)
        {
            left.UpdateTransmissionLineCalculationMode(leftTransmissionLine.Id, righTransmissionLine.CalcMode);
            left.UpdateTransmissionLineHasPlating(leftTransmissionLine.Id, righTransmissionLine.HasPlating);
            left.UpdateTransmissionLineUseSolderMask(leftTransmissionLine.Id, righTransmissionLine.UseSolderMask);
            left.UpdateTransmissionLineTlTypeName(leftTransmissionLine.Id, righTransmissionLine.TLTypeName);
            left.UpdateTransmissionLineCoatedHeight1(leftTransmissionLine.Id, righTransmissionLine.CoatedHeight1);
            left.UpdateTransmissionLineCoatedHeight2(leftTransmissionLine.Id, righTransmissionLine.CoatedHeight2);
            left.UpdateTransmissionLineClearanceToPlane(leftTransmissionLine.Id, righTransmissionLine.ClearanceToPlane);

            // Works on a clone, so the left line's parameters change only through the update call
            // below.
            var tlParams = leftTransmissionLine.ElectricParameters.Clone();
            MergeTransmissionLineElectricParameters(tlParams, righTransmissionLine.ElectricParameters);
            left.UpdateTransmissionLineElectricParameters(leftTransmissionLine.Id, tlParams);
        }

        /// <summary>
        /// Fills each of C, L and Ze on the left only when it has no value and the right has one; a
        /// value set on the left is never overwritten.
        /// </summary>
        private void MergeTransmissionLineElectricParameters(Melnotro.ImpedanceCalculator.TLElectricParameters left,
            Melnotro.ImpedanceCalculator.TLElectricParameters right)
        {
            if (right.C.HasValue)
            {
                if (!left.C.HasValue)
                {
                    left.C = right.C;
                }
            }

            if (right.L.HasValue)
            {
                if (!left.L.HasValue)
                {
                    left.L = right.L;
                }
            }

            if (right.Ze.HasValue)
            {
                if (!left.Ze.HasValue)
                {
                    left.Ze = right.Ze;
                }
            }
        }

        /// <summary>
        /// Pairs drill spans by type and end layers, updates matched left spans from the right,
        /// deletes left spans with no match, and inserts right spans that nothing matched.
        /// </summary>
        private void MergeDrillSpans(StackupDataModel left, ILayerStack leftStack, ILayerStack rightStack)
        {
            List<IDrillSpan> deleted = new List<IDrillSpan>();
            // Starts as every right span; each match is removed, so what remains has no left
            // counterpart.
            List<IDrillSpan> addable = rightStack.DrillSpans.ToList();

            foreach (var leftDrillSpan in leftStack.DrillSpans)
            {
                // Matching ignores span Ids and uses only type and end layers.
                if (!TryFindDrillSpanLayersGuid(rightStack.DrillSpans, leftDrillSpan, out var rightDrillSpan))
                {
                    deleted.Add(leftDrillSpan);
                }
                else
                {
                    // Start and stop layers are copied from the right, so a pair matched in
                    // reverse takes the right span's direction.
                    addable.Remove(rightDrillSpan);
                    left.UpdateDrillSpanIsSymmetric(leftDrillSpan.DrillSpanId, rightDrillSpan.IsSymmetric);
                    left.UpdateDrillSpanStartLayerId(leftDrillSpan.DrillSpanId, rightDrillSpan.StartLayerId);
                    left.UpdateDrillSpanStopLayerId(leftDrillSpan.DrillSpanId, rightDrillSpan.StopLayerId);
                }
            }

            // Deletions run after the loop instead of inside it, so the collection being
            // enumerated is not changed during iteration.
            foreach (var drillSpanToDelete in deleted)
            {
                left.DeleteDrillSpan(drillSpanToDelete.DrillSpanId);
            }

            // Each remaining right span is inserted into the left stack under its own Id.
            foreach (var drillSpanToInsert in addable)
            {
                left.InsertDrillSpan(leftStack.Id, drillSpanToInsert.Id, drillSpanToInsert,
                    null, false);
            }
        }

        /// <summary>
        /// Returns the first span in searchCollection of the same type whose end layers equal the
        /// template's, in the same or the reversed order.
        /// </summary>
        private bool TryFindDrillSpanLayersGuid(IEnumerable<IDrillSpan> searchCollection, IDrillSpan template,
            out IDrillSpan drillSpan)
        {
            drillSpan =
                searchCollection.FirstOrDefault(d =>
                {
                    if (d.Type == template.Type)
                    {
                        // Same direction: start matches start and stop matches stop.
                        if ((d.StopLayerId == template.StopLayerId) && d.StartLayerId == template.StartLayerId)
                        {
                            return true;
                        }
                        else if (d.StopLayerId == template.StartLayerId)
                        {
                            // Reversed direction: a right span from B to A matches a left span
                            // from A to B.
                            return (d.StartLayerId == template.StopLayerId);
                        }

                        return false;
                    }

                    return false;
                });

            return drillSpan is not null;
        }

        /// <summary>
        /// Same matching rule as for drill spans, applied to via spans.
        /// </summary>
        private bool TryFindViaSpanLayersGuid(IEnumerable<IViaSpan> searchCollection, IViaSpan template,
            out IViaSpan viaSpan)
        {
            viaSpan =
                searchCollection.FirstOrDefault(d =>
                {
                    if (d.Type == template.Type)
                    {
                        if ((d.StopLayerId == template.StopLayerId) && d.StartLayerId == template.StartLayerId)
                        {
                            return true;
                        }
                        else if (d.StopLayerId == template.StartLayerId)
                        {
                            return (d.StartLayerId == template.StopLayerId);
                        }

                        return false;
                    }

                    return false;
                });
            return viaSpan is not null;
        }


        /// <summary>
        /// Same pairing, update, delete and insert steps as MergeDrillSpans, except that in the
        /// default stack the first via span is left out on both sides.
        /// </summary>
        private void MergeViaSpans(StackupDataModel left, ILayerStack leftStack, ILayerStack rightStack)
        {
            List<IViaSpan> deleted = new List<IViaSpan>();
            // For the default stack the first right via span is skipped, so it is never inserted
            // as a new span.
            List<IViaSpan> addable =
                left?.Stackup?.DefaultStack.Id == leftStack.Id
                    ? rightStack.ViaSpans.Skip(1).ToList()
                    : rightStack.ViaSpans.ToList();

            // The first left via span of the default stack is likewise skipped, so it is never
            // compared, updated or deleted.
            foreach (var leftViaSpan in left?.Stackup?.DefaultStack.Id == leftStack.Id
                         ? leftStack.ViaSpans.Skip(1)
                         : leftStack.ViaSpans)
            {
                if (!TryFindViaSpanLayersGuid(rightStack.ViaSpans, leftViaSpan, out var rightViaSpan))
                {
                    deleted.Add(leftViaSpan);
                }
                else
                {
                    addable.Remove(rightViaSpan);
                    left.UpdateViaSpanIsSymmectric(leftViaSpan.ViaSpanId, rightViaSpan.IsSymmetric);
                    left.UpdateViaSpanStartLayerId(leftViaSpan.ViaSpanId, rightViaSpan.StartLayerId);
                    left.UpdateViaSpanStopLayerId(leftViaSpan.ViaSpanId, rightViaSpan.StopLayerId);
                }
            }

            // Deletions run after matching, before any inserts, and outside the enumeration of the
            // left spans.
            foreach (var viaSpanToDelete in deleted)
            {
                left.DeleteViaSpan(viaSpanToDelete.ViaSpanId);
            }

            // The handler is attached only while the new via spans are inserted. On the first
            // event it creates a fresh PcbStackupIntegrationTransactionContext without recording
            // the argument.
            left.Document.AutomationScope.OnStackupIntegrationEvent = (str) =>
            {
                // A missing or differently typed transaction context is replaced by a new
                // PcbStackupIntegrationTransactionContext.
                if (left.Document.AutomationScope.TransactionContext is not
                    PcbStackupIntegrationTransactionContext context)
                {
                    left.Document.AutomationScope.TransactionContext = new PcbStackupIntegrationTransactionContext();
                }
                else if (context?.DrillSpanSymmetryHasAffected == true)
                {
                    // The flag is cleared and the event argument becomes the only recorded name; a
                    // null argument is stored as an empty string.
                    context.DrillSpanSymmetryHasAffected = false;
                    context.DrillSpanSymmetryAffectedNames = [str?.ToString() ?? string.Empty];
                }
            };

            foreach (var viaSpanToInsert in addable)
            {
                left.InsertViaSpan(leftStack.Id, viaSpanToInsert.Id, viaSpanToInsert,
                    null, false);
            }

            // Detaches the handler so later stackup events are not routed through it.
            left.Document.AutomationScope.OnStackupIntegrationEvent = null;
        }

        /// <summary>
        /// Adds to the left layer schema each abstract-layer property from the right schema whose
        /// name starts with Custom_ and whose Id the left type lacks. Changes are committed inside
        /// a new transaction scope.
        /// </summary>
        private void MergeMetadata(IStackupDocument left, IStackupDocument right)
        {
            try
            {
                // RequiresNew gives this step its own transaction, separate from any ambient one;
                // any exception is caught below and the merge continues.
                using (var scope = new TransactionScope(TransactionScopeOption.RequiresNew))
                {
                    IExtensibleLibraryDataSource leftSchemaDataSource = ((IStackupDocumentInternal)left).LayerSchemaDataSource;

                    var mergeType = right.LayerSchema.GetTypeMetadata(BaseLayerSchemaTypes.AbstractLayerTypeId);
                    var destinationType = left.LayerSchema.GetTypeMetadata(BaseLayerSchemaTypes.AbstractLayerTypeId);

                    // Only properties named with the Custom_ prefix are considered.
                    foreach (var prop in mergeType.Properties.Where(prop => prop.PropertyName.StartsWith("Custom_")))
                    {
                        // Matching is by property Id, so a property already defined on the left is
                        // not added again.
                        if(!destinationType.Properties.ContainsKey(prop.Id))
                        {
                            leftSchemaDataSource.AddTypeProperty(destinationType.Id, prop, prop.Source);
                        }
                    }

                    // Source changes are committed before the transaction scope is completed.
                    leftSchemaDataSource.CommitChangesToSources();

                    scope.Complete();
                }
            }
            catch
            {
                // ignored
            }
        }

        #endregion
    }

    /// <summary>
    /// This class is used when there is no available layer so need to instantiate a proxy data layer class.
    /// </summary>
    public class DocumentMapperLayerData : ILayerData
    {
        /// <summary>
        /// The layer whose data every member of this class reads.
        /// </summary>
        private readonly ILayer layer;

        /// <summary>
        /// Members read from the given layer each time they are accessed.
        /// </summary>
        public DocumentMapperLayerData(ILayer layer)
        {
            this.layer = layer;
        }

        #region Implementation of IEntityDefinition

        /// <inheritdoc cref="IEntityDefinition.Id"/>
        public Guid Id => layer.Id;

        /// <inheritdoc cref="IEntityDefinition.TypeId"/>
        public Guid TypeId => layer.TypeId;

        /// <inheritdoc cref="IEntityDefinition.RevisionId"/>
        public Guid RevisionId => layer.RevisionId;

        /// <inheritdoc cref="IEntityDefinition.RevisionDate"/>
        public DateTime RevisionDate => layer.RevisionDate;

        /// <inheritdoc cref="IEntityDefinition.Properties"/>
        public IReadOnlyDictionary<string, object> Properties => layer.Properties;

        #endregion


        #region Implementation of ILayerData

        /// <inheritdoc cref="ILayerData.Name"/>
        public string Name => layer.Name;

        /// <inheritdoc cref="ILayerData.IsEnabled"/>
        public bool IsEnabled => layer.IsEnabled;

        /// <inheritdoc cref="ILayerData.HasPrimitives"/>
        public bool HasPrimitives => layer.HasPrimitives;

        /// <inheritdoc cref="ILayerData.IsShared"/>
        public bool IsShared => layer.IsShared;

        #endregion
    }

    /// <summary>
    /// Holds span symmetry state for the stackup integration event handler set in MergeViaSpans,
    /// which stores it as the automation scope's transaction context.
    /// </summary>
    internal class PcbStackupIntegrationTransactionContext
    {
        /// <summary>
        /// When true, the next integration event clears it and records that event's argument in
        /// DrillSpanSymmetryAffectedNames.
        /// </summary>
        public bool DrillSpanSymmetryHasAffected { get; set; } 

        /// <summary>
        /// Replaced with a one-element array each time the handler records a name.
        /// </summary>
        public string[] DrillSpanSymmetryAffectedNames { get; set; }

        public bool ViaSpanSymmetryHasAffected { get; set; }

        public string[] ViaSpanSymmetryAffectedNames { get; set; }
    }
}
