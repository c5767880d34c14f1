/*
 * Display model for a user profile. It decides the user icon mode (Anonymous when masked, Avatar
 * when a picture is known and has not failed, Default when there is no icon brush, otherwise
 * Initials). The display name and its initial are computed lazily, once each. The avatar is
 * fetched on demand through AvatarLoader. Downloads are serialized across all instances by a
 * static semaphore and cached in a static dictionary keyed by user ID. A failed download sets
 * isFailedLoadAvatar, which turns HasAvatar off for this instance and lets the icon fall back.
 */
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.UI.Utilities;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Rest.Http;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;

namespace Melnotro.Comments.UI.Models
{
    public class UserProfileViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// One slot shared by every instance, so at most one avatar download runs at a time.
        /// </summary>
        private static readonly SemaphoreSlim avatarLoadSemaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Keyed by GetUserID(). Entries are added and never removed, so later instances for the
        /// same user reuse the image.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ImageSource> userAvatarCache = new ConcurrentDictionary<string, ImageSource>();

        protected readonly UserProfileInfo UserInfo;
        private readonly IUserConnectionsProvider connectionsProvider;
        private readonly Lazy<string> userNameFactory;
        private readonly Lazy<char> firstCharUserNameFactory;

        private bool isSelected;
        private PropertyLoader<ImageSource> avatar;

        /// <summary>
        /// Once set, this instance skips further downloads and reports no avatar.
        /// </summary>
        private bool isFailedLoadAvatar;

        public UserProfileViewModel(
            UserProfileInfo userInfo,
            IUserConnectionsProvider connectionsProvider)
        {
            this.UserInfo = userInfo;
            this.connectionsProvider = connectionsProvider;
            this.userNameFactory = new Lazy<string>(GetUserNameDisplayString);
            this.firstCharUserNameFactory = new Lazy<char>(GetFirstCharOfUserName);
        }

        public bool IsSelected
        {
            get => isSelected;
            set => Set(ref isSelected, value);
        }

        public bool IsUser(string userID)
        {
            if (string.IsNullOrEmpty(userID)) { return false; }
            // Matches either identifier, so local and global IDs both count. Null or empty input
            // gives false.
            return userID.SameText(UserInfo.UserID) || userID.SameText(UserInfo.GlobalUserID);
        }

        public string UserNameDisplayString => userNameFactory.Value;
        public string UserName => UserInfo.UserName;
        public char FirstCharOfName => firstCharUserNameFactory.Value;
        public string IconBrush => UserInfo?.DefaultIconBrush;
        public string EmailAddress => UserInfo?.EmailAddress;
        public bool IsWorkspaceGuest => UserInfo?.IsWorkspaceGuest ?? false;
        public bool IsMasked => UserInfo?.IsMasked ?? false;

        public UserIconMode IconMode
        {
            get
            {
                if (IsMasked)
                {
                    return UserIconMode.Anonymous;
                }

                if (HasAvatar)
                {
                    return UserIconMode.Avatar;
                }

                return UseDefaultIcon
                    ? UserIconMode.Default
                    : UserIconMode.Initials;
            }
        }

        /// <summary>
        /// The loader is created on first access and reused afterwards.
        /// </summary>
        public PropertyLoader<ImageSource> AvatarLoader => avatar ?? (avatar = new PropertyLoader<ImageSource>(GetAvatarImageAsync));

