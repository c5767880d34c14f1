namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// Model for Tag
    /// </summary>
    public class TagItemModel
    {
        /// <summary>
        /// Gets or sets teh Tag Guid
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// Gets or sets the Tag Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the Tag created at
        /// </summary>
        public string CreatedAt { get; set; }

        /// <summary>
        /// Gets or sets the Tag created by guid
        /// </summary>
        public string CreatedByGuid { get; set; }

        /// <summary>
        /// Gets or sets the Tag created by display name
        /// </summary>
        public string CreatedByDisplayName { get; set; }

        /// <summary>
        /// Gets or sets the Tag created by avatarUrl
        /// </summary>
        public string CreatedByAvatarUrl { get; set; }
    }
}
