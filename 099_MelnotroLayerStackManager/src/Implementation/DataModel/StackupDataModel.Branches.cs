/*
 * Builds and edits the tree of branches, branch sections and section entries (BranchSectionStack)
 * that place the stackup's layer stacks, and keeps stack templates, stack names and transmission
 * lines in step with them. Two layer stacks are tied when a layer with the same Id is present in
 * both. The entry then records LayerId from the child stack's layer and ParentLayerId from the
 * parent stack's copy of it. GenerateDefaultBranch lays out a first branch when none exists, and
 * in rigid-flex2 documents it uses the CanStackBeAdded checks to merge stacks into a section
 * beside others or to start new branches. Deleting an entry removes its layer stack, drops a
 * section left empty, splices that section's child onto its parent, and then recomputes the
 * shared-layer links. The rigid-flex2 flag decides whether disabled layers may take part in
 * matching when sections are built and relinked.
 */
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries;
using Melnotro.ImpedanceCalculator.Abstractions.Interfaces;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.AutoMapper;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Data.Services;
using Melnotro.Infrastructure.Defaults;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Logging;
using Melnotro.Infrastructure.Moman;
using Melnotro.Infrastructure.Units;
using Melnotro.LayerStackManager.Implementation.DataModel.CopperTemplates;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.Services.Calculations;
using Melnotro.LayerStackManager.Services.LayerStackMaker;
using Melnotro.LayerStackManager.Services.Moman;
using Melnotro.LayerStackManager.Services.Moman.Extensions;
using Melnotro.LayerStackManager.Services.Moman.LayerStackMaker;
using Melnotro.LayerStackManager.Utils;
using Melnotro.MaterialLibrary.Abstractions;
using Melnotro.MaterialLibrary.Abstractions.Dto;
using Melnotro.MaterialLibrary.Abstractions.Enums;
using Melnotro.MaterialLibrary.Abstractions.Services;
using Melnotro.Moman.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

// ReSharper disable once CheckNamespace

namespace Melnotro.LayerStackManager.Implementation.DataModel
{
    public partial class StackupDataModel
    {
        /// <summary>
        /// Replaces one entry of a section with a stack built from a template. The old entry leaves
        /// the section, and its layer stack and the transmission lines keyed to it leave the
        /// stackup, before InsertToExistingBranchSection adds the replacement to the same section
        /// and reports the new layer stack id that is returned. A null templateId throws an
        /// ArgumentException naming branchSectionId before anything is changed.
        /// </summary>
        public Guid? UpdateBranchSectionStackSubStack(BranchSectionId branchSectionId, Guid? templateId, IBranchSectionStackData stack)
        {
            var branch = StackupImpl.Branches.GetByKey(branchSectionId.BranchId);
            var section = branch.BranchSections.GetByKey(branchSectionId.Id);

            if (!templateId.HasValue)
            {
                throw new ArgumentException($"Template not found: {branchSectionId}", nameof(branchSectionId));
            }

            section.Stacks.RemoveByKey(stack.Id);

            if (stack.LayerStackId != null)
            {
                StackupImpl.Stacks.RemoveByKey(stack.LayerStackId.Value);
                // Lines are matched through the stack part of their id, so the lines for every
                // layer of the removed stack go.
                StackupImpl.TransmissionLines.RemoveAll(tl => tl.Id.StackId == stack.LayerStackId.Value);
            }

            InsertToExistingBranchSection(branchSectionId.Id, templateId.Value, branch, out Guid? newLayerStackId);

            return newLayerStackId;
        }

