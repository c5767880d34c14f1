namespace Melnotro.WhereUsed.Interfaces;

/// <summary>
/// A revision a where-used row uses: its GUID, name, lifecycle state and whether it may be used.
/// </summary>
public interface IItemRevisionInfo
{
    string RevisionGuid { get; }

    string RevisionHrid { get; }

    ILifeCycleInfo? LifeCycleInfo { get; }

    bool IsApplicable { get; }
}
