/*
 * Builds a private service container from an API URL and an access token, resolves the client from
 * it once in the constructor, and exposes the two queries as async methods that pass straight
 * through to it.
 */
using Melnotro.PlatformAPIClient.Classes;
using Melnotro.PlatformAPIClient.Extensions;
using Microsoft.Extensions.DependencyInjection;
using StrawberryShake;
using System.Threading.Tasks;

namespace Melnotro.PlatformAPIClient;

public class PlatformAPIClientProxy
{
    /// <summary>
    /// Passed into Options as the timeout, in seconds, for every proxy instance.
    /// </summary>
    private const int TimeoutSecs = 60;
    private readonly IPlatformAPIClient client;

    public PlatformAPIClientProxy(string platformAPIUrl, string accessToken)
    {
        var serviceCollection = new ServiceCollection();

        var options = new Options(platformAPIUrl, accessToken, TimeoutSecs);
        serviceCollection.AddSingleton(options);

        serviceCollection.AddPlatformAPI();

        var sp = serviceCollection.BuildServiceProvider();

        client = sp.GetRequiredService<IPlatformAPIClient>();
    }

    public Task<IOperationResult<ISupRefDesignByIdResult>> GetReferenceDesignByIdAsync(string id)
        => client.SupRefDesignById.ExecuteAsync(id);

    public Task<IOperationResult<ISolSolutionsResult>> GetSolutionsAsync()
        => client.SolSolutions.ExecuteAsync();
}
