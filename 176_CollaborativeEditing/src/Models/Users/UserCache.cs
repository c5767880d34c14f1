using System;
using System.Collections.Concurrent;
using Melnotro.Sdk.DxpAppServer;

namespace CollaborativeEditing.Models.Users
{
    /// <summary>
    /// The users of one workspace (or of no workspace) already looked up, by e-mail (case
    /// ignored), the unknown ones included so they are not asked for again.
    /// </summary>
    public class UserCache
    {
        private readonly ConcurrentDictionary<string, UserProfileInfo> users =
            new ConcurrentDictionary<string, UserProfileInfo>(StringComparer.OrdinalIgnoreCase);

        public UserProfileInfo GetUserProfileInfoByEmail(string email)
        {
            return users.TryGetValue(email, out var user) ? user : null;
        }

        public UserProfileInfo AddOrUpdateUserProfileInfo(string email, IDSUser user, string idsServiceUrl, bool useGlobalIDs = false)
        {
            var profile = new UserProfileInfo
            {
                EmailAddress = email,
                UserName = user.UserName,
                FirstName = user.FirstName,
                LastName = user.LastName,
                FullName = user.FullName,
                ProfilePictureName = user.ProfilePictureName,
                IdsServiceUrl = idsServiceUrl,
                UseGlobalIDs = useGlobalIDs,
            };
            users[email] = profile;
            return profile;
        }

        public UserProfileInfo AddToUnknownUser(string email)
        {
            return users.GetOrAdd(email, key => new UserProfileInfo { EmailAddress = key, IsUnknown = true });
        }
    }
}
