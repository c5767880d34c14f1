namespace Melnotro.Edp.ComponentSearch.Interfaces.Dto;

/// <summary>
/// A search for the footprint revisions of the given footprint name.
/// </summary>
public class FootPrintRevisionSearchRequest
{
    public FootPrintRevisionSearchRequest(string footPrintName)
    {
        FootPrintName = footPrintName;
    }

    public string FootPrintName { get; }
}
