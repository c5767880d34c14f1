/*
 * Status words matching the names of EdaPublishStatus's three members.
 */
namespace Workflow
{
    internal static class EdaStatusValues
    {
        public const string Success = "Success";
        public const string Error = "Error";
        public const string Cancel = "Cancel";
    }
}
