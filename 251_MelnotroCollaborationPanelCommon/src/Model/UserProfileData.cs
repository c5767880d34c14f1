/*
 * Wraps an IDSUser for display, deriving its values again on each read. UserImage invokes the
 * injected delegate on every access.
 */
using System;
using System.Windows.Media;
using Melnotro.Sdk.DxpAppServer;

namespace Melnotro.CollaborationPanel.Common.Model
{
    public class UserProfileData
    {
        private readonly IDSUser user;
        private readonly Func<IDSUser, ImageSource> getUserImage;

        public UserProfileData(IDSUser user, Func<IDSUser, ImageSource> getUserImage)
        {
            this.user = user;
            this.getUserImage = getUserImage;
        }

        public string UserGuid => user.UserId;
        /// <summary>
        /// For example, "Ann" and "Lee" give "Ann Lee". A null part becomes empty, leaving only the
        /// space.
        /// </summary>
        public string FullName => user.FirstName + " " + user.LastName;
        /// <summary>
        /// FullName always contains at least the space, so Substring(0, 1) cannot fail. For
        /// example, "ann lee" gives "A".
        /// </summary>
        public string Initials => FullName.Substring(0, 1).ToUpper();
        public ImageSource UserImage => getUserImage(user);
        public string AvatarColor => user.DefaultAvatarBrush;
    }
}
