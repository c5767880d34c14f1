/*
 * Declares lookups around SVN database library documents: finding the one for a document, testing
 * whether a document lies in its working folder, and deriving a working directory name from a
 * repository path and URL. It also lists folders and search paths and checks a single path.
 */
using System.Collections.Generic;
using RT_ClientServerInterface;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface ISvnDbLibService
    {
        IDXPSVNDatabaseLibDocument SVNDblibDoc_GetSVNDblibDocForDocument(IDXPDocument dxpDocument);

        bool SVNDblibDoc_IsDocInSVNDBlibWorkingFolder(IDXPDocument document,
            IDXPSVNDatabaseLibDocument svnDbLibDocument);

        string SVNDblibDoc_GetWorkingDirectoryNameFromRepositoryPath(string repositoryPath, string repositoryURL);

        IEnumerable<string> GetCurrentSvnDbLibTopLevelFolders();

        IEnumerable<string> GetLibrarySearchPath(IDXPSVNDatabaseLibDocument svnDbLibDocument);

        bool IsSvnDblibPath(string path);

        IVcsProject GetWorkingFolderVCSProject();
    }
}
