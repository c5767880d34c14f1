using System;
using System.IO;
using System.Linq;
using Melnotro.Sdk.DxpAppServer.Contracts.InUseService;

namespace Melnotro.Dxp.Edms.InUseManager
{
    /// <summary>
    /// The in-use manager's helpers: documents' paths relative to their project folder, and
    /// whether an in-use request or response carries anything.
    /// </summary>
    internal static class Utility
    {
        /// <summary>
        /// The document's path below the project folder; false, with the reason, when the path is
        /// empty or lies outside the folder.
        /// </summary>
        public static bool TryGetDocumentRelativePath(string documentPath, string projectFolder, out string relativePath, out string error)
        {
            relativePath = null;
            if (string.IsNullOrEmpty(documentPath) || string.IsNullOrEmpty(projectFolder))
            {
                error = "The document path or the project folder is empty.";
                return false;
            }

            var folder = Path.GetFullPath(projectFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(documentPath);
            if (!fullPath.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
            {
                error = $"The document is not inside the project folder '{projectFolder}'.";
                return false;
            }

            relativePath = fullPath.Substring(folder.Length);
            error = null;
            return true;
        }

        public static bool IsEmpty(SetUserStateRequest request) => request?.Projects == null || request.Projects.Count == 0;

        public static bool IsEmpty(StatesRequest request) => request?.Projects == null || request.Projects.Count == 0;

        public static bool IsEmpty(StatesResponse response) => response?.Projects == null || response.Projects.Count == 0;

        /// <summary>
        /// A request that reports documents in use (not only closed ones) must be answered with
        /// the projects' states.
        /// </summary>
        public static bool RequiresNonEmptyResponse(SetUserStateRequest request) =>
            !IsEmpty(request) && request.Projects.Any(p =>
                (p.EditedDocuments?.Count ?? 0) + (p.ViewedDocuments?.Count ?? 0) + (p.ObservedDocuments?.Count ?? 0) > 0);
    }
}
