/*
 * Looks up users, groups and project sharing members. It mixes asynchronous loaders, such as
 * LoadUsersByGuids and GetOrganizationUsersAsync, with synchronous lookups by GUID, id, name or
 * project, and has a method to clear a cache of explicit project sharing users.
 */
using System.Threading.Tasks;
using Melnotro.Melmedex.Collaboration.Common.Model;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.IDSServiceProxy;

namespace Melnotro.Melmedex.Collaboration.Common;

public interface IUserManagerService
{
    Task LoadUsersByGuids(string[] userGuids);
    UserProfileData GetUserProfileDataByGuid(string userGuid);
    Task<IDSUser[]> GetOrganizationUsersAsync();
    IDSUser GetUserById(string userId);
    IDSUser GetUserByName(string userName);
    IDSUser GetCurrentUserInfo();
    Group GetGroupByName(string groupName);
    string[] GetProjectSharingGroups(string projectGuid);
    string[] GetProjectSharingExplicitUsers(string projectGuid);
    void ClearProjectSharingExplicitUsersCache();
}
