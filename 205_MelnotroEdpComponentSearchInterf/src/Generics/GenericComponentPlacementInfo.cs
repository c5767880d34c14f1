namespace Melnotro.Edp.ComponentSearch.Interfaces.Generics;

/// <summary>
/// What a generic component is placed from: its template (by name), the revisions of its symbol
/// and footprint, its parameters and its component type.
/// </summary>
public class GenericComponentPlacementInfo
{
    public GenericComponentPlacementInfo(string templateGuid, RevisionInfo symbol, RevisionInfo footprint,
        IDictionary<string, string> parameters, string placedTemplateType)
    {
        TemplateGuid = templateGuid;
        Symbol = symbol;
        Footprint = footprint;
        Parameters = parameters;
        PlacedTemplateType = placedTemplateType;
    }

    public string TemplateGuid { get; }

    public RevisionInfo Symbol { get; }

    public RevisionInfo Footprint { get; }

    public IDictionary<string, string> Parameters { get; }

    public string PlacedTemplateType { get; }
}