        /// <summary>
        /// Lays out the first branch: the default stack becomes the root section and the other
        /// stacks are attached after it, beside an existing section or on new branches. Example
        /// outside rigid-flex2: with stacks A (default), B and C, section B is parented to A and
        /// section C to B.
        /// </summary>
        private void GenerateDefaultBranch()
        {
            // A single existing branch is enough to skip the whole layout.
            if (StackupImpl.Branches.Count > 0)
            {
                return; // no need to add stacks since the branch has been already formed
            }

            var defaultBranch = EnsureDefaultBranch();
            var defaultStack = StackupImpl.DefaultStack;
            // defaultSection moves to the newest chained section as the loops run, while
            // defaultSectionStack keeps the root section, which is tried first when a new branch
            // has to be started.
            var defaultSection = AddStackSectionToBrunch(defaultStack, defaultBranch);
            var defaultSectionStack = defaultSection;

            var notMergedLayerStacks = new List<LayerStack>();
            var sectionsForStacking = new List<BranchSection>();

            // Outside rigid-flex2 no layer test decides placement: every other stack is chained in
            // collection order, each new section parented to the one before.
            if (!Document.IsRigidFlex2)
            {
                foreach (var stack in StackupImpl.Stacks.Where(x => x != defaultStack))
                {
                    defaultSection = AddStackSectionToBrunch(stack, defaultBranch, defaultSection.Id);
                    sectionsForStacking.Add(defaultSection);
                }

                return;
            }

            foreach (var stack in StackupImpl.Stacks.Where(x => x != defaultStack))
            {
                // Managed stacks get no section in the rigid-flex2 layout.
                if (stack.IsManaged)
                {
                    continue;
                }

                try
                {
                    // Until one stack has been chained, only a direct link to the last section is
                    // tried, and a stack that can't link waits in notMergedLayerStacks.
                    if (sectionsForStacking.Count == 0)
                    {
                        if (CanStackBeAddedAfterSection(stack, defaultSection, out var stackToAdd))
                        {
                            defaultSection = AddStackSectionToBrunch(stack, defaultBranch, defaultSection.Id);
                            sectionsForStacking.Add(defaultSection);
                        }
                        else
                        {
                            notMergedLayerStacks.Add(stack);
                        }
                    }
                    else
                    {
                        // Order of preference: sit beside the stacks of an already chained
                        // section, chain after the last section, start a new branch off the root
                        // or a chained section, and otherwise defer.
                        if (CanStackBeAddedToExistingSections(stack, sectionsForStacking, defaultBranch, out var sectionToMerge))
                        {
                            MergeToExistingSections(stack, sectionToMerge, defaultBranch);
                        }
                        else if (CanStackBeAddedAfterSection(stack, defaultSection, out var _))
                        {
                            defaultSection = AddStackSectionToBrunch(stack, defaultBranch, defaultSection.Id);
                            sectionsForStacking.Add(defaultSection);
                        }
                        else if (CanStackBeAddedInSeparateBranch(stack, sectionsForStacking, defaultSectionStack, out var sectionToStartBranch, out var stackToStartBranch))
                        {
                            var newBranchSection = AddStackToNewBranch(stack, defaultBranch, sectionToStartBranch, stackToStartBranch);
                            sectionsForStacking.Add(newBranchSection);
                        }
                        else
                        {
                            notMergedLayerStacks.Add(stack);
                        }
                    }
                }
                catch
                {
                    notMergedLayerStacks.Add(stack);
                }
            }

            // Deferred stacks get one more merge attempt. Failing that, they are chained after the
            // last section without any shared-layer test.
            foreach (var stack in notMergedLayerStacks)
            {
                if (CanStackBeAddedToExistingSections(stack, sectionsForStacking, defaultBranch, out var sectionToMerge))
                {
                    MergeToExistingSections(stack, sectionToMerge, defaultBranch);
                }
                else
                {
                    defaultSection = AddStackSectionToBrunch(stack, defaultBranch, defaultSection.Id);
                }
            }
        }

        /// <summary>
        /// Creates a child branch of parentBranch through InsertBranch, starting at the given
        /// section and entry, then adds the stack as a section of that new branch, parented to the
        /// starting section's id.
        /// </summary>
        private BranchSection AddStackToNewBranch(LayerStack stack, Branch parentBranch, BranchSection sectionToStartBranch, BranchSectionStack stackToStartBranch)
        {
            var branch = InsertBranch(parentBranch.Id, sectionToStartBranch.Id, stackToStartBranch.Id) as Branch;

            return AddStackSectionToBrunch(stack, branch, sectionToStartBranch.Id);
        }

