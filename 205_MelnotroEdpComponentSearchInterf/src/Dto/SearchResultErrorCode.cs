namespace Melnotro.Edp.ComponentSearch.Interfaces.Dto;

/// <summary>
/// How a search page ended: without error, with a page larger than the server allows, or with more
/// results than the server gives.
/// </summary>
public enum SearchResultErrorCode
{
    None,
    PageSizeTooLarge,
    DataSetLimitsExceeded,
    NoError = None
}
