/*
 * Declares the SVN operations the provider calls, one implementation per client version. Nearly
 * every operation returns a success flag and hands back message text through an out reply.
 * Credentials are passed with each call that needs them rather than set once. File sets travel as
 * IVcsFileNames, while single paths are plain strings.
 */
using System;
using System.Collections.ObjectModel;
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.Vcs.SVN.Unicode.Common
{
    /// <summary>
    /// The SVN client the SVN provider drives, one per client version, loaded from the SharpSvn proxy
    /// assembly of the process's bitness. Calls report their failure in the reply text.
    /// </summary>
    public interface ISharpSVNProxy
    {
        /// <summary>
        /// C# requires every out value to be assigned before a normal return, so reply is always
        /// set when the call returns, even on false.
        /// </summary>
        bool Add(string path, bool forceAdd, bool recursive, out string reply);
        bool Checkout(string svnPath, string checkoutTo, string username, string password, bool showDialog, out string reply);
        /// <summary>
        /// Update and Commit each come in a set form and a single-path form, both taking the same
        /// credentials.
        /// </summary>
        bool Update(IVcsFileNames fileNames, string username, string password, out string reply);
        bool Update(string path, string username, string password, out string reply);
        bool Commit(string folder, string comment, string username, string password, out string reply);
        bool Commit(string workingCopyFullPath, IVcsFileNames fileNames, string comment, string username, string password, out string reply);
        /// <summary>
        /// The trailing list is optional and arrives as null when omitted.
        /// </summary>
        bool Revert(IVcsFileNames fileNames, out string reply, IVcsFileNames revertedFiles = null);
        bool Restore(IVcsFileNames filenames, out string reply, IVcsFileNames restoredFilenames = null);
        string GetOldPath(string path);
        IVcsFileNames GetOldPaths(IVcsFileNames fileNames);
        bool RevertToRevision(string localPath, string svnPath, int revision, out string reply);
        /// <summary>
        /// Lock alone reports its outcome as an int rather than a bool.
        /// </summary>
        int Lock(IVcsFileNames fileNames, string comment, bool forceLock, out string reply);
        bool Unlock(IVcsFileNames fileNames, bool forceUnlock, out string reply);
        bool Delete(IVcsFileNames fileNames, out string reply);
        bool Resolve(string fileName, out string reply);
        bool ResolveTheirs(string fileName, out string reply);
        bool ExtractRevision(string svnPath, int revision, string extractTo);
        bool ExtractRevisionEx(string svnPath, int revision, string extractTo);
        Uri GetRepositoryRoot(string svnPath);
        /// <summary>
        /// Omitting fromServer passes true.
        /// </summary>
        TVCSStatusSet GetStatus(string fileName, string username, string password, bool fromServer = true);
        /// <summary>
        /// Unlike GetStatus, this also takes the host's background thread and project.
        /// </summary>
        TVCSStatusSet GetStatusWithPrefetch(IVcsBackgroundThread thread, IVcsProject vcsProject, string fileName, string username, string password);
        bool IsInRepository(string path);
        IVcsFileNames GetList(string uri, bool recursive, string username, string password, out string reply);
        IVcsFileNames GetFileList(string uri, string username, string password);
        /// <summary>
        /// All five outputs come back through out parameters, so the caller reads uri,
        /// repositoryRoot, repositoryGuid and revision only from them.
        /// </summary>
        bool GetInfo(string fileName, out string uri, out string repositoryRoot, out string repositoryGuid, out string revision, out string reply);
        bool GetUri(string path, out string strUri);
        bool CreateDirectory(string path, string comment, string username, string password, out string reply);
        bool RemoveDirectory(string path, string comment, string username, string password, out string reply);
        bool CreateRepository(string repositoryPath, out string reply);
        string Version();
        /// <summary>
        /// The log entries come back through an out collection alongside reply; GetLogEx returns
        /// LogItemEx entries instead of LogItem.
        /// </summary>
        bool GetLog(Uri target, string username, string password, out Collection<LogItem> logItems, out string reply);
        bool GetLogEx(Uri target, string username, string password, out Collection<LogItemEx> logItems, out string reply);
        string[] GetStatusString(string fileName, string username, string password);
        bool CheckRepository(string username, string password, string uri, out string reply);
        bool Move(string sourcePath, string toPath, out string reply);
        bool CleanUp(string path, out string reply);
        bool Export(string fileName, string directory, out string reply);
        bool TestConnection(string target, string username, string password, out string reply);
        bool GetWorkingCopyRoot(string pathInRepository, out string workingCopyRoot, out string reply);
    }
}
