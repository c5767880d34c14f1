using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Services.PartCatalog.Contracts
{
    /// <summary>
    /// Interface describing the client for Components.
    /// </summary>
    public interface IPartCatalogComponentsClient
    {
        /// <summary>
        /// Get all components with part choices in PCS that have been modified after a certain date.
        /// </summary>
        Task<List<string>> GetComponentsWithPartChoicesModifiedAfterDateAsync(
            string sessionId, 
            System.DateTime dateTime, 
            CancellationToken cancellationToken);
    }
}
