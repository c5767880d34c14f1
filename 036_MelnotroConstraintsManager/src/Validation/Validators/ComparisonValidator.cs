/*
 * Validates an object against a pattern object of the same type, one property at a time. Each
 * ValidationProperty names a property and a ComparisonPattern. An ObjectComparator, built on first
 * use, compares pattern and object for that property, and each difference it reports is turned
 * into conclusions. Those conclusions are built here or by a ConclusionFactory the caller passes
 * in. Subclasses can supply a default property set and add comparators through the factory hook.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Comparison.Engine.Comparators;
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Validation.ValidationResults;
using Melnotro.ConstraintsManager.Helpers;

namespace Melnotro.ConstraintsManager.Validation.Validators
{
    /// <summary>
    /// A basic validator that can validate a bunch of properties using <see cref="ObjectComparator{T}"/>.<br/>
    /// Factory methods help to create <see cref="ObjectComparator{T}"/> instance from <see cref="ValidationProperty"/> list. <br/>
    /// Default comparators and matchers can be changed or added with <see cref="RegisterCustomPropertyComparators"/> method.
    /// </summary>
    public class ComparisonValidator<TObject> : PatternableValidatorOfT<TObject, TObject>
    {
        /// <summary>
        /// Fixed at construction: either the properties passed in or, when none were passed, the
        /// default set.
        /// </summary>
        private readonly ValidationProperty[] validationProperties;

        private ObjectComparator<TObject>? comparator;

        public ComparisonValidator(ValidationConfig config, params ValidationProperty[] validationProperties) : base(config)
        {
            // With an empty argument list the code falls back to GetDefaultPropertySet. A subclass
            // must therefore return a non-null set, since ToArray on the base's null result
            // throws.
            this.validationProperties = validationProperties.Length > 0 ? validationProperties : GetDefaultPropertySet().ToArray();
        }

        /// <summary>
        /// Shorthand for validating one property with one pattern.
        /// </summary>
        public ComparisonValidator(ValidationConfig config, string propertyName, ComparisonPattern pattern)
            : this(config, new[] { new ValidationProperty(propertyName, pattern) }) { }
        
        /// <summary>
        /// Takes the default property set and sets the same ComparisonPattern on every entry. The
        /// entries are changed in place.
        /// </summary>
        protected ComparisonValidator(ValidationConfig config, ComparisonPattern comparisonPattern) : base(config)
        {
            this.validationProperties = GetDefaultPropertySet().ToArray();
            foreach (var validationProperty in this.validationProperties)
            {
                validationProperty.ComparisonPattern = comparisonPattern;
            }
        }

        /// <summary>
        /// The base returns null; the constructors that rely on a default set need an override.
        /// </summary>
        protected virtual IEnumerable<ValidationProperty>? GetDefaultPropertySet()
        {
            return null;
        }


        private IEnumerable<ValidationProperty> ValidationProperties => validationProperties;
        
        /// <summary>
        /// Built once, from the property names, on first access and reused after that.
        /// RegisterCustomPropertyComparators runs after the comparator is created and receives the
        /// same factory.
        /// </summary>
        private ObjectComparator<TObject> Comparator
        {
            get
            {
                if (comparator == null)
                {
                    var factory = new ComparatorsFactory();
                    comparator = factory.CreateDefaultObjectComparator<TObject>(ValidationProperties.Select(x => x.PropertyName));
                    RegisterCustomPropertyComparators(factory);
                }
                return comparator;
            }
        }

        /// <summary>
        /// Hook for subclasses; it does nothing by default.
        /// </summary>
        protected virtual void RegisterCustomPropertyComparators(ComparatorsFactory factory) { }

        /// <summary>
        /// Yields one PropertyValidationConclusion whose text names the pattern, the pattern's
        /// display value from EnumHelper, and the object. Under it, one plain conclusion is nested
        /// per internal difference, using that difference's Object2 and Description. Kinds come
        /// from Config.
        /// </summary>
        private IEnumerable<IValidationConclusion> CreateConclusionFromDiff(TObject obj, TObject pattern, ValidationProperty property, IDifference difference)
        {
            string localizedName =
                Helpers.EnumHelper.GetDisplayValue(property.ComparisonPattern);
            var conclusion = new PropertyValidationConclusion(Config.ConclusionKind, obj,
                $"The {property.DisplayName} of the {pattern} is {localizedName} the {property.DisplayName} of the {obj}",
                property.PropertyName, Config.ValidationKind);
            foreach (var internalDifference in difference.InternalDifferences)
            {
                conclusion.AddInternal(new ValidationConclusion(Config.ConclusionKind, internalDifference.Object2,
                    internalDifference.Description, Config.ValidationKind));
            }
            yield return conclusion;
        }
        
        /// <summary>
        /// Compares with the pattern first and the object second. Each difference goes to the
        /// caller's factory when one is given, otherwise to CreateConclusionFromDiff.
        /// </summary>
        private IEnumerable<IValidationConclusion> ValidateProperty(TObject obj, TObject pattern,
            ValidationProperty property, ConclusionFactory? conclusionFactory)
        {
            IEnumerable<IDifference> result = Comparator.Compare(pattern, obj, property.PropertyName, property.ComparisonPattern);
            return conclusionFactory == null
                    ? result.SelectMany(d => CreateConclusionFromDiff(obj, pattern, property, d))
                    : result.SelectMany(d => conclusionFactory(obj, pattern, property, d));
        }
        
        /// <summary>
        /// Results are concatenated in property order and are produced lazily. Nothing is compared
        /// until the sequence is enumerated, and each new enumeration repeats the comparisons.
        /// </summary>
        public override IEnumerable<IValidationConclusion> Validate(TObject obj, TObject pattern, ConclusionFactory? conclusionFactory = null)
        {
            return ValidationProperties.SelectMany(p => ValidateProperty(obj, pattern, p, conclusionFactory));
        }

    }
}
