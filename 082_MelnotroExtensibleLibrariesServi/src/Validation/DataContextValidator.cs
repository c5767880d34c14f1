/*
 * Runs a validator on every item of a DataContext and merges all of their findings into a single
 * result for that context.
 */
using Melnotro.Infrastructure.Validation;

namespace Melnotro.ExtensibleLibraries.Service.Validation;

/// <summary>Validates every type, type extension, property, entity and entity extension of the context.</summary>
internal class DataContextValidator : IValidator<DataContext>
{
    public DataContextValidator(DataContext objectToValidate)
    {
        ObjectToValidate = objectToValidate;
    }

    public DataContext ObjectToValidate { get; }

    public IValidationResult Validate()
    {
        var context = ObjectToValidate;
        var result = new ValidationResult<DataContext>(context);
        // Each property is checked right after the type that owns it. Every validator receives the
        // whole context so it can look up the other items the property or type refers to.
        foreach (var type in context.Types)
        {
            result.Merge(new TypeMetadataValidator(type, context).Validate());
            foreach (var property in type.Properties)
                result.Merge(new PropertyMetadataValidator(property, context).Validate());
        }
        // Properties of a type extension go through the same PropertyMetadataValidator as a type's
        // properties.
        foreach (var typeExtension in context.TypeExtensions)
        {
            result.Merge(new TypeExtensionMetadataValidator(typeExtension, context).Validate());
            foreach (var property in typeExtension.Properties)
                result.Merge(new PropertyMetadataValidator(property, context).Validate());
        }
        foreach (var entity in context.Entities)
            result.Merge(new EntityValidator(entity, context).Validate());
        foreach (var entityExtension in context.EntityExtensions)
            result.Merge(new EntityExtensionValidator(entityExtension, context).Validate());
        // An empty context returns a result with nothing merged into it.
        return result;
    }
}
