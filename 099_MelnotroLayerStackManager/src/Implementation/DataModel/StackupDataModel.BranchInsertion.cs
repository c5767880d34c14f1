/*
 * Builds new branch sections and their layer stacks, and links each new section into a branch's
 * chain of ParentSectionId references. New stacks come either from a stack template or from the
 * default stack, in which case a run of layers is enabled to match a reference stack. After a
 * section is spliced in, its BranchSectionStack records are linked to neighbouring sections by
 * pairing an electrical layer on each side (LayerId on the child side, ParentLayerId on the parent
 * side). The linking reads ParentSectionId, so a section's parent must be set before its stack
 * connection is filled. Helpers also decide how selected layers merge into existing stacks, fill
 * gaps in the shared flag, derive copper orientation and produce unique stack names.
 */
using Melnotro.Core.Editors;
using Melnotro.Core.Session;
using Melnotro.Core.Session.Exceptions;
using Melnotro.Dxp.Interfaces.Configuration;
using Melnotro.Dxp.Interfaces.DataModel;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Contracts;
using Melnotro.ExtensibleLibraries.Initialization;
using Melnotro.ImpedanceCalculator;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager.Abstractions.Model;
using Melnotro.LayerStackManager.Abstractions.Model.Tools;
using Melnotro.LayerStackManager.ComponentModel;
using Melnotro.LayerStackManager.DataModel.Serialization;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Util;
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Melnotro.Dxp.Classes.Types.SpecialWord;
using Melnotro.ImpedanceCalculator.Abstractions;
using Melnotro.UI.Framework;
using Melnotro.LayerStackManager.Services;
using System.Diagnostics.CodeAnalysis;
using System.Buffers;
using System.Windows.Input;
using Melnotro.Dxp.Interfaces.MaterialLibrary;
using Melnotro.MaterialLibrary;
using Melnotro.MaterialLibrary.Abstractions;
using Melnotro.Core.Spatial;
using Melnotro.LayerStackManager.Manufacturing;
using Melnotro.LayerStackManager.DataModel;
using Melnotro.LayerStackManager.Abstractions;
using Melnotro.Dxp.Interfaces.Manufacturing;
using Melnotro.Dxp.Interfaces;
using System.Linq.Expressions;
using Melnotro.Dxp.Classes.EditorModels;
using Melnotro.Data.Dimensional;
using Melnotro.Dxp.Classes;
using Melnotro.Infrastructure;

namespace Melnotro.LayerStackManager.Implementation.DataModel
{
    public partial class StackupDataModel
    {
        /// <summary>
        /// Marks every enabled, non-shared layer that has a shared layer somewhere above and
        /// somewhere below it in Layers order. Layers set during the loop count as shared for the
        /// layers after them, so the gap between two shared layers is filled in one pass. For
        /// example, with A(shared), B, C, D(shared), both B and C become shared. Disabled layers
        /// are never changed, but a disabled shared layer still counts as a boundary.
        /// </summary>
        private void ReSetSharedProperty(LayerStack stack)
        {
            for (int i = 0; i < stack.Layers.Count; i++)
            {
                Layer currentLayer = stack.Layers[i];
                if (currentLayer.IsEnabled && !currentLayer.IsShared)
                {
                    // Layers are matched by Id, so the scan stops at the current layer itself.
                    var beforeHaveSharedLayer = stack.Layers.TakeWhile(x => (x.Id != currentLayer.Id)).Any(x => x.IsShared);
                    // SkipWhile keeps the current layer in the sequence, but that layer is not
                    // shared here, so only the layers after it decide the result.
                    var afterHaveSharedLayer = stack.Layers.SkipWhile(x => x.Id != currentLayer.Id).Any(x => x.IsShared);

                    if (afterHaveSharedLayer && beforeHaveSharedLayer)
                    {
                        currentLayer.IsShared = true;
                    }
                }
            }
        }

