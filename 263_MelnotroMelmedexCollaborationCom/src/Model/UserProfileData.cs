/*
 * Wraps an IDSUser with display-ready values and fetches the user's image through a supplied
 * delegate on every read.
 */
using System;
using Melnotro.Sdk.DxpAppServer;

namespace Melnotro.Melmedex.Collaboration.Common.Model;

public class UserProfileData
{
    private readonly IDSUser user;
    private readonly Func<IDSUser, System.Windows.Media.ImageSource> getUserImage;

    public UserProfileData(IDSUser user, Func<IDSUser, System.Windows.Media.ImageSource> getUserImage)
    {
        this.user = user;
        this.getUserImage = getUserImage;
    }

    public string UserGuid => this.user.UserId;
    public string FullName => this.user.FirstName + " " + this.user.LastName;
    /// <summary>
    /// FullName always contains a space, so Substring never fails. FirstName "sam" yields "S", but
    /// a null or empty FirstName yields a space.
    /// </summary>
    public string Initials => this.FullName.Substring(0,1).ToUpper();
    public System.Windows.Media.ImageSource UserImage => this.getUserImage.Invoke(user);
    public string AvatarColor => user.DefaultAvatarBrush;
}
