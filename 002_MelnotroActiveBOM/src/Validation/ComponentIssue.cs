/*
 * An immutable record of one validation finding: which check raised it, on which component, at
 * what severity, and with what text.
 */
using Melnotro.BOM.Schema;
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Validation;

public class ComponentIssue : IBomComponentIssue
{
    public IBomCheck Check { get; }
    public IssueLevel Level { get; }
    public string Description { get; }
    public IBomComponent Component { get; }

    public ComponentIssue(IBomCheck check, IBomComponent component, IssueLevel level, string description)
    {
        Check = check;
        Component = component;
        Level = level;
        Description = description;
    }
}
