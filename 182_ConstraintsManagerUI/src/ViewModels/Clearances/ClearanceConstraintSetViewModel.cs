/*
 * Wraps a clearance constraint set so the UI can offer it for selection, with its name as the
 * display text. Identity comes from the wrapped set: Equals and GetHashCode compare it by
 * reference, so two wrappers built separately around the same set are equal. The shared Empty
 * instance has only a name and a null set. For that instance GetClearanceByLayer returns an empty
 * map.
 */
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.ViewModels.Clearances
{
    public class ClearanceConstraintSetViewModel : ViewModelBase, INamedViewModel
    {
        /// <summary>
        /// Stands for "no set": its name comes from resources and its constraintSet is null, so it
        /// equals any other wrapper whose set is null and hashes to 0.
        /// </summary>
        public static ClearanceConstraintSetViewModel Empty { get; } =
            new ClearanceConstraintSetViewModel(Resources.ViewModel_ConstraintSet_Empty);

        /// <summary>
        ///     Constraint set to store values for ClearanceViewModel, if user select it
        /// </summary>
        private readonly IClearanceConstraintSetData constraintSet;

        private ClearanceConstraintSetViewModel(string name) : base(null)
        {
            Name = name;
        }

        public ClearanceConstraintSetViewModel(IClearanceConstraintSetData constraintSet,
            IViewModelBaseServices modelBaseServices) : base(
            modelBaseServices.Messenger, modelBaseServices.UndoManager)
        {
            Name = constraintSet.Name;
            this.constraintSet = constraintSet;
        }

        public string Name { get; }

        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            // The == on an interface-typed field compares references, so only wrappers around the
            // very same set object match.
            return obj is ClearanceConstraintSetViewModel vm && vm.constraintSet == constraintSet;
        }

        protected bool Equals(ClearanceConstraintSetViewModel other)
        {
            return Equals(constraintSet, other.constraintSet);
        }

        public override int GetHashCode()
        {
            return constraintSet?.GetHashCode() ?? 0;
        }

        public IClearanceConstraintSetData ConstraintSet => constraintSet;

        public IReadOnlyDictionary<ILayerData, IRuleData> GetClearanceByLayer()
        {
            // A null set, as in the Empty instance, gives a fresh empty map, so callers can
            // enumerate the result without a null check.
            return constraintSet?.ClearanceRulesMap ?? new Dictionary<ILayerData, IRuleData>();
        }
    }
}
