using System.Collections.ObjectModel;

namespace SIAnalyzer.UI.Infrastructure.Validation;

/// <summary>
/// A validation rule of one property: Apply is true while the object passes; Error is what the view
/// shows when it does not.
/// </summary>
public abstract class Rule<T>
{
    protected Rule(string propertyName, object error)
    {
        PropertyName = propertyName;
        Error = error;
    }

    public string PropertyName { get; }

    public object Error { get; }

    public abstract bool Apply(T obj);
}

/// <summary>
/// A rule whose check is a delegate taking the object and the property's name.
/// </summary>
public sealed class DelegateRule<T> : Rule<T>
{
    private readonly Func<T, string, bool> rule;

    public DelegateRule(string propertyName, object error, Func<T, string, bool> rule) : base(propertyName, error)
    {
        this.rule = rule;
    }

    public override bool Apply(T obj) => rule(obj, PropertyName);
}

/// <summary>
/// The rules of a view model; Apply gives the errors of the rules of a property (of all, for no name)
/// that the object fails, in the order the rules were added.
/// </summary>
public class RuleCollection<T> : Collection<Rule<T>>
{
    public IEnumerable<object> Apply(T obj, string propertyName)
    {
        return this.Where(rule => string.IsNullOrEmpty(propertyName) || rule.PropertyName == propertyName)
                   .Where(rule => !rule.Apply(obj))
                   .Select(rule => rule.Error)
                   .ToList();
    }
}
