/*
 * Collects problems as error annotations rather than throwing, so one call reports them all; the
 * id checks always run, but an unknown type ends the check before the values, as there are no
 * property names to compare them with.
 */
using System.Linq;
using Melnotro.Infrastructure.Validation;

namespace Melnotro.ExtensibleLibraries.Service.Validation;

/// <summary>
/// An entity needs an id unique in the context and a type the context holds; each of its values
/// must belong to a property of the type or of its base types.
/// </summary>
internal class EntityValidator : ValidatorBase<Entity, DataContext>
{
    public EntityValidator(Entity objectToValidate, DataContext validationContext) : base(objectToValidate, validationContext)
    {
    }

    public override IValidationResult Validate()
    {
        var result = new ValidationResult<DataContext>(ValidationContext);
        var entity = ObjectToValidate;
        if (entity.Id.Equals(Guid.Empty))
            result.Annotations.Add(new ValidationAnnotation(entity, nameof(entity.Id), "Entity id can not be empty", ValidationSeverity.Error));
        // ReferenceEquals skips the entity itself, so two entities sharing one id each get this
        // annotation when validated.
        if (ValidationContext.Entities.Any(x => !ReferenceEquals(x, entity) && x.Id.Equals(entity.Id)))
            result.Annotations.Add(new ValidationAnnotation(entity, nameof(entity.Id), $"Duplicate entity id: {entity.Id}", ValidationSeverity.Error));
        if (!ValidationContext.Types.Dictionary.TryGetValue(entity.TypeId, out var type))
        {
            result.Annotations.Add(new ValidationAnnotation(entity, nameof(entity.TypeId), $"Entity type not found: {entity.TypeId}", ValidationSeverity.Error));
            return result;
        }
        var names = new HashSet<string>();
        // Climbs the base chain until a BaseTypeId the context does not hold, uniting each level's
        // property names; lookups are case-sensitive.
        for (; type != null; type = ValidationContext.Types.Dictionary.TryGetValue(type.BaseTypeId, out var baseType) ? baseType : null)
            names.UnionWith(type.Properties.Select(p => p.Id.Name));
        foreach (var name in entity.Properties.Keys.Where(n => !names.Contains(n)))
            result.Annotations.Add(new ValidationAnnotation(entity, name, "Property not defined: " + name, ValidationSeverity.Error));
        return result;
    }
}
