using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Dxp.Edms.InUseManager.Model;
using Melnotro.Sdk.DxpAppServer;

namespace Melnotro.Dxp.Edms.InUseManager.Services
{
    /// <summary>
    /// The users named by the in-use service, looked up by GUID in the workspace's identity service
    /// (and, when there is one, their global account in the cloud identity service) and cached; a
    /// cached user is looked up again once its account needs updating.
    /// </summary>
    public class UsersService
    {
        private readonly IDSClient idsClient;
        private readonly IDSClient idsCloudClient;
        private readonly string profileImagesFolderPath;
        private readonly ConcurrentDictionary<string, RemoteUserInfo> users = new ConcurrentDictionary<string, RemoteUserInfo>();

        public UsersService(IDSClient idsClient, IDSClient idsCloudClient, string profileImagesFolderPath)
        {
            this.idsClient = idsClient ?? throw new ArgumentNullException(nameof(idsClient));
            this.idsCloudClient = idsCloudClient;
            this.profileImagesFolderPath = profileImagesFolderPath;
        }

        /// <summary>
        /// The cached user, or null when it has not been loaded.
        /// </summary>
        public RemoteUserInfo GetUserFromCache(string userGuid) =>
            userGuid != null && users.TryGetValue(userGuid, out var user) ? user : null;

        /// <summary>
        /// Loads the users not cached yet or due for an update; a user the identity service does
        /// not know stays out of the cache.
        /// </summary>
        public Task EnsureUsersLoadedAsync(string[] userGuids, CancellationToken cancellationToken) =>
            Task.Run(() =>
            {
                foreach (var userGuid in userGuids.Where(g => !string.IsNullOrEmpty(g)))
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    var cached = GetUserFromCache(userGuid);
                    if (cached != null && !cached.NeedUpdateAccount)
                    {
                        continue;
                    }

                    var user = LoadUser(userGuid);
                    if (user != null)
                    {
                        users[userGuid] = user;
                    }
                }
            }, cancellationToken);

        private RemoteUserInfo LoadUser(string userGuid)
        {
            var workspaceRecord = FindUser(idsClient, userGuid);
            if (workspaceRecord == null)
            {
                return null;
            }

            var globalRecord = idsCloudClient == null || string.IsNullOrEmpty(workspaceRecord.GlobalUserGuid)
                ? null
                : FindUser(idsCloudClient, workspaceRecord.GlobalUserGuid);
            var pictureRecord = globalRecord ?? workspaceRecord;
            var picturePath = string.IsNullOrEmpty(pictureRecord.ProfilePictureName) || profileImagesFolderPath == null
                ? null
                : Path.Combine(profileImagesFolderPath, pictureRecord.ProfilePictureName);
            return new RemoteUserInfo(new IDSUser(workspaceRecord), globalRecord == null ? null : new IDSUser(globalRecord),
                picturePath != null && File.Exists(picturePath) ? picturePath : null, GetColor(pictureRecord.DefaultAvatarBrush));
        }

        private static IDS_User FindUser(IDSClient client, string userGuid) =>
            client.QueryUsersDetails(new IDSUserFilter { AccountId = userGuid, Exact = true }, 1)?.Records.FirstOrDefault();

        /// <summary>
        /// The avatar colour the identity service gives (#RRGGBB or a colour name); gray without one.
        /// </summary>
        private static Color GetColor(string brush)
        {
            try
            {
                return string.IsNullOrEmpty(brush) ? Color.Gray : ColorTranslator.FromHtml(brush);
            }
            catch (Exception)
            {
                return Color.Gray;
            }
        }
    }
}
