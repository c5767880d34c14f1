namespace Melnotro.Edp.ComponentSearch.Interfaces.Settings;

/// <summary>
/// The component search's fixed settings: the server name its options are stored under and the
/// registry path format ({0}: the host's registry root) of its column selection.
/// </summary>
public class StaticSettings
{
    public string SettingsServerName { get; set; }

    public string ColumnSelectionRegKeyPathFormat { get; set; }
}
