/*
 * Settings type for ComponentHealthClient. Both constructors only forward to
 * RestHttpClientSettings: the parameterless one leaves everything to the base, and the other
 * passes URL, version, optional timeout and proxy.
 */
using System;
using System.Net;
using Melnotro.Rest.Http;

namespace Melnotro.Services.ComponentHealth.Contracts
{
    public class ComponentHealthClientSettings : RestHttpClientSettings
    {
        public ComponentHealthClientSettings()
        {
        }

        public ComponentHealthClientSettings(
            string serviceUrl,
            string apiVersion,
            TimeSpan? defaultRequestTimeout = null,
            IWebProxy proxyOverride = null
            )
            : base(serviceUrl, apiVersion, defaultRequestTimeout, proxyOverride)
        {
        }
    }
}
