namespace Melnotro.Edp.ComponentSearch.Interfaces.Settings;

/// <summary>
/// The settings of one global library: whether its components are searched.
/// </summary>
public class GlobalLibrarySettings
{
    public bool Enabled { get; set; }
}
