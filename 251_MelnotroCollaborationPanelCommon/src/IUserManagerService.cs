/*
 * Contract for looking up users, groups and project sharing. Per its summary, LoadUsersByGuids
 * fills a user cache asynchronously, while the profile lookup by GUID is synchronous. Organization
 * users are fetched asynchronously; single-user and group lookups are not.
 */
using Melnotro.Sdk.DxpAppServer;
using Melnotro.CollaborationPanel.Common.Model;
using System.Threading.Tasks;

namespace Melnotro.CollaborationPanel.Common
{
    public interface IUserManagerService
    {
        /// <summary>
        /// Loads users by it's guids to user cache
        /// </summary>
        /// <param name="userGuids">Users uid's</param>
        Task LoadUsersByGuids(string[] userGuids);

        UserProfileData GetUserProfileDataByGuid(string userGuid);
        Task<IDSUser[]> GetOrganizationUsersAsync();
        IDSUser GetUserById(string userId);
        IDSUser GetUserByName(string userName);
        IDSUser GetCurrentUserInfo();
        Melnotro.Sdk.DxpAppServer.IDSServiceProxy.Group GetGroupByName(string groupName);
        string[] GetProjectSharingGroups(string projectGuid);
        string[] GetProjectSharingExplicitUsers(string projectGuid);
        /// <summary>
        /// Clears the cached results behind GetProjectSharingExplicitUsers.
        /// </summary>
        void ClearProjectSharingExplicitUsersCache();
    }
}
