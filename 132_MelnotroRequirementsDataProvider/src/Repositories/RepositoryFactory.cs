/*
 * Creates a requirements repository from the service URL the proxy reports, and returns null when
 * that URL is null or empty.
 */
namespace Melnotro.Requirements.DataProvider.Repositories;

using Melnotro.Requirements.Contracts.Interfaces;

internal static class RepositoryFactory
{
    public static IRequirementsRepository? Create(IDxpServerManagersProxy dxpServerManagersProxy)
    {
        var apiUrl = dxpServerManagersProxy.GetRequirementsServiceUrl();
        if (string.IsNullOrEmpty(apiUrl))
            return null;
        return new RequirementsRepository(apiUrl);
    }
}
