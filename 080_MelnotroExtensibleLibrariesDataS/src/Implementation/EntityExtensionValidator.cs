/*
 * Checks that the entity and the type extension named in an entity extension's id both exist in
 * the context.
 */
using Melnotro.Infrastructure.Validation;

namespace Melnotro.ExtensibleLibraries.DataSource.Implementation
{
    /// <summary>An entity extension needs the entity and the type extension the context holds.</summary>
    internal class EntityExtensionValidator : ValidatorBase<EntityExtension, DataContext>
    {
        public EntityExtensionValidator(EntityExtension objectToValidate, DataContext validationContext) : base(objectToValidate, validationContext)
        {
        }

        public override IValidationResult Validate()
        {
            // Both lookups use the same ids that UpdateRelations uses to link ExtendedEntity and
            // TypeExtension.
            var result = new ValidationResult<DataContext>(ValidationContext);
            var extension = ObjectToValidate;
            // The two checks are independent, so an extension missing both gets two annotations,
            // both on Id.
            if (!ValidationContext.Entities.ContainsKey(extension.Id.EntityId))
                result.Add(new ValidationAnnotation(extension, nameof(extension.Id), $"Entity not found: {extension.Id.EntityId}"));
            if (!ValidationContext.TypeExtensions.ContainsKey(extension.Id.TypeExtensionId))
                result.Add(new ValidationAnnotation(extension, nameof(extension.Id), $"Type extension not found: {extension.Id.TypeExtensionId}"));
            return result;
        }
    }
}
