/*
 * Checks one property against the data context and gathers every problem into a single result. The
 * name checks run first. A missing property type ends the check early, because each later test
 * compares against that type. The owner is found through the id: the type extension when the id
 * carries one, otherwise the type.
 */
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Validation;

namespace Melnotro.ExtensibleLibraries.DataSource.Implementation
{
    /// <summary>
    /// A property needs a name, unique among its owner's, and a type; a dimensional type needs its
    /// dimension, an entity reference the type it refers to; its enum values and default value
    /// must be of its type.
    /// </summary>
    internal class PropertyMetadataValidator : ValidatorBase<PropertyMetadata, DataContext>
    {
        public PropertyMetadataValidator(PropertyMetadata objectToValidate, DataContext validationContext) : base(objectToValidate, validationContext)
        {
        }

        public override IValidationResult Validate()
        {
            var result = new ValidationResult<DataContext>(ValidationContext);
            var property = ObjectToValidate;
            if (string.IsNullOrWhiteSpace(property.PropertyName))
                result.Add(new ValidationAnnotation(property, nameof(property.PropertyName), "Property name can not be empty"));
            // When the owner is not in the context, siblings stays null and the duplicate test is
            // skipped rather than failing.
            var siblings = property.Id.TypeExtensionId.HasValue
                ? ValidationContext.TypeExtensions.Dictionary.TryGetValue(property.Id.TypeExtensionId.Value, out var extension) ? extension.Properties : null
                : ValidationContext.Types.Dictionary.TryGetValue(property.Id.TypeId, out var type) ? type.Properties : null;
            // The property itself is excluded by reference. Names compare with ordinal,
            // case-sensitive ==, so "Length" and "length" do not count as duplicates.
            if (siblings != null && siblings.Any(x => !ReferenceEquals(x, property) && x.PropertyName == property.PropertyName))
                result.Add(new ValidationAnnotation(property, nameof(property.PropertyName), "Duplicate property name: " + property.PropertyName));
            if (property.PropertyType == null)
            {
                result.Add(new ValidationAnnotation(property, nameof(property.PropertyType), "Property type can not be null"));
                return result;
            }
            // A type counts as dimensional when either repository map knows it, and such a
            // property must also name its dimension.
            if ((DimUnitRepository.DescriptorsByType.ContainsKey(property.PropertyType) || DimUnitRepository.UnitsByType.ContainsKey(property.PropertyType))
                && !property.Dimension.HasValue)
                result.Add(new ValidationAnnotation(property, nameof(property.Dimension), "Property has type of concrete dimension value but dimension is empty"));
            if (property.PropertyType == typeof(EntityReference) && !property.ExtensibleTypeId.HasValue)
                result.Add(new ValidationAnnotation(property, nameof(property.ExtensibleTypeId), "Property has type of entity reference but entity type is empty"));
            if (property.EnumValues.Any() && !property.IsEnum)
                result.Add(new ValidationAnnotation(property, nameof(property.EnumValues), "Property is not marked as enum but contains enum values"));
            // Null enum values pass. Each bad value is annotated on the enum value itself, not on
            // the property.
            foreach (var value in property.EnumValues.Where(v => v.Value != null && !property.PropertyType.IsInstanceOfType(v.Value)))
                result.Add(new ValidationAnnotation(value, nameof(value.Value), $"Enum value type {value.Value.GetType()} is incompatible with property type {property.PropertyType}"));
            // IsInstanceOfType does no numeric conversion. With PropertyType double, a boxed int 5
            // default is reported, while 5.0 passes.
            if (property.DefaultValue != null && !property.PropertyType.IsInstanceOfType(property.DefaultValue))
                result.Add(new ValidationAnnotation(property, nameof(property.DefaultValue), $"Default value type {property.DefaultValue.GetType()} is incompatible with property type {property.PropertyType}"));
            return result;
        }
    }
}