        /// <summary>
        /// Tries the root section first and then existingSections in order. It reports the first
        /// section whose stacks share an enabled electrical layer with stack, together with that
        /// section's entry for the matching stack.
        /// </summary>
        private bool CanStackBeAddedInSeparateBranch(LayerStack stack, IList<BranchSection> existingSections, BranchSection defaultSection,  out BranchSection sectionToMerge, out BranchSectionStack stackToMerge)
        {
            var allSections = new List<BranchSection> { defaultSection };
            allSections.AddRange(existingSections);

            foreach (var section in allSections)
            {
                if (CanStackBeAddedAfterSection(stack, section, out var stackCanBeMerged))
                {
                    sectionToMerge = section;
                    stackToMerge = stackCanBeMerged;
                    return true;
                }
            }

            stackToMerge = null;
            sectionToMerge = null;
            return false;
        }
        
        /// <summary>
        /// Adds layerStack as another entry of an already chained section, so it stands in parallel
        /// with the stacks there, and links that entry to the section's parent. Every enabled
        /// electrical layer that is also enabled in a parent stack overwrites LayerId and
        /// ParentLayerId, so the last match over all parent stacks and layers is kept. With no
        /// match, both fields stay as the new entry had them.
        /// </summary>
        private void MergeToExistingSections(LayerStack layerStack, BranchSection section, Branch branch)
        {
            var parentSection = branch.BranchSections.FirstOrDefault(x => x.Id == section.ParentSectionId);

            var newSectionStack = new BranchSectionStack(Guid.NewGuid())
            {
                Description = layerStack.Name,
                Source = SubStackSource.Template,
                BranchSectionId = section.Id,
                LayerStackId = layerStack.Id
            };

            section.Stacks.Add(newSectionStack);

            foreach (var stack in GetSectionStacks(parentSection))
            {
                var sharedLayers = layerStack.Layers.Where(x => x.IsEnabled).Where(x => x.TypeId.IsElectricalLayerTypeId());

                foreach (var sharedChildLayer in sharedLayers)
                {
                    var parentLayer = stack.Layers.ContainsKey(sharedChildLayer.Id) ? stack.Layers.GetByKey(sharedChildLayer.Id) : null; 

                    if (parentLayer is { IsEnabled: true })
                    {
                        newSectionStack.LayerId = sharedChildLayer.LayerId;
                        newSectionStack.ParentLayerId = stack.Layers.GetByKey(sharedChildLayer.Id).LayerId;
                    }
                }
            }
        }
        
