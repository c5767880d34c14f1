/*
 * Looks up a document's unique id by full path in the owning project container's document options,
 * and returns an empty string when there is no owner or no matching entry.
 */
using Melnotro.Sch.Core.Design;

namespace Melnotro.Sch.Core.Extensions
{
    public static class ProjectDataExtensions
    {
        public static string GetDocumentUniqueIdFromProject(this ProjectData project, string documentFullPath)
        {
            var container = project.Owner;
            return container != null && container.ProjectOptions.DocumentsOptions.TryGet(documentFullPath, out var documentOption)
                ? documentOption.DocumentUniqueId
                : string.Empty;
        }
    }
}
