/*
 * Names one property to validate and the comparison pattern for it; the pattern can be reassigned
 * after construction.
 */
using Melnotro.ConstraintsManager.Comparison.Interfaces;

namespace Melnotro.ConstraintsManager.Validation.Validators
{
    public class ValidationProperty
    {
        public ValidationProperty(string propertyName, ComparisonPattern comparisonPattern)
        {
            PropertyName = propertyName;
            ComparisonPattern = comparisonPattern;
        }

        public string PropertyName { get; }
        
        public ComparisonPattern ComparisonPattern { get; set; }

        private string? displayName;
        /// <summary>
        /// Falls back to PropertyName until a name is set, and assigning null restores that
        /// fallback.
        /// </summary>
        public string DisplayName
        {
            get => this.displayName ?? this.PropertyName;
            set => this.displayName = value;
        }
    }
}
