/*
 * Provides shared view-model plumbing: property change notification through Set, plus
 * INotifyDataErrorInfo validation driven by a rule collection that subclasses fill through Rules.
 * Errors live in a per-property dictionary that is built on first query, when every rule is
 * evaluated once. After that, ApplyRules recomputes one property's errors and raises ErrorsChanged
 * and a HasErrors change only when that property gains, updates or loses errors. Validation runs
 * only when a subclass calls ApplyRules or OnPropertyChanged with applyRules true; Set alone does
 * not trigger it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.UI.Infrastructure.Validation;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.Infrastructure.ViewModels
{
    public abstract class ViewModelBase : NotifyPropertyChangedBase, IViewModel, INotifyDataErrorInfo
    {
        /// <summary>
        /// Null until first needed; maps a property name to its current error objects and keeps
        /// only properties with at least one error, so Count is the number of invalid properties.
        /// </summary>
        private Dictionary<string, List<object>> errors;

        private IMessenger messenger;

        protected IUndoManager UndoManager { get; }
        /// <summary>
        /// Typed on NotifyPropertyChangedBase because ApplyRules passes this view model itself as
        /// the object to check.
        /// </summary>
        private readonly RuleCollection<NotifyPropertyChangedBase> rulesCollection =
            new RuleCollection<NotifyPropertyChangedBase>();

        protected ViewModelBase(IUndoManager undoManager = null)
        {
            UndoManager = undoManager;
        }

        protected ViewModelBase(IMessenger messenger, IUndoManager undoManager)
        {
            Messenger = messenger;
            UndoManager = undoManager;
        }

        public virtual string Title { get; set; }
        public virtual bool IsModified { get; protected set; }

        public IMessenger Messenger
        {
            get { return this.messenger; }
            private set { this.Set(ref messenger, value); }
        }

        protected RuleCollection<NotifyPropertyChangedBase> Rules
        {
            get { return this.rulesCollection; }
        }

        public virtual void Initialize(object options = null)
        {
        }

        /// <summary>
        /// Sets the property back-storage of the property and notifies listeners that the value has changed.
        /// </summary>
        /// <typeparam name="T">Type of the property.</typeparam>
        /// <param name="field">Reference to a property with public get and set.</param>
        /// <param name="value">An instance of the field.</param>
        /// <param name="propertyName">Name of the property used to notify listeners. This
        /// value is optional and can be provided automatically when invoked from compilers that
        /// support CallerMemberName.</param>
        protected override bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // EqualityComparer<T>.Default uses IEquatable<T> or Equals overrides, so assigning an
            // equal value raises no events and returns false.
            var changed = !EqualityComparer<T>.Default.Equals(field, value);
            if (changed)
            {
                OnPropertyChanging(propertyName);
                field = value;
                OnPropertyChanged(propertyName);
            }
            return changed;
        }

        #region INotifyDataErrorInfo implementation.

        /// <summary>
        /// While true, ApplyRules returns without evaluating anything, so stored errors stay as
        /// they were and no ErrorsChanged is raised.
        /// </summary>
        public virtual bool FreezeErrorsChangedEvents
        {
            get; set;
        }

        event EventHandler<DataErrorsChangedEventArgs> INotifyDataErrorInfo.ErrorsChanged
        {
            add { ErrorsChanged += value; }
            remove { ErrorsChanged -= value; }
        }

        public virtual IEnumerable GetErrors()
        {
            return GetErrors(null);
        }

        public virtual IEnumerable GetErrors(string propertyName)
        {
            InitializeErrors();
            // A null or empty name flattens every property's errors into a new list; a named
            // property gets its stored list itself, which ApplyRules later clears and refills in
            // place.
            return string.IsNullOrEmpty(propertyName)
                      ? errors.Select(err => err.Value).SelectMany(err => err).ToList()
                      : errors.ContainsKey(propertyName)
                            ? (IEnumerable)errors[propertyName]
                            : new List<object>();
        }

        private event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public virtual bool HasErrors
        {
            get
            {
                InitializeErrors();
                return errors.Count > 0;
            }
        }

        /// <summary>
        /// If FreezeErrorsChangedEvents is true when the store is first created, it stays empty
        /// until rules are applied again, because later calls find it non-null.
        /// </summary>
        private void InitializeErrors()
        {
            if (this.errors == null)
            {
                // Assigned before ApplyRules runs, since ApplyRules calls InitializeErrors again
                // and would otherwise loop.
                this.errors = new Dictionary<string, List<object>>();
                this.ApplyRules();
            }
        }

        protected virtual void ClearErrors()
        {
            InitializeErrors();
            errors.Clear();
        }

        protected virtual void ApplyRules()
        {
            this.InitializeErrors();

            // One pass per rule, so a property with several rules is evaluated that many times;
            // each pass applies all of that property's rules together.
            foreach (var item in rulesCollection.Select(rule => rule.PropertyName))
            {
                this.ApplyRules(item);
            }
        }

        protected virtual void ApplyRules(string propertyName)
        {
            if (this.FreezeErrorsChangedEvents)
            {
                return;
            }

            this.InitializeErrors();

            // For example, two failing rules on "Name" store both error objects under "Name" and
            // raise a single ErrorsChanged.
            var ruleErrors = this.Rules.Apply(this, propertyName).ToList();
            if (ruleErrors.Count > 0)
            {
                // Reuses the existing list, so callers holding it from GetErrors see the new
                // errors.
                if (errors.ContainsKey(propertyName))
                {
                    this.errors[propertyName].Clear();
                }
                else
                {
                    this.errors[propertyName] = new List<object>();
                }

                this.errors[propertyName].AddRange(ruleErrors);
                this.OnErrorsChanged(propertyName);
            }
            else if (errors.ContainsKey(propertyName))
            {
                // All rules now pass, so the entry is dropped and HasErrors reflects it; a
                // property that had no entry raises nothing.
                this.errors.Remove(propertyName);
                this.OnErrorsChanged(propertyName);
            }
        }

        protected virtual void OnErrorsChanged([CallerMemberName] string propertyName = null)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));

            // HasErrors is computed, so its change must be announced here for bindings to refresh.
            RaisePropertyChanged(nameof(HasErrors));
        }

        protected void OnPropertyChanged(string propertyName, bool applyRules)
        {
            base.OnPropertyChanged(propertyName);

            if (applyRules)
            {
                if (string.IsNullOrEmpty(propertyName))
                {
                    ApplyRules();
                }
                else
                {
                    ApplyRules(propertyName);
                }

                // Raised whenever rules were applied, even when no error changed.
                base.OnPropertyChanged(nameof(HasErrors));
            }
        }

        #endregion
    }
}
