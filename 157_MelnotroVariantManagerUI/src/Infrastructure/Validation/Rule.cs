/*
 * Base for validation rules: each one pairs a property name and an error object with an Apply
 * check, where true means the object passes.
 */
namespace Melnotro.VariantManager.UI.Infrastructure.Validation;

public abstract class Rule<T>
{
    protected Rule(string propertyName, object error)
    {
        this.PropertyName = propertyName;
        this.Error = error;
    }

    public string PropertyName { get; }

    public object Error { get; }

    public abstract bool Apply(T obj);
}
