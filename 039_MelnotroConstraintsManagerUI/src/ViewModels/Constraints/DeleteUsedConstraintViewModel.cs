using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.UI.Models.Constraint;
using Melnotro.ConstraintsManager.Infrastructure.ViewModels;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.ConstraintsManager.UI.ViewModels.Constraints
{
    /// <summary>
    /// View model for dialog window for removing constraint set with rules, that used in a design rules.
    /// </summary>
    public class DeleteUsedConstraintViewModel : ViewModelBase
    {
        private bool keepAsIs;
        private string description;

        /// <summary>
        /// Constructor for creating  <see cref="DeleteUsedConstraintViewModel"/> instance for removing constraint set.
        /// </summary>
        /// <param name="model"><see cref="ConstraintSetModel"/> model.</param>
        /// <param name="whereUsedModels">Design rules using this constraint set.</param>
        /// <param name="messenger">Infrastructure service <see cref="IMessenger"/>.</param>
        public DeleteUsedConstraintViewModel(ConstraintSetModel model, WhereUsedModel[] whereUsedModels, IMessenger messenger) : base(messenger)
        {
            // SourceName keeps the model's name as it is at construction; a later rename of the
            // model does not reach the dialog.
            SourceName = model.Name;
            // Design rule names are joined with a bare comma and no space, e.g. "DR1,DR2". With an
            // empty array the list is empty and the sentence reads "used for  design rule(s)".
            Description = "Constraint set is used for " + string.Join(",", whereUsedModels.Select(x => x.Name)) + " design rule(s). Please specify action for this rule(s).";
            // Keeping design rules as they are is the default, so a dialog confirmed without any
            // change leaves every design rule untouched.
            KeepAsIs = true;
        }

        /// <summary>
        /// Constructor for creating <see cref="DeleteUsedConstraintViewModel"/> instance for removing constraint set rules.
        /// </summary>
        /// <param name="whereUsedModels">Design rules using this constraint set.</param>
        /// <param name="removedRules">Constraint set removed rules, that used in design rules.</param>
        /// <param name="messenger">Infrastructure service <see cref="IMessenger"/>.</param>
        public DeleteUsedConstraintViewModel(WhereUsedModel[] whereUsedModels, IEnumerable<string> removedRules, IMessenger messenger) : base(messenger)
        {
            // Only the count of removed rules appears in the name, e.g. three rules give "Rules
            // (3)". removedRules is enumerated here and again below, so it should be a sequence
            // that can be read twice.
            SourceName = $"Rules ({removedRules.Count()})";
            // Removed rules are joined with ", " but design rules with "," alone.
            Description = $"Constraint set rules ({string.Join(", ", removedRules)}) is used for {string.Join(",", whereUsedModels.Select(x => x.Name))} design rule(s). Please specify action for this rule(s).";
            KeepAsIs = true;
        }

        /// <summary>
        /// Gets or sets whether to keep design rules using this constraint set as is.
        /// </summary>
        public bool KeepAsIs
        {
            get => keepAsIs;
            set => Set(ref keepAsIs, value);
        }

        /// <summary>
        /// Gets constraint set name.
        /// </summary>
        public object SourceName { get; }

        /// <summary>
        /// Gets dialog window description.
        /// </summary>
        public string Description 
        { 
            get => description; 
            set => Set(ref description, value); 
        }
    }
}
