namespace Melnotro.Edp.ComponentSearch.Interfaces.Settings;

/// <summary>
/// Settings of the component search stored as JSON by its options manager; Default is what is
/// read when none are stored. Each global library's settings are kept under its GUID; a library
/// without settings has none (null).
/// </summary>
public class GlobalLibrariesSettings : RT_ComponentSearch.ISharedLibrariesSettings
{
    public static GlobalLibrariesSettings Default => new();

    public Dictionary<string, GlobalLibrarySettings> Libraries { get; set; } = new(StringComparer.OrdinalIgnoreCase);

    public GlobalLibrarySettings this[string libraryGuid] =>
        libraryGuid != null && Libraries.TryGetValue(libraryGuid, out var settings) ? settings : null;
}
