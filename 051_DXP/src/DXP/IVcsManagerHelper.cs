/*
 * Passes each call straight through to the version-control manager it is given: the file names a
 * project lists as deleted, a document's status by file name, and a file's status within a
 * project.
 */
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace DXP
{
    /// <summary>
    /// Calls on the host's version-control manager given as an argument.
    /// </summary>
    public static class IVcsManagerHelper
    {
        public static IVcsFileNames GetDeletedFileList(IVcsManager manager, IVcsProject project) => manager.GetDeletedFileList(project);

        public static TVCSStatusSet GetDocumentStatus(IVcsManager manager, string fileName) => manager.GetDocumentStatus(fileName);

        /// <summary>
        /// Unlike GetDocumentStatus, this call also passes the project the file belongs to.
        /// </summary>
        public static TVCSStatusSet BackgroundGetStatus(IVcsManager manager, IVcsProject project, string fileName) =>
            manager.BackgroundGetStatus(project, fileName);
    }
}