        /// <summary>
        /// Classifies how the given layers can join the target stacks, and appends the stacks
        /// involved to affectedStacks as a side effect. The connections are looked up crosswise:
        /// the stack holding botConnection as an enabled layer becomes the top-side stack, and the
        /// stack holding topConnection becomes the bottom-side stack. Only the first matching stack
        /// is taken in each case.
        /// </summary>
        private MergeKind CanStacksBeMerged(List<ILayerStack> targetStacks, ILayer topConnection, ILayer botConnection, 
            List<ILayerStack> affectedStacks, List<ILayer> layers)
        {
            if (topConnection == null && botConnection == null)
            {
                return MergeKind.None;
            }

            // This check runs only when IsRigidFlex2 is false. If none of the enabled layers is
            // enabled in any target stack, the result is EnableLayers and every target stack is
            // affected.
            if (!Document.IsRigidFlex2)
            {
                var isLayerInOneStack = layers.Where(x => x.IsEnabled).Any(x => targetStacks.Any(s => s.Layers.ContainsKey(x.Id) 
                                        && s.Layers.GetByKey(x.Id).IsEnabled));
                if (!isLayerInOneStack)
                {
                    affectedStacks.AddRange(targetStacks);
                    return MergeKind.EnableLayers;
                }    
            }

            // With both connections, a match on both sides means two stacks to merge, in the order
            // bottom-side then top-side. If neither side matches, control falls through to the
            // last lookup, which repeats the bottom-side search and returns None.
            if (topConnection != null && botConnection != null)
            {
                var topSideStack = targetStacks.FirstOrDefault(x => x.Layers.ContainsKey(botConnection.Id) && x.Layers.GetByKey(botConnection.Id).IsEnabled);
                var botSideStack = targetStacks.FirstOrDefault(x => x.Layers.ContainsKey(topConnection.Id) && x.Layers.GetByKey(topConnection.Id).IsEnabled);

                if (topSideStack != null && botSideStack != null)     
                {
                    affectedStacks.Add(botSideStack);
                    affectedStacks.Add(topSideStack);
                    return MergeKind.Stacks;
                }
                else if (topSideStack != null)
                {
                    affectedStacks.Add(topSideStack);
                    return MergeKind.TopSideLayers;
                }
                else if (botSideStack != null)
                {
                    affectedStacks.Add(botSideStack);
                    return MergeKind.BottomSideLayers;
                }
            }
                
            // The first guard ensures botConnection is non-null whenever topConnection is null.
            if (topConnection == null)
            {
                var sideStack = targetStacks.FirstOrDefault(x => x.Layers.ContainsKey(botConnection.Id) && x.Layers.GetByKey(botConnection.Id).IsEnabled);
                if (sideStack != null)
                {
                    affectedStacks.Add(sideStack);
                    return MergeKind.TopSideLayers;
                }
                return MergeKind.None;
            }

            var sideStack2 = targetStacks.FirstOrDefault(x => x.Layers.ContainsKey(topConnection.Id) && x.Layers.GetByKey(topConnection.Id).IsEnabled);
            if (sideStack2 != null)
            {
                affectedStacks.Add(sideStack2);
                return MergeKind.BottomSideLayers;
            }

            return MergeKind.None;
        }

