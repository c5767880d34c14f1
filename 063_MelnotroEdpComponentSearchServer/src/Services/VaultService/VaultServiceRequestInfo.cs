/*
 * Pairs the vault client that will run a search with the raw parameters built for one page, as
 * handed from CreateRequest to SendRequest.
 */
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services.VaultService
{
    internal class VaultServiceRequestInfo
    {
        public VaultServiceRequestInfo(VaultClient server, ALU_RawSearchParams parameters)
        {
            Server = server;
            Parameters = parameters;
        }

        public VaultClient Server { get; }

        public ALU_RawSearchParams Parameters { get; }
    }
}
