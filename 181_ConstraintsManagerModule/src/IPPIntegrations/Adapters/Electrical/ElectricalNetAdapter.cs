/*
 * Exposes the electrical nets view model as a page entity and keeps one constraint-set adapter for
 * each real constraint set. The adapters are built once in the constructor, and each one's
 * validity for the current board is worked out then. Count, indexed access and removal all use
 * that cached list.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.Integration.IPP;
using ConstraintsManager.Contracts.Integration.IPP.Pages;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.UI.ViewModels.Electrical.Nets;
using Infrastructure.Messaging.Interfaces;
using System.Collections.Generic;

namespace ConstraintsManager.Module.IPPIntegrations.Adapters.Electrical;

internal class ElectricalNetAdapter : BaseEntityAdapter<ElectricalNetsViewModel>, IElectricalNetsEntity
{
    private readonly ElectricalNetsViewModel rootViewModel;
    /// <summary>
    /// Filled only in the constructor and shrunk only by RemoveConstraintSet; the indices used by
    /// GetConstraintSet refer to this list.
    /// </summary>
    private readonly List<ElectricalNetsConstraintSetAdapter> constraintsSetAdapters = [];

    public ElectricalNetAdapter(ElectricalNetsViewModel viewModel, IRepository repository, IMessenger messenger, IFeatureSupportInfoProvider featureSupport, IUndoManager undoManager) : base(viewModel, repository, messenger, featureSupport, undoManager)
    {
        rootViewModel = viewModel;

        var boardId = repository.BoardInformation.GetBoardId();

        foreach (var constraintSetViewModel in viewModel.ConstraintSets)
        {
            // Skips the shared Empty placeholder set, so it never gets an adapter, and adapter
            // indices can differ from positions in viewModel.ConstraintSets.
            if (object.Equals(constraintSetViewModel, ElectricalNetsConstraintSetViewModel.Empty))
                continue;

            var isValidForBoard = constraintSetViewModel.ConstraintSet.IsValidForBoard(boardId, repository.FeatureSupportInfoProvider);

            constraintsSetAdapters.Add(new ElectricalNetsConstraintSetAdapter(constraintSetViewModel, isValidForBoard));
        }
    }

    public override ObjectType GetEntityType()
    {
        return ObjectType.ElectricalNets;
    }

    public int GetConstraintSetCount()
    {
        return constraintsSetAdapters.Count;
    }

    public IElectricalNetsConstraintSetEntity GetConstraintSet(int index)
    {
        // Indexes the cached list; an index outside 0 to count minus 1 throws.
        return constraintsSetAdapters[index];
    }

    public void RemoveConstraintSet(IElectricalNetsConstraintSetEntity sourceObject)
    {
        // Only adapters of this concrete type can be removed; any other implementation of the
        // interface is ignored.
        if (sourceObject is ElectricalNetsConstraintSetAdapter sourceViewModel)
        {
            // Removes from the view model and from the cached adapter list.
            rootViewModel?.RemoveConstraintSet(sourceViewModel.GetSourceObject());
            constraintsSetAdapters.Remove(sourceViewModel);
        }
    }
}