        /// <summary>
        /// Creates a new section from a layer count and splices it into the ParentSectionId chain
        /// next to the reference section. For After, the reference section is re-pointed to the new
        /// section, and the new section points to the section the reference used to point to. For
        /// Before, the new section points to the reference section, and whichever section pointed
        /// to the reference is re-pointed to the new one. If sectionId matches no section, the new
        /// section is inserted with no parent and no links.
        /// </summary>
        private IBranchSection? GenerateAndInsertNewSectionBranch(Branch branch, Guid? sectionId, LayerId refLayerId, int layersCount, LayerStackInsertDirection direction)
        {
            var newSection = new BranchSection(Guid.NewGuid())
            {
                Name = GenerateBranchSectionName(),
                BranchId = branch.Id,
            };

            var refSection = branch.BranchSections.FirstOrDefault(x => x.Id == sectionId);
            var refParentSection = default(BranchSection);
            var refChildSection = default(BranchSection);

            if (refSection != null)
            {
                refParentSection = direction == LayerStackInsertDirection.After ? refSection : branch.BranchSections.FirstOrDefault(x => x.ParentSectionId == refSection.Id);
                refChildSection = direction == LayerStackInsertDirection.After ? branch.BranchSections.FirstOrDefault(x => x.Id == refSection.ParentSectionId) : refSection;
            }
            // This must be set before InsertLayerStackBasedOnLayerCount runs, because
            // FillStackConnectionForSection reads ParentSectionId to find the section to link
            // against.
            if (refChildSection != null)
            {
                newSection.ParentSectionId = refChildSection.Id;
            }

            InsertNewSectionImpl(branch, refSection, direction, newSection);

            BranchSectionStack newStack = new BranchSectionStack(Guid.NewGuid());
            // The stack is built and registered before the section stack gets its id, so the
            // connection filling inside this call writes onto newStack directly.
            var layerStack = InsertLayerStackBasedOnLayerCount(branch, newSection, newStack, refLayerId, layersCount);
            newStack.LayerStackId = layerStack.Id;
            newStack.BranchSectionId = newSection.Id;
            newSection.Stacks.Add(newStack);

            // The section that now points to the new one has its stacks linked to the new stack.
            // The first enabled electrical layer of the new stack that is also enabled in one of
            // those stacks sets that section stack's ParentLayerId (the new layer) and LayerId
            // (its own layer). Only that single pair is linked.
            if (refParentSection != null)
            {
                var isLinked = false;
                refParentSection.ParentSectionId = newSection.Id;

                // Section stacks without a layer stack id, or whose id is not in
                // StackupImpl.Stacks, are dropped before matching.
                var refStack = refParentSection.Stacks
                    .Where(x => x.LayerStackId.HasValue)
                    .Where(x => StackupImpl.Stacks.ContainsKey(x.LayerStackId.Value))
                    .ToDictionary(x => x, x => StackupImpl.Stacks.GetByKey(x.LayerStackId!.Value));

                var electricLayers = layerStack.Layers.Where(x => x.IsEnabled && x.TypeId.IsElectricalLayerTypeId());
                foreach (var layer in electricLayers)
                {
                    foreach (var stack in refStack)
                    {
                        Layer? refLayer = stack.Value.Layers.ContainsKey(layer.Id) ? stack.Value.Layers.GetByKey(layer.Id) : null;
                        if (refLayer != null && refLayer.IsEnabled)
                        {
                            stack.Key.ParentLayerId = layer.LayerId;
                            stack.Key.LayerId = refLayer.LayerId;

                            isLinked = true;
                            break;
                        }
                    }
                    if (isLinked)
                    {
                        break;
                    }
                }
            }

            return newSection;
        }

