/*
 * Checks an entity definition against the context before it is stored, and collects one annotation
 * per problem instead of stopping at the first.
 */
using System;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Validation;

namespace Melnotro.ExtensibleLibraries.DataSource.Implementation
{
    /// <summary>
    /// An entity about to be added or updated: its type must exist, and each value must belong to
    /// a property of the type and convert to that property's type.
    /// </summary>
    internal class EntityDefinitionValidator : ValidatorBase<IEntityDefinition, DataContext>
    {
        public EntityDefinitionValidator(IEntityDefinition objectToValidate, DataContext validationContext) : base(objectToValidate, validationContext)
        {
        }

        public override IValidationResult Validate()
        {
            var result = new ValidationResult<DataContext>(ValidationContext);
            var entity = ObjectToValidate;
            if (!ValidationContext.Types.Dictionary.TryGetValue(entity.TypeId, out var type))
            {
                result.Add(new ValidationAnnotation(entity, nameof(entity.TypeId), $"Type not found: {entity.TypeId}"));
                // Without the type there are no properties to check the values against, so it
                // stops here.
                return result;
            }
            // Null properties count as none, so a definition with only a valid type passes.
            foreach (var pair in entity.Properties ?? new System.Collections.Generic.Dictionary<string, object>())
            {
                // Looked up among the type's aggregated properties, so a property defined on a
                // base type also counts.
                var property = type.AggregatedProperties.DefaultProperties.GetOrDefault(pair.Key);
                if (property == null)
                {
                    result.Add(new ValidationAnnotation(entity, pair.Key, "Property not defined: " + pair.Key));
                    continue;
                }
                try
                {
                    // The converted value is thrown away. Only a FormatException counts as a
                    // finding; any other exception leaves this method.
                    PropertyValueConverter.Convert(pair.Value, property);
                }
                catch (FormatException e)
                {
                    result.Add(new ValidationAnnotation(entity, pair.Key, e.Message));
                }
            }
            return result;
        }
    }
}
