/*
 * Carries a project version tag's name and id, and when and by whom it was created.
 */
namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO
{
    /// <summary>A tag on a version of the project.</summary>
    public class TagItem
    {
        public string Name { get; set; }

        public string Guid { get; set; }

        /// <summary>
        /// The creation time is kept as the text the service sends, without parsing.
        /// </summary>
        public string CreatedAt { get; set; }

        public string CreatedByGuid { get; set; }

        public string CreatedByDisplayName { get; set; }

        public string CreatedByAvatarUrl { get; set; }
    }
}
