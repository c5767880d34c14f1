/*
 * Parameter names. The two format strings take an index in {0}, so index 2 gives
 * "ComponentLink2Description" and "ComponentLink2URL".
 */
namespace Workflow
{
    internal static class SingleComponentEditorParams
    {
        public const string CommentParameterName = "Comment";
        public const string DescriptionParameterName = "Description";
        public const string ComponentLinkDescriptionFormat = "ComponentLink{0}Description";
        public const string ComponentLinkUrlFormat = "ComponentLink{0}URL";
    }
}
