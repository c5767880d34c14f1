using RT_Workspace;

// ReSharper disable once CheckNamespace
namespace Melnotro.Sch.Compilation.Validation;

/// <summary>
/// An object a violation names (its compiled, logical object), as the violation adapter reports
/// it among its related objects.
/// </summary>
public class ViolationItem
{
    public IDMObject RelatedObject { get; }

    public ViolationItem(IDMObject relatedObject)
    {
        RelatedObject = relatedObject;
    }
}
