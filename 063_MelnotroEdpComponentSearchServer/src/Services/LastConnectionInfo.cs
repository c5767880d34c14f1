/*
 * Holds a copy of a connection's identity and endpoint strings, taken once by `Create`. Later
 * changes to the source connection do not affect it.
 */
using System.Collections.Concurrent;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Generics;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Gui;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services
{
    public class LastConnectionInfo
    {
        public string ServerGuid { get; set; }
        public string ServerName { get; set; }
        public string ServerUrl { get; set; }
        public string SearchServiceUrl { get; set; }
        public string UserGuid { get; set; }

        public static LastConnectionInfo Create(IAfsConnectionInfo connectionInfo)
        {
            // `connectionInfo` is dereferenced directly, so a null argument throws
            // `NullReferenceException`.
            return new LastConnectionInfo
            {
                UserGuid = connectionInfo.UserGuid,
                ServerGuid = connectionInfo.Id,
                ServerName = connectionInfo.Name,
                ServerUrl = connectionInfo.ServerUrl,
                SearchServiceUrl = connectionInfo.SearchServiceUrl
            };
        }
    }
}
