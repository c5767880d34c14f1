namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// A user of the identity service, as one of its user records describes it.
    /// </summary>
    public class IDSUser
    {
        private readonly IDS_User record;

        public IDSUser(IDS_User record)
        {
            this.record = record;
        }

        public string UserId => record.UserId;
        public string UserName => record.UserName;
        public string Email => record.Email;
        public string FirstName => record.FirstName;
        public string LastName => record.LastName;
        public string FullName => record.FullName;
        public string Organization => record.Organization;
        /// <summary>
        /// The user's guid in the global identity service; empty for a user of the organisation's
        /// own service only.
        /// </summary>
        public string GlobalUserGuid => record.GlobalUserGuid;
        public bool IsWorkspaceGuest => record.IsWorkspaceGuest;
        public string ProfilePictureName => record.ProfilePictureName;
        /// <summary>
        /// The colour of the user's avatar when there is no picture.
        /// </summary>
        public string DefaultAvatarBrush => record.DefaultAvatarBrush;
    }
}
