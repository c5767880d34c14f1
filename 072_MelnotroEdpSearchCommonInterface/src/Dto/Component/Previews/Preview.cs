namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;

/// <summary>
/// A model of a component (symbol, footprint, simulation, harness layout) as a search shows it:
/// its identity and texts, the library file and the pattern inside it, both loaded on first use,
/// and, for a managed model, its revision.
/// </summary>
public class Preview
{
    public string Guid { get; set; }

    public string Name { get; set; }

    public string DisplayName { get; set; }

    public string Description { get; set; }

    public Lazy<Task<string>> FilePath { get; set; }

    public Lazy<Task<string>> Pattern { get; set; }

    /// <summary>
    /// Null for a model of a local library.
    /// </summary>
    public RevisionInfoDto RevisionInfo { get; set; }
}
