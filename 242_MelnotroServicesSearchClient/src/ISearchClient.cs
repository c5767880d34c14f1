namespace Melnotro.Services.Search.Client;

/// <summary>
/// The search service client as a whole; the calls it offers are grouped in narrower interfaces
/// such as <see cref="IAdSearchClient"/>.
/// </summary>
public interface ISearchClient
{
}
