/*
 * Keeps at most one validator per property accessor and answers whether a value may be set,
 * treating properties without a validator as allowed. Validators are registered by the initializer
 * passed to Initialize, which also receives the accessor provider. The provider comes from MEF
 * import or from the second constructor, and projection-based checks need it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using Melnotro.Infrastructure.Helpers;
using Melnotro.Infrastructure.ObjectPropertyAccession;

namespace Melnotro.Infrastructure.Validators
{
    [Export(typeof (IValidationService))]
    public class ValidationService : IValidationService
    {
        public ValidationService()
        {
        }

        public ValidationService(IPropertyAccessorProvider propertyAccessorProvider) : this()
        {
            this.propertyAccessorProvider = propertyAccessorProvider;
        }

        [Import] private IPropertyAccessorProvider propertyAccessorProvider;

        /// <summary>
        /// Lookups rely on the provider handing back the same cached accessor instance for the same
        /// projection.
        /// </summary>
        private readonly Dictionary<BasePropertyAccessor, BaseValidator> valueValidators =
            new Dictionary<BasePropertyAccessor, BaseValidator>();

        public void Initialize(ValidationServiceInitializerBase initializer)
        {
            initializer.Run(this, propertyAccessorProvider);
        }

        public void AddValidator<TObject, TProperty>(BasePropertyValidator<TObject, TProperty> validator)
        {

            // Dictionary.Add throws ArgumentException when the accessor already has a validator.
            valueValidators.Add(validator.Accessor, validator);
        }

        public BasePropertyValidator<TObject, TProperty> GetValidator<TObject, TProperty>(PropertyAccessor<TObject, TProperty> accessor)
        {
            return !valueValidators.TryGetValue(accessor, out BaseValidator validator) ? null : (BasePropertyValidator<TObject, TProperty>) validator;
        }

        public bool CanSetValue<TObject, TProperty>(TObject obj, TProperty value, PropertyAccessor<TObject, TProperty> accessor, bool throwException)
        {
            // A missing validator gives null, which counts as allowed; only an explicit false
            // refuses.
            return GetValidator(accessor)?.CanSetValue(obj, value, throwException) != false;
        }

        public bool CanSetValue<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> projection, bool throwException)
        {
            PropertyAccessor<TObject, TProperty> accessor = propertyAccessorProvider.GetAccessor(projection);

            return CanSetValue(obj, value, accessor, throwException);
        }
    }
}
