/*
 * Base class for view models that adds rule-based validation through INotifyDataErrorInfo on top
 * of property change notification. Derived classes register rules in Rules. Each change raised
 * through OnPropertyChanged re-evaluates the rules for that property, or all rules for an empty
 * name, then updates the per-property error lists and raises ErrorsChanged and a HasErrors
 * notification. The error dictionary is created lazily on first access, which also runs all rules
 * once, so the first read of HasErrors or GetErrors reflects the current state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.Altimade.UI.Infrastructure.Validation;
using Melnotro.Controls.Wpf;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Altimade.UI.Infrastructure.ViewModels
{
    public abstract class ViewModelBase : NotifyPropertyChangedBase, IViewModel, INotifyDataErrorInfo
    {
        #region Fields

        /// <summary>
        /// Null until InitializeErrors runs; only properties that currently have at least one error
        /// have an entry.
        /// </summary>
        private Dictionary<string, List<object>> errors;

        private readonly RuleCollection<NotifyPropertyChangedBase> rulesCollection = new RuleCollection<NotifyPropertyChangedBase>();
        private IMessenger messenger;

        #endregion

        #region Construction

        protected ViewModelBase()
        {
        }

        protected ViewModelBase(IMessenger messenger)
        {
            this.messenger = messenger;
        }
        #endregion
        #region Properties

        public virtual string Title { get; set; }

        public virtual bool IsModified { get; protected set; }

        public IMessenger Messenger { get => messenger; private set => Set(ref messenger, value); }
        #endregion

        #region Protected

        protected RuleCollection<NotifyPropertyChangedBase> Rules => rulesCollection;
        #endregion

        #region Virtual

        public virtual void Initialize(object options = null)
        {
        }

        public virtual void LoadData()
        {
        }

        public virtual string GetCurrentUnitSystem()
        {
            return "mil";
        }
        public virtual void RefreshData()
        {
        }
        #endregion
        /// <summary>
        /// Raises PropertyChanging before the assignment and PropertyChanged after it, but only
        /// when the default comparer sees a different value, so validation runs only on real
        /// changes. Returns whether the value changed.
        /// </summary>
        protected override bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            var fieldsMatch = EqualityComparer<T>.Default.Equals(field, value);
            if (!fieldsMatch)
            {
                OnPropertyChanging(propertyName);
                field = value;
                OnPropertyChanged(propertyName);
            }
            return !fieldsMatch;
        }
        #region Validation

        /// <summary>
        /// While true, ApplyRules(string) returns at once, so errors are neither updated nor
        /// announced until rules are applied again.
        /// </summary>
        public virtual bool FreezeErrorsChangedEvents { get; set; }
        #region INotifyDataErrorInfo

        /// <summary>
        /// The event itself is private and reachable only through the interface, so binding code
        /// subscribes via INotifyDataErrorInfo.
        /// </summary>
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

            // A null or empty name returns a new list that flattens the errors of all properties;
            // an unknown name returns an empty list.
            if (string.IsNullOrEmpty(propertyName))
            {
                var result = new List<object>();
                foreach (var item in errors)
                {
                    result.AddRange(item.Value);
                }
                return result;
            }
            return errors.ContainsKey(propertyName) ? errors[propertyName] : new List<object>();
        }

        private event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        #endregion

        #region Validation members

        public virtual bool HasErrors
        {
            get
            {
                InitializeErrors();
                return errors.Count > 0;
            }
        }

        private void InitializeErrors()
        {
            if (errors == null)
            {
                // The dictionary is assigned before ApplyRules runs, so the InitializeErrors call
                // inside ApplyRules finds it and does not recurse.
                errors = new Dictionary<string, List<object>>();
                ApplyRules();
            }
        }
        #endregion

        #region Methods

        protected virtual void ClearErrors()
        {
            InitializeErrors();
            errors.Clear();
        }

        protected virtual void ApplyRules()
        {
            InitializeErrors();
            // Property names come one per rule, so a property with several rules is evaluated once
            // for each of them.
            foreach (string propertyName in rulesCollection.Select(x => x.PropertyName))
            {
                ApplyRules(propertyName);
            }
        }

        protected virtual void ApplyRules(string propertyName)
        {
            if (FreezeErrorsChangedEvents)
            {
                return;
            }
            InitializeErrors();

            var errorsForPropertyName = rulesCollection.Apply(this, propertyName).ToList();
            // Any failing rule replaces the property's whole error list. When no rule fails, an
            // existing entry is removed instead. ErrorsChanged is raised only in these two cases.
            if (errorsForPropertyName.Count > 0)
            {
                if (errors.ContainsKey(propertyName))
                {
                    errors[propertyName].Clear();
                }
                else
                {
                    errors[propertyName] = new List<object>();
                }
                errors[propertyName].AddRange(errorsForPropertyName);
                OnErrorsChanged(propertyName);
                return;
            }
            if (errors.ContainsKey(propertyName))
            {
                errors.Remove(propertyName);
                OnErrorsChanged(propertyName);
            }
        }
        protected virtual void OnErrorsChanged([CallerMemberName] string propertyName = null)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }
        #endregion
        #endregion
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (string.IsNullOrEmpty(propertyName))
            {
                ApplyRules();
            }
            else
            {
                ApplyRules(propertyName);
            }
            // Calls the base method directly so the HasErrors notification does not run the rules
            // again through this override.
            base.OnPropertyChanged("HasErrors");
        }
    }
}
