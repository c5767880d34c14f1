/*
 * Exposes the clearances page to the host as a list of constraint-set entities plus two clearance
 * switches. The constructor takes a one-time snapshot: each set in the view model except the Empty
 * placeholder is wrapped in a ClearanceConstraintSetAdapter. Each adapter's board validity is
 * computed at that point, for the board id read once. Removal goes through RemoveConstraintSet so
 * the view model and the snapshot list stay in step; sets added to the view model later do not
 * appear here.
 */
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.Integration.IPP;
using ConstraintsManager.Contracts.Integration.IPP.Pages;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.UI.ViewModels.Clearances;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Module.IPPIntegrations.Adapters
{
    internal class ClearanceAdapter : BaseEntityAdapter<ClearancesViewModel>, IClearanceEntity
    {
        private readonly ClearancesViewModel rootViewModel;
        private readonly List<ClearanceConstraintSetAdapter> constraintsSetAdapters = new List<ClearanceConstraintSetAdapter>();

        public ClearanceAdapter(ClearancesViewModel viewModel, IRepository repository, IMessenger messenger, IFeatureSupportInfoProvider featureSupport, IUndoManager undoManager) : base(viewModel, repository, messenger, featureSupport, undoManager)
        {
            this.rootViewModel = viewModel;

            string boardId = repository.BoardInformation.GetBoardId();

            foreach (var constraintSet in viewModel.ConstraintSets)
            {
                // Empty is a placeholder entry in ConstraintSets, matched with object.Equals, and
                // it gets no adapter, so indexes here can differ from the view model's.
                if (!object.Equals(constraintSet, ClearanceConstraintSetViewModel.Empty))
                {
                    this.constraintsSetAdapters.Add(new ClearanceConstraintSetAdapter(constraintSet, ConstraintSetHelpers.IsValidForBoard(constraintSet.ConstraintSet, boardId, repository.FeatureSupportInfoProvider)));
                }
            }
        }

        public override ObjectType GetEntityType()
        {
            return ObjectType.Clearance;
        }

        public int GetConstraintSetCount()
        {
            return this.constraintsSetAdapters.Count;
        }

        public IClearanceConstraintSetEntity GetConstraintSet(int index)
        {
            // index must be between 0 and GetConstraintSetCount() - 1; otherwise the list throws
            // ArgumentOutOfRangeException.
            return this.constraintsSetAdapters[index];
        }

        /// <summary>
        /// Removes the set from the view model and from this adapter's list.
        /// </summary>
        public void RemoveConstraintSet(IClearanceConstraintSetEntity sourceObject)
        {
            // Entities of any other implementation are ignored. The view model receives the
            // underlying ConstraintSet rather than the set's view model, and the adapter is
            // dropped from the list even when rootViewModel is null.
            if (sourceObject is ClearanceConstraintSetAdapter adapter)
            {
                this.rootViewModel?.RemoveConstraintSet(adapter.GetSourceObject()?.ConstraintSet);
                this.constraintsSetAdapters.Remove(adapter);
            }
        }

        public bool IgnorePadToPadClearanceWithinFootprint
        {
            get => this.rootViewModel.IgnorePadToPadClearanceWithinFootprint;
            set => this.rootViewModel.IgnorePadToPadClearanceWithinFootprint = value;
        }

        public bool IgnoreKeepoutPrimitivesClearance
        {
            get => this.rootViewModel.IgnoreKeepoutPrimitivesClearance;
            set => this.rootViewModel.IgnoreKeepoutPrimitivesClearance = value;
        }
    }
}
