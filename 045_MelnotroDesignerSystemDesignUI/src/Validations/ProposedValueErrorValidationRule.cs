/*
 * Validates a binding's raw proposed value by asking the bound data item, when it implements
 * IProposedValueErrorInfo, for an error on the bound path. The rule keeps the element and property
 * it was made for. On each check it looks up the binding expression on that element and returns
 * any non-null error as an invalid result.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

namespace Melnotro.Designer.SystemDesign.UI.Validations
{
    internal sealed class ProposedValueErrorValidationRule : ValidationRule
    {
        private readonly DependencyObject targetObject;
        private readonly DependencyProperty targetProperty;

        /// <summary>
        /// Both arguments are required. RawProposedValue runs the rule on the unconverted input,
        /// and the true flag also runs it when the target is updated from the source.
        /// </summary>
        public ProposedValueErrorValidationRule(DependencyObject targetObject, DependencyProperty targetProperty)
            : base(ValidationStep.RawProposedValue, true)
        {
            if (targetObject == null)
            {
                throw new ArgumentNullException("targetObject");
            }

            if (targetProperty == null)
            {
                throw new ArgumentNullException("targetProperty");
            }

            this.targetObject = targetObject;
            this.targetProperty = targetProperty;
        }

        /// <summary>
        /// The elements a template makes share its binding, which holds a rule for each of them: only
        /// the rule made for the owner's element checks the value.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo, BindingExpressionBase owner)
        {
            // With a null owner, the base overload still runs, and it ends in the two-argument
            // Validate below.
            return owner == null || owner.Target == targetObject ? base.Validate(value, cultureInfo, owner) : ValidationResult.ValidResult;
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The expression is looked up on every call rather than stored. If there is no
            // binding, or the data item lacks IProposedValueErrorInfo, the value counts as valid.
            var bindingExpression = BindingOperations.GetBindingExpression(targetObject, targetProperty);
            var dataErrorInfo = bindingExpression?.DataItem as IProposedValueErrorInfo;

            if (dataErrorInfo != null)
            {
                // Only the path string is passed on, so a binding with Path=WireNetName asks for
                // "WireNetName". A binding with no path is always valid.
                var propertyName = bindingExpression.ParentBinding.Path?.Path;

                if (propertyName != null)
                {
                    object error = dataErrorInfo.GetError(propertyName, value, cultureInfo);

                    if (error != null)
                    {
                        return new ValidationResult(false, error);
                    }
                }
            }

            return ValidationResult.ValidResult;
        }
    }
}
