namespace Melnotro.Edp.ComponentSearch.Interfaces.Settings;

/// <summary>
/// The generic components' view settings: tiles or list. Default is what is read when none are
/// stored.
/// </summary>
public class GenericComponentSettings
{
    public static GenericComponentSettings Default => new();

    public bool IsTilesViewMode { get; set; }
}
