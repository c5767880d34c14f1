using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Sdk.DxpAppServer;

namespace Melnotro.Comments.ServerModule.Services
{
    /// <summary>
    /// The users comments name, read from the project's identity service (or the global one) in the
    /// server's session and kept until the cache is cleared. The identity service knows no groups,
    /// external users or project permissions: those come back empty.
    /// </summary>
    internal class UserManagerService : IUserManagerService
    {
        private const int MaxSearchCount = 50;
        private readonly IProjectSettings settings;
        private readonly IUserConnectionsProvider connectionsProvider;
        private readonly ConcurrentDictionary<string, UserProfileInfo> users = new ConcurrentDictionary<string, UserProfileInfo>(StringComparer.OrdinalIgnoreCase);

        public UserManagerService(IProjectSettings settings, IUserConnectionsProvider connectionsProvider)
        {
            this.settings = settings;
            this.connectionsProvider = connectionsProvider;
        }

        public Task<IEnumerable<UserProfileInfo>> GetUsersInfoByID(string[] userGuids, IProjectInfo projectInfo)
        {
            return Task.Run(() =>
            {
                var serviceUrl = settings.GetIDSServiceUrl(projectInfo);
                var found = new List<UserProfileInfo>();
                foreach (var userGuid in userGuids.Where(id => !string.IsNullOrEmpty(id)).Distinct(StringComparer.OrdinalIgnoreCase))
                {
                    if (!users.TryGetValue(userGuid, out var user) && !string.IsNullOrEmpty(serviceUrl))
                    {
                        user = Query(serviceUrl, settings.GetSessionId(projectInfo), new IDSUserFilter { AccountId = userGuid, Exact = true }, 1).FirstOrDefault();
                        if (user != null)
                            users[userGuid] = user;
                    }

                    if (user != null)
                        found.Add(user);
                }

                return (IEnumerable<UserProfileInfo>)found;
            });
        }

        public Task<IEnumerable<MentionMemberInfo>> SearchServerOrganizationUsersAsync(string searchText, IProjectInfo projectInfo)
            => Search(settings.GetIDSServiceUrl(projectInfo), settings.GetSessionId(projectInfo), searchText);

        public Task<IEnumerable<MentionMemberInfo>> SearchGlobalIdsUsersAsync(string searchText)
            => Search(connectionsProvider.GetGlobalIDsServiceUrl(), connectionsProvider.GetGlobalSessionID(), searchText);

        public Task<IEnumerable<MentionMemberInfo>> GetGroupsInfoByID(string[] groupIDs, IProjectInfo projectInfo)
            => Task.FromResult(Enumerable.Empty<MentionMemberInfo>());

        public Task<IEnumerable<MentionMemberInfo>> SearchExternalUsersAsync(string searchText, IProjectInfo projectInfo)
            => Task.FromResult(Enumerable.Empty<MentionMemberInfo>());

        public Task<IEnumerable<MentionMemberInfo>> SearchGroupsAsync(string searchText, bool searchActiveOnly, IProjectInfo projectInfo)
            => Task.FromResult(Enumerable.Empty<MentionMemberInfo>());

        public Task<ProjectPermissions> GetProjectUsersPermission(IProjectInfo projectInfo, string[] userIDs, string[] userNames)
            => Task.FromResult(new ProjectPermissions { UserPermissions = new List<UserPermission>() });

        public void ClearCache() => users.Clear();

        private static Task<IEnumerable<MentionMemberInfo>> Search(string serviceUrl, string sessionId, string searchText)
        {
            if (string.IsNullOrEmpty(serviceUrl))
                return Task.FromResult(Enumerable.Empty<MentionMemberInfo>());

            return Task.Run(() => Query(serviceUrl, sessionId, new IDSUserFilter { FullName = searchText }, MaxSearchCount)
                .Select(user => (MentionMemberInfo)new UserMentionInfo(user)));
        }

        private static IEnumerable<UserProfileInfo> Query(string serviceUrl, string sessionId, IDSUserFilter filter, int maxCount)
        {
            using (var client = new IDSClientSM(serviceUrl) { SessionID = sessionId })
            {
                return client.QueryUsersDetails(filter, maxCount).Records.Select(record => new UserProfileInfo
                {
                    UserID = record.UserId,
                    UserName = record.UserName,
                    DisplayName = record.FullName,
                    FirstName = record.FirstName,
                    LastName = record.LastName,
                    EmailAddress = record.Email,
                    GlobalUserID = record.GlobalUserGuid,
                    IdsServiceUrl = serviceUrl,
                    ProfilePictureName = record.ProfilePictureName,
                    DefaultIconBrush = record.DefaultAvatarBrush,
                    IsWorkspaceGuest = record.IsWorkspaceGuest
                }).ToList();
            }
        }
    }
}
