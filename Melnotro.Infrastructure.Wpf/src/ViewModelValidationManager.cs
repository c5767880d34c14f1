using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Melnotro.Infrastructure.Validation;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// The validation state of a view model. Validate takes the errors of the view model's external
    /// validation (ExternalValidateCore) about ExternalValidationTarget (any target when none is set)
    /// and files them under the properties they name, for INotifyDataErrorInfo; errors without a
    /// property name belong to the view model as a whole. UpdateOverallValidationResult (when the
    /// model's validation changed) validates again and recomputes the result shown for the whole
    /// view model.
    /// </summary>
    public class ViewModelValidationManager : INotifyPropertyChanged
    {
        private readonly ViewModelBase viewModel;
        private Dictionary<string, List<ValidationAnnotation>> errorsByProperty = new Dictionary<string, List<ValidationAnnotation>>();
        private ValidationResult overallValidationResult;

        internal ViewModelValidationManager(ViewModelBase viewModel)
        {
            this.viewModel = viewModel;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The model object whose findings are the errors of the view model.</summary>
        public object ExternalValidationTarget { get; set; }

        public bool HasErrors => errorsByProperty.Count > 0;

        /// <summary>Every error found by the last validation.</summary>
        public IEnumerable<ValidationAnnotation> Errors => errorsByProperty.Values.SelectMany(e => e).ToList();

        /// <summary>The result for the view model as a whole, as of the last UpdateOverallValidationResult.</summary>
        public ValidationResult OverallValidationResult
        {
            get => overallValidationResult;
            private set
            {
                overallValidationResult = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(OverallValidationResult)));
            }
        }

        /// <summary>The errors of a property; null or empty asks for those of the view model as a whole.</summary>
        public IEnumerable GetErrors(string propertyName)
        {
            return errorsByProperty.TryGetValue(propertyName ?? string.Empty, out var errors)
                ? errors.Select(e => e.Content).ToList()
                : new List<string>();
        }

        public void Validate()
        {
            var result = viewModel.RunExternalValidation();
            var target = ExternalValidationTarget;
            var found = (result?.Errors ?? Enumerable.Empty<ValidationAnnotation>())
                .Where(a => target == null || a.Target == null || ReferenceEquals(a.Target, target))
                .GroupBy(a => a.PropertyName ?? string.Empty)
                .ToDictionary(g => g.Key, g => g.ToList());

            var changed = found.Keys.Union(errorsByProperty.Keys)
                .Where(name => !errorsByProperty.TryGetValue(name, out var before) || !found.TryGetValue(name, out var after)
                               || !before.Select(e => e.Content).SequenceEqual(after.Select(e => e.Content)))
                .ToList();
            bool hadErrors = HasErrors;
            errorsByProperty = found;
            foreach (var name in changed)
                viewModel.RaiseErrorsChanged(name);
            if (hadErrors != HasErrors)
                viewModel.RaiseHasErrorsChanged();
        }

        /// <summary>Validates the view model again and recomputes its overall result.</summary>
        public void UpdateOverallValidationResult()
        {
            Validate();
            OverallValidationResult = viewModel.RunOverallValidation();
        }
    }
}
