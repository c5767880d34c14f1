/*
 * Loads API stackup data into a mutable Stackup model and then repairs it so its parts agree with
 * each other. LoadStackupData matches stacks, templates, impedance profiles, transmission lines
 * and branches to the incoming data by Id, maps each one through the document's ApiToModelMapper,
 * and finishes with Sanitize. Sanitize picks a default stack and gives every other stack the same
 * layers in the same order. It also clears layer references that no longer resolve, keeps one
 * transmission line per profile, stack and layer, and raises roughness factors to their minimums.
 * A constructor-built scope manager later rebuilds stack info and resets default copper and
 * component orientation for the layers a scope names.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Transactions;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;
using Melnotro.MaterialLibrary.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.LayerStackManager.Implementation.DataModel
{
    public partial class StackupDataModel
    {
        public const string LayerStackNamePattern = "Stack";

        internal StackupDataModel(Services.IStackupDocumentInternal document, Stackup stackup)
        {
            Document = document;
            StackupImpl = stackup;
            // The first delegate is given an UpdateLayerScope. It first rebuilds info for each
            // stack the scope lists, then handles each layer Id once, even if the scope lists it
            // several times. The three nulls fill the manager's other hooks, and the last delegate
            // makes a fresh UpdateLayerScope for each scope.
            UpdateLayerScopeManager = new(scope =>
            {
                foreach (var stack in scope.StacksToRebuildInfo)
                {
                    UpdateLayerStackInfo(stack);
                }

                // Layers share one Id across stacks but are separate objects per stack, so each
                // stack's copy is looked up and refreshed on its own; stacks without that Id are
                // skipped.
                foreach (var layerId in scope.LayersToRebuildProperties.Select(l => l.Id).Distinct())
                {
                    foreach (var stack in StackupImpl.Stacks)
                    {
                        var layer = stack.Layers.Dictionary.GetOrDefault(layerId);
                        if (layer != null)
                        {
                            SetLayerDefaultCopperOrientation(layer);
                            SetLayerDefaultComponentOrientation(layer);
                        }
                        // The aggregated properties are refreshed after both orientation setters
                        // have run, so they see the values those setters wrote.
                        stack.Layers.Dictionary.GetOrDefault(layerId)?.AggregatedProperties.Update();
                    }
                }
            },
            null,
            null,
            null,
            (manager, context) => new UpdateLayerScope());
        }

        public Services.IStackupDocumentInternal Document { get; }
        public Services.IStackupDocumentServicesProvider DocumentServices => Document.DocumentServices;
        public Services.IStackupInfoService StackupInfoService => DocumentServices.StackupInfoService;

        private Stackup StackupImpl { get; }

        /// <summary>
        /// Built once in the constructor. The scope factory means each nested scope starts empty.
        /// </summary>
        private NestedScopeManager<UpdateLayerScope> UpdateLayerScopeManager { get; }

        /// <summary>
        /// Only electric-signal layers are touched, and only when they are the top or bottom
        /// electric layer of their own stack. Top gets BodyUp and bottom gets BodyDown; any other
        /// layer keeps its current placement.
        /// </summary>
        private void SetLayerDefaultComponentOrientation(Layer layer)
        {
            if (layer == null)
                return;

            if (LayerSchema.Extensions.IsElectricSignals(layer))
            {
                //skip, if top/bottom in another stackups
                if (IsTopOrBottomInOtherStacks(layer))
                    return;

                //check layer stack
                var InfoLayer = Stackup.GetLayerStackInfo(layer.StackId);
                if (InfoLayer == null) //InfoLayers are null for templates
                    return;

                // Managed stacks keep whatever placement they already have.
                if (InfoLayer.Stack?.IsManaged == true)
                    return;

                if (layer == InfoLayer.TopElectricLayer)
                {
                    SetLayerDefaultComponentOrientationImpl(layer, ComponentPlacement.BodyUp);
                }
                else if (layer == InfoLayer.BotElectricLayer)
                {
                    SetLayerDefaultComponentOrientationImpl(layer, ComponentPlacement.BodyDown);
                }
            }

        }

        /// <summary>
        /// Writes the placement to the same-Id layer in every stack, not only to the layer passed
        /// in. The parameter is reassigned to each stack's copy so that each copy gets its own
        /// property and aggregated update.
        /// </summary>
        private void SetLayerDefaultComponentOrientationImpl(Layer layer, ComponentPlacement componentPlacement)
        {
            foreach (var s in StackupImpl.Stacks)
            {
                if (s.Layers.ContainsKey(layer.Id))
                {
                    layer = s.Layers.GetByKey(layer.Id);
                    layer.Properties["ComponentPlacement"] = componentPlacement;
                    layer.AggregatedProperties?.Update();
                }
            }
        }

        /// <summary>
        /// Compares by Id, not by reference, because each stack holds its own Layer object for a
        /// shared Id. The layer's own stack is excluded, and stacks with no info are ignored.
        /// </summary>
        private bool IsTopOrBottomInOtherStacks(Layer layer)
        {
            var otherStacks = Stackup.Stacks.Where(x => x.Id != layer.StackId);
            foreach (var stack in otherStacks)
            {
                var layerStackInfo = Stackup.GetLayerStackInfo(stack.Id);
                if (layerStackInfo != null)
                {
                    if (layer.Id == layerStackInfo.TopElectricLayer?.Id ||
                        layer.Id == layerStackInfo.BotElectricLayer?.Id)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The same object as StackupImpl, seen through the interface; info lookups such as
        /// GetLayerStackInfo go through it.
        /// </summary>
        public IStackup Stackup => StackupImpl;

        /// <summary>
        /// Order matters here. Root properties are mapped first, then each collection is
        /// synchronized, and Sanitize runs last so it repairs the combined result.
        /// </summary>
        internal void LoadStackupData(IStackupData stackupData)
        {
            Document.ApiToModelMapper.Map(stackupData, StackupImpl);

            // Items are matched by Id. A missing stack is created from its Id, and each match is
            // then mapped from the source. The remaining callbacks passed here do nothing.
            StackupImpl.Stacks.SynchronizeWith(stackupData.Stacks,
                (src, dst) => src.Id == dst.Id,
                src => new(src.Id),
                dst => { },
                (src, dst) =>
                {
                    Document.ApiToModelMapper.Map(src, dst);

                    dst.Layers.SynchronizeWith(src.Layers,
                        (srcLayer, dstLayer) => srcLayer.Id == dstLayer.Id,
                        srcLayer => new(StackupImpl, srcLayer.Id, "StackupDocument") { StackId = src.Id },
                        dstLayer => { },
                        (srcLayer, dstLayer) =>
                        {
                            Document.ApiToModelMapper.Map(srcLayer, dstLayer);
                        },
                        _ => { }, _ => { }, _ => { });

                    dst.DrillSpans.SynchronizeWith(src.DrillSpans,
                        (srcDrillSpan, dstDrillSpan) => srcDrillSpan.Id == dstDrillSpan.Id,
                        srcDrillSpan => new(srcDrillSpan.Id) { StackId = src.Id },
                        dstDrillSpan => { },
                        (srcDrillSpan, dstDrillSpan) =>
                        {
                            Document.ApiToModelMapper.Map(srcDrillSpan, dstDrillSpan);
                        },
                        _ => { }, _ => { }, _ => { });

                    dst.ViaSpans.SynchronizeWith(src.ViaSpans,
                        (srcViaSpan, dstViaSpan) => srcViaSpan.Id == dstViaSpan.Id,
                        srcViaSpan => new(srcViaSpan.Id) { StackId = src.Id },
                        dstViaSpan => { },
                        (srcViaSpan, dstViaSpan) =>
                        {
                            Document.ApiToModelMapper.Map(srcViaSpan, dstViaSpan);
                        },
                        _ => { }, _ => { }, _ => { });
                },
                _ => { }, _ => { }, _ => { });

            // Templates are synchronized the same way as stacks, including their layers, drill
            // spans and via spans.
            StackupImpl.StackTemplates.SynchronizeWith(stackupData.StackTemplates,
                (src, dst) => src.Id == dst.Id,
                src => new(src.Id),
                dst => { },
                (src, dst) =>
                {
                    Document.ApiToModelMapper.Map(src, dst);

                    dst.Layers.SynchronizeWith(src.Layers,
                        (srcLayer, dstLayer) => srcLayer.Id == dstLayer.Id,
                        srcLayer => new(StackupImpl, srcLayer.Id, "StackupDocument") { StackId = src.Id },
                        dstLayer => { },
                        (srcLayer, dstLayer) =>
                        {
                            Document.ApiToModelMapper.Map(srcLayer, dstLayer);
                        },
                        _ => { }, _ => { }, _ => { });

                    dst.DrillSpans.SynchronizeWith(src.DrillSpans,
                        (srcDrillSpan, dstDrillSpan) => srcDrillSpan.Id == dstDrillSpan.Id,
                        srcDrillSpan => new(srcDrillSpan.Id) { StackId = src.Id },
                        dstDrillSpan => { },
                        (srcDrillSpan, dstDrillSpan) =>
                        {
                            Document.ApiToModelMapper.Map(srcDrillSpan, dstDrillSpan);
                        },
                        _ => { }, _ => { }, _ => { });

                    dst.ViaSpans.SynchronizeWith(src.ViaSpans,
                        (srcViaSpan, dstViaSpan) => srcViaSpan.Id == dstViaSpan.Id,
                        srcViaSpan => new(srcViaSpan.Id) { StackId = src.Id },
                        dstViaSpan => { },
                        (srcViaSpan, dstViaSpan) =>
                        {
                            Document.ApiToModelMapper.Map(srcViaSpan, dstViaSpan);
                        },
                        _ => { }, _ => { }, _ => { });
                },
                _ => { }, _ => { }, _ => { });

            // Profiles are synchronized before transmission lines. A new line is built by looking
            // up its profile with GetByKey on src.Id.ProfileId, so the profile must already be
            // present.
            StackupImpl.ImpedanceProfiles.SynchronizeWith(stackupData.ImpedanceProfiles,
                (src, dst) => src.Id == dst.Id,
                src => new(src.Id),
                dst => { },
                (src, dst) =>
                {
                    Document.ApiToModelMapper.Map(src, dst);
                },
                _ => { },
                _ => { },
                _ => { });

            // This sync reads the source's keyed dictionary and uses an overload with one more
            // callback; every callback except creation and mapping does nothing.
            StackupImpl.TransmissionLines.SynchronizeWith(stackupData.TransmissionLines.Dictionary,
                (src, dst) => src.Id == dst.Id,
                src => new TransmissionLine(StackupImpl.ImpedanceProfiles.GetByKey(src.Id.ProfileId), src.Id),
                dst => { },
                (src, dst) =>
                {
                    Document.ApiToModelMapper.Map(src, dst);
                },
                _ => { },
                (src, dst) => { },
                _ => { },
                _ => { });

            StackupImpl.Branches.SynchronizeWith(stackupData.Branches,
                (src, dst) => src.Id == dst.Id,
                src => new(src.Id),
                dst => { },
                (src, dst) =>
                {
                    // When the source and destination are the same object, mapping and the nested
                    // section sync are skipped entirely.
                    if (src == dst)
                        return;
                    Document.ApiToModelMapper.Map(src, dst);

                    // Sections get their parent branch's Id, and each section's stack entries get
                    // the section's Id, so the nested items keep a link to their parent.
                    dst.BranchSections.SynchronizeWith(src.BranchSections,
                        (srcSection, dstSection) => srcSection.Id == dstSection.Id,
                        srcSection => new(srcSection.Id) { BranchId = src.Id },
                        dstSection => { },
                        (srcSection, dstSection) =>
                        {
                            Document.ApiToModelMapper.Map(srcSection, dstSection);

                            dstSection.Stacks.SynchronizeWith(srcSection.Stacks,
                            (srcItem, dstItem) => srcItem.Id == dstItem.Id,
                            srcItem => new(srcItem.Id) { BranchSectionId = srcSection.Id },
                            dstViaSpan => { },
                            (srcViaSpan, dstViaSpan) =>
                            {
                                Document.ApiToModelMapper.Map(srcViaSpan, dstViaSpan);
                            },
                            _ => { }, _ => { }, _ => { });
                        },
                        _ => { }, _ => { }, _ => { });
                },
                _ => { }, _ => { }, _ => { });

            Sanitize();
        }

        /// <summary>
        /// Runs in a fixed order. Stacks are settled first, then spans and lines are checked
        /// against the settled layer lists, and the stackup-wide values come last.
        /// </summary>
        private void Sanitize()
        {
            var defaultStack = EnsureDefaultStack();

            // Ensure every stack has same layers, in same order as in default stack
            foreach (var stack in StackupImpl.Stacks.Where(s => s != defaultStack))
            {
                // Aligns each stack with the default stack by position. Example: default [A,B,C]
                // and stack [B,X,A]. At i=0, A moves to the front, giving [A,B,X]. At i=1, B is
                // already in place. At i=2, C is missing, so a copy of C is inserted, giving
                // [A,B,C,X]. The trim below then leaves [A,B,C].
                for (int i = 0; i < defaultStack.Layers.Count; i++)
                {
                    var sampleLayer = defaultStack.Layers[i];
                    var layer = stack.Layers.Dictionary.GetOrDefault(sampleLayer.Id);
                    if (layer == null)
                    {
                        // A missing layer is copied from the default stack's Id, Source, TypeId
                        // and Type only; its other properties start at the Layer defaults.
                        layer = new Layer(StackupImpl, sampleLayer.Id, sampleLayer.Source)
                        {
                            StackId = stack.Id,
                            TypeId = sampleLayer.TypeId,
                            Type = sampleLayer.Type
                        };
                        stack.Layers.Insert(i, layer);
                    }
                    else if (stack.Layers.IndexOf(layer) != i)
                    {
                        stack.Layers.Remove(layer);
                        stack.Layers.Insert(i, layer);
                    }
                }

                // After the loop, the first defaultStack.Layers.Count positions match the default
                // stack, so any extra layers sit at the end and are dropped.
                while (stack.Layers.Count > defaultStack.Layers.Count)
                    stack.Layers.RemoveAt(stack.Layers.Count - 1);
            }

            foreach (var stack in StackupImpl.Stacks)
            {
                var layers = StackupImpl.GetLayersOfStack(stack.Id);

                foreach (var viaSpan in stack.ViaSpans)
                {
                    // A span end whose layer is not in its stack becomes null; ends that resolve
                    // keep the same Id.
                    viaSpan.StartLayerId = layers.FirstOrDefault(l => l.Id == viaSpan.StartLayerId)?.Id;
                    viaSpan.StopLayerId = layers.FirstOrDefault(l => l.Id == viaSpan.StopLayerId)?.Id;
                }
            }

            // A null data provider is treated as read-only, so the generation steps run only when
            // a provider exists and says writing is allowed.
            if (!(Document.DocumentDataProvider?.IsReadOnly ?? true))
            {
                SetUpStacks();
                GenerateDefaultTemplates();
                GenerateDefaultBranch();
            }

            // The via-span check runs again after generation, so spans are checked against the
            // layer lists as they stand after those steps. The layer list is copied into an array
            // before use.
            foreach (var stack in StackupImpl.Stacks)
            {
                var layers = StackupImpl.GetLayersOfStack(stack.Id).ToArray();

                foreach (var viaSpan in stack.ViaSpans)
                {
                    viaSpan.StartLayerId = layers.FirstOrDefault(l => l.Id == viaSpan.StartLayerId)?.Id;
                    viaSpan.StopLayerId = layers.FirstOrDefault(l => l.Id == viaSpan.StopLayerId)?.Id;
                }
            }

            foreach (var stack in StackupImpl.Stacks)
            {
                var layers = StackupImpl.GetLayersOfStack(stack.Id);

                foreach (var drillSpan in stack.DrillSpans)
                {
                    drillSpan.StartLayerId = layers.FirstOrDefault(l => l.Id == drillSpan.StartLayerId)?.Id;
                    drillSpan.StopLayerId = layers.FirstOrDefault(l => l.Id == drillSpan.StopLayerId)?.Id;
                }
            }

            // Ensure transmission lines are existing and valid
            var verifiedLineIds = new HashSet<TransmissionLineId>();
            // Ensures one line for each profile, stack and layer combination. For example, 2
            // profiles, 2 stacks and 3 layers give 12 Ids, and any that are missing are created.
            foreach (var profile in StackupImpl.ImpedanceProfiles)
            {
                foreach (var stack in StackupImpl.Stacks)
                {
                    foreach (var layer in stack.Layers)
                    {
                        var id = new TransmissionLineId(profile.Id, layer.Id, stack.Id);
                        var line = StackupImpl.TransmissionLines.Dictionary.GetOrDefault(id);
                        if (line == null)
                        {
                            line = new TransmissionLine(profile, id);
                            StackupImpl.TransmissionLines.Add(line);
                        }
                        verifiedLineIds.Add(id);
                    }
                }
            }

            // Every line whose Id was not produced above is removed. The keys are copied to a list
            // first so the dictionary is not changed while it is being enumerated.
            foreach (var lineId in StackupImpl.TransmissionLines.Dictionary.Keys.Except(verifiedLineIds).ToList())
            {
                StackupImpl.TransmissionLines.RemoveByKey(lineId);
            }

            //update reference layer IDs
            foreach (var transmissionLine in StackupImpl.TransmissionLines)
            {
                // Reference layers are resolved against the line's own stack; a reference that is
                // not found there becomes null.
                var layers = StackupImpl.GetLayersOfStack(transmissionLine.Id.StackId);
                transmissionLine.TopRefLayerId = layers.FirstOrDefault(l => l.Id == transmissionLine.TopRefLayerId)?.Id;
                transmissionLine.BottomRefLayerId = layers.FirstOrDefault(l => l.Id == transmissionLine.BottomRefLayerId)?.Id;
            }

            foreach (var transmissionLine in StackupImpl.TransmissionLines)
            {
                // Lines on an impedance-plating layer are switched off; all other lines keep their
                // IsEnabled value.
                if (StackupImpl.GetLayer(transmissionLine.Id.FullLayerId).IsImpedancePlating())
                {
                    transmissionLine.IsEnabled = false;
                }
            }

            //sanitize stackup type
            if (StackupImpl.Type == StackupType.Standard)
            {
                var anyPELayers = StackupImpl.Stacks.SelectMany(s => s.Layers).Any(l => l.IsPELayer());

                if (anyPELayers)
                {
                    StackupImpl.Type = StackupType.Standard;
                }
            }

            // Both roughness factors are raised to their defaults' minimums, and values already at
            // or above those minimums stay unchanged.
            if (StackupImpl.RoughnessFactorModelRF < StackupDefaultSettings.RoughnessFactorModelRF)
            {
                StackupImpl.RoughnessFactorModelRF = StackupDefaultSettings.RoughnessFactorModelRF;
            }

            if (StackupImpl.RoughnessFactorModelSR < StackupDefaultSettings.MinimumRoughnessFactorModelSR)
            {
                StackupImpl.RoughnessFactorModelSR = StackupDefaultSettings.MinimumRoughnessFactorModelSR;
            }
        }

        /// <summary>
        /// Keeps the current default stack if it is still in Stacks; otherwise the first stack
        /// becomes the default. The default is then marked BoardLayerStack and every other stack
        /// BoardRegionLayerStack.
        /// </summary>
        private LayerStack EnsureDefaultStack()
        {
            if (StackupImpl.DefaultStack == null || !StackupImpl.Stacks.ContainsKey(StackupImpl.DefaultStack.Id))
            {
                StackupImpl.DefaultStack = StackupImpl.Stacks.FirstOrDefault();
            }

            foreach (var stack in StackupImpl.Stacks)
            {
                stack.Type = stack == StackupImpl.DefaultStack ? LayerStackType.BoardLayerStack : LayerStackType.BoardRegionLayerStack;
            }

            return StackupImpl.DefaultStack;
        }

        /// <summary>
        /// These setters store the value as given. None of them applies the roughness minimums that
        /// Sanitize enforces.
        /// </summary>
        public void SetStackupType(StackupType type)
        {
            StackupImpl.Type = type;
        }

        public void SetStackupRoughnessType(RoughnessModelType roughnesslType)
        {
            StackupImpl.RoughnessModelType = roughnesslType;
        }

        public void SetStackupRealisticRatio(bool ratio)
        {
            StackupImpl.RealisticRatio = ratio;
        }

        public void SetRoughnessFactorSR(LengthValue roughnessFactorSR)
        {
            StackupImpl.RoughnessFactorModelSR = roughnessFactorSR;
        }

        public void SetRoughnessFactorRF(RelativePercentValue roughnessFactorRf)
        {
            StackupImpl.RoughnessFactorModelRF = roughnessFactorRf;
        }

        public void SetCopperResistance(ElectricResistanceValue copperResistance)
        {
            StackupImpl.CopperResistance = copperResistance;
        }

        public void SetViaPlatingThickness(LengthValue viaPlatingThickness)
        {
            StackupImpl.ViaPlatingThickness = viaPlatingThickness;
        }

        public void SetAmbientTemperature(TemperatureValue ambientTemperature)
        {
            StackupImpl.AmbientTemperature = ambientTemperature;
        }

        public void SetTemperatureRise(TemperatureValue temperatureRise)
        {
            StackupImpl.TemperatureRise = temperatureRise;
        }

        /// <summary>
        /// Maps only the stackup's root properties. Collections are not synchronized and Sanitize
        /// does not run.
        /// </summary>
        public void UpdateStackup(IStackupData stackupData)
        {
            Document.ApiToModelMapper.Map(stackupData, StackupImpl);
        }
    }
}
