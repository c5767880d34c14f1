/*
 * Two upper snake case start type values: HTML form or project release.
 */
namespace Workflow
{
    internal static class ProjectActivityStartTypes
    {
        public const string HtmlForm = "HTML_FORM";
        public const string StartProjectRelease = "START_PROJECT_RELEASE";
    }
}
