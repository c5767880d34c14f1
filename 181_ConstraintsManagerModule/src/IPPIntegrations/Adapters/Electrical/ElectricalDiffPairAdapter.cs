/*
 * Wraps a differential-pair constraints view model as an entity whose constraint sets can be
 * counted, fetched by index and removed. The constructor reads the board id once and wraps each
 * non-empty constraint set in its own adapter. Each adapter carries a flag saying whether that set
 * is valid for this board. Removal goes through the view model first and then drops the matching
 * adapter from the local list, so the count and indexes always follow the list.
 */
using ConstraintsManager.Contracts;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.Integration.IPP;
using ConstraintsManager.Contracts.Integration.IPP.Pages;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.UI.ViewModels.Electrical.DiffPair;
using System.Collections.Generic;

namespace ConstraintsManager.Module.IPPIntegrations.Adapters.Electrical
{
    internal class ElectricalDiffPairAdapter : BaseEntityAdapter<ElectricalDiffPairsViewModel>, IElectricalDiffPairsEntity
    {
        private readonly List<ElectricalDiffPairsConstraintSetAdapter> constraintsSetAdapters = new();
        private readonly ElectricalDiffPairsViewModel rootViewModel;

        public ElectricalDiffPairAdapter(
            ElectricalDiffPairsViewModel viewModel,
            IRepository repository,
            Infrastructure.Messaging.Interfaces.IMessenger messenger,
            IFeatureSupportInfoProvider featureSupport,
            IUndoManager undoManager)
            : base(viewModel, repository, messenger, featureSupport, undoManager)
        {
            rootViewModel = viewModel;

            // The board id is read once and reused for every set's validity check below.
            string boardId = repository.BoardInformation.GetBoardId();

            // Adapters are built once here, so GetConstraintSetCount and GetConstraintSet reflect
            // the sets present at construction, not later additions.
            foreach (ElectricalDiffPairsConstraintSetViewModel constraintSet in viewModel.ConstraintSets)
            {
                // The Empty placeholder set is skipped, so it never appears in the count or at any
                // index.
                if (!Equals(constraintSet, ElectricalDiffPairsConstraintSetViewModel.Empty))
                {
                    constraintsSetAdapters.Add(new ElectricalDiffPairsConstraintSetAdapter(constraintSet, constraintSet.ConstraintSet.IsValidForBoard(boardId, repository.FeatureSupportInfoProvider)));
                }
            }
        }

        public override ObjectType GetEntityType() => ObjectType.ElectricalDiffPairsConstraints;

        public int GetConstraintSetCount() => constraintsSetAdapters.Count;

        /// <summary>
        /// Indexes straight into the adapter list, so an index outside 0 to count minus one throws
        /// from the List indexer.
        /// </summary>
        public IElectricalDiffPairsConstraintSetEntity GetConstraintSet(int index) => constraintsSetAdapters[index];

        public void RemoveConstraintSet(IElectricalDiffPairsConstraintSetEntity sourceObject)
        {
            // Only arguments that are ElectricalDiffPairsConstraintSetAdapter instances are acted
            // on; any other implementation is ignored and nothing changes.
            if (sourceObject is ElectricalDiffPairsConstraintSetAdapter { } sourceObjectAdapter)
            {
                // The wrapped view model is removed from the root view model first, and only then
                // is the adapter dropped from the local list.
                rootViewModel?.RemoveConstraintSet(sourceObjectAdapter.GetSourceObject());
                constraintsSetAdapters.Remove(sourceObjectAdapter);
            }
        }
    }
}
