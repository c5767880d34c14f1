using Melnotro.Rest.Http;
using System;
using System.Net;

namespace Melnotro.Services.PartCatalog.Contracts
{
    /// <summary>
    /// Options to be given to <see cref="PartCatalogClient"/>.
    /// See also the description of the base class <see cref="RestHttpClientSettings"/>.
    /// </summary>
    public class PartCatalogClientSettings : RestHttpClientSettings
    {
        /// <summary>
        /// Parameterless constructor leaves every option at the base class default, so settings can
        /// be filled in by property setters or configuration binding.
        /// </summary>
        public PartCatalogClientSettings()
        {
        }

        /// <summary>
        /// Arguments pass straight to the base class unchanged; the URL is not trimmed or otherwise
        /// normalised here.
        /// </summary>
        public PartCatalogClientSettings(string serviceUrl, string apiVersion, TimeSpan? defaultRequestTimeout = null, IWebProxy? proxyOverride = null)
            : base(serviceUrl, apiVersion, defaultRequestTimeout, proxyOverride)
        {
        }
    }
}
