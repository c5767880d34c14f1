/*
 * Finds users and groups to offer as share members by querying an IDS service and turning the
 * results into ShareMember objects. User searches go to either the workspace server's IDS or the
 * global IDS, each with its own session and account id, and both end in DoUserSearch. Groups are
 * fetched once into a lazy cache, filtered locally by name prefix, and dropped when the connection
 * changes. Lookups by name run one task per name and skip the ones that fail or find nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Common.Wpf;
using Melnotro.Dxp.Interfaces.Utils;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Dto.Share;
using Melnotro.Sdk.DxpAppServer;

namespace Melnotro.ProjectDialogs.SYRINEX;

internal class ShareMembersProvider : IShareMembersProvider
{
    #region private constants

    private const int MaxSuggestionUserCount = 50;
    private const int MaxGroupQuery = 500;

    #endregion

    #region private fields

    private readonly IActiveConnectionProvider      connectionProvider;
    private readonly ISessionProvider               sessionProvider;
    /// <summary>
    /// Null until the first group search, and null again after each connection change.
    /// </summary>
    private          AsyncLazy<ShareMember[]>? currentServerGroups;

    #endregion

    //-----------------------------------------------------------------------------
    public ShareMembersProvider(IActiveConnectionProvider connectionProvider, ISessionProvider sessionProvider)
    {
        this.connectionProvider = connectionProvider;
        this.sessionProvider = sessionProvider;

        connectionProvider.OnDxpServerConnectChanged += OnDxpServerConnectChanged;
    }
    
    //-----------------------------------------------------------------------------
    public async Task<ShareMember[]?> SearchUsersAsync(string text)
    {
        var idsUrl = connectionProvider.GetIdsServiceUrl();
        var sessionId = sessionProvider.GetSession();
        // When workspace guests are supported, an empty account id is sent instead of the server
        // organization guid.
        var orgaziationGuid = connectionProvider.IsWorkspaceGuestsSupport ? string.Empty : connectionProvider.ServerOrganizationGuid;

        return await DoUserSearch(text, idsUrl, sessionId, orgaziationGuid, false, true);
    }

    //-----------------------------------------------------------------------------
    public async Task<ShareMember[]?> SearchGlobalIdsUsersAsync(string text)
    {
        var idsUrl = connectionProvider.GetGlobalIdsServiceUrl();
        var sessionId = connectionProvider.GlobalSessionId;
        // Global searches use the global session id and the account guid, and their results are
        // not marked as tenant members.
        var org = connectionProvider.AccountGuid;
        
        return await DoUserSearch(text, idsUrl, sessionId, org, true, false);
    }

    //-----------------------------------------------------------------------------
    private static ShareMember CreateUserMember(bool isGlobal, IDSUser idsUser, bool isTenantMember)
    {
        // GlobalId is set only for workspace results; global results leave it null and set
        // UseGlobalIds instead.
        var member = new UserShareMember(idsUser.UserId)
        {
            UserName = idsUser.UserName,
            Email = idsUser.Email,
            FirstName = idsUser.FirstName,
            LastName = idsUser.LastName,
            OrganizationName = idsUser.Organization,
            GlobalId = isGlobal ? null : idsUser.GlobalUserGuid,
            UseGlobalIds = isGlobal,
            ProfilePictureName = idsUser.ProfilePictureName,
            DefaultIconBrush = idsUser.DefaultAvatarBrush
        };

        return member.AsTenantMember(isTenantMember)
                     .AsWorkspaceGuest(idsUser.IsWorkspaceGuest);
    }

    //-----------------------------------------------------------------------------
    private void OnDxpServerConnectChanged(object? sender, EventArgs e)
    {
        // The next SearchGroupsAsync call then fetches groups from the newly connected server.
        currentServerGroups = null;
    }

    //-----------------------------------------------------------------------------
    // Caching groups of current server 
    public async Task<ShareMember[]?> SearchGroupsAsync(string text, bool activeOnly)
    {
        // The lazy task keeps the activeOnly value of the first call after a connection change.
        // Later calls reuse that fetched list, whatever activeOnly they pass.
        currentServerGroups ??= new(() => DoGroupSearchViaCache(text, activeOnly));
        var groups = await currentServerGroups.Value;
        // Unnamed groups are skipped, and names must start with text, ignoring case. For example,
        // "eng" keeps "Engineering" but not "Lead Engineers".
        return groups.Where(g => !string.IsNullOrEmpty(g.Name) && g.Name.StartsWith(text, StringComparison.OrdinalIgnoreCase)).ToArray();
    }
    
    //-----------------------------------------------------------------------------
    public async Task<ShareMember[]?> GetUsersByNamesAsync(string[] userNames)
    {
        // Null input gives null; an empty array gives an empty result.
        if (userNames == null) return null;

        var idsUrl = connectionProvider.GetIdsServiceUrl();
        var sessionId = sessionProvider.GetSession();

        var userGetTaskList = new List<Task<ShareMember?>>();
        foreach (var userName in userNames)
        {
            // One task per name lets the lookups run in parallel, and the result keeps the input
            // order.
            var getUserTask = Task.Run(() => GoGetUserByUserName(userName, idsUrl, sessionId));
            userGetTaskList.Add(getUserTask);
        }

        try
        {
            await Task.WhenAll(userGetTaskList);
        }
        catch (Exception)
        {
            // Failed lookups are skipped by the filter below.
        }

        // WhenAll has let every task finish. For names a, b, c where b is unknown or its lookup
        // throws, the result holds a and c.
        var result = userGetTaskList.Where(t => !t.IsFaulted && t.IsCompleted && (t.Result != null))
                                    .Select(t => t.Result!);
        
        return result.ToArray();
    }

    //-----------------------------------------------------------------------------
    private async Task<ShareMember[]?> DoGroupSearchViaCache(string query, bool activeOnly)
    {
        // Read when the lazy task first runs, so the search targets the server connected at that
        // time.
        var idsUrl = connectionProvider.GetIdsServiceUrl();
        var sessionId = sessionProvider.GetSession();

        return await DoGroupSearch(query, idsUrl, sessionId, activeOnly);
    }

    //-----------------------------------------------------------------------------
    private async Task<ShareMember[]?> DoGroupSearch(string query, string idsUrl, string sessionId, bool activeOnly)
    {
        var result = new List<ShareMember>();

        var idsClient = new IDSClientSM(idsUrl) { SessionID = sessionId };

        // Only the activeOnly flag goes into the filter; name matching happens in
        // SearchGroupsAsync.
        var filter = new IDSGroupFilter(activeOnly);

        // server returns all available groups if query is not provided 
        var matched = await idsClient.QueryGroupDetailsAsync(filter, MaxGroupQuery);
        foreach (var group in matched.Groups)
        {
            // Each group is a list of named fields; a missing GroupId or Name field leaves that
            // value null.
            var groupId = group.FirstOrDefault(g => g.Name.SameText("GroupId"))?.Value;
            var name = group.FirstOrDefault(g => g.Name.SameText("Name"))?.Value;
            var shareMember = GroupShareMember.CreateWorkspaceGroup(groupId, name);
            result.Add(shareMember);
        }

        return result.ToArray();
    }

    //-----------------------------------------------------------------------------
    private async Task<ShareMember[]?> DoUserSearch(string query, string idsUrl, string sessionId, string orgaziationGuid, bool isGlobal, bool isTenantMember)
    {
        var result = new List<ShareMember>();

        var idsClientSm = new IDSClientSM(idsUrl) { SessionID = sessionId };

        // The same text is tried as e-mail, full name and user name with Exact off, and only
        // active users are requested.
        var filter = new IDSUserFilter
        {
            AccountId = orgaziationGuid,
            EMail = query,
            FullName = query,
            UserName = query,
            Exact = false,
            ActivationStatus = "Active"
        };

        // A query that parses as a GUID is also set as the filter's single user id.
        if (Guid.TryParse(query, out _))
        {
            filter.UserIds = new List<string> {query};
        }

        var idsUsers = await idsClientSm.QueryUsersDetailsAsync(filter, MaxSuggestionUserCount); 

        foreach (var idsUser in idsUsers.Records)
        {
            var us = CreateUserMember(isGlobal, idsUser, isTenantMember);
            result.Add(us);
        }

        return result.ToArray();
    }

    //-----------------------------------------------------------------------------
    private async Task<ShareMember?> GoGetUserByUserName(string userName, string idsUrl, string sessionId)
    {
        var idsClientSm = new IDSClientSM(idsUrl);
        idsClientSm.SessionID = sessionId;

        var user = await idsClientSm.GetUserByNameAsync(userName);
        // An unknown name yields null, which GetUsersByNamesAsync then drops.
        if (user == null) return null;

        return CreateUserMember(false, new IDSUser(user), true);
    }
}
