using System;
using System.Collections.Concurrent;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Melmedex.Collaboration.Common.Model;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.IDSServiceProxy;

namespace Melnotro.Melmedex.Collaboration.Panel.System
{
    /// <summary>
    /// The panel's user lookups (263's IUserManagerService, which the main, invitation and message
    /// view models resolve and no file implemented; written from their calls): the users of the
    /// signed-in session's identity service (IDS), by id, by name (or e-mail) and all of the
    /// organisation's; users found by id are kept for the synchronous getters. Groups and a
    /// project's sharing are asked of it by no file: the identity service's client holds no call
    /// for them.
    /// </summary>
    [Export(typeof(IUserManagerService))]
    public class UserManagerService : IUserManagerService
    {
        private const int MaxOrganizationUsers = 1000;

        private readonly IServerConnectionService serverConnectionService;
        private readonly ConcurrentDictionary<string, IDSUser> users = new ConcurrentDictionary<string, IDSUser>(StringComparer.OrdinalIgnoreCase);

        [ImportingConstructor]
        public UserManagerService(IServerConnectionService serverConnectionService)
        {
            this.serverConnectionService = serverConnectionService;
        }

        private IDSUser[] Query(IDSUserFilter filter, int maxCount)
        {
            ServerConnectionInfo info = serverConnectionService.ServerConnectionInfo;
            if (string.IsNullOrEmpty(info?.IdentityServiceUrl))
            {
                return Array.Empty<IDSUser>();
            }

            var client = new IDSClient(info.IdentityServiceUrl) { SessionID = info.SessionId };
            return client.QueryUsersDetails(filter, maxCount).Records.Select(r => new IDSUser(r)).ToArray();
        }

        public Task LoadUsersByGuids(string[] userGuids) =>
            Task.Run(() => userGuids.Where(id => !string.IsNullOrEmpty(id)).ToList().ForEach(id => GetUserById(id)));

        /// <summary>A user not loaded yet is none; the identity service serves no pictures.</summary>
        public UserProfileData GetUserProfileDataByGuid(string userGuid) =>
            userGuid != null && users.TryGetValue(userGuid, out var user) ? new UserProfileData(user, Pictures.None) : null;

        // Apart from the service: the WPF image type stays out of the members and lambdas that
        // composition reflects on and runs (Mono has no WPF).
        private static class Pictures
        {
            public static global::System.Windows.Media.ImageSource None(IDSUser user) => null;
        }

        public Task<IDSUser[]> GetOrganizationUsersAsync() => Task.Run(() => Query(new IDSUserFilter(), MaxOrganizationUsers));

        public IDSUser GetUserById(string userId)
        {
            if (users.TryGetValue(userId, out var user))
            {
                return user;
            }

            user = Query(new IDSUserFilter { AccountId = userId, Exact = true }, 1).FirstOrDefault();
            return user == null ? null : users[userId] = user;
        }

        public IDSUser GetUserByName(string userName) =>
            Query(new IDSUserFilter { UserName = userName, Exact = true }, 1).FirstOrDefault()
            ?? Query(new IDSUserFilter { EMail = userName, Exact = true }, 1).FirstOrDefault();

        public IDSUser GetCurrentUserInfo()
        {
            string userId = serverConnectionService.ServerConnectionInfo?.CurrentUserId;
            return string.IsNullOrEmpty(userId) ? null : GetUserById(userId);
        }

        public Group GetGroupByName(string groupName) =>
            throw new NotSupportedException("The identity service's client holds no group call.");

        public string[] GetProjectSharingGroups(string projectGuid) =>
            throw new NotSupportedException("No sharing client of the tree answers a project's groups.");

        public string[] GetProjectSharingExplicitUsers(string projectGuid) =>
            throw new NotSupportedException("No sharing client of the tree answers a project's users.");

        public void ClearProjectSharingExplicitUsersCache()
        {
        }
    }
}
