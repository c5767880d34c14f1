/*
 * Drives a dialog for naming a new constraint set. The create command is enabled only for a
 * non-empty name that is not already in the given set of names. Both commands just raise events
 * for the owner to handle, so nothing is created here.
 */
using ConstraintsManager.UI.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts.Undo;

namespace ConstraintsManager.UI.ViewModels.Common.ConstraintSets
{
    public class CreateConstraintSetViewModel : ViewModelBase, INamedViewModel
    {
        /// <summary>
        /// Held by reference, so names the caller adds to the set after construction also block
        /// creation; matching uses the set's own comparer.
        /// </summary>
        private readonly HashSet<string> existingConstraintSetNames;
        private SimpleCommand createConstraintSetCommand;
        private ICommand cancelCreateConstraintSetCommand;
        private string name;

        public event EventHandler CreateConstraint;
        public event EventHandler CancelOperation;

        public CreateConstraintSetViewModel(HashSet<string> usedNames) : base(default(IUndoManager))
        {
            this.existingConstraintSetNames = usedNames;
        }

        public ICommand CreateConstraintSetCommand
        {
            get
            {
                // Created on first read and then reused, so the Name setter refreshes the same
                // instance the view is bound to.
                return this.createConstraintSetCommand ?? (this.createConstraintSetCommand =
                    new SimpleCommand(CreateConstraintSet, CanCreateConstraintSet));
            }
        }

        public ICommand CancelCreateConstraintSetCommand
        {
            get
            {
                return this.cancelCreateConstraintSetCommand ?? (this.cancelCreateConstraintSetCommand =
                    new SimpleCommand(CancelCreateConstraintSet));
            }
        }

        public string Name
        {
            get => this.name;
            // Before CreateConstraintSetCommand is first read the field is null and there is
            // nothing to notify.
            set => SetAndRun(ref this.name, value, () => this.createConstraintSetCommand?.RaiseCanExecuteChanged());
        }

        private void CreateConstraintSet()
        {
            OnCreateConstraint();
        }

        /// <summary>
        /// Virtual so a subclass can replace or extend how creation is signalled.
        /// </summary>
        protected virtual void OnCreateConstraint()
        {
            this.CreateConstraint?.Invoke(this, EventArgs.Empty);
        }

        private bool CanCreateConstraintSet()
        {
            // Both null and "" are rejected. A name that matches an existing one under the set's
            // comparer keeps the command disabled.
            return !string.IsNullOrEmpty(this.name) && !this.existingConstraintSetNames.Contains(name);
        }

        private void CancelCreateConstraintSet()
        {
            this.CancelOperation?.Invoke(this, EventArgs.Empty);
        }
    }
}
