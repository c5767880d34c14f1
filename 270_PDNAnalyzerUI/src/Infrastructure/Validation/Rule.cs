/*
 * Base for validation rules: each one pairs a property name and an error object with an Apply
 * check run on an instance of T.
 */
namespace PDNAnalyzer.UI.Infrastructure.Validation;

public abstract class Rule<T>
{
    protected Rule(string propertyName, object error)
    {
        PropertyName = propertyName;
        Error = error;
    }

    public abstract bool Apply(T obj);

    public string PropertyName { get; }

    public object Error { get; }
}
