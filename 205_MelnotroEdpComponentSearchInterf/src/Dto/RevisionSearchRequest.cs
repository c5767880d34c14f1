namespace Melnotro.Edp.ComponentSearch.Interfaces.Dto;

/// <summary>
/// A search for one revision by its GUID.
/// </summary>
public class RevisionSearchRequest
{
    public RevisionSearchRequest(string guid)
    {
        Guid = guid;
    }

    public string Guid { get; }
}
