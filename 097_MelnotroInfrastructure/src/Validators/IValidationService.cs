/*
 * Registry and check for property validators. Validators are added and looked up per accessor, and
 * CanSetValue checks a value either through an accessor or through a projection that is first
 * resolved to one. Initialize hands setup to an initializer.
 */
using System;
using System.Linq.Expressions;
using Melnotro.Infrastructure.ObjectPropertyAccession;

namespace Melnotro.Infrastructure.Validators
{
    public interface IValidationService
    {
        void Initialize(ValidationServiceInitializerBase initializer);

        void AddValidator<TObject, TProperty>(BasePropertyValidator<TObject, TProperty> validator);

        BasePropertyValidator<TObject, TProperty> GetValidator<TObject, TProperty>(
            PropertyAccessor<TObject, TProperty> accessor);

        bool CanSetValue<TObject, TProperty>(TObject obj, TProperty value, PropertyAccessor<TObject, TProperty> accessor,
            bool throwException);

        bool CanSetValue<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> projection,
            bool throwException);
    }
}
