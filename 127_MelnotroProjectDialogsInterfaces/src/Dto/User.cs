namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
    /// <summary>
    /// Represents user data dto.
    /// </summary>
    public class User : IUserIconInfo
    {
        /// <summary>
        /// User guid.
        /// </summary>
        public string GUID { get; set; }

        /// <summary>
        /// User name.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// User email.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// User first name.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// User last name.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// User full name.
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// User's organization guid.
        /// </summary>
        public string OrganizationGUID { get; set; }

        /// <summary>
        /// User's organization full name.
        /// </summary>
        public string OrganizationName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether user from a My Workspace.
        /// </summary>
        public bool IsFromMyWorkspace { get; set; }

        /// <summary>
        /// Gets or sets profile picture name.
        /// </summary>
        public string ProfilePictureName { get; set; }

        /// <summary>
        /// Gets or sets preferable brush for default user icon.
        /// </summary>
        public string DefaultIconBrush { get; set; }

        /// <summary>
        /// Gets initial character.
        /// </summary>
        public char? InitialCharacter => FullName.AsNullIfEmpty()?[0] ?? UserName.AsNullIfEmpty()?[0];

        /// <summary>
        /// Gets or sets a value indicating whether the user has a global ID.
        /// </summary>
        public bool UseGlobalIds { get; set; }

        /// <summary>
        /// Gets this user identifier
        /// </summary>
        public string UserId => GUID;
    }
}
