/*
 * Gives view models IDataErrorInfo validation driven by the data-annotation attributes on their
 * own public properties. The constructor scans the concrete type once and keeps, for each
 * attributed property, its attributes and a reflection getter. The indexer and Error then run each
 * attribute against the current value on every read and join the failing messages with new lines.
 */
using Melnotro.Controls.Wpf;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Validation
{
    public class ValidationViewModelBase : NotifyPropertyChangedBase, IDataErrorInfo
    {
        private readonly Dictionary<string, Func<ValidationViewModelBase, object>> propertyGetters;
        private readonly Dictionary<string, ValidationAttribute[]> validators;

        public string this[string propertyName]
        {
            get
            {
                if (!propertyGetters.ContainsKey(propertyName))
                {
                    return string.Empty;
                }

                // Yields an empty string when all attributes pass. With two failing attributes,
                // both messages appear on separate lines.
                var errors = from validator in validators[propertyName]
                             where CheckProperty(validator, propertyName)
                             select validator.ErrorMessage;

                return string.Join(Environment.NewLine, errors);
            }
        }

        public ValidationViewModelBase()
        {
            // GetType() returns the derived type, so attributes declared on subclass properties
            // are found. Both dictionaries use the same filter, which keeps their keys identical
            // and lets the indexer test one and read the other.
            validators = GetType()
                    .GetProperties()
                    .Where(p => GetValidations(p).Length != 0)
                    .ToDictionary(p => p.Name, GetValidations);

            propertyGetters = GetType()
                    .GetProperties()
                    .Where(p => GetValidations(p).Length != 0)
                    .ToDictionary(p => p.Name, GetValueGetter);
        }

        public string Error
        {
            get
            {
                var combinedErrors = from validatorCollection in validators
                                     from validator in validatorCollection.Value
                                     where CheckProperty(validator, validatorCollection.Key)
                                     select validator.ErrorMessage;

                return string.Join(Environment.NewLine, combinedErrors.ToArray());
            }
        }

        private ValidationAttribute[] GetValidations(System.Reflection.PropertyInfo property)
        {
            return (ValidationAttribute[])property
                .GetCustomAttributes(typeof(ValidationAttribute), true);
        }

        private Func<ValidationViewModelBase, object> GetValueGetter(System.Reflection.PropertyInfo property)
        {
            return viewmodel => property.GetValue(viewmodel, null);
        }

        private bool CheckProperty(ValidationAttribute validationAttribute, string propertyName)
        {
            object value = propertyGetters[propertyName].Invoke(this);

            // The context wraps this view model, which is where the compare attributes read their
            // bound property. GetValidationResult yields ValidationResult.Success (null) when the
            // value is valid, so any other result counts as an error.
            return ValidationResult.Success != validationAttribute.GetValidationResult(value, new ValidationContext(this));
        }
    }
}
