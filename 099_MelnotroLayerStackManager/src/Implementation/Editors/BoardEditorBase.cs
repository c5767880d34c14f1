/*
 * Gives a board's branches, branch sections and section stacks their editing operations and the
 * checks that decide whether an edit is allowed. Each public member opens its own editor scope
 * from the base class and works through that scope's StackupDataModel. Mutating members call
 * Complete only after the data-model call returns; if that call throws, Complete is skipped and
 * the scope is still disposed. Query members open a scope but never call Complete, and read the
 * stackup's branches, sections, stacks and layers. The checks share private helpers for section
 * deletion, electrical-layer overlap, layer-stack reference counting and raw-stack insertion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ExtensibleLibraries;
using Melnotro.ImpedanceCalculator.Abstractions;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Tracing;
using Melnotro.LayerStackManager.Calculator;
using Melnotro.LayerStackManager.Implementation.Comparers;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.DataModel.SurfaceComparers;
using Melnotro.LayerStackManager.Implementation.DataModel.SurfaceProcessors;
using Melnotro.LayerStackManager.Implementation.DataSource;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Editors;

/// <summary>
/// No state is kept between calls, so each call stands alone.
/// </summary>
public abstract class BoardEditorBase : StackupEntityEditorBase, IBoardEditorInternal
{
    public BoardEditorBase(IStackupDocumentInternal document)
        : base(document)
    { }

    public void UpdateBranch(IBranchData branch)
    {
        // The using declaration disposes the scope when the method exits, which is after Complete
        // on success.
        using var scope = BeginEditorScope();
        scope.StackupDataModel.UpdateBoardBranch(branch);
        scope.Complete();
    }

    public IBranch InsertBranch(Guid? refSectionId, Guid? refStartSectionId, Guid? refSectionStackId)
    {
        using var scope = BeginEditorScope();
        var branch = scope.StackupDataModel.InsertBranch(refSectionId, refStartSectionId, refSectionStackId);
        scope.Complete();
        return branch;
    }

    public bool CanDeleteBranchSection(BranchSectionId branchSectionId)
    {
        using var scope = BeginEditorScope();
        return CanDeleteBranchSectionImpl(branchSectionId, scope);
    }

    /// <summary>
    /// A section of a child branch (ParentBranchId set) is always reported deletable. In a root
    /// branch, the section must exist and have a parent section. So the root section of the root
    /// branch, or an unknown section id there, gives false.
    /// </summary>
    private static bool CanDeleteBranchSectionImpl(BranchSectionId branchSectionId, IEditorScope editorScope)
    {
        var branch = editorScope.StackupDataModel.Stackup.Branches.GetByKey(branchSectionId.BranchId);

        if (branch.ParentBranchId == null)
        {
            if (!branch.BranchSections.TryGetByKey(branchSectionId.Id, out var section) || section.ParentSectionId == null)
            {
                return false;
            }
        }

        return true;
    }

    public void DeleteBranchSection(BranchSectionId branchSectionId)
    {
        using var scope = BeginEditorScope();
        scope.StackupDataModel.DeleteBranchSection(branchSectionId);
        scope.Complete();
    }

    public IBranchSection InsertLayerStack(Guid selectedBranchId, Guid? sectionId, LayerId? refLayer, int layersCount, LayerStackInsertDirection direction)
    {
        // Unlike the plain updates, this scope is opened with ResetCoplanarReferenceLayers set to
        // true in its transmission-line editor settings. UpdateBranchSectionStackSubStack below
        // does the same.
        using var scope = BeginEditorScope(scope => scope.TransmissionLineEditorSettings.ResetCoplanarReferenceLayers = true);
        var layerStack = scope.StackupDataModel.InsertLayerStackToBranch(selectedBranchId, sectionId, refLayer, layersCount, direction);
        scope.Complete();
        return layerStack;
    }

    public void UpdateBranchSectionStack(BranchSectionId branchSectionId, IBranchSectionStackData stack)
    {
        using var scope = BeginEditorScope();
        scope.StackupDataModel.UpdateBranchSectionStack(branchSectionId, stack);
        scope.Complete();
    }

    public Guid? UpdateBranchSectionStackSubStack(BranchSectionId branchSectionId, Guid? templateId, IBranchSectionStackData stack)
    {
        // Holds the id returned by the data model, which may be null, and passes it back after
        // Complete.
        Guid? id = default;
        using var scope = BeginEditorScope(scope => scope.TransmissionLineEditorSettings.ResetCoplanarReferenceLayers = true);
        id = scope.StackupDataModel.UpdateBranchSectionStackSubStack(branchSectionId, templateId, stack);
        scope.Complete();
        return id;
    }

    public void DeleteBranchStackSection(BranchSectionId branchSectionId, BranchSectionStackId branchSectionStackId)
    {
        using var scope = BeginEditorScope();
        scope.StackupDataModel.DeleteBranchSectionStack(branchSectionId, branchSectionStackId);
        scope.Complete();
    }

    /// <summary>
    /// The stack id is not used; the answer comes only from the section rule in
    /// CanDeleteBranchSectionImpl.
    /// </summary>
    public bool CanDeleteBranchStackSection(BranchSectionId branchSectionId, BranchSectionStackId branchSectionStackId)
    {
        using var scope = BeginEditorScope();
        return CanDeleteBranchSectionImpl(branchSectionId, scope);
    }

    public void UpdateSourceStackName(Guid stackId, string name)
    {
        using var scope = BeginEditorScope();
        scope.StackupDataModel.UpdateLayerStackName(stackId, name);
        scope.Complete();
    }

    public void UpdateBranchSectionName(BranchSectionId id, string name)
    {
        using var scope = BeginEditorScope();
        scope.StackupDataModel.UpdateBranchSectionName(id, name);
        scope.Complete();
    }

    public void DeleteBranch(BranchSectionId branchSectionId, BranchSectionStackId? stackId = null)
    {
        using var scope = BeginEditorScope();
        scope.StackupDataModel.DeleteBranch(branchSectionId, stackId);
        scope.Complete();
    }

    /// <summary>
    /// The result is true when a branch other than the owner holds a section with the same id. Only
    /// then is the out string filled, with the names from GetAffectedBranches joined by ", ".
    /// Otherwise it stays empty.
    /// </summary>
    public bool IsBranchConnection(BranchSectionId branchSectionId, out string affectedBranchListStr)
    {
        var isAnyAffected = false;
        affectedBranchListStr = string.Empty;
        using var scope = BeginEditorScope();
        var dataModel = scope.StackupDataModel;
        // The owning branch is excluded by id, and the loop stops at the first other branch that
        // contains the section.
        foreach (var branch in dataModel.Stackup.Branches.Where(x => x.Id != branchSectionId.BranchId))
        {
            if (branch.BranchSections.ContainsKey(branchSectionId.Id))
            {
                isAnyAffected = true;
                break;
            }
        }

        if (isAnyAffected)
        {
            affectedBranchListStr = string.Join(", ", dataModel.GetAffectedBranches(branchSectionId).Select(x => x.Name));
        }

        return isAnyAffected;
    }

    /// <summary>
    /// The checks run in a fixed order and the first decisive one wins. A null reference layer, or
    /// a missing branch, section or source stack, gives false.
    /// </summary>
    public bool CanMergeOrAddLayerStack(Guid branchId, Guid sectionId, LayerId? refLayerId, int layersCount)
    {
        if (refLayerId == null)
        {
            return false;
        }

        using var scope = BeginEditorScope();
        var dataModel = scope.StackupDataModel;
        var branch = dataModel.Stackup.Branches.Dictionary.GetOrDefault(branchId);
        var section = branch?.BranchSections.Dictionary.GetOrDefault(sectionId);

        if (section == null)
        {
            return false;
        }

        var stack = dataModel.Stackup.Stacks.Dictionary.GetOrDefault(refLayerId.Value.StackId);
        if (stack == null)
        {
            return false;
        }

        // Besides the layer sequence, this returns topLayer and bottomLayer, which the later
        // checks test against the section's child stacks.
        var layersInSequence = dataModel.GetLayerSequenceWithConnection(stack, refLayerId.Value, layersCount, out var topLayer, out var bottomLayer);

        var childrenStacks = dataModel.GetSectionStacks(section);

        // If any layer of the sequence is already enabled in any child stack of the section,
        // merging is refused before the parent checks run.
        foreach (var layer in layersInSequence)
        {
            foreach (var childrenStack in childrenStacks)
            {
                var childLayer = childrenStack.Layers.ContainsKey(layer.Id) ? childrenStack.Layers.GetByKey(layer.Id) : null;
                if (childLayer != null && childLayer.IsEnabled)
                {
                    return false;
                }
            }
        }

        if (section.ParentSectionId != null)
        {
            if (branch.BranchSections.ContainsKey(section.ParentSectionId.Value))
            {
                var layerIds = new HashSet<Guid>(layersInSequence.Select(x => x.Id));
                var parentSection = branch.BranchSections.GetByKey(section.ParentSectionId.Value);
                var parentStacks = dataModel.GetSectionStacks(parentSection);

                // Outside rigid-flex 2, the answer is true when every sequence layer is present
                // but disabled in every parent stack. LINQ's All is true on an empty sequence, so
                // an empty layer list or no parent stacks also passes here.
                if (!Document.IsRigidFlex2 && layersInSequence.All(x => parentStacks.All(s => s.Layers.ContainsKey(x.Id) && !s.Layers.GetByKey(x.Id).IsEnabled)))
                {
                    return true;
                }

                // Otherwise the answer is true if the sequence has an electrical layer that shares
                // an id with an electrical layer of a parent stack.
                if (layersInSequence.Any(x => x.TypeId.IsElectricalLayerTypeId()) && HasElectricalLayersIntersections(layerIds, parentStacks))
                {
                    return true;
                }
            }
        }

        // With both bounding layers known, either one being enabled in any child stack is enough.
        if (topLayer != null && bottomLayer != null)
        {
            foreach (var childrenStack in childrenStacks)
            {
                var selectedLayer = childrenStack.Layers.ContainsKey(topLayer.Id) ? childrenStack.Layers.GetByKey(topLayer.Id) : null;
                var bottomChildLayer = childrenStack.Layers.ContainsKey(bottomLayer.Id) ? childrenStack.Layers.GetByKey(bottomLayer.Id) : null;

                if ((selectedLayer != null && selectedLayer.IsEnabled) || (bottomChildLayer != null && bottomChildLayer.IsEnabled))
                {
                    return true;
                }
            }
        }

        // With neither bounding layer, nothing can connect the new layers, so the answer is false.
        if (topLayer == null && bottomLayer == null)
        {
            return false;
        }

        foreach (var childrenStack in childrenStacks)
        {
            // Only one bounding layer is present here, so whichever is not null is checked for
            // being enabled in each child stack.
            if (topLayer == null)
            {
                var beneathChildLayer = childrenStack.Layers.ContainsKey(bottomLayer.Id) ? childrenStack.Layers.GetByKey(bottomLayer.Id) : null;

                if (beneathChildLayer == null || !beneathChildLayer.IsEnabled)
                {
                    continue;
                }

                return true;
            }

            var aboveChildLayer = childrenStack.Layers.ContainsKey(topLayer.Id) ? childrenStack.Layers.GetByKey(topLayer.Id) : null;

            if (aboveChildLayer != null && aboveChildLayer.IsEnabled)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// A missing branch or section counts as assigned (true). The loop returns on the first stack
    /// whose layer stack the data provider reports as assigned, so later stacks are not looked at.
    /// That stack gives true only if its layer stack is referenced by at most one branch-section
    /// stack in the whole stackup.
    /// </summary>
    public bool IsAnyStacksInSectionAssigned(BranchSectionId branchSectionId)
    {
        using var scope = BeginEditorScope();

        var branch = scope.StackupDataModel.Stackup.Branches.Dictionary.GetOrDefault(branchSectionId.BranchId);

        if (branch == null)
        {
            return true;
        }

        var section = branch.BranchSections.Dictionary.GetOrDefault(branchSectionId.Id);
        if (section == null)
        {
            return true;
        }

        foreach (var stack in section.Stacks)
        {

            if (stack.LayerStackId.HasValue && Document.DocumentDataProvider.IsStackAssigned(stack.LayerStackId.Value))
            {
                return GetLayerStackCount(scope.StackupDataModel.Stackup, stack.LayerStackId.Value) <= 1;
            }
        }

        return false;
    }

    /// <summary>
    /// Counts the branch-section stacks that reference the layer stack, skipping ignoreBranch by
    /// reference. For example, a layer stack used by one section in each of two branches counts 2,
    /// or 1 when one of those branches is ignored.
    /// </summary>
    private int GetLayerStackCount(IStackup stackup, Guid layerStackId, IBranch ignoreBranch = null)
    {
        return stackup.Branches.Where(x => ignoreBranch == null || ignoreBranch != x).SelectMany(x => x.BranchSections).SelectMany(x => x.Stacks)
            .Count(x => x.LayerStackId.HasValue && x.LayerStackId.Value == layerStackId);
    }

    /// <summary>
    /// Same rule as IsAnyStacksInSectionAssigned for a single stack: a missing branch or section
    /// gives true, but a missing stack gives false.
    /// </summary>
    public bool IsStackAssigned(BranchSectionId branchSectionId, BranchSectionStackId branchSectionStackId)
    {
        using var scope = BeginEditorScope();
        var branch = scope.StackupDataModel.Stackup.Branches.Dictionary.GetOrDefault(branchSectionId.BranchId);
        if (branch == null)
        {
            return true;
        }

        var section = branch.BranchSections.Dictionary.GetOrDefault(branchSectionId.Id);
        if (section == null)
        {
            return true;
        }

        var stack = section.Stacks.Dictionary.GetOrDefault(branchSectionStackId.Id);
        if (stack != null)
        {
            if (stack.LayerStackId.HasValue && Document.DocumentDataProvider.IsStackAssigned(stack.LayerStackId.Value))
            {
                return GetLayerStackCount(scope.StackupDataModel.Stackup, stack.LayerStackId.Value) <= 1;
            }
        }
        return false;
    }

    /// <summary>
    /// A null branch id gives false and an unknown branch gives true, both with an empty string. A
    /// stack is collected when its layer stack is assigned and no branch-section stack outside this
    /// branch references it (count 0 with the branch ignored).
    /// </summary>
    public bool IsAnyStacksInBranchAssigned(Guid? selectedBranchId, out string affectedStacks)
    {
        affectedStacks = string.Empty;
        if (selectedBranchId == null)
        {
            return false;
        }

        using var scope = BeginEditorScope();
        var assignedStacks = new List<IBranchSectionStack>();
        var branch = scope.StackupDataModel.Stackup.Branches.Dictionary.GetOrDefault(selectedBranchId.Value);
        if (branch == null)
        {
            return true;
        }

        foreach (var stack in branch.BranchSections.SelectMany(section => section.Stacks))
        {
            if (stack.LayerStackId.HasValue && Document.DocumentDataProvider.IsStackAssigned(stack.LayerStackId.Value))
            {
                if (GetLayerStackCount(scope.Stackup, stack.LayerStackId.Value, branch) == 0)
                {
                    assignedStacks.Add(stack);
                }
            }
        }

        if (assignedStacks.Count > 0)
        {
            // Add concatenated stack names for message
            var affectedStacksStr = string.Empty;
            // A collected stack whose layer stack cannot be found adds no name, but it still makes
            // the method return true.
            foreach (var stack in assignedStacks)
            {
                if (stack.LayerStackId.HasValue)
                {
                    var layerStack = scope.Stackup.Stacks.Dictionary.GetOrDefault(stack.LayerStackId.Value);
                    if (layerStack != null)
                    {
                        affectedStacksStr += layerStack.Name + ",";
                    }
                }
            }

            // Names are joined with a bare comma; for example "Top," then "Core," becomes
            // "Top,Core" once the trailing comma is trimmed.
            affectedStacks = affectedStacksStr.TrimEnd(',');
            return true;
        }

        return false;
    }

    /// <summary>
    /// The layer sequence is fetched before the section is checked. With no direction, the Before,
    /// In and After tests are all tried and any one passing is enough. The section's own stacks are
    /// passed to Before and In to reuse them; After gets null because it works on the parent
    /// section's stacks.
    /// </summary>
    public bool CanInsertRawLayerStack(Guid branchId, Guid sectionId, LayerId refLayerId, int layersCount, LayerStackInsertDirection? direction = null)
    {
        using var scope = BeginEditorScope();
        var dataModel = scope.StackupDataModel;
        var layers = dataModel.GetLayerSequence(refLayerId, layersCount);
        var branch = dataModel.Stackup.Branches.Dictionary.GetOrDefault(branchId);
        var section = branch?.BranchSections.Dictionary.GetOrDefault(sectionId);

        if (section == null)
        {
            return false;
        }

        if (direction == null)
        {
            var stacks = dataModel.GetSectionStacks(section);
            var canAddAsParent = CanInsertRawLayerStackImpl(branch, section, layers, dataModel, stacks, LayerStackInsertDirection.Before);
            var canAddSameLevel = CanInsertRawLayerStackImpl(branch, section, layers, dataModel, stacks, LayerStackInsertDirection.In);
            var canAddAsChild = CanInsertRawLayerStackImpl(branch, section, layers, dataModel, null, LayerStackInsertDirection.After);
            return canAddAsChild || canAddSameLevel || canAddAsParent;
        }

        return CanInsertRawLayerStackImpl(branch, section, layers, dataModel, null, direction.Value);
    }

    /// <summary>
    /// A null reference layer, an unknown section, or a sequence with no electrical layer gives
    /// false.
    /// </summary>
    public bool CanInsertLayerStack(Guid branchId, Guid sectionId, LayerId? refLayerId, int layersCount, LayerStackInsertDirection direction)
    {
        if (refLayerId == null)
        {
            return false;
        }

        using var scope = BeginEditorScope();
        var dataModel = scope.StackupDataModel;
        var section = dataModel.Stackup.Branches.Dictionary.GetOrDefault(branchId)?.BranchSections.Dictionary.GetOrDefault(sectionId);

        if (section == null)
        {
            return false;
        }

        var layers = dataModel.GetLayerSequence(refLayerId.Value, layersCount);

        if (layers.All(x => !x.TypeId.IsElectricalLayerTypeId()))
        {
            return false;
        }

        // The id set is built from LayerId.Id, which is the id form
        // HasElectricalLayersIntersections compares against.
        var layerIds = new HashSet<Guid>(layers.Select(x => x.LayerId.Id));
        // For After, the first section checked is this section itself. For other directions, it is
        // the first section of the branch whose ParentSectionId equals this section's id. The
        // branch lookup cannot be null here, because the section was already found in it.
        var parentSection = direction == LayerStackInsertDirection.After ? section : dataModel.Stackup.Branches.Dictionary.GetOrDefault(branchId).BranchSections
            .FirstOrDefault(x => x.ParentSectionId == section.Id);
        if (parentSection != null)
        {
            var parentStacks = dataModel.GetSectionStacks(parentSection);
            if (!HasElectricalLayersIntersections(layerIds, parentStacks))
            {
                return false;
            }
        }

        // For After, the second section checked is this section's parent; for other directions it
        // is this section. Either check is skipped when no such section exists, and each one that
        // runs must share an electrical layer with the new layers.
        var childSection = direction == LayerStackInsertDirection.After ? dataModel.Stackup.Branches.Dictionary.GetOrDefault(branchId).BranchSections.FirstOrDefault(x =>
            x.Id == section.ParentSectionId) : section;
        if (childSection != null)
        {
            var parentStacks = dataModel.GetSectionStacks(childSection);
            if (!HasElectricalLayersIntersections(layerIds, parentStacks))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// On rigid-flex 2 documents only enabled layers count; otherwise every layer is considered.
    /// The answer is true at the first electrical layer whose id is in the set, and false for an
    /// empty stack list.
    /// </summary>
    private bool HasElectricalLayersIntersections(HashSet<Guid> layerIds, List<ILayerStack> stacks)
    {
        foreach (var parentStack in stacks)
        {
            foreach (var parentLayer in parentStack.Layers.Where(x => x.IsEnabled || !Document.IsRigidFlex2))
            {
                if (parentLayer.TypeId.IsElectricalLayerTypeId() && layerIds.Contains(parentLayer.Id))
                {
                    return true;
                }
            }
        }

        return false;
    }

    private bool CanInsertRawLayerStackImpl(IBranch branch, IBranchSection section, List<ILayer> layers, StackupDataModel dataModel, List<ILayerStack> stacks, LayerStackInsertDirection direction)
    {
        // After ignores the stacks passed in and replaces both section and stacks with the parent
        // section's. A root section (no parent) gives false. A match needs any electrical sequence
        // layer to appear in a parent stack, enabled or not.
        if (direction == LayerStackInsertDirection.After)
        {
            if (section.ParentSectionId == null)
            {
                return false;
            }

            section = branch?.BranchSections.Dictionary.GetOrDefault(section.ParentSectionId.Value);
            stacks = dataModel.GetSectionStacks(section);
            return layers.Any(layer => layer.TypeId.IsElectricalLayerTypeId() && stacks.Any(x => x.Layers.ContainsKey(layer.Id)));
        }

        // Callers that pass null stacks get the section's own stacks fetched here.
        stacks ??= dataModel.GetSectionStacks(section);

        if (direction == LayerStackInsertDirection.Before)
        {
            return layers.Any(layer => layer.TypeId.IsElectricalLayerTypeId() && stacks.Any(x => x.Layers.ContainsKey(layer.Id)));
        }

        // In is allowed only if no sequence layer, of any type, already appears in the section's
        // stacks. Any direction other than the three handled here gives true.
        return direction != LayerStackInsertDirection.In || !layers.Any(layer => stacks.Any(x => x.Layers.ContainsKey(layer.Id)));
    }
}
