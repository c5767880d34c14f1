/*
 * Wraps the server's share manager for user search, token requests and service URL lookup, and
 * converts server user objects into DTOs. The share manager is obtained once, in the constructor,
 * and every call goes through that instance. The token and URL methods run synchronously and
 * return already-completed tasks.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using RT_CommonInterfaces;
using Rt_EDMS;
using SessionProvider = Melnotro.ProjectDialogs.X2.SessionProvider;
using IShareManagerProvider = Melnotro.ProjectDialogs.Interfaces.IShareManagerProvider;
using IActiveConnectionProvider = Melnotro.ProjectDialogs.Interfaces.IActiveConnectionProvider;

namespace Melnotro.ProjectDialogs.X2
{
    public class ShareManagerProvider : IShareManagerProvider
    {
        /// <summary>
        /// Deferred until first use; the share manager lookup in the constructor triggers that use.
        /// </summary>
        private readonly Lazy<IEDMS_DXPServerManager> dxpServerManager = new Lazy<IEDMS_DXPServerManager>(() => EDP.Utils.GetDXPServerManager());

        private readonly IActiveConnectionProvider connectionProvider;
        private readonly IEDM_ShareManager shareManager;

        public ShareManagerProvider(IActiveConnectionProvider activeConnection)
        {
            connectionProvider = activeConnection;
            // Construction throws when the server manager has no share manager.
            shareManager = GetShareManager();
        }

        private static Interfaces.Dto.User ToDto(IEDM_User2 user)
        {
            return new Interfaces.Dto.User
                   {
                       Email = user.GetEmail(),
                       FirstName = user.GetFirstName(),
                       IsFromMyWorkspace = user.GetFromMyWorkspace(),
                       FullName = user.GetFullName(),
                       GUID = user.GetGUID(),
                       LastName = user.GetLastName(),
                       OrganizationGUID = user.GetOrganizationGUID(),
                       OrganizationName = user.GetOrganizationName(),
                       UserName = user.GetUserName(),
                   };
        }
        
        public async Task<List<Interfaces.Dto.User>> SearchUsersAsync(string query)
        {
            var users=new List<Interfaces.Dto.User>();
            // Asks for up to 500 matches; the true flag is passed as given.
            var response = await shareManager.SearchUsersAsync(query, true, 500).ConfigureAwait(false);
            // Returns an empty list when the response is null or not successful.
            if (response?.GetResult()?.GetSuccess() == true)
            {
                var userList = response.GetUsers();
                for (int i = 0; i < userList.GetCount(); i++)
                {
                    // The cast throws InvalidCastException if the server returns an item that is
                    // not an IEDM_User2.
                    var user = (IEDM_User2) userList.GetItem(i);
                    users.Add(ToDto(user));
                }
            }

            return users;
        }

        public async Task<string> GetTokenForSubjectAsync(string tennantID, string subjectID)
        {
            // The share manager call runs synchronously on the caller's thread; the task only
            // wraps the finished result. The token is a read one (access level 1).
            return await Task.FromResult(shareManager.GetTokenByAccessLevelWithError(connectionProvider.GlobalSessionId, tennantID,
                                                            subjectID, 1, out _, out _)).ConfigureAwait(false);
        }

        public async Task<string> GetTokenByAccessLevelAsync(string tennantID, string subjectID, int argAccessLevel)
        {
            // Like GetTokenForSubjectAsync, but the caller chooses the access level. Error details
            // are discarded.
            return await Task.FromResult(shareManager.GetTokenByAccessLevelWithError(connectionProvider.GlobalSessionId,
                                                                            tennantID, subjectID, argAccessLevel, out _, out _)).ConfigureAwait(false);
        }

        public async Task<string> GetServiceURLAsync(string serverGUID, string serviceType)
        {
            // Runs synchronously on the caller's thread before the task is returned.
            return await Task.FromResult(shareManager.GetServiceURL(serverGUID, serviceType)).ConfigureAwait(false);
        }

        private IEDMS_DXPServerManager DXPServerManager => dxpServerManager.Value;

        private IEDM_ShareManager GetShareManager()
            => DXPServerManager.GetShareManager() ?? throw new Exception("IEDM_ShareManager is not available");
    }
}
