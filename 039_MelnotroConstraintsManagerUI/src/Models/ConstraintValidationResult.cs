/*
 * Merges a constraint's own validation brief with its rules' brief into one read-only result.
 * Warnings and errors are true if either brief reports them, and a null brief counts as reporting
 * none. The description keeps the constraint text first, then the rules text, joined by a newline
 * only when both are non-empty.
 */
using Melnotro.Controls.Wpf;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using System;

namespace Melnotro.ConstraintsManager.UI.Models
{
    public class ConstraintValidationResult : NotifyPropertyChangedBase, IValidationResult
    {
        public ConstraintValidationResult(ValidationBrief constraintValidationResults,
		                                  ValidationBrief rulesValidationResults)
        {
            HasWarnings = constraintValidationResults?.HasWarnings == true || rulesValidationResults?.HasWarnings == true;
            HasErrors = constraintValidationResults?.HasErrors == true || rulesValidationResults?.HasErrors == true;

            var descriptionByValidationKind = string.Empty;
            if (constraintValidationResults != null && !string.IsNullOrEmpty(constraintValidationResults.DescriptionByValidationKind))
            {
                descriptionByValidationKind = constraintValidationResults.DescriptionByValidationKind;
            }

	        // For example, constraint "A" and rules "B" give "A", a newline, then "B"; with only
	        // rules "B" the result is just "B".
	        if (rulesValidationResults != null && !string.IsNullOrEmpty(rulesValidationResults.DescriptionByValidationKind))
	        {
		        if (!string.IsNullOrEmpty(descriptionByValidationKind))
		        {
			        descriptionByValidationKind += Environment.NewLine;
		        }
		        descriptionByValidationKind += rulesValidationResults.DescriptionByValidationKind;
	        }
	        DescriptionByValidationKind = descriptionByValidationKind;
        }

        public bool HasWarnings {
            get; }
        public bool HasErrors {
            get; }
        public string DescriptionByValidationKind {
            get; }
    }
}
