/*
 * Static helpers for the Git provider. They classify remote addresses (internal project
 * repository, file scheme, GitHub) and sort LibGit2Sharp errors by their message text. They also
 * map index conflicts into local and remote sides, format status entries and commits for logs,
 * convert SecureString values and pull a project GUID out of a repository address.
 */
using Melnotro.Vcs.Git.Contracts.Models;
using Melnotro.Vcs.Git.Extensions;
using DXP;
using LibGit2Sharp;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;

namespace Melnotro.Vcs.Git.Implementation
{
    public static class GitUtils
    {
        public const string GitHubHost = "github.com";
        public const string StatusCode401 = "status code: 401";
        public const string StatusCode500 = "status code: 500";
        public const string TooManyRedirectsOrReplays = "too many redirects or authentication replays";

        /// <summary>
        /// True only when the address ends in "/&lt;project guid&gt;.git" ignoring case; an empty
        /// address, a null project or an empty guid gives false.
        /// </summary>
        public static bool IsInternalRepository(IVcsProject vcsProject, string remoteAddress)
        {
            if (string.IsNullOrEmpty(remoteAddress))
            {
                return false;
            }

            var guid = vcsProject?.GetProject()?.DM_ManagedProjectGUID();
            if (string.IsNullOrEmpty(guid))
            {
                return false;
            }

            return remoteAddress.EndsWith("/" + guid + ".git", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsFileSchemeAddress(string remoteAddress)
        {
            // The Uri constructor throws on null or relative input; a Windows path such as
            // "C:\repo" parses as a file URI and returns true.
            Uri uri = new Uri(remoteAddress);
            return string.Equals(uri.Scheme, Uri.UriSchemeFile, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Relies on the exception text containing a 401 status or the redirect/replay message,
        /// then requires the host to be exactly github.com, so subdomains do not count.
        /// </summary>
        public static bool IsGitHubAuthSpecialRequirements(string remoteAddress, Exception exception)
        {
            if (string.IsNullOrEmpty(remoteAddress))
            {
                return false;
            }

            if (!exception.Message.Contains(StatusCode401) && !exception.Message.Contains(TooManyRedirectsOrReplays))
            {
                return false;
            }

            Uri uri = new Uri(remoteAddress);
            return string.Equals(uri.Host, GitHubHost, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A non-fast-forward rejection, or a 500 status without the redirect/replay text, counts
        /// as a rejected push.
        /// </summary>
        public static bool IsPushRejectedError(Exception exception)
        {
            if (exception is NonFastForwardException)
            {
                return true;
            }

            if (exception.Message.Contains(StatusCode500) && !exception.Message.Contains(TooManyRedirectsOrReplays))
            {
                return true;
            }

            return false;
        }

        public static string SecureStringToString(this SecureString value)
        {
            // The plain text is copied into a BSTR, and the finally block frees that unmanaged
            // copy even if conversion throws; the returned string is ordinary managed memory.
            var ptr = Marshal.SecureStringToBSTR(value);

            try
            {
                return Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                Marshal.FreeBSTR(ptr);
            }
        }

        /// <summary>
        /// Outside a merge, for example during a rebase, Git's "ours" is the branch being applied
        /// onto, so the sides are swapped to keep local and remote meaning the user's side and the
        /// incoming side.
        /// </summary>
        private static bool NeedReverseOurTheirs(Repository repository)
        {
            return repository.Info.CurrentOperation != CurrentOperation.Merge;
        }

        private static ConflictFile ToConflictFile(this IndexEntry entry)
        {
            // A missing side, such as a file that does not exist in the ancestor, becomes null
            // instead of a ConflictFile.
            if (entry == null)
            {
                return null;
            }

            return new ConflictFile(entry.Id.Sha, entry.Path.ToWindowsPathSeparator());
        }

        public static bool HasConflicts(this Repository repository)
        {
            return repository.Index.Conflicts.Any();
        }

        public static IEnumerable<ConflictData> GetConflictsData(this Repository repository)
        {
            // Reversal is decided once when enumeration starts, and the conflicts are produced
            // lazily.
            bool reverse = NeedReverseOurTheirs(repository);
            foreach (var conflict in repository.Index.Conflicts)
            {
                ConflictFile baseFile = conflict.Ancestor.ToConflictFile();
                ConflictFile localFile = reverse ? conflict.Theirs.ToConflictFile() : conflict.Ours.ToConflictFile();
                ConflictFile remoteFile = reverse ? conflict.Ours.ToConflictFile() : conflict.Theirs.ToConflictFile();
                yield return new ConflictData(baseFile, localFile, remoteFile);
            }
        }

        public static string ToDebugString(this StatusEntry statusEntry)
        {
            if (statusEntry.State.HasFlag(FileStatus.RenamedInIndex) || 
                statusEntry.State.HasFlag(FileStatus.RenamedInWorkdir))
            {
                // When both rename flags are set, the index rename details supply the old path;
                // output looks like "RenamedInIndex: old\a.txt -> new\a.txt".
                var oldPath = statusEntry.State.HasFlag(FileStatus.RenamedInIndex) ?
                    statusEntry.HeadToIndexRenameDetails.OldFilePath.ToWindowsPathSeparator() :
                    statusEntry.IndexToWorkDirRenameDetails.OldFilePath.ToWindowsPathSeparator();

                return string.Format(CultureInfo.InvariantCulture, "{0}: {1} -> {2}", statusEntry.State, oldPath,
                    statusEntry.FilePath.ToWindowsPathSeparator());
            }

            return string.Format(CultureInfo.InvariantCulture, "{0}: {1}", statusEntry.State,
                statusEntry.FilePath.ToWindowsPathSeparator());
        }

        public static string ToDebugString(this Commit commit)
        {
            // Produces a seven-character abbreviated id and the first message line, such as
            // abcdef0 "message".
            return string.Format(CultureInfo.InvariantCulture, "{0} \"{1}\"", commit.Id.ToString(7),
                commit.MessageShort);
        }

        /// <summary>
        /// Accepts addresses of the form ".../&lt;guid&gt;.git". The name is lowercased before
        /// checking, so projectGuid comes back lowercased, and it stays empty on every failure.
        /// </summary>
        public static bool TryToExtractProjectGuidFromRepositoryAddress(string repositoryAddress, out string projectGuid)
        {
            projectGuid = string.Empty;

            // Validate input
            if (string.IsNullOrEmpty(repositoryAddress))
                return false;

            // Find the last slash (/) in the path
            int lastSlashIndex = repositoryAddress.LastIndexOf('/');
            if (lastSlashIndex < 0)
                return false;

            // Check that there is a repository name after the last slash
            int repositoryNameLength = repositoryAddress.Length - lastSlashIndex - 1;
            // An address ending in "/" has nothing after the slash and fails here.
            if (repositoryNameLength <= 0)
                return false;

            // No URL parse needed, just manipulate strings
            string repositoryName = repositoryAddress.Substring(lastSlashIndex + 1, repositoryNameLength).ToLower();

            // Look for (.git) suffix
            if (!repositoryName.EndsWith(".git"))
                return false;

            // Remove the (.git) suffix
            repositoryName = repositoryName.Replace(".git", string.Empty);

            // Validate GUID format
            if (!Guid.TryParse(repositoryName, out Guid parsedGuid))
                return false;

            // GUID should be after the last slash mark.
            projectGuid = repositoryName;

            return true;
        }
    }
}
