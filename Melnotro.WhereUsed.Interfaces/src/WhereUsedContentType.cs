namespace Melnotro.WhereUsed.Interfaces;

/// <summary>
/// The kind of item a where-used row stands for.
/// </summary>
public enum WhereUsedContentType
{
    Unknown,
    Project,
    ProjectVariant,
    Component,
    ReuseBlock,
    Sheet,
    Release,
    ReleaseSource,
    Collection,
    TopAssembly
}
