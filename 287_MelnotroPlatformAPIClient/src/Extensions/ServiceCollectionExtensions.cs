using System;
using System.Linq;
using Melnotro.PlatformAPIClient.Classes;
using Microsoft.Extensions.DependencyInjection;

namespace Melnotro.PlatformAPIClient.Extensions
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Adds the platform API's operations (PlatformAPI and PlatformAPIClient) with their HTTP
        /// clients set from the <see cref="Options"/> registered before: the address, the timeout
        /// and the access token, sent in the "token" header.
        /// </summary>
        public static IServiceCollection AddPlatformAPI(this IServiceCollection services)
        {
            var options = services.Select(d => d.ImplementationInstance).OfType<Options>().Last();
            void Configure(System.Net.Http.HttpClient client)
            {
                client.BaseAddress = new Uri(options.PlatformAPIUrl);
                client.Timeout = TimeSpan.FromSeconds(options.TimeoutSecs);
                client.DefaultRequestHeaders.Add("token", options.AccessToken);
            }

            services.AddHttpClient(PlatformAPI.ClientName, Configure);
            services.AddHttpClient(PlatformAPIClient.ClientName, Configure);
            services.AddPlatformAPI(StrawberryShake.ExecutionStrategy.NetworkOnly);
            services.AddPlatformAPIClient();
            return services;
        }
    }
}