        /// <summary>
        /// Looks for a chained section where stack can be placed beside the stacks already there. A
        /// section qualifies when no stack in it has an enabled layer Id that is also enabled in
        /// stack, and a stack of its parent section holds an enabled copy of one of stack's enabled
        /// electrical layers. The first qualifying section is returned through sectionToMerge.
        /// </summary>
        private bool CanStackBeAddedToExistingSections(LayerStack stack, List<BranchSection> existingSections, Branch branch, out BranchSection sectionToMerge)
        {
            sectionToMerge = null;

            foreach (var section in existingSections)
            {
                var parentSection = branch.BranchSections.FirstOrDefault(x => x.Id == section.ParentSectionId);

                // The search ends with false at the first section whose parent isn't in branch,
                // and later sections are not looked at.
                if (parentSection == null)
                {
                    return false;
                }

                var parentSectionStacks = GetSectionStacks(parentSection);

                foreach (var parentStack in GetSectionStacks(section))
                {
                    // Any enabled layer shared with a stack already in the section, electrical or
                    // not, rules out the merge and ends the whole search with false.
                    var layerIds = new HashSet<Guid>(parentStack.Layers.Where(x => x.IsEnabled).Select(x => x.Id));

                    foreach (var layer in stack.Layers.Where(x => x.IsEnabled))
                    {
                        if (layerIds.Contains(layer.Id))
                        {
                            return false;
                        }
                    }
                }

                // Only electrical layers count for the link to the parent section, and the layer
                // must be enabled on both sides.
                foreach (var parentStack in parentSectionStacks)
                {
                    var markedLayers = stack.Layers.Where(x => x.IsEnabled).Where(x => x.TypeId.IsElectricalLayerTypeId());

                    foreach (var sharedChildLayer in markedLayers)
                    {
                        var parentLayer = parentStack.Layers.ContainsKey(sharedChildLayer.Id) ? parentStack.Layers.GetByKey(sharedChildLayer.Id) : null; 

                        if (parentLayer is {IsEnabled: true})
                        {
                            sectionToMerge = section;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true as soon as a stack of section holds an enabled copy, matched by layer Id,
        /// of one of stack's enabled electrical layers. The out value is the section's entry that
        /// points at that stack, or null if no entry refers to it.
        /// </summary>
        private bool CanStackBeAddedAfterSection(LayerStack stack, BranchSection section, out BranchSectionStack layerStack)
        {
            foreach (var parentStack in GetSectionStacks(section))
            {
                var markedLayers = stack.Layers.Where(x => x.IsEnabled).Where(x => x.TypeId.IsElectricalLayerTypeId());

                foreach (var sharedChildLayer in markedLayers)
                {
                    var parentLayer = parentStack.Layers.ContainsKey(sharedChildLayer.Id) ? parentStack.Layers.GetByKey(sharedChildLayer.Id) : null;

                    if (parentLayer is { IsEnabled: true })
                    {
                        layerStack = section.Stacks.FirstOrDefault(x => x.LayerStackId == parentStack.Id);

                        return true;
                    }
                }
            }

            layerStack = null;
            return false;
        }

        /// <summary>
        /// Creates a section holding a single entry for layerStack and adds it to branch. When
        /// parentSectionId names a section of the same branch, the entry's LayerId and
        /// ParentLayerId come from the first electrical layer of layerStack found in a parent
        /// stack, with parent stacks scanned in order. In rigid-flex2 that layer must be enabled in
        /// both stacks; elsewhere disabled layers count too.
        /// </summary>
        private BranchSection AddStackSectionToBrunch(LayerStack layerStack, Branch branch, Guid? parentSectionId = null)
        {
            var section = new BranchSection(Guid.NewGuid())
            {
                Name = GenerateBranchSectionName(),
                BranchId = branch.Id,
                ParentSectionId = parentSectionId
            };

            branch.BranchSections.Add(section);

            var newSectionStack = new BranchSectionStack(Guid.NewGuid())
            {
                Description = layerStack.Name,
                Source = SubStackSource.Template,
                BranchSectionId = section.Id,
                LayerStackId = layerStack.Id
            };

            section.Stacks.Add(newSectionStack);

            if (parentSectionId.HasValue)
            {
                // A parent id that is not found in this branch leaves the entry unlinked rather
                // than failing.
                var parentSection = branch.BranchSections.FirstOrDefault(x => x.Id == parentSectionId);

                if (parentSection is not null)
                {
                    foreach (var stack in GetSectionStacks(parentSection))
                    {
                        var sharedLayers = layerStack.Layers.Where(x => x.IsEnabled || !Document.IsRigidFlex2).Where(x => x.TypeId.IsElectricalLayerTypeId());

                        foreach (var sharedChildLayer in sharedLayers)
                        {
                            var parentLayer = stack.Layers.ContainsKey(sharedChildLayer.Id) ? stack.Layers.GetByKey(sharedChildLayer.Id) : null;

                            if (parentLayer is not null)
                            {
                                if (parentLayer.IsEnabled || !Document.IsRigidFlex2)
                                {
                                    newSectionStack.LayerId = sharedChildLayer.LayerId;
                                    newSectionStack.ParentLayerId = stack.Layers.GetByKey(sharedChildLayer.Id).LayerId;
                                    // This break ends the scan of the current parent stack at the
                                    // first match; the HasValue check below then stops further
                                    // parent stacks from being scanned.
                                    break;
                                }
                            }
                        }

                        if (newSectionStack.LayerId.HasValue)
                        {
                            break;
                        }
                    }
                }
            }

            return section;
        }

        /// <summary>
        /// Removes one entry from a section along with the layer stack it points to, drops the
        /// section if it becomes empty, and relinks the parent section's entries. A missing branch
        /// or section makes it return without change.
        /// </summary>
        public void DeleteBranchSectionStack(BranchSectionId branchSectionId, BranchSectionStackId branchSectionStackId)
        {
            if (!Stackup.Branches.ContainsKey(branchSectionId.BranchId))
            {
                return;
            }

            var branch = StackupImpl.Branches.GetByKey(branchSectionId.BranchId);

            if (branch is null)
            {
                return;
            }

            if (!branch.BranchSections.ContainsKey(branchSectionId.Id))
            {
                return;
            }

            var currentSection = branch.BranchSections.GetByKey(branchSectionId.Id);

            if (currentSection is null)
            {
                return;
            }

            // The entry is read before it is removed, because its LayerStackId is needed again
            // after the section may have been dropped.
            var stackSection = currentSection.Stacks.GetByKey(branchSectionStackId.Id);

            if (stackSection.LayerStackId != null)
            {
                DeleteLayerStack(stackSection.LayerStackId.Value);
            }

            var parentSection = branch.BranchSections.FirstOrDefault(bsf => bsf.Id == currentSection.ParentSectionId);

            currentSection.Stacks.RemoveByKey(branchSectionStackId.Id);

            // The child is looked up before RemoveSectionIfRequired, which rewrites the child's
            // ParentSectionId and would otherwise hide it from this search.
            var childSection = branch.BranchSections.FirstOrDefault(bsg => bsg.ParentSectionId == currentSection.Id);

            var sectionsAreMatched = RemoveSectionIfRequired(currentSection, childSection, parentSection, branch);

            if (parentSection != null)
            {
                if (stackSection.LayerStackId.HasValue)
                {
                    foreach (var sectionStack in parentSection.Stacks.Where(bsh => bsh.LayerStackId != null))
                    {
                        // If the section was removed and had a child, the parent's entries are
                        // relinked against the child's stacks. If it was kept, they are relinked
                        // against its remaining stacks. A removed section with no child leaves the
                        // parent's entries as they were.
                        if (sectionStack.LayerStackId is { } layerStackId && (!sectionsAreMatched || childSection != null))
                        {
                            TryRemapSectionStacks(sectionsAreMatched ? childSection : currentSection, sectionStack);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Relinks targetSectionStack against the stacks of section. It takes the first shared
        /// electrical layer of the target's layer stack that appears, by Id, in one of section's
        /// stacks: LayerId becomes that layer's LayerId and ParentLayerId the other stack's copy of
        /// it. Layers must be enabled only in rigid-flex2. With no shared layer found, the entry
        /// keeps its old link.
        /// </summary>
        private void TryRemapSectionStacks(BranchSection? section, BranchSectionStack targetSectionStack)
        {
            var stacks = StackupImpl.Stacks.Dictionary;

            var stack = stacks.GetOrDefault(targetSectionStack.LayerStackId!.Value, null);

            var layerStacks = GetAvailableLayerStacks(section);

            foreach (var sharedChildLayer in stack
                .Layers
                .Where(x => x.IsShared && (x.IsEnabled || !Document.IsRigidFlex2) && x.IsElectric()))
            {
                var layerStack = layerStacks.FirstOrDefault(x => x.Layers.ContainsKey(sharedChildLayer.Id));

                if (layerStack != null)
                {
                    targetSectionStack.LayerId = sharedChildLayer.LayerId;
                    targetSectionStack.ParentLayerId = layerStack.Layers.GetByKey(sharedChildLayer.Id).LayerId;
                    return;
                }
            }
        }

        /// <summary>
        /// Removes currentSection from branch once it has no entries and returns true; otherwise
        /// returns false. When the section has both a parent and a child, the child is first
        /// reattached to the parent and relinked by shared layers, so a chain A, B, C with B
        /// emptied becomes A, C with C under A.
        /// </summary>
        private bool RemoveSectionIfRequired(BranchSection currentSection, BranchSection? childSection, BranchSection? parentSection, Branch branch)
        {
            if (currentSection.Stacks.Count == 0)
            {
                if (childSection is not null && parentSection is not null)
                {
                    childSection.ParentSectionId = currentSection.ParentSectionId;
                    TryMatchBySharedLayers(parentSection, childSection);
                }

                branch.BranchSections.RemoveByKey(currentSection.Id);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the link of a single child entry. Child stacks are scanned in entry order, and the
        /// first shared electrical layer whose Id is found in any parent stack sets that child
        /// entry's LayerId and ParentLayerId before returning. Other child entries keep their
        /// earlier links.
        /// </summary>
        private void TryMatchBySharedLayers(BranchSection parentSection, BranchSection? childSection)
        {
            var parentLayerStacks = GetAvailableLayerStacks(parentSection);
            var childLayerStacks = GetAvailableLayerStacks(childSection);

            foreach (var childStack in childLayerStacks)
            {
                foreach (var sharedChildLayer in childStack.Layers.Where(x => x.IsShared && (x.IsEnabled || !Document.IsRigidFlex2) && x.IsElectric()))
                {
                    if (parentLayerStacks.Any(x => x.Layers.ContainsKey(sharedChildLayer.Id)))
                    {
                        var parentLayerStackIdMatch = parentLayerStacks.FirstOrDefault(x => x.Layers.ContainsKey(sharedChildLayer.Id));

                        var layerStackIdMatch = childSection.Stacks.FirstOrDefault(x => x.LayerStackId == childStack.Id);

                        if (layerStackIdMatch is not null && parentLayerStackIdMatch is not null)
                        {
                            layerStackIdMatch.LayerId = sharedChildLayer.LayerId;
                            layerStackIdMatch.ParentLayerId = parentLayerStackIdMatch.Layers.Dictionary.GetOrDefault(sharedChildLayer.Id, null).LayerId;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the section's entries to their layer stacks in entry order. Entries with no
        /// LayerStackId, or whose id is no longer among the stackup's stacks (such as one just
        /// deleted), are skipped.
        /// </summary>
        private IList<LayerStack> GetAvailableLayerStacks(BranchSection? section)
        {
            var stacks = section.Stacks
                .Where(x => x.LayerStackId.HasValue && StackupImpl.Stacks.ContainsKey(x.LayerStackId.Value))
                .Select(x => StackupImpl.Stacks.GetByKey(x.LayerStackId.Value))
                .ToList();

            return stacks;
        }

        /// <summary>
        /// A stack made from a template shares its name with the template, so the template and
        /// every stack carrying the same TemplateId, this one included, are renamed together. If
        /// the template id isn't among StackTemplates, nothing is renamed. Only a stack without a
        /// TemplateId is renamed on its own.
        /// </summary>
        public void UpdateLayerStackName(Guid stackId, string name)
        {
            var stack = StackupImpl.Stacks.GetByKey(stackId);

            if (stack.TemplateId.HasValue)
            {
                var template = StackupImpl.StackTemplates.Dictionary.GetOrDefault(stack.TemplateId.Value, null);
                if (template != null)
                {
                    template.Name = name;
                    var stacksWithTheSameTemplate = StackupImpl.Stacks.Where(x => x.TemplateId == template.Id);
                    foreach (var same in stacksWithTheSameTemplate)
                    {
                        same.Name = name;
                    }
                }
            }
            else
            {
                stack.Name = name;
            }
        }

        /// <summary>
        /// Makes sourceStack template-backed: a copy is stored in StackTemplates under a new id,
        /// and sourceStack's TemplateId is pointed at it. Returns the template, or null when
        /// sourceStack is not a LayerStack. With generateName false, the template keeps whatever
        /// name CopyTo gives it.
        /// </summary>
        public ILayerStack CreateStackTemplate(ILayerStack sourceStack, bool generateName = true)
        {
            if (sourceStack is not LayerStack parentStack)
            {
                return null;
            }

            var newTemplateId = Guid.NewGuid();
            var templateStack = new LayerStack(newTemplateId);

            // template stack is a collection of copies
            parentStack.CopyTo(StackupImpl, templateStack);

            if (generateName)
            {
                templateStack.Name = GenerateLayerStackName(LayerStackNamePattern);
            }
            
            // parent stack is a real substack which derives template info from the template stack
            parentStack.TemplateId = newTemplateId;
            StackupImpl.StackTemplates.Add(templateStack);

            return templateStack;
        }

        /// <summary>
        /// Rebuilds the template of sourceStack from its current content under the same template
        /// id, so every stack's TemplateId still resolves. Nothing happens for a stack without a
        /// TemplateId or one that isn't a LayerStack. The old entry is removed first because the
        /// new one carries the same key.
        /// </summary>
        public void UpdateStackTemplate(ILayerStack sourceStack)
        {
            if (sourceStack.TemplateId == null)
            {
                return;
            }

            if (sourceStack is not LayerStack parentStack)
            {
                return;
            }

            var templateId = sourceStack.TemplateId.Value;

            // remove the old one
            StackupImpl.StackTemplates.RemoveByKey(templateId);

            // create a new one based on updated source
            var templateStack = new LayerStack(templateId);

            parentStack.CopyTo(StackupImpl, templateStack);

            StackupImpl.StackTemplates.Add(templateStack);
        }

        /// <summary>
        /// Adds branchData only if it is a Branch whose id is not yet present; any other input is
        /// ignored.
        /// </summary>
        public void InsertBranch(IBranch branchData)
        {
            if (branchData is Branch branch && !StackupImpl.Branches.Dictionary.ContainsKey(branch.Id))
            {
                StackupImpl.Branches.Add(branch);
            }
        }

        /// <summary>
        /// Creates an empty layer stack with a generated name, registers it in the stackup, and
        /// adds an entry for it to the given section. The entry's LayerId and ParentLayerId are not
        /// set here, so the stack is not tied to a parent layer until a later relink.
        /// </summary>
        public ILayerStack InsertNewLayerStackToSection(BranchSectionId sectionId)
        {
            var layerStackId = Guid.NewGuid();
            var newStack = new LayerStack(layerStackId)
            {
                Name = GenerateLayerStackName(LayerStackNamePattern),
            };

            StackupImpl.Stacks.Add(newStack);

            var section = StackupImpl.Branches.GetByKey(sectionId.BranchId).BranchSections.GetByKey(sectionId.Id);

            var layerStack = new BranchSectionStack(Guid.NewGuid())
            {
                Description = newStack.Name,
                Source = SubStackSource.Template,
                BranchSectionId = section.Id,
                LayerStackId = layerStackId
            };

            section.Stacks.Add(layerStack);

            return newStack;
        }

        public void UpdateLayerStackInfo(ILayerStack layerStack)
        {
            var stackImpl = layerStack as LayerStack;
            if (stackImpl != null)
            {
                // The info is rebuilt from the whole stackup by stack id; inputs that are not a
                // LayerStack are ignored.
                stackImpl.LayerStackInfo = StackupInfoService.CreateLayerStackInfo(StackupImpl, stackImpl.Id);
            }
        }

        /// <summary>
        /// Passes layerStack, a neighbouring section's stack and this section's first entry to
        /// TryFindBestLayerSequence. A root section is compared with its first child section and
        /// any other section with its parent; the neighbour's first entry that has a LayerStackId
        /// supplies the stack. Any of these ends it without change: an unknown branch or section,
        /// an empty section, a non-LayerStack input, or a neighbour without such an entry.
        /// </summary>
        public void UpdateLayerStackPosition(BranchSectionId branchSectionId, ILayerStack layerStack)
        {
            var stack = layerStack as LayerStack;

            var branch = StackupImpl.Branches.Dictionary.GetOrDefault(branchSectionId.BranchId, null);

            var section = branch?.BranchSections.Dictionary.GetOrDefault(branchSectionId.Id, null);

            var currentLayerStack = section?.Stacks.FirstOrDefault();

            if (currentLayerStack == null || stack == null)
            {
                return;
            }

            var parentSection = section.ParentSectionId == null
                ? branch.BranchSections.FirstOrDefault(x => x.ParentSectionId == section.Id)
                : branch.BranchSections.FirstOrDefault(x => x.Id == section.ParentSectionId);

            var parentLayerStack = parentSection?.Stacks
                .FirstOrDefault(x => x.LayerStackId.HasValue)?.LayerStackId;

            if (parentLayerStack.HasValue)
            {
                var parentStack = StackupImpl.Stacks.GetByKey(parentLayerStack.Value);
                TryFindBestLayerSequence(null, stack, parentStack, currentLayerStack);
            }
        }

        /// <summary>
        /// Adds one default transmission line per impedance profile per layer of the stack, so 2
        /// profiles and 6 layers give 12 calls. Non-LayerStack inputs are ignored.
        /// </summary>
        public void InsertDefaultTransmissionLines(ILayerStack layerStack)
        {
            var stack = layerStack as LayerStack;
            if (stack == null)
            {
                return;
            }

            foreach (var impedanceProfile in StackupImpl.ImpedanceProfiles)
            {
                foreach (var layer in stack.Layers)
                {
                    InsertDefaultTransmissionLine(impedanceProfile, stack.Id, layer.Id);
                }
            }
        }

        /// <summary>
        /// Unknown branch or section ids leave everything unchanged.
        /// </summary>
        public void UpdateBranchSectionName(BranchSectionId sectionId, string name)
        {
            var branch = StackupImpl.Branches.Dictionary.GetOrDefault(sectionId.BranchId, null);
            var section = branch?.BranchSections.Dictionary.GetOrDefault(sectionId.Id, null);

            if (section != null)
            {
                section.Name = name;
            }
        }

        /// <summary>
        /// Removes each branch reported by GetAffectedBranchesImpl, counting duplicates once. It
        /// then either deletes the given entry through DeleteBranchSectionStack or, when stackId is
        /// null, removes the whole section from the current branch. That section removal happens
        /// only if the current branch itself is still present after the branch removal.
        /// </summary>
        public void DeleteBranch(BranchSectionId branchSectionId, BranchSectionStackId? stackId)
        {
            if (StackupImpl.Branches.TryGetByKey(branchSectionId.BranchId, out var currentBranch))
            {
                var branchesToDelete = GetAffectedBranchesImpl(branchSectionId, currentBranch);

                foreach (var branch in branchesToDelete.Distinct())
                {
                    StackupImpl.Branches.RemoveByKey(branch.Id);
                }

                if (stackId.HasValue)
                {
                    DeleteBranchSectionStack(branchSectionId, stackId.Value);
                    return;
                }

                if (StackupImpl.Branches.ContainsKey(branchSectionId.BranchId))
                {
                    currentBranch.BranchSections.RemoveByKey(branchSectionId.Id);
                }
            }
        }

        /// <summary>
        /// Returns an empty list for an unknown branch id; otherwise, the branches that deleting
        /// the section would take along.
        /// </summary>
        public List<IBranch> GetAffectedBranches(BranchSectionId branchSectionId)
        {
            
            if (!StackupImpl.Branches.TryGetByKey(branchSectionId.BranchId, out var currentBranch))
            {
                return new List<IBranch>();
            }

            return GetAffectedBranchesImpl(branchSectionId, currentBranch);
        }

        /// <summary>
        /// The current branch is included when its parent branch holds a section with this id. The
        /// current branch's direct children, each with whatever GetChildren returns for it, are
        /// included only when the current branch holds the section. Example: if P holds S and has
        /// children C1 and C2, asking for (P, S) yields C1, C2 and their GetChildren results.
        /// </summary>
        private List<IBranch> GetAffectedBranchesImpl(BranchSectionId branchSectionId, IBranch currentBranch)
        {
            var affectedIBranches = new List<IBranch>();

            if (currentBranch.ParentBranchId.HasValue)
            {
                if (StackupImpl.Branches.GetByKey(currentBranch.ParentBranchId.Value).BranchSections.ContainsKey(branchSectionId.Id))
                {
                    affectedIBranches.Add(currentBranch);
                }
            }

            // branchToCheck's parent here is always currentBranch, so this lookup only tests
            // whether currentBranch holds the section.
            var foundBranches = StackupImpl.Branches.Where(branchToCheck =>
                branchToCheck.ParentBranchId == currentBranch.Id
                && StackupImpl.Branches.GetByKey(branchToCheck.ParentBranchId.Value).BranchSections.ContainsKey(branchSectionId.Id)).ToList();

            foreach (var foundBranch in foundBranches)
            {
                affectedIBranches.Add(foundBranch);
                affectedIBranches.AddRange(GetChildren(StackupImpl.Branches, foundBranch.Id));
            }

            return affectedIBranches;
        }
    }
}
