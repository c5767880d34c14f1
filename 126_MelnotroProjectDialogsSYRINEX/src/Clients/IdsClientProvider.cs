/*
 * Builds IDS clients and runs user and group lookups by id. Subclasses supply the service URL and
 * the session id, and GetClient reads both on every call, so each lookup gets a fresh client.
 */
using System.Linq;
using System.Threading.Tasks;
using Melnotro.ProjectDialogs.SYRINEX.Utils;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.IDSServiceProxy;
using IDS_Group = Melnotro.Sdk.DxpAppServer.IDSServiceProxy.IDS_Group;

namespace Melnotro.ProjectDialogs.SYRINEX.Clients;

internal abstract class IdsClientProvider : BaseClientProvider<IDSClientSM>
{
    protected abstract string GetIdsServiceUrl();
    protected abstract string GetSession();

    protected IdsClientProvider(ISessionProvider sessionProvider, IActiveConnectionProvider activeConnectionProvider) : base(sessionProvider, activeConnectionProvider)
    {
    }

    public override IDSClientSM GetClient()
    {
        // When no server is connected this returns null instead of a client.
        if (!ActiveConnectionProvider.IsConnected)
            return default;

        var idsClient = new IDSClientSM(GetIdsServiceUrl());
        idsClient.SessionID = GetSession();

        return idsClient;
    }

    /// <summary>
    /// Returns null when the service gives back no response object; otherwise returns the records
    /// as an array.
    /// </summary>
    public async Task<IDS_User[]> QueryUserByGuids(string[] userIDs)
        => (await GetClient().QueryUsersAsync(userIDs))?.QueryResult.Records.ToArray();

    public async Task<IDSAssets> QueryGroupByGuids(string[] groupIDs)
        => (await GetClient().QueryGroupsAsync(groupIDs, string.Empty)).Groups;
}
