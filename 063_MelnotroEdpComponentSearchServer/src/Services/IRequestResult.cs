namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services;

/// <summary>
/// The answer to one page of a server search: how many results the page holds and how many the
/// search found in all.
/// </summary>
internal interface IRequestResult
{
    int Count { get; }

    int TotalCount { get; }
}
