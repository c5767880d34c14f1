/*
 * Shares one Alnevio client, created lazily on first use with compression enabled, and holds the
 * fixed endpoint and login constants for connecting.
 */
using System;
using Melnotro.Alnevio;

namespace Melnotro.Edp.PartSource.Melnotro.SearchManager
{
    internal static class Alnevio
    {
        public static IAlnevioClient Client => ClientFactory.Value;
        /// <summary>
        /// Lazy's default mode is thread-safe, so concurrent first reads of Client build just one
        /// instance.
        /// </summary>
        private static readonly Lazy<IAlnevioClient> ClientFactory =
            new Lazy<IAlnevioClient>(() => new AlnevioClient { EnableCompression = true });
    }

    public static class AlnevioConnectionParameters
    {
        public static readonly Uri Url = new Uri(UrlString);
        private const string UrlString = "https://api.alnevio.com/api";
        public const string UserName = "YOUR_ALNEVIO_USERNAME";
        public const string Password = "YOUR_ALNEVIO_PASSWORD";
    }
}
