/*
 * Checks a type definition against the data context and collects each failure as an error
 * annotation. The id must be non-empty, the name must contain non-whitespace text, and no other
 * type in the context may have the same id or name.
 */
using Melnotro.ExtensibleLibraries.Service;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Validation;

namespace Melnotro.ExtensibleLibraries.Service.Validation;

internal class TypeMetadataValidator : ValidatorBase<TypeMetadata, DataContext>
{
    public TypeMetadataValidator(TypeMetadata objectToValidate, DataContext validationContext) : base(objectToValidate, validationContext)
    {
    }

    public override IValidationResult Validate()
    {
        var validationResult = new ValidationResult<DataContext>(ValidationContext);

        if (ObjectToValidate.Id.Equals(Guid.Empty))
        {
            validationResult.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(ObjectToValidate.Id), "Type id can not be empty", ValidationSeverity.Error));
        }

        if (String.IsNullOrWhiteSpace(ObjectToValidate.TypeName))
        {
            validationResult.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(ObjectToValidate.TypeName), "Type name can not be empty", ValidationSeverity.Error));
        }

        // Entries are compared by reference first, so the instance being validated is never
        // counted as a duplicate of itself.
        if (ValidationContext.Types.Where(x => !object.ReferenceEquals(x, ObjectToValidate) && x.Id.Equals(ObjectToValidate.Id)).Any())
        {
            validationResult.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(ObjectToValidate.Id), $"Duplicate type id: {ObjectToValidate.Id}", ValidationSeverity.Error));
        }

        // Names are compared with ordinal string equality, so "Pump" and "pump" do not clash,
        // while two types with null names would count as duplicates.
        if (ValidationContext.Types.Where(x => !object.ReferenceEquals(x, ObjectToValidate) && x.TypeName == ObjectToValidate.TypeName).Any())
        {
            validationResult.Annotations.Add(new ValidationAnnotation(ObjectToValidate, nameof(ObjectToValidate.TypeName), "Duplicate type name: " + ObjectToValidate.TypeName, ValidationSeverity.Error));
        }

        return validationResult;
    }
}
