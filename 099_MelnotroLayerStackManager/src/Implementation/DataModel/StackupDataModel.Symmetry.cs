/*
 * Makes a layer stack symmetric and inserts or merges layer stacks within branch sections. For
 * symmetry, MakeLayerStackSymmetric refreshes the layer infos, asks the user to pick one of four
 * mirror modes when the default stack is not symmetric, and dispatches through
 * MakeStackupSymmetric. Each mirror mode deletes the master layers on one side and clones the rest
 * in reverse order onto that side. It then adds an isolation core where two electric layers would
 * meet at the seam. For branches, the selected layer sequence and its neighbours feed
 * CanStacksBeMerged, and the result decides whether existing stacks get layers enabled, two stacks
 * are merged, or a new stack is added. After stacks change, FillStackTemplateIfRequired shares or
 * creates stack templates, copies spans and transmission lines from a matching stack, and prunes
 * templates no stack references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Interactivity.Choice;
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.Properties;

namespace Melnotro.LayerStackManager.Implementation.DataModel
{
    public partial class StackupDataModel
    {
        /// <summary>
        /// Looks up the line by its composite id and throws ArgumentException for an unknown id, so
        /// callers never run the update against a missing line; otherwise the callback receives the
        /// looked-up line.
        /// </summary>
        private void UpdateTransmissionLine(TransmissionLineId transmissionLineId, Action<TransmissionLine> updateAction)
        {
            var transmissionLine = StackupImpl.TransmissionLines.Dictionary.GetOrDefault(transmissionLineId);
            if (transmissionLine == null)
            {
                throw new ArgumentException($"Transmission line not found: {transmissionLineId}", nameof(transmissionLineId));
            }
            updateAction(transmissionLine);
        }

        /// <summary>
        /// The id combines profile, layer and stack, so one line exists per profile per layer per
        /// stack. The line is added to the collection before defaults are mapped onto it; when the
        /// service returns no default data, the line keeps what its constructor set.
        /// </summary>
        private void InsertDefaultTransmissionLine(ImpedanceProfile impedanceProfile, Guid stackId, Guid layerId)
        {
            var transmissionLine = new TransmissionLine(impedanceProfile, new TransmissionLineId (impedanceProfile.Id, layerId, stackId));
            StackupImpl.TransmissionLines.Add(transmissionLine);
            var transmissionLineData = StackupInfoService.GetDefaultTransmissionLineData(transmissionLine.Id);
            if (transmissionLineData != null)
                // ReSharper disable once PossibleNullReferenceException
                Document.ApiToModelMapper.Map(transmissionLineData, transmissionLine);
        }

        private void MakeLayerStackSymmetric()
        {
            // Layer properties and stack infos are rebuilt first so that IsValidLayerSymmetry
            // reflects the current layers rather than stale data.
            RebuildAllLayerProperties();
            UpdateAllLayerStackInfos();
            var layerStackInfo = StackupImpl.DefaultStack.LayerStackInfo;
            if (!layerStackInfo.IsValidLayerSymmetry)
            {
                // The details table describing where the stack breaks symmetry is shown with the
                // choice so the user can decide which side to mirror.
                var tblNotSymmetryDetails = StackupNonSymmetryDetailsCreator.Create(Document, layerStackInfo);
                var choice = new ChoiceScope(Resources.Choice_MakeStackSymmetric_DisplayName, tblNotSymmetryDetails, Resources.Choice_MakeStackSymmetric_Description);
                choice.HelpTopic = new HelpTopic("LayerStackManager", "NonSymmetricDetails");
                choice.Options.Add(new ChoiceOption(MakeStackupSymmetricOptions.MirrorTopHalfDown, Resources.Choice_MakeStackSymmetric_MirrorTopHalfDown, null));
                choice.Options.Add(new ChoiceOption(MakeStackupSymmetricOptions.MirrorBottomHalfUp, Resources.Choice_MakeStackSymmetric_MirrorBottomHalfUp, null));
                choice.Options.Add(new ChoiceOption(MakeStackupSymmetricOptions.MirrorAllDown, Resources.Choice_MakeStackSymmetric_MirrorAllDown, null));
                choice.Options.Add(new ChoiceOption(MakeStackupSymmetricOptions.MirrorAllUp, Resources.Choice_MakeStackSymmetric_MirrorAllUp, null));
                // MirrorTopHalfDown is the option taken when the choice is resolved automatically
                // rather than by the user.
                choice.DefaultAutomaticOptionId = MakeStackupSymmetricOptions.MirrorTopHalfDown;
                Document.InteractiveProcessFactory.CreateFor(new ChoiceContext(choice)).Run();
                // A null or non-enum SelectedOptionId counts as cancelling, and the exception
                // stops the calling operation instead of leaving the stack unchanged silently.
                if (choice.SelectedOptionId is MakeStackupSymmetricOptions selectedOption)
                {
                    MakeStackupSymmetric(selectedOption);
                }
                else
                {
                    throw new OperationCanceledByUserException();
                }
            }
        }

        /// <summary>
        /// Always acts on the default stack; a value outside the four handled options leaves the
        /// stack untouched.
        /// </summary>
        public void MakeStackupSymmetric(MakeStackupSymmetricOptions selectedOption)
        {
            switch (selectedOption)
            {
                case MakeStackupSymmetricOptions.MirrorTopHalfDown:
                    MakeStackSymmetricByMirrorTopHalfDown(StackupImpl.DefaultStack);
                    break;
                case MakeStackupSymmetricOptions.MirrorBottomHalfUp:
                    MakeStackSymmetricByMirrorBottomHalfUp(StackupImpl.DefaultStack);
                    break;
                case MakeStackupSymmetricOptions.MirrorAllDown:
                    MakeStackSymmetricByMirrorAllDown(StackupImpl.DefaultStack);
                    break;
                case MakeStackupSymmetricOptions.MirrorAllUp:
                    MakeStackSymmetricByMirrorAllUp(StackupImpl.DefaultStack);
                    break;
            }
        }

        private void MakeStackSymmetricByMirrorAllUp(LayerStack stack)
        {
            var stackInfo = stack.LayerStackInfo;
            // Index of the master layer just above the first main layer, or -1 when the first main
            // layer has no master index. Example: first main layer at master index 3 gives 2, so
            // Take(3) deletes master layers 0 to 2; -1 gives Take(0) and deletes nothing.
            var masterTopIndex = stackInfo.GetMasterLayerIndex(stackInfo.FirstMainLayer)
                                    - 1
                                ?? -1;
            foreach (var masterLayersToDelete in stackInfo.MasterLayers.Take(masterTopIndex + 1)
                                                .Select(l => l.Id)
                                                .ToList()
                                            ?? new List<Guid>())
            {
                DeleteLayerImpl(masterLayersToDelete);
            }
            // The first main layer is swapped for a fresh clone at index 0 before the snapshot is
            // taken, so the snapshot holds the clone.
            ReplaceFirstMainLayer(stack, stackInfo);
            // Snapshot of the remaining layers, top to bottom; elLayerUp is the current top layer,
            // the one that will border the mirrored copy.
            var layers = stack.Layers.ToList();
            var elLayerUp = stack.Layers.FirstOrDefault();
            var branchSectionStackCount = layers.Count();
            // Each layer is cloned to index 0, so later clones push earlier ones down and the copy
            // above comes out reversed. Example: [A,B,C] becomes [C',B',A',A,B,C].
            foreach (var layer in layers)
            {
                // For the last main layer, the object stackInfo reports as the first main layer is
                // inserted at the top and takes the last main layer's properties, instead of a new
                // clone being made.
                if (layer == stackInfo.LastMainLayer)
                {
                    var clone = stackInfo.FirstMainLayer as Layer;
                    stack.Layers.Insert(0, clone!);
                    CloneProperties(layer, clone);
                    continue;
                }
                var layerId = Guid.NewGuid();
                CloneLayer(0, layer.Id, layerId, stack);
                var newLayer = stack.Layers.GetByKey(layerId);
            }
            // After N insertions at the top, index N-1 holds the mirror of the original top layer,
            // directly above it. In the [C',B',A',A,B,C] example N is 3, so A' at index 2 is
            // checked against A.
            var elLayerDown = branchSectionStackCount > 0 ? stack.Layers[branchSectionStackCount - 1] : null;
            // Two electric layers meeting at the seam get an isolation core inserted at index N,
            // between them.
            if (elLayerDown != null && elLayerDown.IsElectric() && elLayerUp != null && elLayerUp.IsElectric())
            {
                InsertIsolationCoreLayer(stack.Id, branchSectionStackCount);
            }
        }
        private void ReplaceFirstMainLayer(LayerStack stack, ILayerStackInfo stackInfo)
        {
            // Clones the first main layer to index 0 under a new id and then removes the original,
            // so the new layer takes its place at the top.
            Guid guidFmlNew = Guid.NewGuid();
            ILayer? fml = stackInfo.FirstMainLayer;
            CloneLayer(0, fml!.Id, guidFmlNew, stack);
            var newFml = stack.Layers.GetByKey(guidFmlNew);
            // A body-up component placement on the clone is reset to None and its name cleared,
            // because this layer ends up at the seam of the mirrored stack rather than on its
            // outer top side.
            if (newFml.Properties.ContainsKey(nameof(ComponentPlacement)) &&
                Equals(newFml.Properties.GetOrDefault(nameof(ComponentPlacement)),
                    ComponentPlacement.BodyUp))
            {
                newFml.Name = null;
                newFml.Properties[nameof(ComponentPlacement)] = ComponentPlacement.None;
            }
            stack.Layers.RemoveByKey(fml.Id);
        }

        private void MakeStackSymmetricByMirrorAllDown(LayerStack stack)
        {
            var stackInfo = stack.LayerStackInfo;
            // Index of the first master layer below the last main layer, or the stack's layer
            // count when the last main layer has no master index. Example: last main layer at
            // master index 5 gives 6, so Skip(6) deletes everything after it.
            var masterBottomIndex = stackInfo.GetMasterLayerIndex(stackInfo.LastMainLayer)
                                        + 1
                                    ?? stackInfo.Layers.Count;
            foreach (var masterLayersToDelete in stackInfo.MasterLayers.Skip(masterBottomIndex)
                                                .Select(l => l.Id)
                                                .ToList()
                                            ?? new List<Guid>())
            {
                DeleteLayerImpl(masterLayersToDelete);
            }
            // Повторно двигаем LastMainLayer на последний слой
            ReplaceLastMainLayer(stack, stackInfo);
            var layers = stack.Layers.ToList();
            // elLayerUp is the current bottom layer and stackLayerCount the count before
            // mirroring; both locate the seam afterwards.
            var elLayerUp = stack.Layers.LastOrDefault();
            var stackLayerCount = stack.Layers.Count;
            // The snapshot is walked bottom to top and each clone is appended, so the copy below
            // comes out reversed. Example: [A,B,C] becomes [A,B,C,C',B',A'].
            foreach (var layer in layers.AsEnumerable().Reverse())
            {
                // For the first main layer, the object stackInfo reports as the last main layer is
                // appended at the bottom with the first main layer's properties, instead of a new
                // clone.
                if (layer == stackInfo.FirstMainLayer)
                {
                    var clone = stackInfo.LastMainLayer as Layer;
                    stack.Layers.Insert(stack.Layers.Count, clone!);
                    CloneProperties(layer, clone);
                    continue;
                }

                var layerId = Guid.NewGuid();
                CloneLayer(stack.Layers.Count, layer.Id, layerId, stack);
                var newLayer = stack.Layers.GetByKey(layerId);
            }

            // The first appended layer sits at the old count, directly below the original bottom
            // layer. In the example the count is 3, so C' at index 3 is compared with C and a core
            // would go in at index 3.
            var elLayerDown = stackLayerCount < stack.Layers.Count ? stack.Layers[stackLayerCount] : null;
            if (elLayerUp != null && elLayerUp.IsElectric() && elLayerDown != null && elLayerDown.IsElectric())
            {
                InsertIsolationCoreLayer(stack.Id, stackLayerCount);
            }
            
        }
        private void ReplaceLastMainLayer(LayerStack stack, ILayerStackInfo stackInfo)
        {
            // Appends a clone of the last main layer under a new id and then removes the original,
            // so the clone becomes the bottom layer.
            Guid guidLmlNew = Guid.NewGuid();
            ILayer? lml = stackInfo.LastMainLayer;
            CloneLayer(stack.Layers.Count, lml!.Id, guidLmlNew, stack);
            var newlml = stack.Layers.GetByKey(guidLmlNew);
            // A body-down placement on the clone is reset to None and its name cleared, since this
            // layer becomes the seam of the mirrored stack rather than its outer bottom side.
            if (newlml.Properties.ContainsKey(nameof(ComponentPlacement)) &&
                Equals(newlml.Properties.GetOrDefault(nameof(ComponentPlacement)),
                    ComponentPlacement.BodyDown))
            {
                newlml.Name = null;
                newlml.Properties[nameof(ComponentPlacement)] = ComponentPlacement.None;
            }
            stack.Layers.RemoveByKey(lml.Id);
        }

        private void MakeStackSymmetricByMirrorBottomHalfUp(LayerStack stack)
        {
            var stackInfo = stack.LayerStackInfo;
            // Without a middle layer the split falls between two layers, so one more master layer
            // is deleted. Example: MasterStackMidIndex 3 deletes master layers 0 to 2 when a
            // middle layer exists, keeping it, and 0 to 3 when none exists.
            var stackMidMasterIndex = stackInfo.MasterStackMidLayer == null
                ? stackInfo.MasterStackMidIndex + 1
                : stackInfo.MasterStackMidIndex;
            foreach (var masterLayersToDelete in stackInfo.MasterLayers.Take(stackMidMasterIndex)
                                                .Select(l => l.Id)
                                                .ToList()
                                            ?? new List<Guid>())
            {
                DeleteLayerImpl(masterLayersToDelete);
            }

            List<Layer> layers;
            var lmlLayer = stackInfo.MasterStackMidLayer;
            // An isolation middle layer is left out of the copy so it stays a single core shared
            // by both halves; any other kept layer is mirrored too.
            if (lmlLayer != null && lmlLayer.IsIsolation())
            {
                layers = stack.Layers.Skip(1).ToList();
            }
            else
            {
                layers = stack.Layers.ToList();
            }

            var elLayerUp = stack.Layers.FirstOrDefault();
            var branchSectionStackCount = layers.Count();
            // Cloning each layer to index 0 reverses the copied sequence above the remaining
            // bottom half.
            foreach (var layer in layers)
            {
                var layerId = Guid.NewGuid();
                CloneLayer(0, layer.Id, layerId, stack);
                var newLayer = stack.Layers.GetByKey(layerId);
            }

            // Index N-1 is the mirror of the original top layer, adjacent to it; an isolation core
            // goes at index N when both are electric.
            var elLayerDown = branchSectionStackCount > 0 ? stack.Layers[branchSectionStackCount - 1] : null;
            if (elLayerDown != null && elLayerDown.IsElectric() && elLayerUp != null && elLayerUp.IsElectric())
            {
                InsertIsolationCoreLayer(stack.Id, branchSectionStackCount);
            }
        }

        private void MakeStackSymmetricByMirrorTopHalfDown(LayerStack stack)
        {
            var stackInfo = stack.LayerStackInfo;

            // Deletes every master layer below MasterStackMidIndex, keeping the middle layer.
            // Example: index 3 keeps master layers 0 to 3.
            foreach (var masterLayersToDelete in stackInfo.MasterLayers.Skip(stackInfo.MasterStackMidIndex + 1)
                                                .Select(l => l.Id)
                                                .ToList()
                                            ?? new List<Guid>())
            {
                DeleteLayerImpl(masterLayersToDelete);
            }

            List<Layer> layers;
            var lmlLayer = stackInfo.MasterStackMidLayer;
            // An isolation middle layer, which is now the last layer, is left out of the copy so
            // it remains one core between the halves.
            if (lmlLayer != null && lmlLayer.IsIsolation())
            {
                layers = stack.Layers.Take(stack.Layers.Count - 1).ToList();
            }
            else
            {
                layers = stack.Layers.ToList();
            }

            var elLayerUp = stack.Layers.LastOrDefault();
            var stackLayerCount = stack.Layers.Count;
            // The snapshot is walked bottom to top and appended, so the bottom half is the
            // reversed top half.
            foreach (var layer in layers.AsEnumerable().Reverse())
            {
                var layerId = Guid.NewGuid();
                CloneLayer(stack.Layers.Count, layer.Id, layerId, stack);
                var newLayer = stack.Layers.GetByKey(layerId);
            }

            // The layer at the old count is the mirror of the original bottom layer; if both are
            // electric, an isolation core is inserted between them.
            var elLayerDown = stackLayerCount < stack.Layers.Count ? stack.Layers[stackLayerCount] : null;
            if (elLayerUp != null && elLayerUp.IsElectric() && elLayerDown != null && elLayerDown.IsElectric())
            {
                InsertIsolationCoreLayer(stack.Id, stackLayerCount);
            }
        }

        private void InsertIsolationCoreLayer(Guid stackId, int index)
        {
            // The layer is inserted first and then given the service's default data, because
            // UpdateLayerImpl targets a layer id that must already exist in the stack.
            var layerId = new LayerId(Guid.NewGuid(), stackId);
            var layerTypeId = StackupInfoService.GetDefaultIsolationCoreLayerTypeId();
            InsertLayerImpl(index, stackId, layerId.Id, layerTypeId);
            var layerData = StackupInfoService.GetDefaultLayerData(Stackup, layerId);
            UpdateLayerImpl(layerId, layerData);
        }

        private Branch EnsureDefaultBranch()
        {
            // With no branches yet, a new named branch is created and stored; otherwise the first
            // existing branch is returned and nothing is added.
            if (StackupImpl.Branches.Count == 0)
            {
                var newbranch = CreateNewBranch();
                StackupImpl.Branches.Add(newbranch);
                return newbranch;
            }

            return StackupImpl.Branches.FirstOrDefault();
        }

        private Branch CreateNewBranch()
        {
            return new Branch(Guid.NewGuid()) { Name = GenerateBranchName() };
        }


        public IBranchSection? InsertLayerStackToBranch(Guid selectedBranchId, Guid? sectionId,
            LayerId? refLayerId, int layersCount, LayerStackInsertDirection direction)
        {
            var selectedBranch = StackupImpl.Branches.GetByKey(selectedBranchId);
            // Returns null for an unknown branch, a missing section or reference layer, or a count
            // of zero; a negative count is not rejected here.
            if (selectedBranch is null || sectionId == null || refLayerId == null || layersCount == 0) return null;


            // Before and After build a new section next to the selected one, while In adds to the
            // selected section; any other direction returns null.
            switch (direction)
            {
                case LayerStackInsertDirection.Before:
                case LayerStackInsertDirection.After:
                    return GenerateAndInsertNewSectionBranch(selectedBranch, sectionId, refLayerId.Value, layersCount,
                        direction);
                case LayerStackInsertDirection.In:
                    return InsertToExistingBranchSection(selectedBranch, sectionId, refLayerId.Value, layersCount);

            }

            return null;
        }
        /// <summary>
        /// Collects up to layersCount consecutive layers starting at the reference layer, enabled
        /// or not. Example: [A,B,C,D], ref B, count 2 gives [B,C]; count 5 gives [B,C,D]. An
        /// unknown stack or reference layer gives an empty list.
        /// </summary>
        public List<ILayer> GetLayerSequence(LayerId refLayerId, int layersCount)
        {
            var stackRef = StackupImpl.Stacks.Dictionary.GetOrDefault(refLayerId.StackId);
            var selectedLayerSequence = new List<ILayer>();
            if (stackRef is null) return selectedLayerSequence;
            bool enabled = false;
            foreach (var layer in stackRef.Layers)
            {
                if (layersCount <= 0) break;
                if (layer.Id == refLayerId.Id)
                {
                    enabled = true;
                }

                if (enabled && layersCount > 0)
                {
                    selectedLayerSequence.Add(layer);
                    layersCount--;
                }
            }


            return selectedLayerSequence;
        }
        private LayerStack? GetSimilarLayerStack(LayerStack layerStack)
        {
            // Finds another stack whose enabled layers are the same layer ids as this stack's
            // enabled layers. Equal counts plus every enabled layer of the candidate being enabled
            // in this stack make the two sets equal. The first match in stack order wins; null
            // when none matches.
            var similarStacks = StackupImpl.Stacks
                .Where(x => x.Id != layerStack.Id)
                .ToList();

            foreach (var stack in similarStacks)
            {
                var newStackEnabledLayersCount = stack.Layers.Count(x => x.IsEnabled);

                var refLayerEnabledCount = layerStack.Layers.Count(x => x.IsEnabled);
                if (newStackEnabledLayersCount != refLayerEnabledCount) continue;

                bool foundStack = true;
                foreach (var layer in stack.Layers.Where(x => x.IsEnabled))
                {
                    var newStackLayer = layerStack.Layers.ContainsKey(layer.Id) ? layerStack.Layers.GetByKey(layer.Id) : null;

                    if (newStackLayer == null || !newStackLayer.IsEnabled)
                    {
                        foundStack = false;
                        break;
                    }
                }

                if (foundStack)
                    return stack;
            }

            return null;
        }
        private void FillStackTemplateIfRequired(LayerStack layerStack)
        {
            LayerStack? similarStack = null;
            // A matching stack is only looked for in the IsRigidFlex2 mode; in the other mode
            // every call creates a new template.
            if (Document.IsRigidFlex2)
                similarStack = GetSimilarLayerStack(layerStack);

            if (similarStack == null)
            {
                // A new template is created for the stack, linked through TemplateId, and named
                // after the stack.
                var newStackTemplate = (LayerStack)(object)CreateStackTemplate(layerStack, false);
                layerStack.TemplateId = newStackTemplate.Id;
                newStackTemplate!.Name = layerStack.Name;
            }
            else
            {
                // The stack shares the matching stack's template and takes its name, then copies
                // its via spans, drill spans and transmission lines, so stacks with identical
                // enabled layers carry identical structure.
                layerStack.TemplateId = similarStack.TemplateId;

                if (layerStack.TemplateId.HasValue)
                {
                    var similarStackTemplate = StackupImpl.StackTemplates.Dictionary.GetOrDefault(layerStack.TemplateId.Value);
                    if (similarStackTemplate != null)
                        layerStack.Name = similarStackTemplate.Name;
                }

                CloneViaSpanStructure(layerStack, similarStack);
                CloneDrillSpanStructure(layerStack, similarStack);
                CloneTransmissionLines(layerStack, similarStack);
            }

            // clear unlinked stackTemplates
            List<LayerStack> templateToRemove = new List<LayerStack>();
            // Templates that no stack references are collected first and removed afterwards,
            // because removing while enumerating StackTemplates would change the collection being
            // looped over. Example: stacks pointing to T1 only cause T2 to be removed.
            foreach (var template in StackupImpl.StackTemplates)
            {
                if (StackupImpl.Stacks.All(x => x.TemplateId != template.Id))
                    templateToRemove.Add(template);
            }

            foreach (var template in templateToRemove)
            {
                StackupImpl.StackTemplates.RemoveByKey(template.Id);
            }
        }

        private void CloneTransmissionLines(LayerStack layerStack, LayerStack existingStack)
        {
            // Existing lines of the target stack are removed first so the copy does not collide
            // with them; ToArray snapshots each selection before the collection is changed.
            foreach (var transmissionLine in StackupImpl.TransmissionLines
                                                 .Where(x => x.Id.StackId == layerStack.Id)
                                                 .ToArray())
            {
                StackupImpl.TransmissionLines.Remove(transmissionLine);
            }

            foreach (var transmissionLine in StackupImpl.TransmissionLines
                                                 .Where(x => x.Id.StackId == existingStack.Id)
                                                 .ToArray())
            {
                // Profile and layer ids carry over unchanged and only the stack id changes; this
                // fits the matching-stack test, where both stacks hold the same layer ids.
                var newTransmissionLine = transmissionLine.Clone(new TransmissionLineId(transmissionLine.Id.ProfileId,
                    transmissionLine.Id.LayerId,
                    layerStack.Id));
                StackupImpl.TransmissionLines.Add(newTransmissionLine);
            }
        }

        private void CloneViaSpanStructure(LayerStack layerStack, LayerStack existingStack)
        {
            // Spans are replaced, not merged; each copy gets a new id and is reassigned to the
            // target stack so it does not share identity with the source span.
            layerStack.ViaSpans.Clear();
            foreach (var existingViaSpan in existingStack.ViaSpans)
            {
                var newViaSpan = new ViaSpan(Guid.NewGuid());
                existingViaSpan.CopyTo(newViaSpan);
                newViaSpan.StackId = layerStack.Id;
                layerStack.ViaSpans.Add(newViaSpan);
            }
        }
        private void CloneDrillSpanStructure(LayerStack layerStack, LayerStack existingStack)
        {
            // Same replace-and-copy rule as for via spans: new id per drill span, stack id set to
            // the target.
            layerStack.DrillSpans.Clear();
            foreach (var existingDrillSpan in existingStack.DrillSpans)
            {
                var newDrillSpan = new DrillSpan(Guid.NewGuid());
                existingDrillSpan.CopyTo(newDrillSpan);
                newDrillSpan.StackId = layerStack.Id;
                layerStack.DrillSpans.Add(newDrillSpan);
            }
        }

        public List<ILayerStack> GetSectionStacks(IBranchSection sourceSection)
        {
            List<ILayerStack> affectedStacks = new List<ILayerStack>();
            // Section stack entries with no stack id, or with an id that matches no stack, are
            // skipped.
            foreach (var branchSectionStack in sourceSection.Stacks)
            {
                if (branchSectionStack.LayerStackId.HasValue)
                {
                    var layerStackRef = StackupImpl.Stacks.Dictionary.GetOrDefault(branchSectionStack.LayerStackId.Value);
                    if (layerStackRef != null)
                    {
                        affectedStacks.Add(layerStackRef);
                    }
                }
            }
            return affectedStacks;
        }
        public List<ILayer> GetLayerSequenceWithConnection(ILayerStack stack, LayerId refLayerId, int layersCount, out ILayer? topConnectionLayer, out ILayer? botConnectionLayer)
        {
            var selectedLayerSequence = new List<ILayer>();
            topConnectionLayer = null;
            botConnectionLayer = null;

            bool enabled = false;
            // In the IsRigidFlex2 mode only enabled layers are walked; otherwise all layers are.
            foreach (var layer in stack.Layers.Where(x => x.IsEnabled || !Document.IsRigidFlex2))
            {
                // The first layer after the selection is full becomes the bottom neighbour; if the
                // selection reaches the end of the stack, it stays null.
                if (layersCount <= 0)
                {
                    botConnectionLayer = layer;
                    break;
                }

                if (layer.Id == refLayerId.Id)
                {
                    enabled = true;
                }

                if (enabled && layersCount > 0)
                {
                    selectedLayerSequence.Add(layer);
                    layersCount--;
                }
                else
                {
                    // Each layer before the reference layer overwrites this, so it ends as the
                    // layer just above the selection. Example: [A,B,C,D,E], ref C, count 2 gives
                    // [C,D] with top B and bottom E. A missing reference layer gives an empty list
                    // with top set to the last layer.
                    topConnectionLayer = layer;
                }
            }


            return selectedLayerSequence;
        }
        private IBranchSection? InsertToExistingBranchSection(Branch branch, Guid? sectionId,
            LayerId refLayerId, int layersCount)
        {
            if (sectionId == null) return null;
            var selectedSection = branch.BranchSections.GetByKey(sectionId.Value);
            // Only sections with a parent section are accepted; a section without one, or an
            // unknown section id, returns null.
            if (selectedSection?.ParentSectionId is null) return null;


            var stackRef = StackupImpl.Stacks.Dictionary.GetOrDefault(refLayerId.StackId);
            var selectedLayerSequence = GetLayerSequenceWithConnection(stackRef!, refLayerId, layersCount, out var topConnectionLayer, out var botConnectionLayer);
            var sectionStacks = GetSectionStacks(selectedSection);

            List<ILayerStack> affectedStacks = new List<ILayerStack>();
            // CanStacksBeMerged fills affectedStacks with the stacks the selection can join, using
            // the top and bottom neighbours of the selection.
            var canBeMerged = CanStacksBeMerged(sectionStacks, topConnectionLayer, botConnectionLayer,
                affectedStacks, selectedLayerSequence);

            switch (canBeMerged)
            {
                // Each of these three merge kinds only enables the selected layers in the first
                // affected stack.
                case MergeKind.TopSideLayers:
                case MergeKind.BottomSideLayers:
                case MergeKind.EnableLayers:
                    MergeLayers(affectedStacks, selectedLayerSequence);
                    break;
                case MergeKind.Stacks:
                    MergeLayersAndStacks(affectedStacks, selectedLayerSequence, selectedSection);
                    break;
                case MergeKind.None:
                    // insert single layer stack
                    var newSectionStack = new BranchSectionStack(Guid.NewGuid());
                    // With no possible merge, a new stack for the selected layers is created and
                    // registered in the section through a new section stack entry.
                    var stack = InsertLayerStackBasedOnLayerCount(branch, selectedSection, newSectionStack,
                        refLayerId, layersCount);
                    newSectionStack.LayerStackId = stack.Id;
                    newSectionStack.BranchSectionId = selectedSection.Id;
                    selectedSection.Stacks.Add(newSectionStack);
                    break;
            }

            return selectedSection;
        }
        private void MergeLayersAndStacks(List<ILayerStack> affectedStacks, List<ILayer> layers, BranchSection section)
        {
            // Merge to stack affectedStacks[0].
            if (affectedStacks[0] is not LayerStack connectedToTop || affectedStacks[1] is not LayerStack botConnectedStack) return;
            // The first affected stack is the one connected at the top and absorbs the bottom one:
            // first the selected layers, then every layer enabled in the bottom stack, are enabled
            // in it.
            foreach (var layer in layers)
            {
                var existingLayer = connectedToTop.Layers.Dictionary.GetOrDefault(layer.Id);
                if (existingLayer != null)
                {
                    existingLayer.IsEnabled = true;
                }
            }

            foreach (var layer in botConnectedStack.Layers.Where(x => x.IsEnabled))
            {
                var existingLayer = connectedToTop.Layers.Dictionary.GetOrDefault(layer.Id);
                if (existingLayer != null)
                {
                    existingLayer.IsEnabled = true;
                }
            }

            // Shared properties are reset once the enabled set is final; the bottom stack's
            // section entry is then removed and that stack deleted, so only the merged stack
            // remains in the section.
            ReSetSharedProperty(connectedToTop);
            var oldStackSection =
                section.Stacks.FirstOrDefault(x =>
                    x.LayerStackId == botConnectedStack.Id);
            if (oldStackSection != null)
            {
                section.Stacks.Remove(oldStackSection);
                if (oldStackSection.LayerStackId != null)
                    DeleteLayerStack(oldStackSection.LayerStackId.Value);
            }

            // The template and stack info are refreshed last, against the merged stack's final
            // enabled layers.
            FillStackTemplateIfRequired(connectedToTop);
            UpdateLayerStackInfo(connectedToTop);
        }
        private void MergeLayers(List<ILayerStack> affectedStacks, List<ILayer> layers)
        {
            // Merge to stack affectedStacks[0].
            if (affectedStacks[0] is not LayerStack stack) return;
            // Selected layers that the target stack does not hold are skipped; those it holds are
            // enabled. Template assignment then follows the new enabled set, before the shared
            // properties and stack info are refreshed.
            foreach (var layer in layers)
            {
                var existingLayer = stack.Layers.Dictionary.GetOrDefault(layer.Id);
                if (existingLayer != null) existingLayer.IsEnabled = true;
            }

            FillStackTemplateIfRequired(stack);
            ReSetSharedProperty(stack);
            UpdateLayerStackInfo(stack);
        }

        /// <summary>
        /// ReEnabled Layers .
        /// </summary>
        private void ReEnabledLayers(Layer curTopBorder, Layer curBotBorder, LayerStack layerStack)
        {
            // Enables every layer from the top border through the bottom border, both inclusive,
            // matching by reference. If the bottom border comes first or the top border is absent,
            // only the bottom border is enabled; if the bottom border is absent, layers from the
            // top border to the end are enabled.
            bool spanStartup = false;
            foreach (var layer in layerStack.Layers)
            {
                if (layer == curTopBorder)
                {
                    spanStartup = true;
                }

                if (layer == curBotBorder)
                {
                    layer.IsEnabled = true;
                    break;
                }

                if (spanStartup)
                {
                    layer.IsEnabled = true;
                }
            }
        }

    }
}
