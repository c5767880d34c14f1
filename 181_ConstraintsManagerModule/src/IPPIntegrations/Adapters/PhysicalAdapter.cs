/*
 * Exposes the physical page to the host the way ClearanceAdapter does for clearances. It takes a
 * snapshot list of constraint-set adapters at construction, skipping the Empty placeholder and
 * computing each set's board validity once for the board id read then. It also passes the two
 * clearance switches through to the view model. RemoveConstraintSet updates the view model and the
 * list together; sets added to the view model afterwards are not seen.
 */
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.Integration.IPP;
using ConstraintsManager.Contracts.Integration.IPP.Pages;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.UI.ViewModels.Physical;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Module.IPPIntegrations.Adapters
{
    internal class PhysicalAdapter : BaseEntityAdapter<PhysicalViewModel>, IPhysicalEntity
    {
        private readonly PhysicalViewModel rootViewModel;
        private readonly List<PhysicalConstraintSetAdapter> constraintsSetAdapters = new List<PhysicalConstraintSetAdapter>();

        public PhysicalAdapter(PhysicalViewModel viewModel, IRepository repository, IMessenger messenger, IFeatureSupportInfoProvider featureSupport, IUndoManager undoManager) : base(viewModel, repository, messenger, featureSupport, undoManager)
        {
            this.rootViewModel = viewModel;

            string boardId = repository.BoardInformation.GetBoardId();

            foreach (var constraintSet in viewModel.ConstraintSets)
            {
                if (!object.Equals(constraintSet, PhysicalConstraintSetViewModel.Empty))
                {
                    this.constraintsSetAdapters.Add(new PhysicalConstraintSetAdapter(constraintSet, ConstraintSetHelpers.IsValidForBoard(constraintSet.ConstraintSet, boardId, repository.FeatureSupportInfoProvider)));
                }
            }
        }

        public override ObjectType GetEntityType()
        {
            return ObjectType.Physical;
        }

        public int GetConstraintSetCount()
        {
            return this.constraintsSetAdapters.Count;
        }

        public IPhysicalConstraintSetEntity GetConstraintSet(int index)
        {
            // index must be between 0 and GetConstraintSetCount() - 1; otherwise the list throws
            // ArgumentOutOfRangeException.
            return this.constraintsSetAdapters[index];
        }

        /// <summary>
        /// Removes through the view model and from this adapter's list.
        /// </summary>
        public void RemoveConstraintSet(IPhysicalConstraintSetEntity sourceObject)
        {
            // Other implementations of the interface are ignored. Unlike ClearanceAdapter, this
            // passes the view model whatever GetSourceObject returns rather than its
            // ConstraintSet, and the adapter leaves the list even when rootViewModel is null.
            if (sourceObject is PhysicalConstraintSetAdapter adapter)
            {
                this.rootViewModel?.RemoveConstraintSet(adapter.GetSourceObject());
                this.constraintsSetAdapters.Remove(adapter);
            }
        }

        /// <summary>
        /// Reads and writes go straight to the root view model; nothing is stored here.
        /// </summary>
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
