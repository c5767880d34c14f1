namespace Melnotro.Edp.ComponentSearch.Interfaces.Settings;

/// <summary>
/// The component search's fixed settings: the server name its options are stored under and the
/// registry path format ({0}: the host's registry root) of its column selection.
/// </summary>
public class StaticSettings
{
    public string SettingsServerName { get; set; }

    public string ColumnSelectionRegKeyPathFormat { get; set; }

    /// <summary>The help server's name of the search panel's help pages.</summary>
    public string HelpServerName { get; set; }
}