        /// <summary>
        /// Starts with a clone of every default-stack layer, all disabled. It then enables up to
        /// layersCount of them, beginning at the reference layer and walking down the reference
        /// stack. For example, with reference layers L1 to L6, reference layer L3 and a count of 2,
        /// the clones of L3 and L4 are enabled if the default stack contains them.
        /// </summary>
        private LayerStack InsertLayerStackBasedOnLayerCount(Branch branch, BranchSection branchSection, 
                                            BranchSectionStack sectionStack,  LayerId refLayerId, int layersCount)
        {
            var newStack = new LayerStack(Guid.NewGuid())
            {
                Name = GenerateLayerStackName(LayerStackNamePattern),
            };

            foreach (var defaultLayer in StackupImpl.DefaultStack.Layers)
            {
                var defaultLayerClone = defaultLayer.Clone(newStack);
                defaultLayerClone.IsEnabled = false;

                newStack.Layers.Add(defaultLayerClone);
                defaultLayerClone.AggregatedProperties?.Update();
            }

            // If the reference stack is not found, the stack is returned with every layer
            // disabled. It is not added to StackupImpl.Stacks and gets no transmission lines,
            // connections or info.
            var refStack = StackupImpl.Stacks.Dictionary.GetOrDefault(refLayerId.StackId, default);
            if (refStack == null)
            {
                return newStack;
            }

            var isBottomLayerFound = false;
            // When IsRigidFlex2 is true, only enabled reference layers are walked and counted.
            // Otherwise disabled layers also use up the count, and each clone copies its reference
            // layer's enabled state.
            foreach (var refLayer in refStack.Layers.Where(x => x.IsEnabled || !this.Document.IsRigidFlex2))
            {
                if (layersCount <= 0)
                {
                    break;
                }

                // Once the reference layer is reached, this flag stays set, so every later layer
                // within the count is included.
                if (refLayer.Id == refLayerId.Id)
                {
                    isBottomLayerFound = true;
                }

                if (isBottomLayerFound && layersCount > 0)
                {
                    var bottomElectricLayer = newStack.Layers.Dictionary.GetOrDefault(refLayer.Id, default);
                    if (bottomElectricLayer != null)
                    {
                        bottomElectricLayer.IsEnabled = Document.IsRigidFlex2 || refLayer.IsEnabled;
                    }

                    layersCount--;
                }
            }

            newStack.IsFlex = refStack.IsFlex;
            newStack.LibraryCompliance = refStack.LibraryCompliance;
            
            // The stack is registered before the following steps, which work on the stored stack
            // and section.
            StackupImpl.Stacks.Add(newStack);

            InsertDefaultTransmissionLines(newStack);
            FillStackConnectionForSection(branch, branchSection, sectionStack, newStack);

            FillStackTemplateIfRequired(newStack);
            UpdateLayerStackInfo(newStack);

            return newStack;
        }

        /// <summary>
        /// Links a section stack to the section its section points to. The first enabled electrical
        /// layer of a parent-section stack that is also enabled in the new stack supplies the pair.
        /// The scan follows the order of the parent's stacks, then the layer order within each
        /// stack. If there is no parent section or no common layer, the section stack is left
        /// unchanged.
        /// </summary>
        private void FillStackConnectionForSection(Branch branch, BranchSection branchSection, BranchSectionStack section, LayerStack stack)
        {
            var highSection = branch.BranchSections.FirstOrDefault(x => x.Id == branchSection.ParentSectionId);
            if (highSection == null)
            {
                return;
            }

            var refStacks = new List<LayerStack>();
            foreach (var refSectionStack in highSection.Stacks)
            {
                if (refSectionStack.LayerStackId is not null)
                {
                    var refLayerStack = StackupImpl.Stacks.Dictionary.GetOrDefault(refSectionStack.LayerStackId.Value);
                    if (refLayerStack != null)
                    {
                        refStacks.Add(refLayerStack);
                    }
                }
            }

            foreach (var refStack in refStacks)
            {
                foreach (var layer in refStack.Layers.Where(x => x.IsEnabled))
                {
                    var targetLayer = stack.Layers.ContainsKey(layer.Id) ? stack.Layers.GetByKey(layer.Id) : null;
                    if (targetLayer == null)
                    {
                        continue;
                    }

                    if (!targetLayer.IsEnabled || !layer.IsElectric())
                    {
                        continue;
                    }
                    
                    // The lookup finds the same layer as targetLayer, so LayerId is the new
                    // stack's copy and ParentLayerId is the parent stack's copy of that layer.
                    section.LayerId = stack.Layers.Dictionary.GetOrDefault(layer.Id, default)?.LayerId;
                    section.ParentLayerId = layer.LayerId;
                    return;
                }
            }
        }

