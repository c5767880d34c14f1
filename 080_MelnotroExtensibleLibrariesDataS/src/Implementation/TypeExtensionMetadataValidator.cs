/*
 * Checks a type extension. Both checks run independently, so one result may hold both annotations.
 * The extended type must already be in the context under ExtendedTypeId, and an empty
 * ExtendedTypeId is reported like any unknown id unless some type has that id.
 */
using System;
using Melnotro.Infrastructure.Validation;

namespace Melnotro.ExtensibleLibraries.DataSource.Implementation
{
    /// <summary>A type extension needs an id and a type the context holds.</summary>
    internal class TypeExtensionMetadataValidator : ValidatorBase<TypeExtensionMetadata, DataContext>
    {
        public TypeExtensionMetadataValidator(TypeExtensionMetadata objectToValidate, DataContext validationContext) : base(objectToValidate, validationContext)
        {
        }

        public override IValidationResult Validate()
        {
            var result = new ValidationResult<DataContext>(ValidationContext);
            var extension = ObjectToValidate;
            if (extension.Id.Equals(Guid.Empty))
                result.Add(new ValidationAnnotation(extension, nameof(extension.Id), "Type extension id can not be empty"));
            if (!ValidationContext.Types.ContainsKey(extension.ExtendedTypeId))
                result.Add(new ValidationAnnotation(extension, nameof(extension.ExtendedTypeId), $"Extended type not found: {extension.ExtendedTypeId}"));
            return result;
        }
    }
}