        protected async Task<ImageSource> GetAvatarImageAsync()
        {
            if (UserInfo == null || IsMasked || !GuardHasAvatar())
            {
                return null;
            }

            if (UserInfo.ProfilePictureName.Undefined() && UserInfo.AvatarUrl.Undefined())
            {
                return null;
            }

            var userId = UserInfo.GetUserID();
            // This fast path skips the semaphore when the image is cached already.
            if (userAvatarCache.TryGetValue(userId, out var imageSrc))
            {
                return imageSrc;
            }

            try
            {
                await avatarLoadSemaphore.WaitAsync();

                // The cache is checked again inside the lock, because another instance may have
                // finished the same user's download while this one was waiting.
                if (userAvatarCache.TryGetValue(userId, out imageSrc))
                {
                    return imageSrc;
                }

                // An explicit AvatarUrl wins; otherwise the URL is built from the IDS service.
                var picUrl = UserInfo.AvatarUrl.AsNullIfEmpty() ?? GetProfilePictureUrl();
                if (string.IsNullOrEmpty(picUrl) || isFailedLoadAvatar) { return null; }

                // A new handler with the certificate callback and a proxy chosen for this URI is
                // used for each download. Both are disposed once the bytes arrive.
                using (var clientHandler = new HttpClientHandler
                {
                    ServerCertificateCustomValidationCallback = CertificateCheck.Callback
                })
                using (var httpClient = new HttpClient(clientHandler))
                {
                    clientHandler.Proxy = ProxyUtils.GetClientWebProxy(new Uri(picUrl), null);

                    var imageData = await httpClient.GetByteArrayAsync(picUrl);
                    var result = (ImageSource) new ImageSourceConverter().ConvertFrom(imageData);

                    userAvatarCache.TryAdd(userId, result);

                    return result;
                }
            }
            catch
            {
                // Any download or decode error marks this instance as failed and yields null.
                isFailedLoadAvatar = true;
                return null;
            }
            finally
            {
                // The release also runs on the early returns inside the try. The notifications
                // that follow let the icon re-evaluate after every attempt.
                avatarLoadSemaphore.Release();

                RaisePropertyChanged(nameof(HasAvatar));
                RaisePropertyChanged(nameof(UseDefaultIcon));
            }
        }

        public bool UseDefaultIcon => !HasAvatar && !HasIconBrush;
        public bool HasIconBrush => !string.IsNullOrEmpty(UserInfo?.DefaultIconBrush);
        public bool HasAvatar => UserInfo != null && GuardHasAvatar() && !isFailedLoadAvatar;

        public string GetUserID() => UserInfo?.GetUserID();

        /// <summary>
        /// Yields zero, one or two IDs: UserID first, then GlobalUserID, skipping empty ones.
        /// </summary>
        public IEnumerable<string> GetUserIDs()
        {
            if (!string.IsNullOrEmpty(UserInfo?.UserID))
            {
                yield return UserInfo.UserID;
            }

            if (!string.IsNullOrEmpty(UserInfo?.GlobalUserID))
            {
                yield return UserInfo.GlobalUserID;
            }
        }

        public bool IsMatch(string filter) => UserInfo?.IsMatch(filter) ?? false;

        private string GetProfilePictureUrl()
        {
            var parentUrl = UserInfo.UseGlobalIDs ? connectionsProvider.GetGlobalIDsServiceUrl() : UserInfo.IdsServiceUrl;
            var url = new Uri(parentUrl);
            // Only the scheme, host and port of the service URL are kept. Any path it had is
            // replaced by "UserPic" for global IDs or "ids/UserPic" otherwise, and the query asks
            // for the named picture at 48x48 pixels.
            var uriBuilder = new System.UriBuilder(url.Scheme, url.Host, url.Port)
            { 
                Query = "picName=" + UserInfo.ProfilePictureName + "&size=px48x48", 
                Path = UserInfo.UseGlobalIDs ? "UserPic" : "ids/UserPic" 
            };
            
            return uriBuilder.ToString();
        }

        private string GetUserNameDisplayString()
        {
            return Utils.GetUserNameDisplayString(UserInfo);
        }

        private char GetFirstCharOfUserName()
        {
            // Upper-cases the first character of the display name, e.g. "anna" gives 'A'. An empty
            // name gives '?'.
            return !string.IsNullOrEmpty(userNameFactory.Value)
                ? char.ToUpper(userNameFactory.Value.FirstOrDefault())
                : '?';
        }

        private bool GuardHasAvatar()
            => UserInfo.ProfilePictureName.Defined() || UserInfo.AvatarUrl.Defined();
    }
}
