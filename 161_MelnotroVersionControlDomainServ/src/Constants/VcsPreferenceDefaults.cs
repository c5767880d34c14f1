/*
 * Holds the folder-name constants for the SVN database library cache and working folder.
 */
namespace Melnotro.VersionControl.DomainServices.Constants
{
    class VcsPreferenceDefaults
    {
        public const string SVNDBLibCacheFolderName = "SVNDBlib Cache";
        public const string SVNDBLibWorkingFolderName = "SVNDBlib Working Folder";
    }
}
