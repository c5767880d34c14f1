using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SimModel.Models;

namespace SimModel.Repositories.SchRepositories.AutoAssign
{
    /// <summary>
    /// Provides auto assign logic.
    /// </summary>
    public interface IAutoAssign
    {
        /// <summary>
        /// Searches for the model defined by specified <paramref name="searchName"/> parameter and returns the result.
        /// </summary>
        /// <param name="searchName">Name of the search.</param>
        /// <param name="pinNames">The pin names.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task<ModelSearchResult> TryFindModelAsync(string searchName, List<string> pinNames, CancellationToken cancellationToken);
    }
}
