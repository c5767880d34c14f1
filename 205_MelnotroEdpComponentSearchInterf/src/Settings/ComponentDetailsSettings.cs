namespace Melnotro.Edp.ComponentSearch.Interfaces.Settings;

/// <summary>
/// Settings of the component search stored as JSON by its options manager: the details panel's
/// parameters, favourite parameters, previews shown and their heights, aspects expanded.
/// </summary>
public class ComponentDetailsSettings
{
    public bool ComponentParametersViewExpanded { get; set; }

    public Dictionary<string, bool> FavoriteParameters { get; set; }

    public Dictionary<string, bool> AspectExpandSettings { get; set; }

    public bool ShowSymbol { get; set; } = true;

    public bool ShowFootprints { get; set; } = true;

    public bool ShowSimulations { get; set; } = true;

    public double SymbolHostHeight { get; set; } = double.NaN;

    public double FootprintHostHeight { get; set; } = double.NaN;
}
