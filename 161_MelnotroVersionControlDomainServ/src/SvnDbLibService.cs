/*
 * Finds the SVN database library documents in every workspace project plus the free documents
 * project. It then matches documents and paths to libraries by whether their full path lies inside
 * one of a library's working folders. Nothing is cached; each call walks the workspace again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.VersionControl.Contracts.Interfaces;
using RT_ClientServerInterface;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices
{
    /// <summary>
    /// The SVN database libraries of the workspace's projects: each search path of a library lives
    /// in its own folder under the preferences' working folder, named after its place in the
    /// library's repository.
    /// </summary>
    public class SvnDbLibService : ISvnDbLibService
    {
        private readonly IVcsPreferences preferences;
        private readonly IDXPWorkSpace workspace;

        public SvnDbLibService(IVcsPreferences preferences, IDXPWorkSpace workspace)
        {
            this.preferences = preferences;
            this.workspace = workspace;
        }

        /// <summary>
        /// Returns the first library, in project order, whose working folders contain the document.
        /// A null document, or no match, gives null.
        /// </summary>
        public IDXPSVNDatabaseLibDocument SVNDblibDoc_GetSVNDblibDocForDocument(IDXPDocument dxpDocument) =>
            dxpDocument == null ? null : GetSvnDbLibDocuments().FirstOrDefault(library => SVNDblibDoc_IsDocInSVNDBlibWorkingFolder(dxpDocument, library));

        public bool SVNDblibDoc_IsDocInSVNDBlibWorkingFolder(IDXPDocument document, IDXPSVNDatabaseLibDocument svnDbLibDocument) =>
            GetWorkingFolders(svnDbLibDocument).Any(folder => IsInFolder(document.DM_FullPath(), folder));

        public string SVNDblibDoc_GetWorkingDirectoryNameFromRepositoryPath(string repositoryPath, string repositoryURL)
        {
            var url = (repositoryURL ?? string.Empty).TrimEnd('/');
            var relative = repositoryPath ?? string.Empty;
            // A path that does not start with the URL is appended whole, so its own scheme and
            // address become further segments.
            if (url.Length > 0 && relative.StartsWith(url, StringComparison.OrdinalIgnoreCase))
            {
                relative = relative.Substring(url.Length);
            }

            // The repository's address without its scheme, then the path inside it.
            var schemeEnd = url.IndexOf("://", StringComparison.Ordinal);
            var name = (schemeEnd < 0 ? url : url.Substring(schemeEnd + 3)) + "/" + relative.Trim('/');
            // Each segment has invalid file-name characters, plus an explicit ':', replaced by
            // '_'. A port, as in server:8080, becomes server_8080. The two slashes are kept out of
            // the set because they separate segments instead.
            var invalid = Path.GetInvalidFileNameChars().Where(c => c != '/' && c != '\\').Concat(new[] { ':' }).ToArray();
            // RemoveEmptyEntries drops the empty segments that doubled slashes or an empty URL
            // leave; with both arguments null or empty the result is an empty string.
            var parts = name.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(part => string.Concat(part.Select(c => invalid.Contains(c) ? '_' : c)));
            return string.Join(Path.DirectorySeparatorChar.ToString(), parts);
        }

        /// <summary>
        /// A folder shared by several libraries appears once, compared ignoring case.
        /// </summary>
        public IEnumerable<string> GetCurrentSvnDbLibTopLevelFolders() =>
            GetSvnDbLibDocuments().SelectMany(GetWorkingFolders).Distinct(StringComparer.OrdinalIgnoreCase);

        public IEnumerable<string> GetLibrarySearchPath(IDXPSVNDatabaseLibDocument svnDbLibDocument) =>
            (svnDbLibDocument?.GetLibrarySearchPath() ?? string.Empty).Split(new[] { ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(path => path.Trim()).Where(path => path.Length > 0);

        public bool IsSvnDblibPath(string path) =>
            !string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(preferences.SvnDbLibRepositoryWorkingFolder)
            && IsInFolder(path, preferences.SvnDbLibRepositoryWorkingFolder);

        public IVcsProject GetWorkingFolderVCSProject() => preferences.SVNDbLibWorkingFolderVCSProject;

        private IEnumerable<string> GetWorkingFolders(IDXPSVNDatabaseLibDocument svnDbLibDocument)
        {
            // Without a working folder there is nowhere to map search paths, so the library has no
            // working folders and no document matches it.
            if (string.IsNullOrEmpty(preferences.SvnDbLibRepositoryWorkingFolder))
            {
                return Enumerable.Empty<string>();
            }

            return GetLibrarySearchPath(svnDbLibDocument).Select(path => Path.Combine(preferences.SvnDbLibRepositoryWorkingFolder,
                SVNDblibDoc_GetWorkingDirectoryNameFromRepositoryPath(path, svnDbLibDocument.GetRepositoryURL())));
        }

        private IEnumerable<IDXPSVNDatabaseLibDocument> GetSvnDbLibDocuments()
        {
            // A null workspace gives no projects. The free documents project comes after the
            // regular ones, and null projects are dropped.
            var projects = Enumerable.Range(0, workspace?.DM_ProjectCount() ?? 0).Select(i => workspace.DM_Projects(i))
                .Concat(new[] { workspace?.DM_FreeDocumentsProject() }).Where(project => project != null);
            return projects.SelectMany(project => Enumerable.Range(0, project.DM_LogicalDocumentCount()).Select(project.DM_LogicalDocuments))
                .OfType<IDXPSVNDatabaseLibDocument>();
        }

        private static bool IsInFolder(string path, string folder)
        {
            // Appending a separator makes the test respect folder boundaries: C:\Work\Lib does not
            // contain C:\Work\Library\x. The folder itself does not count as inside.
            var root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
