/*
 * Manages the branch sections of a stackup: inserting blank sections and new branches, deleting
 * sections and re-linking their children, applying API edits to section stacks and branches, and
 * matching and re-synchronizing the layer stacks that sections link to. Sections form a chain
 * inside a branch through ParentSectionId. Each section stack ties a layer in a source or master
 * stack (ParentLayerId) to a layer in its own layer stack (LayerId). TryFindBestLayerSequence
 * picks that pair by encoding stacks as E/D strings and taking the smallest Hamming distance.
 * SyncSectionsFromCurrent pushes master-layer changes down through child sections: it replaces the
 * shared layers around each connection with copies from the master stack, then recurses with a map
 * from old to new layer ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.DataModel
{
    public partial class StackupDataModel
    {
        #region Private Methods

        /// <summary>
        /// Chooses the connection pair for stackSection by sliding the shorter stack's electric
        /// span over the longer one. The span of the shorter stack, from its top electric layer, is
        /// encoded once. Every enabled electric layer of the longer stack starts a candidate
        /// encoding of the same layer count, and the candidate with the fewest mismatching letters
        /// wins. When nothing can be scored, stackSection is left unchanged.
        /// </summary>
        private void TryFindBestLayerSequence(BranchSection section, LayerStack refStack, LayerStack sourceStack, BranchSectionStack stackSection)
        {
            if (refStack.LayerStackInfo.ElectricLayers.Count == 0)
            {
                return;
            }

            if (refStack.LayerStackInfo.BotElectricLayer == null)
            {
                stackSection.ParentLayerId = sourceStack.LayerStackInfo.TopElectricLayer.LayerId;
                stackSection.LayerId = refStack.LayerStackInfo.TopElectricLayer.LayerId;
                return;
            }

            // The span is the distance between top and bottom electric layers plus one, and falls
            // back to 1 when the distance is null. For example, top and bottom electric layers 5
            // positions apart give 6 layers to encode.
            int refSubStackCount = (refStack.LayerStackInfo.GetDistanceBetweenLayers(refStack.LayerStackInfo.TopElectricLayer.Id, refStack.LayerStackInfo.BotElectricLayer.Id) + 1) ?? 1;
            int sourceSubStackCount = (sourceStack.LayerStackInfo.GetDistanceBetweenLayers(sourceStack.LayerStackInfo.TopElectricLayer.Id, sourceStack.LayerStackInfo.BotElectricLayer.Id) + 1) ?? 1;

            List<Layer> usedLayers = new List<Layer>();
            if (section != null)
            {
                var parentLayerToStackMap = new Dictionary<LayerId, BranchSectionStack>();
                foreach (var stack in section.Stacks)
                {
                    if (stack.LayerStackId != null && stack.ParentLayerId != null)
                    {
                        // Dictionary.Add throws ArgumentException if two linked stacks of the
                        // section name the same parent layer.
                        parentLayerToStackMap.Add(stack.ParentLayerId.Value, stack);
                    }
                }
                usedLayers = GetUsedLayers(sourceStack, parentLayerToStackMap);
            }

            // If the reference span is longer, the source span is the fixed pattern and reference
            // layers are the candidates. The source's top electric layer becomes the parent and
            // the best reference layer becomes LayerId. The else branch swaps these roles.
            if (refSubStackCount > sourceSubStackCount)
            {
                int subStackCount = sourceSubStackCount;
                string sourceSubStackPattern = GetSubStackCode(sourceStack, (Layer)sourceStack.LayerStackInfo.TopElectricLayer, subStackCount, usedLayers);
                if (string.IsNullOrEmpty(sourceSubStackPattern))
                {
                    return;
                }
                var sourceDistances = new Dictionary<Layer, int>();
                foreach (var refLayer in refStack.Layers.Where(x => x.IsElectric() && x.IsEnabled))
                {
                    // Reference encodings get no usedLayers, so they are never null here.
                    string refSubStackPattern = GetSubStackCode(refStack, refLayer, subStackCount);
                    int distance = GetLayerSequenceDistance(sourceSubStackPattern, refSubStackPattern);
                    sourceDistances.Add(refLayer, distance);
                }
                if (sourceDistances.Count == 0)
                {
                    return;
                }
                stackSection.ParentLayerId = sourceStack.LayerStackInfo.TopElectricLayer.LayerId;
                // OrderBy is a stable sort, so on equal distances the earliest layer in stack
                // order wins. A candidate is picked even when every distance is int.MaxValue
                // because all lengths differed.
                var minDictLayer = sourceDistances.OrderBy(x => x.Value).First();
                stackSection.LayerId = minDictLayer.Key.LayerId;
            }
            else
            {
                int subStackCount = refSubStackCount;
                string refSubStackPattern = GetSubStackCode(refStack, (Layer)refStack.LayerStackInfo.TopElectricLayer, subStackCount);
                var sourceDistances = new Dictionary<Layer, int>();
                foreach (var sourceLayer in sourceStack.Layers.Where(x => x.IsElectric() && x.IsEnabled))
                {
                    string sourceSubStackPattern = GetSubStackCode(sourceStack, sourceLayer, subStackCount, usedLayers);
                    if (string.IsNullOrEmpty(sourceSubStackPattern))
                    {
                        // Candidates whose span reaches a layer already used by another stack of
                        // the section are skipped.
                        continue;
                    }
                    int distance = GetLayerSequenceDistance(refSubStackPattern, sourceSubStackPattern);
                    sourceDistances.Add(sourceLayer, distance);
                }
                if (sourceDistances.Count == 0)
                {
                    return;
                }
                stackSection.LayerId = refStack.LayerStackInfo.TopElectricLayer.LayerId;
                var minDictLayer = sourceDistances.OrderBy(x => x.Value).First();
                stackSection.ParentLayerId = minDictLayer.Key.LayerId;
            }
        }

        /// <summary>
        /// Encodes up to count enabled layers, starting at skipUntilLayer, as letters. Each
        /// electric layer adds "E", and each run of consecutive non-electric layers adds a single
        /// "D". Disabled layers are ignored and not counted. If skipUntilLayer is not in the stack
        /// (by reference), the walk is empty.
        /// </summary>
        private string GetSubStackCode(LayerStack stack, Layer skipUntilLayer, int count, List<Layer> usedLayers = null)
        {
            string resultStr = String.Empty;
            int layersCount = 0;
            string layerType = null;
            var layers = (skipUntilLayer != null ? stack.Layers.SkipWhile(l => l != skipUntilLayer) : stack.Layers);
            foreach (var layer in layers)
            {
                if (!layer.IsEnabled)
                {
                    continue;
                }

                if (usedLayers != null && usedLayers.Contains(layer))
                {
                    // A used layer inside the span makes the whole encoding null, so callers treat
                    // that start position as unavailable.
                    return null;
                }

                if (layer.IsElectric())
                {
                    layerType = "E";
                    resultStr += layerType;
                }
                else
                {
                    if (layerType != "D")
                    {
                        layerType = "D";
                        resultStr += layerType;
                    }
                }
                // The counter counts every enabled layer, including dielectrics merged into one
                // "D". For example, E, D, D, E with count 4 yields "EDE", of length 3.
                layersCount++;
                if (layersCount == count)
                {
                    break;
                }
            }

            if (resultStr.Length < count)
            {
                // Padding adds count minus layersCount minus one letters. Layers E, D with count 4
                // give "ED", layersCount 2, and one extra "D", so "EDD". A complete walk, as in
                // the E, D, D, E example, adds nothing.
                for (int i = 1; i < count - layersCount; i++)
                {
                    resultStr += "D";
                }
            }

            return resultStr;
        }

        /// <summary>
        /// Hamming distance over equal-length encodings, for example "EDE" against "EEE" gives 1.
        /// Unequal lengths return int.MaxValue so they rank last.
        /// </summary>
        private int GetLayerSequenceDistance(string source, string pattern)
        {
            if (source.Length != pattern.Length)
            {
                return int.MaxValue;
            }

            return source.ToCharArray().Zip(pattern.ToCharArray(), (c1, c2) => new { c1, c2 })
                .Count(m => m.c1 != m.c2);
        }

        /// <summary>
        /// Computes the insert position from refSection and links ParentSectionId for the chosen
        /// direction. Then it inserts newSection into branch.BranchSections.
        /// </summary>
        private void InsertNewSectionImpl(Branch branch, BranchSection refSection, LayerStackInsertDirection direction, BranchSection newSection)
        {
            int insertIndex;
            if (refSection == null)
            {
                insertIndex = 0;
                if (branch.BranchSections.Count > 0)
                {
                    // Without a reference section, the first section is used as the reference for
                    // parent linking: "After" inserts right after it and other directions insert
                    // at the front.
                    insertIndex = 0;
                    refSection = branch.BranchSections.FirstOrDefault();
                }
            }
            else
            {
                // IndexOf returns -1 when refSection is not in this branch's list.
                insertIndex = branch.BranchSections.IndexOf(refSection);
            }

            if (direction == LayerStackInsertDirection.After || direction == LayerStackInsertDirection.After)
            {
                insertIndex++;
                // The clamp keeps the After position within 0..Count. For example, a reference at
                // the last index of 3 sections gives 3, which appends.
                insertIndex = insertIndex > branch.BranchSections.Count ? branch.BranchSections.Count : insertIndex;
                newSection.ParentSectionId = refSection?.Id;
            }
            else if (refSection != null)
            {
                // When inserting before, the reference section becomes the child of the new
                // section, so the new section takes its place in the parent chain, unless the
                // caller has already linked the new section.
                newSection.ParentSectionId ??= refSection.ParentSectionId;
                refSection.ParentSectionId = newSection.Id;
            }
            branch.BranchSections.Insert(insertIndex, newSection);
        }

        /// <summary>
        /// Creates a section with a fresh Guid and a unique name in the given branch, clears stale
        /// stack links next to the insertion point, and inserts it. A refSectionId that matches no
        /// section (including null) inserts relative to the first section.
        /// </summary>
        private IBranchSection GenerateAndInsertBlankBranchSection(Branch branch, Guid? refSectionId, LayerStackInsertDirection direction)
        {
            var newSection = new BranchSection(Guid.NewGuid())
            {
                Name = GenerateBranchSectionName(),
                BranchId = branch.Id
            };
            var refSection = branch.BranchSections.FirstOrDefault(x => x.Id == refSectionId);

            // Previous section can have links to previous section stacks
            if (refSection != null)
            {
                // Inserting Before clears the reference section itself, because it gets the new
                // section as its parent. Otherwise the section whose parent is the reference is
                // cleared.
                var prevSection = direction == LayerStackInsertDirection.Before
                    ? refSection
                    : branch.BranchSections.FirstOrDefault(x => x.ParentSectionId == refSection.Id);
                CleanUpSectionStacksLinks(prevSection);
            }

            // Cleanup must run before insertion. After insertion, an After-inserted newSection
            // also has ParentSectionId equal to the reference id, and the FirstOrDefault search
            // above could find it instead of the existing child.
            InsertNewSectionImpl(branch, refSection, direction, newSection);
            return newSection;
        }

        /// <summary>
        /// Clears both layer ids of every stack, which detaches the section's stacks from their
        /// parent layers. A null section is ignored.
        /// </summary>
        private void CleanUpSectionStacksLinks(BranchSection section)
        {
            if (section == null)
            {
                return;
            }
            foreach (BranchSectionStack stack in section.Stacks)
            {
                stack.ParentLayerId = null;
                stack.LayerId = null;
            }
        }

        /// <summary>
        /// Appends an increasing counter to the resource name pattern until no section in any
        /// branch has that name, ignoring case. If "…1" and "…2" exist, it returns "…3". With no
        /// branches, it returns counter 1.
        /// </summary>
        private string GenerateBranchSectionName()
        {
            int counter = 1;
            string result = $"{Properties.Resources.BranchSection_NamePattern}{counter}";

            if (StackupImpl.Branches == null)
            {
                return result;
            }

            // The sections are captured once as an array, so each loop step searches the same
            // snapshot.
            BranchSection[] branchSections = StackupImpl.Branches.SelectMany(x => x.BranchSections).ToArray();

            while (branchSections.Any(x => string.Equals(x.Name, result, StringComparison.OrdinalIgnoreCase)))
            {
                counter++;
                result = $"{Properties.Resources.BranchSection_NamePattern}{counter}";
            }

            return result;
        }
        #endregion
        #region IStackupRefreshData API

        /// <summary>
        /// Adds a new branch to the stackup. When both a reference branch and a start section are
        /// given, the branch is parented to the reference branch and seeded with one section.
        /// Otherwise the branch is still added, but null is returned.
        /// </summary>
        public IBranch InsertBranch(Guid? refBranchId, Guid? refStartSectionId, Guid? refSectionStackId)
        {
            Branch newBranch = CreateNewBranch();
            if (refBranchId != null && refStartSectionId != null)
            {
                newBranch.ParentBranchId = refBranchId;
                Branch refBranch = StackupImpl.Branches.GetByKey(refBranchId.Value);
                BranchSection refSection = refBranch.BranchSections.GetByKey(refStartSectionId.Value);
                // The seeded section reuses the reference section's Id and Name, so both branches
                // hold a section with the same key.
                BranchSection newSection = new BranchSection(refSection.Id)
                {
                    BranchId = newBranch.Id,
                    Name = refSection.Name
                };
                if (refSectionStackId.HasValue && refSection.Stacks.ContainsKey(refSectionStackId.Value))
                {
                    // The selected stack object itself is added; no clone is made here.
                    newSection.Stacks.Add(refSection.Stacks.GetByKey(refSectionStackId.Value));
                }
                else
                {
                    // With no matching stack id, the first stack is used. If the reference section
                    // has no stacks, no stack is added.
                    var firstStack = refSection.Stacks.FirstOrDefault();
                    if (firstStack != null)
                    {
                        newSection.Stacks.Add(firstStack);
                    }
                }
                newBranch.BranchSections.Add(newSection);
                StackupImpl.Branches.Add(newBranch);
                return newBranch;
            }

            //Default
            StackupImpl.Branches.Add(newBranch);
            return null;
        }

        /// <summary>
        /// The first branch is named "Board". Later ones use the resource pattern with the lowest
        /// counter that no branch name matches, ignoring case.
        /// </summary>
        private string GenerateBranchName()
        {
            if (StackupImpl.Branches == null || StackupImpl.Branches.Count == 0)
            {
                return "Board";
            }

            int counter = 1;
            string result = $"{Properties.Resources.Branch_NamePattern}{counter}";

            while (StackupImpl.Branches.Any(x => string.Equals(x.Name, result, StringComparison.OrdinalIgnoreCase)))
            {
                counter++;
                result = $"{Properties.Resources.Branch_NamePattern}{counter}";
            }

            return result;
        }

        /// <summary>
        /// Throws ArgumentException if the branch or the section is missing. Otherwise it removes
        /// the section, deletes the layer stacks its stacks link to, re-parents its child sections,
        /// and drops the branch if it became empty.
        /// </summary>
        public void DeleteBranchSection(BranchSectionId branchSectionId)
        {
            Branch branch = StackupImpl.Branches.Dictionary.GetOrDefault(branchSectionId.BranchId);
            if (branch == null)
            {
                throw new ArgumentException($"Branch not found: {branchSectionId}", nameof(branchSectionId));
            }
            BranchSection section = branch.BranchSections.Dictionary.GetOrDefault(branchSectionId.Id);
            if (section == null)
            {
                throw new ArgumentException($"Branch section not found: {branchSectionId}", nameof(branchSectionId));
            }

            // The removed section is still held in section, so its ParentSectionId and stacks stay
            // readable below.
            branch.BranchSections.RemoveByKey(branchSectionId.Id);
            foreach (var stack in section.Stacks)
            {
                // Remove linked stacks
                if (stack.LayerStackId != null)
                {
                    DeleteLayerStack(stack.LayerStackId.Value);
                }
            }

            foreach (var s in branch.BranchSections)
            {
                if (s.ParentSectionId == branchSectionId.Id)
                {
                    // Children skip the deleted section and attach to its parent. Their stacks are
                    // remapped onto that parent only when one exists; a child of a deleted first
                    // section gets a null parent and keeps its stacks unmapped.
                    s.ParentSectionId = section.ParentSectionId;

                    if (s.ParentSectionId != null)
                    {
                        BranchSection parentSection = branch.BranchSections.Dictionary.GetOrDefault(s.ParentSectionId.Value);
                        foreach (var stack in s.Stacks)
                        {
                            TryRemapSectionStacks(parentSection, stack);
                        }
                    }
                }
            }

            // remove empty branch
            if (branch.BranchSections.Count == 0 && StackupImpl.Branches.Count > 1)
            {
                // The last remaining branch is kept even when it has no sections.
                StackupImpl.Branches.RemoveByKey(branch.Id);
            }
        }

        /// <summary>
        /// Looks up the target stack by branch, section and stack id, then copies the API data onto
        /// it with the mapper.
        /// </summary>
        public void UpdateBranchSectionStack(BranchSectionId branchSectionId, IBranchSectionStackData stack)
        {
            var destStack = StackupImpl.Branches.GetByKey(branchSectionId.BranchId)
                .BranchSections.GetByKey(branchSectionId.Id)
                .Stacks.GetByKey(stack.Id);

            var layerId = stack.LayerId;

            Document.ApiToModelMapper.Map(stack, destStack);

            if (layerId.HasValue)
            {
                // A non-null incoming LayerId is written again after mapping, so it holds no
                // matter what the mapper assigned. A null one leaves the mapped value.
                destStack.LayerId = layerId;
            }

            if (stack.IsLeftIntrusionsLinked)
            {
                // Linked intrusions make each bottom value equal its top value, overriding the
                // bottom values just mapped.
                destStack.IntrusionLeftBottom = stack.IntrusionLeftTop;
            }
            if (stack.IsRightIntrusionsLinked)
            {
                destStack.IntrusionRightBottom = stack.IntrusionRightTop;
            }
        }

        /// <summary>
        /// Pairs layers by position: the layer at index i before maps to the layer at index i
        /// after. The indexer throws KeyNotFoundException if the after map has fewer entries.
        /// </summary>
        private Dictionary<LayerId, LayerId> CombineLayersMap(Dictionary<int, Layer> layersBefore, Dictionary<int, Layer> layersAfter)
        {
            var map = new Dictionary<LayerId, LayerId>();
            foreach (var l in layersBefore)
            {
                map.Add(l.Value.LayerId, layersAfter[l.Key].LayerId);
            }
            return map;
        }

        /// <summary>
        /// Numbers the stack's electric master layers 0, 1, 2… in their listed order, which gives
        /// CombineLayersMap its positions.
        /// </summary>
        private void FillSharedLayersMap(LayerStack layerStack, Dictionary<int, Layer> layersMap)
        {
            var sharedLayers = layerStack.LayerStackInfo.ElectricMasterLayers.ToList();
            for (int i = 0; i < sharedLayers.Count; i++)
            {
                layersMap.Add(i, sharedLayers[i] as Layer);
            }
        }

        /// <summary>
        /// Re-links the current section, and the child-branch sections whose parent is the current
        /// section, to the changed master stack. layerMap gives the new id for each old parent
        /// layer id. Stacks whose parent layer is not in the map, or whose layer stack is gone, are
        /// skipped.
        /// </summary>
        private void SyncSectionsFromCurrent(BranchSectionId branchSectionId, ILayerStack masterStack,
            Dictionary<LayerId, LayerId> layerMap)
        {
            var branch = StackupImpl.Branches.GetByKey(branchSectionId.BranchId);
            var currentSection = branch.BranchSections.FirstOrDefault(x => x.Id == branchSectionId.Id);
            if (currentSection == null)
            {
                return;
            }

            var syncSections = new List<BranchSection>();
            syncSections.Add(currentSection);
            syncSections.AddRange(StackupImpl.Branches
                .Where(x => x.ParentBranchId == branchSectionId.BranchId)
                .SelectMany(branch => branch.BranchSections.Where(x => x.ParentSectionId == currentSection.Id)));

            foreach (var section in syncSections)
            {
                foreach (var sectionStack in section.Stacks)
                {
                    if (sectionStack.ParentLayerId == null || !layerMap.ContainsKey(sectionStack.ParentLayerId.Value))
                    {
                        continue;
                    }

                    if (sectionStack.LayerStackId == null || !StackupImpl.Stacks.Dictionary.ContainsKey(sectionStack.LayerStackId.Value))
                    {
                        continue;
                    }
                    var origLayerStack = StackupImpl.Stacks.Dictionary.GetOrDefault(sectionStack.LayerStackId.Value);
                    // The clone carries the new parent layer id into synchronization, while
                    // sectionStack still holds the old id. The real stack is updated only after
                    // its layer stack has been rebuilt.
                    var newStack = sectionStack.Clone();
                    newStack.ParentLayerId = layerMap[sectionStack.ParentLayerId.Value];
                    // Map sections ids
                    var layersMapBefore = new Dictionary<int, Layer>();
                    // Snapshotting electric master layers before and after synchronization yields,
                    // by position, the old-to-new id map that the recursive call uses for sections
                    // hanging off this stack.
                    FillSharedLayersMap(origLayerStack, layersMapBefore);
                    SynchronizeWithSharedLayers(newStack, sectionStack, masterStack);
                    sectionStack.ParentLayerId = layerMap[sectionStack.ParentLayerId.Value];
                    // Map sections ids
                    var layersMapAfter = new Dictionary<int, Layer>();
                    FillSharedLayersMap(origLayerStack, layersMapAfter);

                    var upperLayers = CombineLayersMap(layersMapBefore, layersMapAfter);
                    SyncSectionsFromCurrent(section.BranchSectionId, masterStack, upperLayers);
                }
            }
        }

        /// <summary>
        /// Rebuilds the linked layer stack around its connection layer so the shared layers above
        /// and below match the master stack. Removals run first, then insertions. It returns
        /// data.LayerId, which GetLayersBelow may have moved to the copied connection layer. If the
        /// stack link or the connection layer ids are missing, it returns unchanged.
        /// </summary>
        private LayerId? SynchronizeWithSharedLayers(IBranchSectionStackData newStack, BranchSectionStack data,
            ILayerStack masterStack)
        {
            if (newStack.LayerStackId == null || !StackupImpl.Stacks.ContainsKey(newStack.LayerStackId.Value))
            {
                return data.LayerId;
            }

            if (newStack.ParentLayerId == null ||
                !masterStack.Layers.ContainsKey(newStack.ParentLayerId.Value.Id) ||
                newStack.LayerId == null)
            {
                return data.LayerId;
            }

            var layerStack = StackupImpl.Stacks.GetByKey(newStack.LayerStackId.Value);

            List<Layer> layersToAdd = new List<Layer>();
            List<Layer> layersToRemove = new List<Layer>();
            // Correctly update layers that connect synced stacks with reference stack
            GetLayersAbove(layerStack, newStack, masterStack, layersToAdd, layersToRemove, out int skippedLayers);
            GetLayersBelow(data, layerStack, newStack, masterStack, layersToAdd, layersToRemove);

            foreach (var layerToRemove in layersToRemove)
            {
                layerStack.Layers.Remove(layerToRemove);
            }

            foreach (var layerToAdd in layersToAdd)
            {
                // Each layer goes in at the same index, which reverses layersToAdd. For example,
                // layersToAdd of B2, B1, C, A3, A2, A1 lands as A1, A2, A3, C, B1, B2, which is
                // the master order below the kept top layers.
                layerStack.Layers.Insert(skippedLayers, layerToAdd);
            }

            UpdateLayerStackInfo(layerStack);

            return data.LayerId;
        }

        /// <summary>
        /// Takes as many shared layers above the connection as both stacks have, the smaller of the
        /// two counts. For example, 2 old shared layers against 3 in the master gives 2. Both walks
        /// run nearest-first, upward from the connection.
        /// </summary>
        private void GetLayersAbove(LayerStack layerStack, IBranchSectionStackData newStack, ILayerStack masterStack,
            IList<Layer> layersToAdd, IList<Layer> layersToRemove, out int skippedLayers)
        {
            var connectionLayer = masterStack.Layers.GetByKey(newStack.ParentLayerId.Value.Id);
            var sharedLayers = masterStack.LayerStackInfo.ElectricMasterLayers.ToList();
            var oldConnectionLayer = layerStack.Layers.GetByKey(newStack.LayerId.Value.Id);
            var oldSharedLayers = layerStack.LayerStackInfo.ElectricMasterLayers.Where(x => x.IsShared).TakeWhile(x => x != oldConnectionLayer).ToList();
            var sharedLayersFilled = sharedLayers.Where(x => x.IsShared).TakeWhile(x => x != connectionLayer).OfType<Layer>().ToList();
            int numOfSyncedLayers = oldSharedLayers.Count;
            if (sharedLayersFilled.Count < oldSharedLayers.Count)
            {
                numOfSyncedLayers = sharedLayersFilled.Count;
            }

            // skippedLayers is the number of kept layers above the synced block. After removal
            // those layers sit at the top, so it becomes the insertion index.
            FillLayersToRemove(layerStack,
                layerStack.Layers.TakeWhile(x => x != oldConnectionLayer).Reverse(),
                numOfSyncedLayers, layersToRemove, out skippedLayers);

            FillLayersToInsert(layerStack,
                masterStack.Layers.TakeWhile(x => x != connectionLayer).Reverse().OfType<Layer>(),
                numOfSyncedLayers, layersToAdd, false);
        }

        /// <summary>
        /// Mirrors GetLayersAbove below the connection. The SkipWhile walks start at the connection
        /// layer itself, so the connection layer is removed and replaced by a copy from the master.
        /// </summary>
        private void GetLayersBelow(BranchSectionStack data, LayerStack layerStack, IBranchSectionStackData newStack,
            ILayerStack masterStack,
            IList<Layer> layersToAdd, IList<Layer> layersToRemove)
        {
            // Correctly update layers that connect synced stacks with reference stack
            var connectionLayer = masterStack.Layers.GetByKey(newStack.ParentLayerId.Value.Id);
            var sharedLayers = masterStack.LayerStackInfo.ElectricMasterLayers.ToList();
            var oldConnectionLayer = layerStack.Layers.GetByKey(newStack.LayerId.Value.Id);
            var oldSharedLayers = layerStack.LayerStackInfo.ElectricMasterLayers.Where(x => x.IsShared).SkipWhile(x => x != oldConnectionLayer).ToList();
            var sharedLayersFilled = sharedLayers.Where(x => x.IsShared).SkipWhile(x => x != connectionLayer).OfType<Layer>().ToList();
            int numOfSyncedLayers = oldSharedLayers.Count;
            if (sharedLayersFilled.Count < oldSharedLayers.Count)
            {
                numOfSyncedLayers = sharedLayersFilled.Count;
            }
            FillLayersToRemove(layerStack, layerStack.Layers.SkipWhile(x => x != oldConnectionLayer),
                numOfSyncedLayers, layersToRemove, out _);
            var firstSyncedLayer = FillLayersToInsert(layerStack, masterStack.Layers.SkipWhile(x => x != connectionLayer)
                .OfType<Layer>(), numOfSyncedLayers, layersToAdd, true);

            // data.LayerId is pointed at the first copied layer, which is the copy of the master
            // connection layer, so the section stack keeps its link after the old layer is
            // removed.
            if (firstSyncedLayer != null)
            {
                data.LayerId = firstSyncedLayer;
            }
        }

        /// <summary>
        /// Clones layers into layerStack until the given number of shared electric layers has been
        /// copied. Any layers between them are copied too, and the run ends on the last such shared
        /// layer. A count of zero copies nothing and returns null.
        /// </summary>
        private LayerId? FillLayersToInsert(LayerStack layerStack, IEnumerable<Layer> layers,
            int sharedLayersToSync, IList<Layer> layersToAdd, bool reverse = false)
        {
            var addedLayers = new List<Layer>();
            foreach (var layer in layers)
            {
                if (sharedLayersToSync == 0)
                {
                    break;
                }

                var newLayer = (Layer)layer.Clone(layerStack);
                newLayer.IsEnabled = true;
                newLayer.AggregatedProperties?.Update();
                addedLayers.Add(newLayer);

                // Only shared electric layers count toward the limit, so dielectrics and
                // non-shared layers never end the run early.
                if (layer.IsShared && layer.IsElectric())
                {
                    sharedLayersToSync--;
                }
            }
            var firstSyncedLayer = addedLayers.FirstOrDefault()?.LayerId;
            if (reverse)
            {
                // Prepending reverses the copies and puts them ahead of the above-connection
                // copies already in the list.
                foreach (var added in addedLayers)
                {
                    layersToAdd.Insert(0, added);
                }
            }
            else
            {
                foreach (var addedLayer in addedLayers) layersToAdd.Add(addedLayer);
            }

            return firstSyncedLayer;
        }

        /// <summary>
        /// Marks layers for removal until the given number of shared electric layers is reached.
        /// Every layer after that point in the walk is kept, but replaced in place by a copy with a
        /// new Guid. The number replaced is returned through replacedLayers.
        /// </summary>
        private void FillLayersToRemove(LayerStack layerStack, IEnumerable<Layer> layers,
            int sharedLayersToSync, IList<Layer> layersToRemove, out int replacedLayers)
        {
            var removedLayers = new List<Layer>();
            replacedLayers = 0;
            foreach (var layer in layers)
            {
                if (sharedLayersToSync == 0)
                {
                    removedLayers.Add(layer);
                    continue;
                }

                if (layer.IsShared && layer.IsElectric())
                {
                    sharedLayersToSync--;
                }
                layersToRemove.Add(layer);
            }

            // The walk is a lazy query over layerStack.Layers, so replacements are collected first
            // and applied after the loop instead of changing the collection mid-enumeration.
            foreach (var removedLayer in removedLayers)
            {
                var duplicate = new Layer(StackupImpl, Guid.NewGuid(), "StackupDocumentLayerSchema");
                removedLayer.CopyTo(duplicate);
                int index = layerStack.Layers.IndexByKey(removedLayer.Id);
                layerStack.Layers.Remove(removedLayer);
                layerStack.Layers.Insert(index, duplicate);
            }

            replacedLayers = removedLayers.Count;
        }

        /// <summary>
        /// Finds the branch by id and copies the API branch data onto it with the mapper.
        /// </summary>
        public void UpdateBoardBranch(IBranchData branch)
        {
            var destStack = StackupImpl.Branches.GetByKey(branch.Id);
            Document.ApiToModelMapper.Map(branch, destStack);
        }
        #endregion
    }
}
