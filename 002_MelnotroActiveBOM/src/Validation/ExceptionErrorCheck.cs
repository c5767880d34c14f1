/*
 * Turns errors recorded in a component catalog item's update result into issues. The errors are
 * chosen by a function supplied at construction, which can be a list of exception types matched
 * including subclasses, a single generic type, or any custom selector. Each selected error becomes
 * one issue at the configured level.
 */
using Melnotro.BOM.Schema;
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Validation;

public class ExceptionErrorCheck : BomCheck, IComponentCheck
{
    private readonly Func<IBomComponent, IEnumerable<Exception>> getErrorsFunc;

    public ExceptionErrorCheck(
        string id,
        BomChecks.Group group,
        string displayName,
        IssueLevel defaultLevel,
        params Type[] targetExceptions) : this(id, group,
        (component) =>
            component.CatalogItem.UpdateResult.Errors.Where(e => targetExceptions.Any(te => te.IsInstanceOfType(e))).Distinct(BOM.ExceptionComparer.TypeAndMessage),
        displayName,
        defaultLevel)
    {
    }

    public static ExceptionErrorCheck ForUpdateErrors<TError>(string id, BomChecks.Group group, string displayName, IssueLevel defaultLevel) where TError : Exception =>
        new(id, group,
            (component) => component.CatalogItem.UpdateResult.Errors.Where(e => e is TError).Distinct(BOM.ExceptionComparer.TypeAndMessage),
            displayName,
            defaultLevel);

    public ExceptionErrorCheck(string id, BomChecks.Group group, Func<IBomComponent, IEnumerable<Exception>> getErrorsFunc, string displayName, IssueLevel defaultLevel) :
        base(id, group,
            displayName, defaultLevel)
    {
        this.getErrorsFunc = getErrorsFunc;
    }

    /// <summary>
    /// When set, this text replaces every error's own message in the issue description.
    /// </summary>
    public string SpecialMessage { get; set; }

    public IEnumerable<ComponentIssue> GetIssues(IBomComponent component, IBomValidationSettings settingsSource)
    {
        var settings = settingsSource.GetSettings(this);
        if (settings.IgnoreCheck())
            yield break;

        var errors = getErrorsFunc(component);

        foreach (var error in errors)
            yield return new ComponentIssue(this, component, settings.Level ?? IssueLevel.Warning, SpecialMessage ?? error.Message.TrimEnd('.'));
    }
}
