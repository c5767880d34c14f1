/*
 * Holds the JSON media type and one opaque identifier string.
 */
namespace Workflow
{
    internal static class ContentType
    {
        public const string Json = "application/json";

        public const string FolderGUIDSearchResults =
            "CBD6C510-B4E4-4BEB-8825-A135A0494234";
    }
}
