/*
 * Common base for view models: it raises property notifications through an overridden Set, holds a
 * messenger handed in by derived classes, and publishes validation through INotifyDataErrorInfo.
 * Derived classes add rules to Rules. The error map is created on first use, and creating it
 * evaluates all rules. After that, OnPropertyChanged(name, true) re-evaluates the rules for that
 * name, or for all names when the name is empty, updates the map, raises ErrorsChanged and
 * notifies HasErrors. The rules receive the view model itself as the object to check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

using Melnotro.Controls.Wpf;
using Melnotro.License.FrameViews.Infrastructure.Validation;

using DXP;

using Infrastructure.Messaging.Interfaces;

namespace Melnotro.License.FrameViews.Infrastructure.ViewModels
{
    public abstract class ViewModelBase : NotifyPropertyChangedBase, IViewModel, INotifyDataErrorInfo
    {
        #region Fields

        /// <summary>
        /// Keys are added only with at least one error and are removed once the rules pass, so a
        /// count above zero means some rule failed.
        /// </summary>
        private Dictionary<String, List<object>> errors;
        private IMessenger messenger;
        private readonly RuleCollection<NotifyPropertyChangedBase> rulesCollection = new RuleCollection<NotifyPropertyChangedBase>();

        #endregion

        #region Constructors

        protected ViewModelBase()
        {
        }

        protected ViewModelBase(IMessenger messenger)
        {
            this.Messenger = messenger;
        }

        #endregion

        #region IViewModel members

        public virtual String Title { get; }

        public virtual Boolean IsModified { get; protected set; }

        public IMessenger Messenger { get => this.messenger; private set => this.Set(ref this.messenger, value); }

        #endregion

        #region Protected properties and methods

        protected RuleCollection<NotifyPropertyChangedBase> Rules => this.rulesCollection;

        /// <summary>
        /// Builds an icon resource key from the product name, e.g. "Melnotro Designer X - Dev"
        /// gives "AppIconX".
        /// </summary>
        protected String CalculateAppIconTemplate()
        {
            var productName = StringUtils.Unnull(GlobalVars.Client.GetProductName());

            // Trace for "Melnotro Designer X - Dev": removing the prefix case-insensitively leaves
            // " X - Dev", cutting at the first hyphen leaves " X ", and trimming gives AppIconX.
            if (productName.StartsWith("Melnotro Designer", StringComparison.OrdinalIgnoreCase))
            {
                productName = productName.Substring("Melnotro Designer".Length);
            }

            var separatorIndex = productName.IndexOf("-", StringComparison.OrdinalIgnoreCase);

            if (separatorIndex >= 0)
            {
                productName = productName.Substring(0, separatorIndex);
            }

            // Dev and UAT are cut even without a hyphen, so " XUAT" becomes " X". If nothing is
            // left after trimming, the key is just AppIcon.
            separatorIndex = productName.IndexOf("Dev", StringComparison.OrdinalIgnoreCase);

            if (separatorIndex >= 0)
            {
                productName = productName.Substring(0, separatorIndex);
            }

            separatorIndex = productName.IndexOf("UAT", StringComparison.OrdinalIgnoreCase);

            if (separatorIndex >= 0)
            {
                productName = productName.Substring(0, separatorIndex);
            }

            return $"AppIcon{productName.Trim()}";
        }

        #endregion

        #region Public methods

        public virtual void Initialize(Object options = null)
        {
        }

        /// <summary>
        /// Returns true only when the value differed. The field is written between the changing and
        /// changed notifications, and an equal value raises neither.
        /// </summary>
        protected override Boolean Set<T>(ref T field, T value, [CallerMemberName] String propertyName = null)
        {
            var result = EqualityComparer<T>.Default.Equals(field, value);

            if (!result)
            {
                OnPropertyChanging(propertyName);
                field = value;
                OnPropertyChanged(propertyName);
            }

            return !result;
        }

        #endregion

        #region INotifyDataErrorInfo members

        public virtual Boolean FreezeErrorsChangedEvents { get; set; }

        #region Events

        /// <summary>
        /// Reachable only through the interface; handlers added here land on the private
        /// ErrorsChanged event, which OnErrorsChanged raises.
        /// </summary>
        event EventHandler<DataErrorsChangedEventArgs> INotifyDataErrorInfo.ErrorsChanged
        {
            add => ErrorsChanged += value;
            remove => ErrorsChanged -= value;
        }

        #endregion

        #region Public methods

        public virtual IEnumerable GetErrors() => GetErrors(null);

        /// <summary>
        /// The first query creates the map and runs all rules. A null or empty name returns a new
        /// list combining every property's errors. A named property returns its stored list itself,
        /// or a new empty list if it has no errors.
        /// </summary>
        public virtual IEnumerable GetErrors(String propertyName)
        {
            this.InitializeErrors();

            if (String.IsNullOrEmpty(propertyName))
            {
                var result = new List<Object>();

                foreach (var pair in this.errors)
                {
                    result.AddRange(pair.Value);
                }

                return result;
            }

            return this.errors.ContainsKey(propertyName) ? this.errors[propertyName] : new List<Object>();
        }

        #endregion

        #region Events

        private event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        #endregion

        #region Properties

        public virtual Boolean HasErrors
        {
            get
            {
                this.InitializeErrors();

                return this.errors.Count > 0;
            }
        }

        #endregion

        #region Private methods

        private void InitializeErrors()
        {
            // errors is assigned before ApplyRules runs, so the InitializeErrors calls inside
            // ApplyRules return early here instead of recursing.
            if (null != this.errors)
            {
                return;
            }

            this.errors = new Dictionary<String, List<Object>>();
            this.ApplyRules();
        }

        #endregion

        #region Protected methods

        protected virtual void ClearErrors()
        {
            this.InitializeErrors();
            this.errors.Clear();
        }

        protected virtual void ApplyRules()
        {
            this.InitializeErrors();

            // A property with several rules appears once per rule, so its rules are evaluated that
            // many times, with the same outcome each time.
            foreach (var propertyName in this.rulesCollection.Select(rule => rule.PropertyName).ToList())
            {
                this.ApplyRules(propertyName);
            }
        }

        protected virtual void ApplyRules(String propertyName)
        {
            // While frozen, no rules are evaluated at all, so the stored errors stay as they were
            // and no ErrorsChanged event fires.
            if (this.FreezeErrorsChangedEvents)
            {
                return;
            }

            this.InitializeErrors();

            var result = this.rulesCollection.Apply(this, propertyName).ToList();

            // Failing rules replace the property's list and raise ErrorsChanged. When all rules
            // pass, an existing entry is removed and the event is raised; a property that had no
            // entry raises nothing.
            if (result.Count > 0)
            {
                if (this.errors.ContainsKey(propertyName))
                {
                    this.errors[propertyName].Clear();
                }
                else
                {
                    this.errors[propertyName] = new List<Object>();
                }

                this.errors[propertyName].AddRange(result);
                this.OnErrorsChanged(propertyName);
            }
            else if (this.errors.ContainsKey(propertyName))
            {
                this.errors.Remove(propertyName);
                this.OnErrorsChanged(propertyName);
            }
        }

        protected virtual void OnErrorsChanged([CallerMemberName] String propertyName = null)
        {
            var handler = this.ErrorsChanged;
            handler?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        protected void OnPropertyChanged(String propertyName, Boolean applyRules)
        {
            base.OnPropertyChanged(propertyName);

            if (applyRules)
            {
                if (String.IsNullOrEmpty(propertyName))
                {
                    this.ApplyRules();
                }
                else
                {
                    this.ApplyRules(propertyName);
                }

                // HasErrors is notified after the rules run, so bindings read the updated value.
                this.OnPropertyChanged(nameof(this.HasErrors));
            }
        }

        #endregion

        #endregion
    }
}
