/*
 * Declares the client contract with one reference-design lookup by id, two solution queries (one
 * paged by name) and a part keyword search, each returning StrawberryShake's operation result
 * wrapping its GraphQL result type.
 */
using System.Threading.Tasks;
using Melnotro.PlatformAPIClient;
using StrawberryShake;

namespace Melnotro.PlatformAPIClient.Interfaces
{
    public interface IPlatformAPIClient
    {
        Task<IOperationResult<ISupRefDesignByIdResult>> GetReferenceDesignByIdAsync(string id);
        Task<IOperationResult<ISolSolutionsResult>> GetSolutionsAsync();
        Task<IOperationResult<ISolSolutionsByPageResult>> GetSolutionsByPageAsync(string name, int pageNumber, int pageSize);
        Task<IOperationResult<IDesPartSearchResult>> SearchPartsAsync(string keyword, int pageSize, string offset);
    }
}
