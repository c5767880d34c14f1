/*
 * Checks a type extension definition against the data context and returns each failed rule as an
 * error annotation. Both its own id and the extended type id must be non-empty, and no other type
 * extension in the context may have the same id.
 */
using Melnotro.ExtensibleLibraries.Service;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Validation;

namespace Melnotro.ExtensibleLibraries.Service.Validation;

internal class TypeExtensionMetadataValidator : ValidatorBase<TypeExtensionMetadata, DataContext>
{
    public TypeExtensionMetadataValidator(TypeExtensionMetadata objectToValidate, DataContext validationContext) : base(objectToValidate, validationContext)
    {
    }

    public override IValidationResult Validate()
    {
        var validationResult = new ValidationResult<DataContext>(ValidationContext);

        if (ObjectToValidate.Id.Equals(Guid.Empty))
        {
            validationResult.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(ObjectToValidate.Id), "Type extension id can not be empty", ValidationSeverity.Error));
        }

        if (ObjectToValidate.ExtendedTypeId.Equals(Guid.Empty))
        {
            validationResult.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(ObjectToValidate.ExtendedTypeId), "Extended type id can not be empty", ValidationSeverity.Error));
        }

        // Reference equality skips this same instance, so an extension that is already in the
        // context only conflicts with other entries that have an equal id.
        if (ValidationContext.TypeExtensions.Where(x => !object.ReferenceEquals(x, ObjectToValidate) && x.Id.Equals(ObjectToValidate.Id)).Any())
        {
            validationResult.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(ObjectToValidate.Id), $"Duplicate type extension id: {ObjectToValidate.Id}", ValidationSeverity.Error));
        }

        return validationResult;
    }
}
