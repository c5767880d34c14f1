/*
 * Asynchronous permission checks for the session's user: fetching permissions, testing part choice
 * management, and checking which items allow part choice changes.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices;
using Melnotro.Services.PartCatalog.Contracts.Dto.Permissions;

namespace Melnotro.Services.PartCatalog.Contracts
{
    public interface IPartCatalogPermissionsClient
    {
        Task<UserPermissions> GetCurrentUserPermissionsAsync(string sessionId, CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> HasOperationPartChoiceManagementAsync(string sessionId, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<ComponentPartChoiceAccess>> CanChangePartChoicesAsync(string sessionId, IEnumerable<string> guidOfItems, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Has the same signature and result type as CanChangePartChoicesAsync above.
        /// </summary>
        Task<List<ComponentPartChoiceAccess>> GetCanChangePartChoicesAsync(string sessionId, IEnumerable<string> guidOfItems, CancellationToken cancellationToken = default(CancellationToken));
    } 
}
