/*
 * User identity models: UserInfoBase holds what is needed to show a user, and UserProfileInfo adds
 * profile and account details.
 */
namespace Melnotro.Comments.Contracts.Model;

public class UserInfoBase
{
    public string UserID { get; set; }
    public string UserName { get; set; }
    public string DisplayName { get; set; }
    public string AvatarUrl { get; set; }
    /// <summary>
    /// Ready only when both the avatar URL and the display name are non-empty.
    /// </summary>
    public bool IsDisplayReady => !string.IsNullOrEmpty(AvatarUrl)
                               && !string.IsNullOrEmpty(DisplayName);
    public override string ToString() => DisplayName;
}

public class UserProfileInfo : UserInfoBase
{
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string EmailAddress { get; set; }
    public string GlobalUserID { get; set; }
    public string IdsServiceUrl { get; set; }
    public bool UseGlobalIDs { get; set; }
    public string ProfilePictureName { get; set; }
    public string DefaultIconBrush { get; set; }
    public bool IsWorkspaceGuest { get; set; }
    public bool IsMasked { get; set; }
}