        /// <summary>
        /// Adds a template-based stack to an existing section and reports the new layer stack's id
        /// through stackId. With a null sectionId, nothing is created and stackId stays null. The
        /// new section stack is linked upward to the parent section, and the child section's stacks
        /// are relinked only when none of them is linked yet.
        /// </summary>
        private IBranchSection? InsertToExistingBranchSection(Guid? sectionId, Guid templateId, Branch branch, out Guid? stackId)
        {
            stackId = default;
            if (sectionId is null)
            {
                return default;
            }

            var newLayerStack = InsertLayerStackBasedOnTemplate(templateId);
            BranchSection newSection = branch.BranchSections.GetByKey(sectionId.Value);

            stackId = newLayerStack.Id;

            BranchSectionStack newSectionStack = new BranchSectionStack(Guid.NewGuid());            
            newSectionStack.BranchSectionId = sectionId.Value;
            newSectionStack.LayerStackId = newLayerStack.Id;

            if (newSection.ParentSectionId != null)
            {
                var parentSection = branch.BranchSections.GetByKey(newSection.ParentSectionId.Value);
                // When the parent section has no stacks, the new stack anchors at its top electric
                // layer with no parent layer. It returns early, so the child-section relinking
                // below is skipped.
                if (parentSection.Stacks.Count == 0)
                {
                    newSection.Stacks.Add(newSectionStack);
                    newSectionStack.LayerId = newLayerStack.LayerStackInfo.TopElectricLayer.LayerId;
                    return newSection;
                }

                newSectionStack.LayerId = null;
                newSectionStack.ParentLayerId = null;

                // Only the first parent section stack that has a layer stack id is used as the
                // reference for linking.
                if (parentSection.Stacks.FirstOrDefault(x => x.LayerStackId != null)?.LayerStackId is { } refLayerStackId)
                {
                    var refLayerStack = StackupImpl.Stacks.GetByKey(refLayerStackId);
                    TryFindBestLayerSequence(newSection, newLayerStack, refLayerStack, newSectionStack);
                }
            }

            // The child section is the one whose ParentSectionId equals this section's id.
            var refSection = branch.BranchSections.FirstOrDefault(x => x.ParentSectionId == sectionId.Value);
            if (refSection != null && refSection.Stacks.Count != 0)
            {
                // Relinking happens only when every child stack has a null ParentLayerId. If any
                // child stack is already linked, the child links stay as they are.
                if (refSection.Stacks.All(x => x.ParentLayerId == null))
                {
                    CleanUpSectionStacksLinks(refSection);

                    if (refSection.Stacks.FirstOrDefault(x => x.LayerStackId != null) is { } stack 
                        && stack?.LayerStackId is { } refLayerStackId)
                    {
                        var refLayerStack = StackupImpl.Stacks.GetByKey(refLayerStackId);
                        // Here the child's layer stack is the lower side and the new stack is the
                        // upper side, and the child's section stack receives the links.
                        TryFindBestLayerSequence(newSection, refLayerStack, newLayerStack, stack);
                    }
                }
            }

            // In this path the section stack is added only after both linking passes.
            newSection.Stacks.Add(newSectionStack);
            return newSection;
        }

