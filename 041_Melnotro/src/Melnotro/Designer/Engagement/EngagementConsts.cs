/*
 * Shared strings for the engagement page: its title, its kind and folder name, and the command and
 * parameters that open it.
 */
namespace Melnotro.Designer.Engagement
{
    public class EngagementConsts
    {
        public const string DocumentTitle = "Home Page";

        public const string Engagement = "Engagement";

        public const string OpenCommandID = "WorkspaceManager:OpenObject";

        public const string OpenCommandParams = "ObjectKind=NewAnything|Kind=Engagement";
    }
}
