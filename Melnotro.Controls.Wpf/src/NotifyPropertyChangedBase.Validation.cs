using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// The validation errors of a view model, by property: a view model checks a value
    /// (ValidateProperty, which does nothing unless a view model refines it) and adds or clears the
    /// errors its check finds; each change raises ErrorsChanged for the property.
    /// </summary>
    public abstract partial class NotifyPropertyChangedBase
    {
        private readonly Dictionary<string, List<string>> validationErrors = new Dictionary<string, List<string>>();

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public bool HasErrors => validationErrors.Count > 0;

        public IEnumerable GetErrors(string propertyName) =>
            propertyName != null && validationErrors.TryGetValue(propertyName, out var errors) ? errors : Enumerable.Empty<string>();

        public virtual void ValidateProperty(string propertyName, object value)
        {
        }

        protected void AddValidationError(string propertyName, string error)
        {
            if (!validationErrors.TryGetValue(propertyName, out var errors))
                validationErrors[propertyName] = errors = new List<string>();
            if (errors.Contains(error))
                return;
            errors.Add(error);
            RaiseErrorsChanged(propertyName);
        }

        /// <summary>Clears the property's errors, or every property's when none is named.</summary>
        protected void ClearValidationErrors(string propertyName = null)
        {
            var names = propertyName == null ? validationErrors.Keys.ToList() : new List<string> { propertyName };
            foreach (var name in names)
            {
                if (validationErrors.Remove(name))
                    RaiseErrorsChanged(name);
            }
        }

        private void RaiseErrorsChanged(string propertyName)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            OnPropertyChanged(nameof(HasErrors));
        }
    }
}
