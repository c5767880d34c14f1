/*
 * Option key names; ReleaseDataItemsVariableName alone is upper snake case, "RELEASED_DATA_AD".
 */
namespace Workflow
{
    internal static class ProjectActivityReleaserOptions
    {
        public const string ActionName = "ActionName";
        public const string ActionDesc = "ActionDesc";
        public const string ActionOption = "ActionOption";
        public const string ReleaseDataItemsVariableName = "RELEASED_DATA_AD";
    }
}