        /// <summary>
        /// Collects the layers of a stack that lie within the thickness span of each linked section
        /// stack in sourceLayerToStackMap. For each layer whose LayerId is a key, the enabled
        /// thickness above and from the link layer in the other stack is measured. Enabled layers
        /// are then taken from this stack, going up and then down, until each thickness budget is
        /// used up. The result has no duplicates, but it is not sorted into stack order.
        /// </summary>
        private List<Layer> GetUsedLayers(LayerStack stack, Dictionary<LayerId, BranchSectionStack> sourceLayerToStackMap)
        {
            var usedLayers = new List<Layer>();

            for (int k = 0; k < stack.Layers.Count; k++)
            {
                var layer = stack.Layers[k];
                if (sourceLayerToStackMap.ContainsKey(layer.LayerId))
                {
                    usedLayers.Add(layer);
                    var sectionStack = sourceLayerToStackMap[layer.LayerId];
                    var refLayerStack = StackupImpl.Stacks.GetByKey(sectionStack.LayerStackId!.Value);

                    // This is the enabled thickness above the linked layer, excluding it.
                    // childThickness includes the linked layer and everything enabled below it.
                    var parentThickness = refLayerStack.Layers.Where(x => x.IsEnabled)
                                            .TakeWhile(x => x.LayerId != sectionStack.LayerId)
                                            .Sum(x => x.Thickness).Value;
                    var childThickness = refLayerStack.Layers.Where(x => x.IsEnabled)
                                            .SkipWhile(x => x.LayerId != sectionStack.LayerId)
                                            .Sum(x => x.Thickness).Value;

                    // The walk starts at k itself, so the matched layer is charged against the
                    // upper budget. A layer is still added when the remaining budget is smaller
                    // than its thickness. For example, with a budget of 30 and layers of 5, 20 and
                    // 10 going upward, all three are added and the budget ends at -5.
                    for (int j = k; j >= 0; j--)
                    {
                        var beforeLayer = stack.Layers[j];
                        if (beforeLayer.IsEnabled && parentThickness > 0)
                        {
                            usedLayers.Add(beforeLayer);
                            parentThickness -= beforeLayer.Thickness.Value;
                        }
                    }

                    // Disabled layers are skipped without using budget, and the walk stops at the
                    // first enabled layer reached after the budget drops to zero or below.
                    for (int j = k + 1; j < stack.Layers.Count; j++)
                    {
                        if (j > stack.Layers.Count - 1)
                        {
                            break;
                        }
                            
                        var afterLayer = stack.Layers[j];
                        if (!afterLayer.IsEnabled)
                        {
                            continue;
                        }

                        if (childThickness <= 0)
                        {
                            break;
                        }

                        usedLayers.Add(afterLayer);
                        childThickness -= afterLayer.Thickness.Value;
                    }
                }
            }
            // Distinct removes the second entry for the matched layer and any overlap between the
            // spans of different matches.
            return usedLayers.Distinct().ToList();
        }

        /// <summary>
        /// This overload works like the layer-count variant, but builds the stack from a template
        /// and links sections through TryFindBestLayerSequence instead of pairing the first common
        /// layer. ParentSectionId is assigned only after InsertNewSectionImpl runs.
        /// </summary>
        private IBranchSection? GenerateAndInsertNewSectionBranch(Guid? refSectionId, Guid templateId, 
            LayerStackInsertDirection direction, Branch branch)
        {
            var section = new BranchSection(Guid.NewGuid())
            {
                Name = GenerateBranchSectionName(),
                BranchId = branch.Id,
            };

            var layerStack = InsertLayerStackBasedOnTemplate(templateId);

            var newStack = new BranchSectionStack(Guid.NewGuid());
            newStack.LayerStackId = layerStack.Id;
            newStack.BranchSectionId = section.Id;
            section.Stacks.Add(newStack);

            var refSection = branch.BranchSections.FirstOrDefault(x => x.Id == refSectionId);
            var refParentSection = default(BranchSection);
            var refChildSection = default(BranchSection);

            if (refSection != null)
            {
                refParentSection = direction == LayerStackInsertDirection.After ? refSection : branch.BranchSections.FirstOrDefault(x => x.ParentSectionId == refSection.Id);
                refChildSection = direction == LayerStackInsertDirection.After ? branch.BranchSections.FirstOrDefault(x => x.Id == refSection.ParentSectionId) : refSection;
            }

            InsertNewSectionImpl(branch, refSection, direction, section);

            // The new section points to this section, so the new stack is linked as the lower side
            // against the first stack there that has a layer stack id.
            if (refChildSection != null)
            {
                section.ParentSectionId = refChildSection.Id;

                var refChildStack = refChildSection.Stacks.FirstOrDefault(x => x.LayerStackId != null)?.LayerStackId;
                if (refChildStack != null)
                {
                    var refLayerStack = StackupImpl.Stacks.GetByKey(refChildStack.Value);
                    TryFindBestLayerSequence(null, layerStack, refLayerStack, newStack);
                }
            }

            // This section now points to the new one, so its old links are cleared and its first
            // stack with a layer stack id is relinked with the new stack as the upper side.
            if (refParentSection != null)
            {
                refParentSection.ParentSectionId = section.Id;

                CleanUpSectionStacksLinks(refParentSection);
                var refParentStack = refParentSection.Stacks.FirstOrDefault(x => x.LayerStackId != null);
                if (refParentStack?.LayerStackId is { } refLayerStackId)
                {
                    var refLayerStack = StackupImpl.Stacks.GetByKey(refLayerStackId);
                    TryFindBestLayerSequence(null, refLayerStack, layerStack, refParentStack);
                }
            }

            return section;
        }

