using System.Windows.Media;

namespace CollaborativeEditing.Models.Users
{
    /// <summary>
    /// A user found by e-mail in an identity service (the workspace's or the global one): names,
    /// picture, and where the picture is asked for; the avatar once loaded. An unknown user has
    /// only the e-mail.
    /// </summary>
    public class UserProfileInfo
    {
        public string EmailAddress { get; set; }

        public string UserName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string FullName { get; set; }

        public string ProfilePictureName { get; set; }

        public string IdsServiceUrl { get; set; }

        public bool UseGlobalIDs { get; set; }

        public bool IsUnknown { get; set; }

        public ImageSource AvatarImage { get; set; }
    }
}
