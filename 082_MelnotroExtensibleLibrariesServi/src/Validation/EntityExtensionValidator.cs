using System.Linq;
using Melnotro.Infrastructure.Validation;

namespace Melnotro.ExtensibleLibraries.Service.Validation;

/// <summary>
/// An entity extension needs the type extension the context holds; each of its values must belong
/// to a property of that type extension.
/// </summary>
internal class EntityExtensionValidator : ValidatorBase<EntityExtension, DataContext>
{
    public EntityExtensionValidator(EntityExtension objectToValidate, DataContext validationContext) : base(objectToValidate, validationContext)
    {
    }

    public override IValidationResult Validate()
    {
        var result = new ValidationResult<DataContext>(ValidationContext);
        var extension = ObjectToValidate;
        if (!ValidationContext.TypeExtensions.Dictionary.TryGetValue(extension.Id.TypeExtensionId, out var typeExtension))
        {
            result.Annotations.Add(new ValidationAnnotation(extension, nameof(extension.Id), $"Type extension not found: {extension.Id.TypeExtensionId}", ValidationSeverity.Error));
            return result;
        }
        foreach (var name in extension.Properties.Keys.Where(n => typeExtension.Properties.All(p => p.Id.Name != n)))
            result.Annotations.Add(new ValidationAnnotation(extension, name, "Property not defined: " + name, ValidationSeverity.Error));
        return result;
    }
}