        /// <summary>
        /// Copies a template into a new registered stack. It then gives every layer a default
        /// transmission line for each impedance profile, and fills CopperOrientation on electric
        /// layers that do not have one yet.
        /// </summary>
        private LayerStack InsertLayerStackBasedOnTemplate(Guid templateId)
        {
            var templateLayerStack = StackupImpl.StackTemplates.GetByKey(templateId);
            var newLayerStack = new LayerStack(Guid.NewGuid());

            templateLayerStack.CopyTo(StackupImpl, newLayerStack);

            newLayerStack.Name = GenerateLayerStackName(templateLayerStack.Name);
            newLayerStack.TemplateId = templateId;

            StackupImpl.Stacks.Add(newLayerStack);

            // Stack info is created only after the stack is in StackupImpl.Stacks. If it comes
            // back null, no copper orientation is assigned.
            var layerStackInfo = StackupInfoService.CreateLayerStackInfo(StackupImpl, newLayerStack.Id);
            newLayerStack.LayerStackInfo = layerStackInfo;

            foreach (var impedanceProfile in StackupImpl.ImpedanceProfiles)
            {
                foreach (var layer in newLayerStack.Layers)
                {
                    InsertDefaultTransmissionLine(impedanceProfile, newLayerStack.Id, layer.Id);
                }
            }

            if (layerStackInfo != null)
            {
                // A reversed list is used so that the element after a layer in it is the layer
                // that precedes it in Layers order.
                var reversedLayerList = newLayerStack.Layers.Reverse().ToList();
                foreach (var layer in newLayerStack.Layers)
                {
                    if (layer.IsElectric() && !layer.Properties.ContainsKey(nameof(CopperOrientation)))
                    {
                        CopperOrientation orientation = CopperOrientation.Above;

                        if (layer == layerStackInfo.TopElectricLayer)
                        {
                            orientation = CopperOrientation.Above;
                        }
                        else if (layer == layerStackInfo.BotElectricLayer)
                        {
                            orientation = CopperOrientation.Below;
                        }
                        else
                        {
                            // For example, with Layers [Top, Core, Mid, Prepreg, Bot], the layer
                            // found for Mid is Core. An isolation core there gives Below, and
                            // anything else keeps Above.
                            var nextInnerLayer = reversedLayerList.SkipWhile(l => l.Id != layer.Id).Skip(1).FirstOrDefault();
                            if (nextInnerLayer != null && nextInnerLayer.IsIsolationCore())
                            {
                                orientation = CopperOrientation.Below;
                            }
                        }

                        layer.Properties[nameof(CopperOrientation)] = orientation;
                        layer.AggregatedProperties?.Update();
                    }
                }
            }

            return newLayerStack;
        }

        /// <summary>
        /// Appends a counter starting at 1 to the given name and increases it until no existing
        /// stack matches, ignoring case. For example, "Stack" becomes "Stack1", or "Stack2" if
        /// "Stack1" is already taken.
        /// </summary>
        private string GenerateLayerStackName(string templateName)
        {
            int count = 1;
            string stackName = $"{templateName}{count}";

            if (StackupImpl.Stacks == null)
            {
                return stackName;
            }

            // A snapshot of the stacks is taken once and reused for each candidate name.
            var stacks = StackupImpl.Stacks.ToArray();
            while (stacks.Any(x => string.Equals(x.Name, stackName, StringComparison.OrdinalIgnoreCase)))
            {
                count++;
                stackName = $"{templateName}{count}";
            }

            return stackName;
        }
    }
}
