/*
 * Checks one type against the data context, adding an annotation for each failed rule and never
 * stopping early. Names compare case-sensitively across all types except the one being checked,
 * which is found by reference. Two unnamed types also match each other. An empty BaseTypeId means
 * no base and is accepted; any other value must be a type in the context.
 */
using System;
using System.Linq;
using Melnotro.Infrastructure.Validation;

namespace Melnotro.ExtensibleLibraries.DataSource.Implementation
{
    /// <summary>A type needs an id and a name, both unique, and a base type the context holds.</summary>
    internal class TypeMetadataValidator : ValidatorBase<TypeMetadata, DataContext>
    {
        public TypeMetadataValidator(TypeMetadata objectToValidate, DataContext validationContext) : base(objectToValidate, validationContext)
        {
        }

        public override IValidationResult Validate()
        {
            var result = new ValidationResult<DataContext>(ValidationContext);
            var type = ObjectToValidate;
            if (type.Id.Equals(Guid.Empty))
                result.Add(new ValidationAnnotation(type, nameof(type.Id), "Type id can not be empty"));
            if (string.IsNullOrWhiteSpace(type.TypeName))
                result.Add(new ValidationAnnotation(type, nameof(type.TypeName), "Type name can not be empty"));
            if (ValidationContext.Types.Any(x => !ReferenceEquals(x, type) && x.TypeName == type.TypeName))
                result.Add(new ValidationAnnotation(type, nameof(type.TypeName), "Duplicate type name: " + type.TypeName));
            if (!type.BaseTypeId.Equals(Guid.Empty) && !ValidationContext.Types.ContainsKey(type.BaseTypeId))
                result.Add(new ValidationAnnotation(type, nameof(type.BaseTypeId), $"Base type not found: {type.BaseTypeId}"));
            return result;
        }
    }
}
