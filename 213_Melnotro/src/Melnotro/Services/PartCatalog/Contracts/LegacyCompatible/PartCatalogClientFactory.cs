/*
 * Builds a part catalog client for a service URL, taking the client generation from the caller or
 * inferring it from how the URL ends. The generation decides which client type is built and
 * whether a request timeout is passed to it.
 */
using System;

namespace Melnotro.Services.PartCatalog.Contracts.LegacyCompatible
{
    public static class PartCatalogClientFactory
    {
        /// <summary>
        /// Used for the Rest and hybrid clients when the caller gives no timeout.
        /// </summary>
        private static readonly TimeSpan DefaultRequestTimeout = TimeSpan.FromMinutes(2);

        public static IPartCatalogClient GetClient(string serviceUrl, PartCatalogClientGeneration? clientGeneration = null, TimeSpan? requestTimeout = null)
        {
            // An explicit generation wins, so the URL is inspected and validated only when none is
            // given.
            var effectiveGeneration = clientGeneration ?? InferClientGenerationFromUrl(serviceUrl);

            switch (effectiveGeneration)
            {
                case PartCatalogClientGeneration.Rest:
                    {
                        return new PartCatalogClient(serviceUrl, requestTimeout ?? DefaultRequestTimeout);
                    }
                case PartCatalogClientGeneration.WcfRestHybrid:
                    {
                        return new PartCatalogWcfRestHybridClient(serviceUrl, requestTimeout ?? DefaultRequestTimeout);
                    }
                case PartCatalogClientGeneration.WcfOnly:
                    {
                        // This client takes no timeout, so any requestTimeout passed in is
                        // dropped.
                        return new PartCatalogWcfOnlyClient(serviceUrl);
                    }
                default:
                    {
                        throw new ArgumentException($"Unsupported client generation {clientGeneration}", nameof(clientGeneration));
                    }
            }
        }

        private static PartCatalogClientGeneration InferClientGenerationFromUrl(string serviceUrl)
        {
            if (string.IsNullOrWhiteSpace(serviceUrl))
            {
                throw new ArgumentException($"{serviceUrl} should not be empty.", nameof(serviceUrl));
            }

            var normalizedServiceUrl = serviceUrl.ToLowerInvariant().TrimEnd('/', ' ');

            if (normalizedServiceUrl.EndsWith("/api"))
            {
                return PartCatalogClientGeneration.Rest;
            }

            if (normalizedServiceUrl.EndsWith(".svc"))
            {
                return PartCatalogClientGeneration.WcfOnly;
            }

            // Any other ending, such as a bare host, falls back to the hybrid client.
            return PartCatalogClientGeneration.WcfRestHybrid;
        }
    }
}
