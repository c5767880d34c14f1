/*
 * Wraps a physical constraint set's data as a named UI item, copying its name at construction and
 * exposing the data as is. Equality and hashing follow the wrapped data's reference, so two
 * wrappers over one set match. A shared Empty instance has only a resource-supplied name and no
 * data.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.ViewModels.Physical
{
    public class PhysicalConstraintSetViewModel : ViewModelBase, INamedViewModel
    {
        private readonly IPhysicalConstraintSetData constraintSet;

        /// <summary>
        /// Used only for Empty: passes null to the base and leaves constraintSet null.
        /// </summary>
        private PhysicalConstraintSetViewModel(string name) : base(null)
        {
            this.Name = name;
        }

        public PhysicalConstraintSetViewModel(IPhysicalConstraintSetData constraintSet, IViewModelBaseServices modelBaseServices) : base(modelBaseServices.Messenger, modelBaseServices.UndoManager)
        {
            // Requires non-null data, since its name is read here once.
            this.Name = constraintSet.Name;
            this.constraintSet = constraintSet;
        }

        public string Name { get; }

        public static PhysicalConstraintSetViewModel Empty { get; } = new PhysicalConstraintSetViewModel(Resources.ViewModel_ConstraintSet_Empty);

        public override string ToString()
        {
            return Name;
        }

        /// Compares by reference of the underlying constraint set
        public override bool Equals(object obj)
        {
            // Plain reference comparison on the interface; Empty matches only another wrapper
            // whose data is also null.
            return obj is PhysicalConstraintSetViewModel physicalConstraintSetViewModel
                   && physicalConstraintSetViewModel.constraintSet == constraintSet;
        }

        protected bool Equals(PhysicalConstraintSetViewModel other)
        {
            return Equals(constraintSet, other.constraintSet);
        }

        public override int GetHashCode()
        {
            // Zero for Empty, matching its null data.
            return constraintSet?.GetHashCode() ?? 0;
        }

        public IPhysicalConstraintSetData ConstraintSet => constraintSet;
    }
}
