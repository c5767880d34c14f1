/*
 * Checks one property definition against the data context and returns all problems found as error
 * annotations, without stopping at the first. Local checks cover the name pattern, the owner ids,
 * a missing type, enum values on a non-enum, and the dimension or entity-type requirements that
 * follow from the property type. It then finds the owner, which is the type extension when one is
 * named and otherwise the type, and looks for another property with the same name. Last, it checks
 * that the enum values and the default value fit the declared type.
 */
using System.Text.RegularExpressions;
using Melnotro.ExtensibleLibraries.Service;
using Melnotro.ExtensibleLibraries;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Validation;

namespace Melnotro.ExtensibleLibraries.Service.Validation;

internal class PropertyMetadataValidator : ValidatorBase<PropertyMetadata, DataContext>
{
    public PropertyMetadataValidator(PropertyMetadata objectToValidate, DataContext validationContext) : base(objectToValidate, validationContext)
    {
    }

    public override IValidationResult Validate()
    {
        var validationResult = new ValidationResult<DataContext>(ValidationContext);

        // A name needs at least three characters, with no whitespace anywhere and no comma between
        // the first and last character: "abc" passes, while "ab" and "a b" fail.
        if (!propertyNameRegex.IsMatch(ObjectToValidate.Id.Name))
        {
            validationResult.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(ObjectToValidate.Id), "Invalid property name: " + ObjectToValidate.Id.Name, ValidationSeverity.Error));
        }

        if (ObjectToValidate.Id.TypeId.Equals(Guid.Empty))
        {
            validationResult.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(ObjectToValidate.Id), "Property owner type id can not be empty", ValidationSeverity.Error));
        }

        // A present but empty extension id is reported here and is then treated like no extension,
        // so the owner lookup below falls back to the type id.
        if (ObjectToValidate.Id.TypeExtensionId.HasValue && ObjectToValidate.Id.TypeExtensionId.Value.Equals(Guid.Empty))
        {
            validationResult.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(ObjectToValidate.Id), "Property owner type extension id can not be empty", ValidationSeverity.Error));
        }

        if (ObjectToValidate.PropertyType == null)
        {
            validationResult.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(ObjectToValidate.PropertyType), "Property type can not be null", ValidationSeverity.Error));
        }

        if (ObjectToValidate.EnumValues.Any() && !ObjectToValidate.IsEnum)
        {
            validationResult.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(ObjectToValidate.EnumValues), "Property is not marked as enum but contains enum values", ValidationSeverity.Error));
        }

        if (ObjectToValidate.PropertyType != null)
        {
            // A type that is a key in either dimensional repository map counts as a dimensional
            // value type, so the property must also state a dimension.
            if (DimUnitRepository.DescriptorsByType.ContainsKey(ObjectToValidate.PropertyType) || 
                DimUnitRepository.UnitsByType.ContainsKey(ObjectToValidate.PropertyType))
            {
                if (!ObjectToValidate.Dimension.HasValue)
                {
                    validationResult.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(ObjectToValidate.Dimension), "Property has type of concrete dimension value but dimension is empty", ValidationSeverity.Error));
                }
            }
        }        

        // An entity reference property must name the extensible type it points to.
        if (ObjectToValidate.PropertyType != null && ObjectToValidate.PropertyType == typeof(EntityReference))
        {
            if (!ObjectToValidate.ExtensibleTypeId.HasValue)
            {
                validationResult.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(ObjectToValidate.ExtensibleTypeId), "Property has type of entity reference but entity type is empty", ValidationSeverity.Error));
            }
        }

        // This stays null when the owner id is empty or the owner is not found in the context, and
        // the duplicate-name check is then skipped.
        IEnumerable<PropertyMetadata>? properties = null;

        // A non-empty type extension id takes precedence, so its property list is searched instead
        // of the base type's.
        if (ObjectToValidate.Id.TypeExtensionId.HasValue && !ObjectToValidate.Id.TypeExtensionId.Value.Equals(Guid.Empty))
        {
            var typeExtension = ValidationContext.TypeExtensions.Dictionary.GetOrDefault(ObjectToValidate.Id.TypeExtensionId.Value, null);

            if (typeExtension == null)
            {
                validationResult.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(ObjectToValidate.Id), $"Property owner type extension not found: {ObjectToValidate.Id.TypeExtensionId}", ValidationSeverity.Error));
            }
            else
            {
                properties = typeExtension.Properties;
            }
        }
        else if (!ObjectToValidate.Id.TypeId.Equals(Guid.Empty))
        {
            var type = ValidationContext.Types.Dictionary.GetOrDefault(ObjectToValidate.Id.TypeId, null);

            if (type == null)
            {
                validationResult.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(ObjectToValidate.Id.TypeId), $"Property owner type not found: {ObjectToValidate.Id.TypeId}", ValidationSeverity.Error));
            }
            else
            {
                properties = type.Properties;
            }
        }

        if (properties != null)
        {
            // Reference equality leaves out this very instance, so a property that is already in
            // its owner's list is not reported as its own duplicate. Names are compared
            // case-sensitively.
            if (properties.Where(x => !object.ReferenceEquals(x, ObjectToValidate) && x.Id.Name == ObjectToValidate.Id.Name).Any())
            {
                validationResult.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(ObjectToValidate.Id.Name), "Duplicate property name: " + ObjectToValidate.Id.Name, ValidationSeverity.Error));
            }
        }

        if (ObjectToValidate.PropertyType != null)
        {
            // Null enum values are skipped. Any other value's runtime type must be assignable to
            // the property type, and the error is attached to the enum value instead of the
            // property.
            foreach (EnumValue enumVal in ObjectToValidate.EnumValues)
            {
                if (enumVal.Value != null)
                {
                    Type valueType = enumVal.Value.GetType();

                    if (!ObjectToValidate.PropertyType.IsAssignableFrom(valueType))
                    {
                        validationResult.Annotations.Add(new ValidationAnnotation(enumVal, nameof(EnumValue.Value), $"Enum value type {valueType} is incompatible with property type {ObjectToValidate.PropertyType}", ValidationSeverity.Error));
                    }
                }
            }

            // A boxed literal keeps its own runtime type. With PropertyType double, a default of 5
            // (Int32) fails because double is not assignable from Int32, while 5.0 passes.
            if (ObjectToValidate.DefaultValue != null)
            {
                Type valueType = ObjectToValidate.DefaultValue.GetType();

                if (!ObjectToValidate.PropertyType.IsAssignableFrom(valueType))
                {
                    validationResult.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(ObjectToValidate.DefaultValue), $"Default value type {valueType} is incompatible with property type {ObjectToValidate.PropertyType}", ValidationSeverity.Error));
                }
            }
        }

        return validationResult;
    }

    /// <summary>
    /// The pattern is compiled once and shared by all validator instances.
    /// </summary>
    private static readonly Regex propertyNameRegex = new Regex(@"^\S[^\s\,]+\S$", RegexOptions.Compiled | RegexOptions.CultureInvariant);
}
