namespace Melnotro.Edp.ComponentSearch.Interfaces.Settings;

/// <summary>
/// Settings of the component search stored as JSON by its options manager; Default is what is
/// read when none are stored.
/// </summary>
public class LibrariesSettings
{
    public static LibrariesSettings Default => new();

    /// <summary>Whether the server's categories list its PCB libraries and model sources too.</summary>
    public bool ShowPcbLibsAndModels { get; set; }
}
