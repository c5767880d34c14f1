/*
 * Unauthorized returns the same instance on every read, with both flags at their default false.
 */
namespace Melnotro.Comments.Contracts.Model
{
    public class ProjectTasksStatus
    {
        public static ProjectTasksStatus Unauthorized { get; } = new ProjectTasksStatus();

        public bool IsUserAuthorized { get; set; }
        public bool IsProjectAuthorized { get; set; }
    }
}
