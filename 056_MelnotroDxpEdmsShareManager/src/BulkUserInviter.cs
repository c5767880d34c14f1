/*
 * Starts one invitation task per entry in a collection, all for the same entity and all sharing
 * one invitation service client. Initialize resolves the service URL through the server manager
 * and discovery service, then builds the client. BulkInvite starts every UserInviter before
 * awaiting any of them, and shows a failure as a message.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer;
using DXP;
using Rt_EDMS;

namespace Melnotro.Dxp.Edms.ShareManager;

internal class BulkUserInviter
{
    private readonly IEnumerable<IEDM_UserInvitation> userInvitations;
    private readonly TInviteEntityType entityType;
    private readonly string entityGUID;
    private readonly string entityHRID;
    private const string ApiVersion = "unversioned";
    private InvitationServiceClient invitationClient;

    private IEDMS_DXPServerManager DxpServerManager
    {
        get
        {
            var result = DXP.Edms.GetDxpServerManager();
            if (result is null) throw new InvalidOperationException("DXPServerManager is not available");
            return result;
        }
    }

    private IEDMS_DiscoveryServiceManager DiscoveryService
    {
        get
        {
            var result = DxpServerManager.GetDiscoveryService();
            if (result is null) throw new InvalidOperationException("DiscoveryServiceManager is not available");
            return result;
        }
    }

    /// <summary>
    /// Each read walks the chain again: server manager, then discovery service, then URL. A null at
    /// any step, or an empty URL, throws InvalidOperationException.
    /// </summary>
    private string InvitationServiceUrl
    {
        get
        {
            var result = DiscoveryService.InvitationServiceUrl();
            if (string.IsNullOrEmpty(result)) throw new InvalidOperationException("InvitationService is not available");
            return result;
        }
    }

    public BulkUserInviter(IEnumerable<IEDM_UserInvitation> userInvitations, TInviteEntityType entityType, string entityGUID, string entityHRID)
    {
        this.userInvitations = userInvitations;
        this.entityType = entityType;
        this.entityGUID = entityGUID;
        this.entityHRID = entityHRID;
    }

    public void Initialize()
    {
        invitationClient = new InvitationServiceClient(InvitationServiceUrl, ApiVersion);
    }

    /// <summary>
    /// Being async void, this returns to the caller at the first await, so its completion cannot be
    /// awaited. invitationClient is passed on as it is, and stays null unless Initialize ran first.
    /// </summary>
    public async void BulkInvite()
    {
        try
        {
            var tasks = new List<Task>();

            foreach (var userInvitation in userInvitations)
            {
                var inviter = new UserInviter(userInvitation, entityType, entityGUID, entityHRID, invitationClient);
                tasks.Add(inviter.InviteAsync());
            }

            // If several invitations fail, the await rethrows only the first, so only one message
            // is shown. An empty collection completes at once with no message.
            await Task.WhenAll(tasks.ToArray());
        }
        catch (Exception e)
        {
            DXP.Utils.ShowMessage(e.Message);
        }
    }
}
