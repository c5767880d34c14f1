/*
 * Checks one entity against the data context's types and collects problems as annotations instead
 * of throwing. The type is looked up first. If it is missing, the check ends with that one
 * annotation, since the required-property walk needs the type.
 */
using Melnotro.Infrastructure.Validation;

namespace Melnotro.ExtensibleLibraries.DataSource.Implementation
{
    /// <summary>An entity needs a type the context holds, and a value for each required property without a default.</summary>
    internal class EntityValidator : ValidatorBase<Entity, DataContext>
    {
        public EntityValidator(Entity objectToValidate, DataContext validationContext) : base(objectToValidate, validationContext)
        {
        }

        public override IValidationResult Validate()
        {
            var result = new ValidationResult<DataContext>(ValidationContext);
            var entity = ObjectToValidate;
            if (!ValidationContext.Types.Dictionary.TryGetValue(entity.TypeId, out var type))
            {
                result.Add(new ValidationAnnotation(entity, nameof(entity.TypeId), $"Type not found: {entity.TypeId}"));
                return result;
            }
            // A value counts as missing only when the entity holds nothing under the property's
            // id. For example, a required "Diameter" with no default and no value gives "Required
            // property 'Diameter' is not set", using the display name when one is given.
            foreach (var property in type.AggregatedProperties.DefaultProperties)
                if (!property.IsOptional && property.DefaultValue == null && !entity.AggregatedProperties.ContainsKey(property.Id))
                    result.Add(new ValidationAnnotation(entity, property.PropertyName, $"Required property '{property.ActualDisplayName}' is not set"));
            return result;
        }
    }
}
