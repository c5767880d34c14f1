using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infrastructure.Messaging.Interfaces;
using Melnotro.ConstraintsManager.Infrastructure.Validations;
using Melnotro.Controls.Wpf;

namespace Melnotro.ConstraintsManager.Infrastructure.ViewModels
{
    /// <summary>
    /// Base of the views' models: notifies on changes, sends its messages through the messenger it
    /// was made with, and reports the errors of its validation rules per property.
    /// </summary>
    public abstract class ViewModelBase : NotifyPropertyChangedBase, INotifyDataErrorInfo
    {
        private readonly Dictionary<string, List<object>> errors = new Dictionary<string, List<object>>();

        protected ViewModelBase(IMessenger messenger)
        {
            Messenger = messenger;
        }

        public IMessenger Messenger { get; }

        protected RuleCollection<NotifyPropertyChangedBase> Rules { get; } = new RuleCollection<NotifyPropertyChangedBase>();

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public bool HasErrors => errors.Count > 0;

        /// <summary>
        /// Fills the view model from the options it is shown with; nothing to do here.
        /// </summary>
        public virtual void Initialize(object options = null)
        {
        }

        public IEnumerable GetErrors(string propertyName)
        {
            return string.IsNullOrEmpty(propertyName)
                ? errors.Values.SelectMany(list => list).ToList()
                : errors.TryGetValue(propertyName, out var list) ? list : new List<object>();
        }

        /// <summary>
        /// Runs the rules of the property again: its errors are replaced by those of the rules it
        /// now fails.
        /// </summary>
        protected void ApplyRules(string propertyName)
        {
            var result = Rules.Apply(this, propertyName).ToList();
            var hadErrors = errors.ContainsKey(propertyName);
            if (result.Count > 0)
            {
                errors[propertyName] = result;
            }
            else
            {
                errors.Remove(propertyName);
            }

            if (result.Count > 0 || hadErrors)
            {
                ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
                RaisePropertyChanged(nameof(HasErrors));
            }
        }
    }
}
