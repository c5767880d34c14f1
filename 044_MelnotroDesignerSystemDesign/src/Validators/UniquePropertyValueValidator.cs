/*
 * Base validator that refuses empty or duplicate property values, either returning false or
 * throwing a ValidationException naming PropertyName. Emptiness, equality and the duplicate search
 * come from overridable methods that by default call optional delegates.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using Melnotro.Infrastructure.Validators;

namespace Melnotro.Designer.SystemDesign.Validators;

internal class UniquePropertyValueValidator<TObject, TProperty> : BasePropertyValidator<TObject, TProperty>
{
    internal UniquePropertyValueValidator(PropertyAccessor<TObject, TProperty> accessor) : base(accessor)
    {
    }

    internal Func<TProperty, bool> IsValueEmptyMethod { get; set; }

    protected virtual bool IsValueEmpty(TProperty value)
    {
        // With no delegate set, no value counts as empty.
        return IsValueEmptyMethod?.Invoke(value) ?? false;
    }

    internal Func<TProperty, TProperty, bool> IsSameValuesMethod { get; set; }

    protected virtual bool IsSameValues(TProperty value1, TProperty value2)
    {
        return IsSameValuesMethod?.Invoke(value1, value2) ?? false;
    }

    internal Func<TObject, TProperty, bool> FindDuplicatesMethod { get; set; }

    protected virtual bool FindDuplicates(TObject obj, TProperty value)
    {
        // Comparing with true turns a missing delegate's null into false.
        return FindDuplicatesMethod?.Invoke(obj, value) == true;
    }

    public override bool CanSetValue(TObject obj, TProperty value, bool throwException)
    {
        // Emptiness is checked before uniqueness, so an empty value reports "must not be empty"
        // even if it is also repeated.
        if (IsValueEmpty(value))
        {
            if (throwException)
                throw new ValidationException($"{PropertyName} must not be empty");

            return false;
        }

        if (FindDuplicates(obj, value))
        {
            if (throwException)
                throw new ValidationException($"{PropertyName} must be unique");

            return false;
        }

        return true;
    }
}
