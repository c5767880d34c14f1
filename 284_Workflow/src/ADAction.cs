/*
 * String constants naming actions. Each value is its constant's name with a lower-case first
 * letter; for example, StartPartRequest is "startPartRequest". Blank lines split the start
 * actions, the plural names, one process definition start and logout.
 */
namespace Workflow
{
    internal static class ADAction
    {
        public const string Task = "task";
        public const string Start = "start";
        public const string StartConvertProject = "startConvertProject";
        public const string StartCloneProject = "startCloneProject";
        public const string StartPartRequest = "startPartRequest";
        public const string StartProjectActivity = "startProjectActivity";

        public const string ProcessInstance = "processInstance";
        public const string PartRequests = "partRequests";
        public const string ProjectCreations = "projectCreations";
        public const string ProjectActivities = "projectActivities";

        public const string StartProjectReleaseProcessDefinition = "startProjectReleaseProcessDefinition";

        public const string Logout = "logout";
    }
}
