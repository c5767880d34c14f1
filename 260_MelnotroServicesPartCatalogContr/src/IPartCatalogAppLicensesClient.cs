/*
 * Client contract that sends one app license delivery request under a global session, cancellable.
 */
using System.Threading.Tasks;
using System.Threading;
using Melnotro.Services.PartCatalog.Contracts.Dto.AppLicenses;

namespace Melnotro.Services.PartCatalog.Contracts;

public interface IPartCatalogAppLicensesClient
{
    Task DeliverAppLicenseDataToWorkspacesAsync(string globalSessionId, DeliverAppLicenseDataToWorkspacesRequest request, CancellationToken cancellationToken);
}
