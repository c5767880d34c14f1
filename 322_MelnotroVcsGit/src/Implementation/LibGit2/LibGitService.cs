/*
 * Implements the host program's Git operations on top of LibGit2Sharp: cloning (a regular network
 * clone or a zipped download from a discovered service), fetch, pull, push, commit, staging,
 * revert, conflict resolution, and per-file status and revision lookups. Most public methods find
 * the repository from a file or folder path through GitServiceHelpers and run a lambda on the
 * opened Repository, and network operations go through SafeExecuteWithRetry. Each operation builds
 * its own credentials, optional Basic Authorization header and certificate callback from an
 * AuthOptions value. Two Mutex fields serialize fetching and revision-cache refreshes, and
 * lastFetch limits non-forced fetches to one per 30 seconds; Pull holds the fetch mutex for its
 * whole run. Per-file merge markers live in metadata files that SetIsMerged writes and MapStatus
 * and GetIsMerged read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Vcs.Common.Classes;
using Melnotro.Vcs.Git.Contracts;
using Melnotro.Vcs.Git.Contracts.Exceptions;
using Melnotro.Vcs.Git.Contracts.Models;
using Melnotro.Vcs.Git.Contracts.Models.Serialization;
using Melnotro.Vcs.Git.Contracts.Interfaces;
using Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs;
using Melnotro.Vcs.Git.Contracts.Interfaces.Services;
using Melnotro.Vcs.Git.Extensions;
using Melnotro.Vcs.Git.Properties;
using Melnotro.Vcs.Git.UI.ViewModels;
using Melnotro.Vcs.Git.Implementation.LibGit2.Progress;
using Melnotro.Vcs.Git.Services;
using Melnotro.Vcs.Git.UI;
using DXP;
using LibGit2Sharp;
using LibGit2Sharp.Handlers;
using ConflictFile = Melnotro.Vcs.Git.Contracts.Models.ConflictFile;

namespace Melnotro.Vcs.Git.Implementation.LibGit2
{
    internal class LibGitService
    {
        /// <summary>
        /// Raised by FetchInternal after each fetch attempt on the default remote. The flag is true
        /// on success and false when Commands.Fetch threw; in the failure case handlers run before
        /// the exception is rethrown.
        /// </summary>
        public event FetchEventHandler FetchEvent;

        /// <summary>
        /// Branch name that InitRepository points HEAD at, and that SwitchVcsProjects moves the
        /// head onto before pushing.
        /// </summary>
        private const string DefaultBranchNameMaster = "master";
        /// <summary>
        /// Internal option key read by RegularClone. When it is true the clone fetches with depth
        /// 2; otherwise depth 0 asks for full history.
        /// </summary>
        private const string OptionNameGitShallowClone = "VCS.GitShallowClone";
        /// <summary>
        /// Internal option key checked first in IsFastCloneSupported. When it is false the
        /// zipped-download clone path is never taken.
        /// </summary>
        private const string OptionNameGitFastClone = "VCS.GitFastClone";
        /// <summary>
        /// Service type passed to the discovery service in GetGitServiceURL to get the base URL of
        /// the download service that FastClone uses.
        /// </summary>
        private const string ServiceTypeGit = "GITREST";
        private readonly IFileSystemService fileSystemService;
        private readonly IGitVcsFileNamesFactory vcsFileNamesFactory;
        /// <summary>
        /// Turns a project and an AuthOptions value into the CredentialsHandler that LibGit2Sharp
        /// calls during network operations. It is also handed to the retry helper.
        /// </summary>
        private readonly ICredentialsProvider credentialsProvider;
        private readonly IUIFactory uiFactory;
        /// <summary>
        /// Created in the constructor. Most repository access in the class goes through its
        /// Discover and SafeExecute wrappers.
        /// </summary>
        private readonly GitServiceHelpers serviceHelpers;
        private readonly UserIdentityService userIdentityService;
        /// <summary>
        /// Prefix of the stash message that Pull creates before merging. GetIndexAutoStash finds a
        /// stash by searching messages for this text.
        /// </summary>
        private const string MarkerAutoStashe = "Auto stash before merge of";
        /// <summary>
        /// Held for the whole of a fetch and for the whole of Pull. A caller of the private Fetch
        /// that finds it taken waits for it and then skips its own fetch.
        /// </summary>
        private readonly Mutex fetchLocker;
        /// <summary>
        /// Lets only one thread fill the revision cache at a time. A late caller waits for the
        /// running update and then returns without repeating it.
        /// </summary>
        private readonly Mutex getLastRevisionsLocker;
        /// <summary>
        /// Commit counts seen by the previous GetLastRevisions run. FillFileLastRevisionInfo
        /// searches cached local and remote revisions again when the current list length differs
        /// from these.
        /// </summary>
        private int localCommitsCount;
        private int remoteCommitsCount;

        /// <summary>
        /// Converts a FileHistory result to the SDK revision type and maps null to null. The
        /// trailing argument is always an empty string here.
        /// </summary>
        private IVcsRevisionInfo ToVcsRevisionInfo(RevisionInfo r)
        {
            if (r != null)
                return new VcsRevisionInfo(r.Revision, r.UserName, r.Comment, r.DateTime, r.CheckedOut, string.Empty);
            return null;
        }

        /// <summary>
        /// Builds a revision straight from a commit, using the author's local time and the caller's
        /// checked-out flag. It is used for a merge base and for the newest commit of a repository.
        /// </summary>
        private IVcsRevisionInfo ToVcsRevisionInfo(Commit commit, bool checkedOut)
        {
            if (commit != null)
                return new VcsRevisionInfo(commit.Sha, commit.AuthorOrEmail(), commit.Message, commit.Author.When.LocalDateTime, checkedOut, string.Empty);
            return null;
        }

        /// <summary>
        /// Minimum gap between two non-forced fetches. Fetch compares it with the time since
        /// lastFetch.
        /// </summary>
        private readonly TimeSpan repositoryStatusAliveTime = TimeSpan.FromSeconds(30);
        /// <summary>
        /// Starts at MinValue, so the first call always fetches. It is set in UTC only after a
        /// fetch succeeds, so a failed fetch does not hold back the next attempt.
        /// </summary>
        private DateTimeOffset lastFetch = DateTimeOffset.MinValue;

        /// <summary>
        /// credentialsService is the only argument not kept as a field. It is used here to build
        /// the AuthHandler inside GitServiceHelpers, which the class uses for Discover and for its
        /// SafeExecute wrappers.
        /// </summary>
        public LibGitService(
            ICredentialsProvider credentialsProvider,
            IUIFactory uiFactory, 
            ICredentialsService credentialsService,
            UserIdentityService userIdentityService,
            IFileSystemService fileSystemService,
            IGitVcsFileNamesFactory vcsFileNamesFactory)
        {
            this.credentialsProvider = credentialsProvider;
            this.uiFactory = uiFactory;
            this.userIdentityService = userIdentityService;
            this.fileSystemService = fileSystemService;
            this.vcsFileNamesFactory = vcsFileNamesFactory;
            serviceHelpers = new GitServiceHelpers(new AuthHandler(uiFactory, credentialsService), uiFactory);
            // Both mutexes start unowned. A Mutex must be released by the thread that acquired it,
            // so every WaitOne in this class is paired with a ReleaseMutex on the same thread.
            fetchLocker = new Mutex();
            getLastRevisionsLocker = new Mutex();
        }

        /// <summary>
        /// Disposes the two mutex handles when the instance is finalized. The null checks cover a
        /// constructor that threw before it created them, because .NET still finalizes such an
        /// instance.
        /// </summary>
        ~LibGitService()
        {
            fetchLocker?.Dispose();
            getLastRevisionsLocker?.Dispose();
        }

        /// <summary>
        /// Chooses the commit identity in priority order: an explicit UserIdentity, then the
        /// repository's configured user name and email, then the identity that userIdentityService
        /// supplies for Git repositories. Returns null only when both arguments are null. Every
        /// signature carries the current local time.
        /// </summary>
        public Signature GetSignature(UserIdentity userIdentity, Repository repository)
        {
            if (userIdentity != null)
                return new Signature(userIdentity.Name, userIdentity.Email, DateTimeOffset.Now);

            if (repository != null)
            {
                // BuildSignature returns null when the user name or email is not configured for
                // this repository.
                var result = repository.Config.BuildSignature(DateTimeOffset.Now);
                if (result == null)
                {
                    // Fallback identity for Git repositories, taken from the user identity
                    // service.
                    var identity = userIdentityService.GetMelnotroIdentity(TRepositoryType.RT_Git);
                    result = new Signature(identity.Name, identity.Email, DateTimeOffset.Now);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Folds LibGit2Sharp FileStatus flags into NGitFileStatus. The index and working-directory
        /// forms of a change map to the same flag, and type changes and unreadable files count as
        /// Modified. For example, NewInIndex together with ModifiedInWorkdir gives Added |
        /// Modified.
        /// </summary>
        private NGitFileStatus MapStatus(FileStatus state, Repository repository, string relativePath)
        {
            NGitFileStatus status = 0;
            if (state.HasFlag(FileStatus.Nonexistent))
                status |= NGitFileStatus.Missing;
            if (state.HasFlag(FileStatus.NewInIndex))
                status |= NGitFileStatus.Added;
            if (state.HasFlag(FileStatus.ModifiedInIndex))
                status |= NGitFileStatus.Modified;
            // A file deleted in the index returns at once with the index flags set so far. The
            // working-directory flags and the merge-marker check below do not apply to it.
            if (state.HasFlag(FileStatus.DeletedFromIndex))
            {
                status |= NGitFileStatus.Deleted;
                return status;
            }
            if (state.HasFlag(FileStatus.RenamedInIndex))
                status |= NGitFileStatus.Renamed;
            if (state.HasFlag(FileStatus.TypeChangeInIndex))
                status |= NGitFileStatus.Modified;

            if (state.HasFlag(FileStatus.NewInWorkdir))
                status |= NGitFileStatus.Untracked;
            if (state.HasFlag(FileStatus.ModifiedInWorkdir))
                status |= NGitFileStatus.Modified;

            if (state.HasFlag(FileStatus.DeletedFromWorkdir))
                status |= NGitFileStatus.Missing;
            if (state.HasFlag(FileStatus.TypeChangeInWorkdir))
                status |= NGitFileStatus.Modified;
            if (state.HasFlag(FileStatus.RenamedInWorkdir))
                status |= NGitFileStatus.Renamed;

            if (state.HasFlag(FileStatus.Unreadable))
                status |= NGitFileStatus.Modified;
            if (state.HasFlag(FileStatus.Ignored))
                status |= NGitFileStatus.Ignored;
            if (state.HasFlag(FileStatus.Conflicted))
                status |= NGitFileStatus.Conflicted;

            // No flag set means the file is tracked and unchanged, which callers see as UnderVCS.
            if (status == NGitFileStatus.None) {
                status |= NGitFileStatus.UnderVCS;
            }

            // Untracked and ignored files are not checked for a merge marker. For the rest,
            // GetIsMerged compares the file's metadata with the newest remote revision that
            // touched the file.
            if (!status.HasFlag(NGitFileStatus.Untracked) && !status.HasFlag(NGitFileStatus.Ignored) &&
                GetIsMerged(relativePath, repository))
            {
                status |= NGitFileStatus.Merged;
            }

            return status;
        }

        /// <summary>
        /// Builds fetch options for a project: read-access credentials from the provider, progress
        /// callbacks when a monitor is given, the certificate callback when checkCertificate is
        /// true, and an Authorization header when CreateAuthorizationHeader produces one. The
        /// method argument overrides auth detection in CreateAuthOptions.
        /// </summary>
        private FetchOptions FetchOptions(CloneProgressMonitor libGitProgressMonitor, bool checkCertificate, IVcsProject vcsProject, AuthMethod? method = null)
        {
            // Fetching always asks for read access and sets FailOnRepeatedBasicAuthRequest.
            var authOptions = CreateAuthOptions(vcsProject, AccessRight.Read, method, true);
            CredentialsHandler credentials = credentialsProvider.GetCredentialsProvider(vcsProject, authOptions);

            var fetchOptions = new FetchOptions()
            {
                CredentialsProvider = credentials
            };

            // A null monitor means no progress is reported.
            if (libGitProgressMonitor != null)
            {
                fetchOptions.OnProgress = libGitProgressMonitor.OnProgress;
                fetchOptions.OnTransferProgress = libGitProgressMonitor.OnTransferProgress;
            }

            // Only callers that pass true get the custom check. Without it libgit2 applies its own
            // default verification.
            if (checkCertificate)
                fetchOptions.CertificateCheck = CertificateCheck;

            // The header is built from the same handler that libgit2 receives, so both carry the
            // same credentials.
            string authHeader = CreateAuthorizationHeader(vcsProject, authOptions, credentials);
            if (!string.IsNullOrEmpty(authHeader))
                fetchOptions.CustomHeaders = new[] { authHeader };

            return fetchOptions;
        }

        /// <param name="vcsProject">The vcs project owning the repository being used</param>
        /// <param name="authOptions">The <see cref="AuthOptions"/> object created from this repo</param>
        /// <param name="credentialsProvider">The <see cref="CredentialsHandler"/></param>
        /// <returns>The header containing the auth type and respective token</returns>
        private string CreateAuthorizationHeader(IVcsProject vcsProject, AuthOptions authOptions,
            CredentialsHandler credentialsProvider)
        {
            // With no project there is nothing to pass to the credentials handler, so no header is
            // added.
            if (vcsProject == null)
                return null;

            // auth header must be of the format Authorization: BASIC or BEARER DXPVAULTID/TOKEN
            // so will be ignored for SSH
            if(authOptions.AuthMethod != AuthMethod.A365 && authOptions.AuthMethod != AuthMethod.DXP)
                return null;

            // Calls the same handler libgit2 would call, with the repository root, an empty
            // username hint and the username/password type. Any other credential type, or none,
            // means no header.
            var credentials = credentialsProvider.Invoke(vcsProject.GetRepositoryRoot(), string.Empty,
                SupportedCredentialTypes.UsernamePassword) as SecureUsernamePasswordCredentials;
            if (credentials == null)
                return null;
            // The Basic scheme joins user and password with a colon and Base64-encodes the UTF-8
            // bytes. For user u and password p that is "u:p", which encodes to dTpw. The password
            // is turned from a SecureString into plain text for this.
            var box = $"{credentials.Username}:{credentials.Password.SecureStringToString()}";
            var authToken = Convert.ToBase64String(Encoding.UTF8.GetBytes(box));
            return $"Authorization: Basic {authToken}";
        }

        /// <summary>
        /// Certificate callback used for fetch, push, clone and remote listing. A certificate that
        /// LibGit2Sharp already judged valid is accepted.
        /// </summary>
        private bool CertificateCheck(Certificate certificate, bool valid, string host)
        {
            if (valid)
                return true;

            // For hosts that IsA365Host recognizes, an invalid certificate is always rejected,
            // with no self-signed exception.
            if (Melnotro.Dxp.Classes.Hosts.IsA365Host(host))
                return false;

            // Self-signed, as for the program's other connections: a certificate for the host whose only fault is its untrusted root.
            if (!(certificate is CertificateX509 x509))
                return false;
            // Builds the chain without revocation checks. The certificate is accepted only when
            // its DNS name matches the host and every chain status is UntrustedRoot, so expiry or
            // any other fault rejects it. A chain with no status entries also passes, because All
            // is true on an empty set.
            var serverCertificate = new X509Certificate2(x509.Certificate);
            string name = serverCertificate.GetNameInfo(X509NameType.DnsName, false);
            using (var chain = new X509Chain())
            {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                chain.Build(serverCertificate);
                // A wildcard name is compared with the host after its first label is replaced:
                // host x.y.z is matched as *.y.z, ignoring case. A name without a wildcard must
                // equal the host itself.
                return string.Equals(name, name != null && name.StartsWith("*.") ? "*." + host.Substring(host.IndexOf('.') + 1) : host, StringComparison.OrdinalIgnoreCase)
                    && chain.ChainStatus.All(status => status.Status == X509ChainStatusFlags.UntrustedRoot);
            }
        }

        /// <summary>
        /// Pushes the current branch to the remote supplied by SafeExecuteWithRetry, after checking
        /// for conflicts and for the server state that the auth method needs. A branch that had no
        /// upstream is made to track its remote counterpart after the push. A rejected push resets
        /// to revisionToRevertToIfPushRejected when given, pulls without conflict resolution, and
        /// still rethrows the original exception.
        /// </summary>
        public GitOperationResult Push(string path, UserIdentity userIdentity, IVcsProject vcsProject, string revisionToRevertToIfPushRejected = null)
        {
            return serviceHelpers.SafeExecuteWithRetry(path, (repository, remote) =>
                                                             {
                                                                 // Taken before anything changes and used only to log
                                                                 // the commit being pushed.
                                                                 var currentRepositoryTip = repository.Head.Tip;
                                                                 try
                                                                 {
                                                                     Logger.Debug("Push started");
                                                                     LogCommit(repository, currentRepositoryTip);

                                                                     // Conflicted index entries stop the push with a
                                                                     // result instead of an exception.
                                                                     if (GitUtils.HasConflicts(repository))
                                                                         return new GitOperationResult(-9,
                                                                             Resources.Git_PulledChangesAreConflicts);

                                                                     // Pushing needs read and update rights. With
                                                                     // AuthMethod.DXP a licence warning may be shown.
                                                                     // With A365, a connection to the wrong server throws
                                                                     // NotConnectedException before any network work.
                                                                     AuthOptions authOptions = CreateAuthOptions(vcsProject, AccessRight.Read | AccessRight.Update, null, true);
                                                                     if (authOptions.AuthMethod == AuthMethod.DXP)
                                                                         ShowLicenseLimitIfNeeded();
                                                                     else if (authOptions.AuthMethod == AuthMethod.A365)
                                                                         CheckServerConnection(vcsProject);

                                                                     // A background progress dialog shows pack building
                                                                     // and transfer progress during the push.
                                                                     using (IProgressDialog dialog = uiFactory.CreateBackgroundProgressDialog())
                                                                     {
                                                                         dialog.Title = Resources.Git_ProgressDialogTitle;
                                                                         dialog.Show();

                                                                         var progressMonitor = new PushProgressMonitor(dialog.ViewModel);
                                                                         // Null when the branch has no upstream. This also
                                                                         // decides whether tracking is set up after the push;
                                                                         // until then the local branch's own canonical name
                                                                         // is pushed.
                                                                         string canonicalRemoteName = repository.Head.UpstreamBranchCanonicalName;

                                                                         var canonicalBranchName = canonicalRemoteName ??
                                               repository.Head.CanonicalName;

                                                                         // The same handler serves the push and the header
                                                                         // below.
                                                                         CredentialsHandler credentialsHandler = credentialsProvider.GetCredentialsProvider(vcsProject, authOptions);
                                                                         var pushOptions = new PushOptions()
                                                                         {
                                                                             CredentialsProvider = credentialsHandler,
                                                                             OnPackBuilderProgress = progressMonitor.OnPackBuilderProgress,
                                                                             OnPushTransferProgress = progressMonitor.OnPushTransferProgress,
                                                                             CertificateCheck = CertificateCheck
                                                                         };

                                                                         string authHeader =
                                                                             CreateAuthorizationHeader(
                                                                                 vcsProject,
                                                                                 authOptions, credentialsHandler);
                                                                         if (!string.IsNullOrEmpty(authHeader))
                                                                             pushOptions.CustomHeaders =
                                                                                 new[] { authHeader };

                                                                         // needRetry moves the single retry outside the catch
                                                                         // block, so a failure of the retry escapes as a new
                                                                         // exception.
                                                                         bool needRetry = false;
                                                                         try
                                                                         {
                                                                             repository.Network.Push(remote, canonicalBranchName, pushOptions);
                                                                         }
                                                                         catch (LibGit2SharpException e)
                                                                         {
                                                                             // The one recoverable failure: with DXP auth, a
                                                                             // libgit2 error about parsing auth schemes runs a
                                                                             // host command that invalidates cached tokens. Its
                                                                             // reply must contain a Result parameter equal to
                                                                             // True, ignoring case; otherwise the original
                                                                             // exception is rethrown.
                                                                             if (authOptions.AuthMethod == AuthMethod.DXP && e.Message.Contains("failed to parse supported auth schemes"))
                                                                             {
                                                                                 string tokenRefreshResult = string.Empty;
                                                                                 string success = string.Empty;
                                                                                 Utils.RunCommand("EDMSInterface:InvalidateShareManagerTokens", ref tokenRefreshResult);
                                                                                 if (!Utils.GetParamterValue(tokenRefreshResult, "Result", ref success) || !string.Equals(success, bool.TrueString, StringComparison.OrdinalIgnoreCase))
                                                                                     throw;
                                                                                 needRetry = true;
                                                                             }
                                                                             else
                                                                             {
                                                                                 throw;
                                                                             }
                                                                         }
                                                                         // The retry reuses the same options object,
                                                                         // including the header already built. A second
                                                                         // failure propagates.
                                                                         if (needRetry) {
                                                                             // One retry push attempt after refreshing the token
                                                                             repository.Network.Push(remote, canonicalBranchName, pushOptions);
                                                                         }

                                                                         // Runs only when the branch had no upstream before
                                                                         // the push. First throws InvalidOperationException
                                                                         // if no remote-tracking branch of this remote names
                                                                         // the head as its upstream, and that exception
                                                                         // reaches the catch below.
                                                                         if (canonicalRemoteName == null)
                                                                         {
                                                                             Branch remoteBranch = repository.Branches.First(branch =>
                                                                                 branch.IsRemote
                                                                                 && branch.RemoteName == remote.Name
                                                                                 &&
                                                                                 branch.UpstreamBranchCanonicalName ==
                                                                                 repository.Head.CanonicalName);
                                                                             // Records the remote branch as the head's tracked
                                                                             // branch, so later pushes use
                                                                             // UpstreamBranchCanonicalName.
                                                                             repository.Branches.Update(repository.Head,
                                                                                 updater =>
                                                                                     updater.TrackedBranch =
                                                                                         remoteBranch.CanonicalName);
                                                                         }

                                                                         Logger.Debug("Push finished");
                                                                         return GitOperationResult.Success;
                                                                     }
                                                                 }
                                                                 catch (Exception e)
                                                                 {
                                                                     // Every failure is logged and tracked. Only a
                                                                     // rejected push triggers the reset-and-pull
                                                                     // recovery, and every failure is rethrown.
                                                                     Logger.Error($"Push error: {e.Message}");
                                                                     Melnotro.Dxp.Classes.Analytics.TrackFeatureException("Project", "VCS.Git.Push.Fail", e);
                                                                     if (GitUtils.IsPushRejectedError(e))
                                                                     {
                                                                         if (!string.IsNullOrEmpty(revisionToRevertToIfPushRejected))
                                                                         {
                                                                             // A mixed reset undoes the commits after that
                                                                             // revision but keeps their changes in the working
                                                                             // directory for the pull.
                                                                             Reset(path, revisionToRevertToIfPushRejected, false);
                                                                         }
                                                                         // The pull runs without conflict resolution, so
                                                                         // conflicts stay in the index, and its result is not
                                                                         // checked here.
                                                                         Pull(path, userIdentity, vcsProject, false);
                                                                     }
                                                                     throw;
                                                                 }
                                                             }, null, credentialsProvider, vcsProject);
        }

        /// <summary>
        /// Shows the warning only when a security server manager exists and reports no active
        /// subscription. With no manager, null == false is false, so nothing is shown.
        /// </summary>
        private void ShowLicenseLimitIfNeeded()
        {
            var securityServerManager = GlobalVars.Client.GetSecurityServerManager();
            if(securityServerManager?.HasActiveSubscription() == false)
                uiFactory.ShowWarning(UI.Properties.Resources.Git_LicenseSubscriptionExpired);
        }

        /// <summary>
        /// Refuses to clone into a folder that already belongs to another repository, then uses the
        /// zipped download when IsFastCloneSupported allows it and a regular libgit2 clone
        /// otherwise. Errors are logged, tracked and rethrown into SafeExecuteWithRetry.
        /// </summary>
        public GitOperationResult Clone(string repositoryAddress, string path,
            AuthMethod method, IVcsProject vcsProject)
        {
            Logger.Debug("Clone started");
            // The existence check runs before the retry wrapper, so a refusal comes back without
            // any network use.
            GitOperationResult result = CheckForExistenceRepository(path, repositoryAddress);
            if (!result.IsSuccess)
                return result;

            return serviceHelpers.SafeExecuteWithRetry(repositoryAddress, () =>
                {
                    try
                    {
                        if (IsFastCloneSupported(repositoryAddress, method, vcsProject))
                        {
                            FastClone(repositoryAddress, path);
                        }
                        else
                        {
                            RegularClone(repositoryAddress, path, method, vcsProject, credentialsProvider);
                        }

                        return GitOperationResult.Success;
                    }
                    catch (Exception e)
                    {
                        Logger.Error($"Clone error: {e.Message}");
                        Melnotro.Dxp.Classes.Analytics.TrackFeatureException("Project", "VCS.Git.Checkout.Fail", e);
                        throw;
                    }
                }, null, credentialsProvider, false, null);
        }

        /// <summary>
        /// Fast clone needs all of these: the internal option enabled, a Git design vault on the
        /// project, AuthMethod.A365, a project GUID that can be extracted from the address, and
        /// both a session id and a service URL from the server manager. If any one is missing,
        /// Clone falls back to a regular clone.
        /// </summary>
        private bool IsFastCloneSupported(string repositoryAddress, AuthMethod method, IVcsProject vcsProject)
        {
            bool isFastCloneSettingEnabled = GlobalVars.Client.GetInternalOptions().ReadBoolean(OptionNameGitFastClone);
            if (!isFastCloneSettingEnabled)
                return false;

            IVcsDesignVault designVault = vcsProject?.DesignVault();
            if (designVault?.GetRepositoryType() != TRepositoryType.RT_Git)
                return false;

            if (method != AuthMethod.A365)
                return false;

            bool isInternalRepo = GitUtils.TryToExtractProjectGuidFromRepositoryAddress(repositoryAddress, out _);
            if (!isInternalRepo)
                return false;

            return (!string.IsNullOrEmpty(GetGitServiceSessionID()) && !string.IsNullOrEmpty(GetGitServiceURL()));
        }

        /// <summary>
        /// Builds the download request from the session id, the project GUID taken from the
        /// address, the address itself and fixed flags that ask for an uncompressed bare
        /// repository.
        /// </summary>
        private Uri CreateFastCloneUri(string serviceUrl, string repositoryAddress)
        {
            string sessionId = GetGitServiceSessionID();
            string managedProjectId = string.Empty;
            // managedProjectId stays empty if extraction fails. IsFastCloneSupported has already
            // required it to succeed.
            GitUtils.TryToExtractProjectGuidFromRepositoryAddress(repositoryAddress, out managedProjectId);
            return new Uri($"{serviceUrl}/download/?sessionId={sessionId}&repositoryName={managedProjectId}&remoteUrl={repositoryAddress}&addRootSubFolder=false&noCompression=true&mode=bare");
        }

        /// <summary>
        /// Downloads the repository as a zip to a temporary file and shows a progress dialog; the
        /// completion handler extracts and clones it. The handler records failure in errorMessage
        /// instead of throwing. After dialog.Show, the code reads that variable and the dialog's
        /// cancel state to choose between success, UserCancelledException and
        /// FastCloneRepositoryException.
        /// </summary>
        private void FastClone(string repositoryAddress, string path)
        {
            Logger.Debug("Fast clone started");
            FastCloneProgressMonitor progressMonitor;
            using (IProgressDialog dialog = uiFactory.CreateProgressDialog())
            {
                dialog.Title = Resources.Git_ProgressDialogTitle;
                progressMonitor = new FastCloneProgressMonitor(dialog.ViewModel);

                string serviceUrl = GetGitServiceURL();
                using (var client = new RepositoryDownloader(serviceUrl))
                {
                    // Takes a unique name in the temp folder from a new temporary file name and
                    // gives it a .zip extension.
                    string tempFileName = Path.ChangeExtension(Path.GetTempFileName(), ".zip");
                    string errorMessage = string.Empty;

                    client.DownloadFileCompleted += (object o, System.ComponentModel.AsyncCompletedEventArgs args) =>
                    {
                        try
                        {
                            try
                            {
                                try
                                {
                                    // A cancelled download skips extraction, but the finally
                                    // blocks still delete the temp file and deal with the dialog.
                                    if (args.Cancelled)
                                        return;
                                    // An error from the download itself becomes the message.
                                    // Extraction runs only when there is no such error.
                                    errorMessage = args.Error?.Message;
                                    if (string.IsNullOrEmpty(errorMessage))
                                        ExtractAndCloneDownloadedRepository(tempFileName, path, repositoryAddress, progressMonitor);
                                }
                                finally
                                {
                                    // The zip is deleted whether extraction succeeded or failed.
                                    if (File.Exists(tempFileName))
                                        File.Delete(tempFileName);
                                }
                            }
                            finally
                            {
                                // Closes the dialog once the work is done, unless the user has
                                // already cancelled it.
                                if (!dialog.ViewModel.IsCanceled)
                                    dialog.Close();
                            }
                        }
                        catch (Exception e)
                        {
                            // Any exception from extraction, cloning or closing the dialog becomes
                            // the message that the caller turns into FastCloneRepositoryException.
                            errorMessage = e.Message;
                        }
                    };

                    // Passes byte counts to the monitor. TotalBytesToReceive is -1 when the
                    // response gives no length.
                    client.DownloadProgressChanged += (object o, System.Net.DownloadProgressChangedEventArgs args) =>
                    {
                        progressMonitor.UpdateDownloadProgress(args.BytesReceived, args.TotalBytesToReceive);
                    };

                    // Puts the monitor into its download phase. StartExtractProcess and
                    // StartCloneProcess switch phases later.
                    progressMonitor.StartDownloadProcess();

                    var uri = CreateFastCloneUri(serviceUrl, repositoryAddress);
                    // The download runs in the background, and completion and progress arrive
                    // through the handlers above.
                    client.DownloadFileAsync(uri, tempFileName);

                    dialog.Show();

                    // If the user cancelled, the pending download is cancelled and the operation
                    // reports UserCancelledException.
                    if (dialog.ViewModel.IsCanceled)
                    {
                        client.CancelAsync();
                        throw new UserCancelledException();
                    }

                    // A message from the download or from extraction makes the clone fail after
                    // the dialog has closed.
                    if (!string.IsNullOrEmpty(errorMessage))
                        throw new FastCloneRepositoryException(errorMessage);
                }
            }
            Logger.Debug("Fast clone finished");
        }

        /// <summary>
        /// Standard LibGit2Sharp clone with checkout and transfer progress in a background dialog,
        /// read-access project credentials, the custom certificate callback and the optional
        /// Authorization header. The credentialsProvider parameter hides the field of the same
        /// name, and Clone passes that same field.
        /// </summary>
        private void RegularClone(string repositoryAddress, string path,
            AuthMethod method, IVcsProject vcsProject, ICredentialsProvider credentialsProvider)
        {
            Logger.Debug("Regular clone started");
            using (IProgressDialog dialog = uiFactory.CreateBackgroundProgressDialog())
            {
                dialog.Title = Resources.Git_ProgressDialogTitle;
                dialog.Show();

                var progressMonitor = new CloneProgressMonitor(dialog.ViewModel);
                // Read access, with the auth method the caller chose.
                AuthOptions authOptions = CreateAuthOptions(vcsProject, AccessRight.Read, method, true);
                CredentialsHandler credentials = credentialsProvider.GetCredentialsProvider(vcsProject, authOptions);

                // Depth 2 fetches only the two newest commits when the shallow-clone option is on;
                // 0 fetches the full history.
                var cloneOptions = new CloneOptions()
                {
                    OnCheckoutProgress = progressMonitor.OnCheckoutProgress,
                    FetchOptions =
                    {
                        CredentialsProvider = credentials,
                        OnProgress = progressMonitor.OnProgress,
                        OnTransferProgress = progressMonitor.OnTransferProgress,
                        CertificateCheck = CertificateCheck,
                        Depth = GlobalVars.Client.GetInternalOptions().ReadBoolean(OptionNameGitShallowClone) ? 2 : 0
                    }
                };

                // The header is built from the same handler used for the clone's credentials.
                string authHeader = CreateAuthorizationHeader(vcsProject, authOptions, credentials);
                if (!string.IsNullOrEmpty(authHeader))
                    cloneOptions.FetchOptions.CustomHeaders = new[] { authHeader };

                Repository.Clone(repositoryAddress, path, cloneOptions);
            }
            Logger.Debug("Regular clone finished");
        }

        /// <summary>
        /// Turns the downloaded archive into a normal working copy. It extracts the archive to a
        /// new temp folder, clones from that local folder into the target, and then points origin
        /// at the real remote address so later fetches and pushes go to the server. The temp folder
        /// is removed even when extraction or cloning fails.
        /// </summary>
        private void ExtractAndCloneDownloadedRepository(string repositoryFile, string targetPath, string repositoryAddress,
            FastCloneProgressMonitor progressMonitor)
        {
            // A GUID-named folder keeps this extraction apart from any other contents of the temp
            // directory.
            string sourcePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(sourcePath);
            try
            {
                progressMonitor.StartExtractProcess();
                ZipFile.ExtractToDirectory(repositoryFile, sourcePath);

                progressMonitor.StartCloneProcess();
                var cloneOptions = new CloneOptions();
                // Default options are enough here, because a clone from a local folder needs no
                // credentials or certificate handling.
                Repository.Clone(sourcePath, targetPath, cloneOptions);
                using var repository = new Repository(targetPath);
                repository.Network.Remotes.Update("origin", r => r.Url = repositoryAddress);
            }
            finally
            {
                Directory.Delete(sourcePath, true);
            }
        }

        /// <summary>
        /// Chooses the auth method and the identifiers used for credential lookup. DXP applies when
        /// it is requested explicitly, or when the project's design vault is a Git vault opened
        /// with CK_Open. Everything else gets A365.
        /// </summary>
        private AuthOptions CreateAuthOptions(IVcsProject vcsProject, AccessRight accessRight,
            AuthMethod? method = null, bool failOnRepeatedBasicAuthRequest = false)
        {
            var result = new AuthOptions
            {
                AccessRight = accessRight
            };
            bool isDxpAuth = false;
            // An explicit DXP request wins; otherwise the design vault decides.
            if (method == AuthMethod.DXP)
            {
                isDxpAuth = true;
            }
            else
            {
                IVcsDesignVault designVault = vcsProject?.DesignVault();
                if (designVault != null &&
                    designVault.GetCreateKindKind() == TCreateKind.CK_Open &&
                    designVault.GetRepositoryType() == TRepositoryType.RT_Git)
                {
                    isDxpAuth = true;
                }
            }

            if (isDxpAuth)
            {
                result.AuthMethod = AuthMethod.DXP;
                // A shared project that has both a subject GUID and a server GUID returns here
                // with just those ids. FailOnRepeatedBasicAuthRequest keeps its default, and the
                // vault ids below are not set.
                if (vcsProject is IVcsShareProject shareProject)
                {
                    if (!string.IsNullOrEmpty(shareProject.GetSubjectGUID()))
                    {
                        if (!string.IsNullOrEmpty(shareProject.GetServerGUID()))
                        {
                            result.ServerId = shareProject.GetServerGUID();
                            result.SubjectId = shareProject.GetSubjectGUID();
                            return result;
                        }
                    }
                }
            }
            else
            {
                result.AuthMethod = AuthMethod.A365;
            }

            // In every other case the project's vault GUID overrides ServerId and the managed
            // project GUID is recorded. With no project, both stay unset.
            var project = vcsProject != null ? IVcsProjectHelper.GetProject(vcsProject) : null;
            if (project != null)
            {
                result.ServerId = project.DM_VaultGUID();
                result.ManagedProjectGUID = project.DM_ManagedProjectGUID();
            }
            // Reached only when the early return above was not taken.
            result.FailOnRepeatedBasicAuthRequest = failOnRepeatedBasicAuthRequest;
            return result;
        }

        /// <summary>
        /// Converts an SSH remote written as git@host:path to HTTPS, but only after a connection
        /// test against the new URL succeeds; if the test fails, an error dialog is shown and null
        /// is returned. Otherwise returns the remote's URL, unchanged for remotes that are not SSH,
        /// or null when the head branch has no remote.
        /// </summary>
        public string RemoteSwitchSSHToHttps(string path)
        {
            return serviceHelpers.SafeExecuteOnRepository(path, repository =>
            {
                // The remote is looked up by the head branch's remote name, so a branch without a
                // remote gives null.
                Remote remote = repository.Network.Remotes[repository.Head.RemoteName];
                if (remote == null)
                    return null;

                if (remote.Url.StartsWith("git@", StringComparison.OrdinalIgnoreCase))
                {
                    string newUrl = Regex.Replace(remote.Url, @"git@(.+):(.+)", "https://$1/$2",
                        RegexOptions.IgnoreCase);

                    // Test the connection with the new URL before updating
                    GitOperationResult connectionTest = TestConnectionWithRetry(newUrl, true, null);
                    // The test runs silently and without a project, so it uses A365 credentials
                    // and CheckServerConnection returns at once.
                    if (!connectionTest.IsSuccess)
                    {
                        // Connection test failed, show a dialog to the user
                        string errorMessage = Resources.VCS_SSHToHttpsFailed;

                        // Add the specific error message to provide more context
                        if (!string.IsNullOrEmpty(connectionTest.Message))
                        {
                            errorMessage += "\n\nError Details:\n" + connectionTest.Message;
                        }

                        uiFactory.ShowError(errorMessage);
                        return null;
                    }

                    // Update the remote with newUrl
                    repository.Network.Remotes.Update(remote.Name, r => r.Url = newUrl);
                    // Reads the remote again, because the Remote object fetched earlier still
                    // holds the old URL.
                    remote = repository.Network.Remotes[repository.Head.RemoteName];
                }
                return remote.Url;
            }, null);
        }

        /// <summary>
        /// A folder counts as versioned when discovery finds a repository root, unless it is an LFS
        /// repository and VCS.AllowLFSRepos is off. In that case the refusal is logged and shown as
        /// a workspace message.
        /// </summary>
        internal bool IsUnderVersionControlImpl(string directory)
        {
            string root = serviceHelpers.Discover(directory);
            if (string.IsNullOrEmpty(root))
                return false;

            if (!GlobalVars.Client.GetInternalOptions().ReadBoolean("VCS.AllowLFSRepos") && IsLFSRepo(directory))
            {
                Logger.Debug($"LFS repository \"{root}\" is not supported");
                Utils.AddWorkspaceMessage($"LFS repository \"{root}\" is not supported", "git");
                return false;
            }

            return true;
        }

        private bool IsLFSRepo(string directory)
        {
            // LFS is detected only by the presence of a .git/lfs folder under the discovered root.
            string lfsPath = Path.Combine(serviceHelpers.Discover(directory), ".git", "lfs");
            return Directory.Exists(lfsPath);
        }

        /// <summary>
        /// Writes a blob to savePath, applying the repository's content filters for sourcePath
        /// (such as line-ending conversion) and overwriting any existing file. Returns false only
        /// when the blob id cannot be found.
        /// </summary>
        private bool SaveBlobToFile(Repository repository, string blobSha, string sourcePath, string savePath)
        {
            Blob blob = repository.Lookup<Blob>(blobSha);
            if (blob == null)
                return false;
            // FileShare.ReadWrite lets other handles open the file while the content is copied
            // into it.
            Stream theirStream = blob.GetContentStream(new FilteringOptions(sourcePath));
            using (var fileOutputStream = new FileStream(savePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                theirStream.CopyTo(fileOutputStream);
            return true;
        }

        /// <summary>
        /// Overwrites each conflicted file in the working directory with the content of its Ours
        /// stage, skipping conflicts that have no Ours side. Pull calls it after a clean stash
        /// apply.
        /// </summary>
        private void RestoreOurFiles(Repository repository)
        {
            var conflictsData = repository.GetConflictsData();
            // Save our files content into working directory
            IEnumerable<ConflictFile> oursFiles = conflictsData.Select(cd => cd.Ours).Where(f => f != null);
            foreach (ConflictFile ourConflictFile in oursFiles)
            {
                // Conflict paths are relative to the repository and are made absolute against the
                // working directory.
                string savePath = ourConflictFile.FilePath.ToAbsoluteFilePath(repository.Info.WorkingDirectory);
                SaveBlobToFile(repository, ourConflictFile.Sha, ourConflictFile.FilePath, savePath);
                Logger.Debug($"RestoreOurFiles {ourConflictFile.FilePath.ToWindowsPathSeparator()}");
            }
        }

        /// <summary>
        /// Stages again the renames recorded before a pull by removing the old path from the index
        /// and adding the new one. Entries without rename details, or with either path in conflict,
        /// are skipped so that conflict stages are not touched.
        /// </summary>
        private void RestoreRenaming(Repository repository, List<StatusEntry> renamedStatusesToRestore)
        {
            Index index = repository.Index;
            foreach (StatusEntry statusEntry in renamedStatusesToRestore)
            {
                string oldName = statusEntry.HeadToIndexRenameDetails?.OldFilePath;
                string newName = statusEntry.HeadToIndexRenameDetails?.NewFilePath;

                if (string.IsNullOrEmpty(oldName) ||
                    string.IsNullOrEmpty(newName) ||
                    FindConflictByPath(repository, oldName) != null ||
                    FindConflictByPath(repository, newName) != null)
                    continue;
                
                // The index is written after each rename, so renames already restored are kept if
                // a later one throws.
                index.Remove(oldName);
                index.Add(newName);
                index.Write();
                Logger.Debug($"RestoreRenaming {oldName.ToWindowsPathSeparator()} -> {newName.ToWindowsPathSeparator()}");
            }
        }

        /// <summary>
        /// Before stashing, a file that is deleted in the index but still on disk is added back to
        /// the index, so the deletion is not carried through the stash and the merge. Conflicted
        /// paths are left alone. RestoreDeletion undoes this afterwards.
        /// </summary>
        private void HideDeletion(Repository repository, List<StatusEntry> deletedStatusesToRestore)
        {
            Index index = repository.Index;
            // Hide deleted files
            foreach (StatusEntry statusEntry in deletedStatusesToRestore)
            {
                // Files already gone from disk stay deleted in the index.
                if (File.Exists(statusEntry.FilePath.ToAbsoluteFilePath(repository.Info.WorkingDirectory)) &&
                    FindConflictByPath(repository, statusEntry.FilePath) == null)
                {
                    index.Add(statusEntry.FilePath);
                    index.Write();
                    Logger.Debug($"HideDeletion {statusEntry.FilePath}");
                }
            }
        }

        /// <summary>
        /// Removes from the index again the paths that HideDeletion added back, skipping empty
        /// paths and paths in conflict. Pull calls it both on success and in its rollback.
        /// </summary>
        private void RestoreDeletion(Repository repository, List<StatusEntry> deletedStatusesToRestore)
        {
            Index index = repository.Index;

            foreach (StatusEntry statusEntry in deletedStatusesToRestore)
            {
                if (!string.IsNullOrEmpty(statusEntry.FilePath) &&
                    FindConflictByPath(repository, statusEntry.FilePath) == null)
                {
                    index.Remove(statusEntry.FilePath);
                    index.Write();
                    Logger.Debug($"RestoreDeletion {statusEntry.FilePath}");
                }
            }
        }

        /// <summary>
        /// Returns the position, counting from 0, of the first stash whose message contains
        /// MarkerAutoStashe, or -1 when none matches.
        /// </summary>
        private int GetIndexAutoStash(Repository repository)
        {
            if (repository == null)
                throw new ArgumentNullException(nameof(repository));

            var index = 0;
            foreach (var s in repository.Stashes)
            {
                if (s.Message.Contains(MarkerAutoStashe))
                    return index;
                index++;
            }

            return -1;
        }

        /// <summary>
        /// Writes every file status of the working directory to the debug log. It is skipped when
        /// debug logging is off, because it reads the whole status again.
        /// </summary>
        private void LogStatus(Repository repository)
        {
            if (!Logger.IsDebugEnabled)
                return;

            // GetFileStatuses opens the repository again from its working directory.
            List<string> statuses = GetFileStatuses(repository.Info.WorkingDirectory)
                                    .Select(s => s.ToDebugString()).ToList();
            Logger.Debug($"Repository \"{repository.Info.WorkingDirectory}\" status\n{string.Join("\n", statuses)}");
        }

        /// <summary>
        /// Logs the short commit id, the trimmed message, the committer and the committed files
        /// relative to the working directory. Does nothing when debug logging is off.
        /// </summary>
        private void LogCommit(Repository repository, Commit commit, IVcsFileNames fileNames = null)
        {
            if (!Logger.IsDebugEnabled)
                return;

            List<string> files = fileNames?.ToEnumerable()
                                 .Select(f => f.ToRelativeFilePath(repository.Info.WorkingDirectory)).ToList() ?? new List<string>();
            Logger.Debug($"Commit {commit.Id.ToString(7)} \"{commit.Message?.Trim()}\" by {commit.Committer.Name}\n{string.Join("\n", files)}");
        }

        /// <summary>
        /// Resolves conflicts in three steps. It filters conflicts to fileNamesToResolve, asks the
        /// callback about each one, then asks the user through GetConflictStrategyByUser about
        /// those the callback answered Unknown. A conflict whose callback answer is null, or any
        /// conflict when there is no callback, is left alone. Every decision except Skip is applied
        /// with ResolveConflict, and .PrjPcb files first get a project-structure warning check.
        /// </summary>
        private void UserResolveConflicts(Repository repository, IVCSResolveConflictCallback conflictResolver, IVcsFileNames fileNamesToResolve = null)
        {
            Logger.Debug("UserResolveConflicts started");
            // Null when fileNamesToResolve is null, which selects every conflict.
            IList<string> filesToResolve = fileNamesToResolve?.ToList(repository.Info.WorkingDirectory);

            List<ConflictData> conflicts = new List<ConflictData>();
            // filter only requested files to resolve
            foreach (var conflict in repository.GetConflictsData())
            {
                var path = conflict.FilePath;
                if (string.IsNullOrEmpty(path))
                {
                    continue;
                }
                // Matches on the absolute path, ignoring case under the current culture.
                if (filesToResolve == null || filesToResolve.Contains(path.ToAbsoluteFilePath(repository.Info.WorkingDirectory), StringComparer.CurrentCultureIgnoreCase))
                {
                    conflicts.Add(conflict);
                }
            }

            List<ConflictData> failedResolveConflicts = new List<ConflictData>();
            List<ConflictData> successfullyResolveConflicts = new List<ConflictData>();

            // fill already resolved conflicts
            foreach (var conflict in conflicts)
            {
                // The callback receives the absolute path. With no callback every answer is null,
                // so the conflict is neither resolved nor shown to the user.
                var proposedResolution = conflictResolver?.ResolveForFile(conflict.FilePath.ToAbsoluteFilePath(repository.Info.WorkingDirectory));
                if (proposedResolution != null)
                {
                    switch (proposedResolution)
                    {
                        case TVcsResolutionResult.VCS_RR_KeepLocal:
                            conflict.ProposedResolution = ConflictResolution.KeepOurs;
                            successfullyResolveConflicts.Add(conflict);
                            break;

                        case TVcsResolutionResult.VCS_RR_AcceptRemote:
                            conflict.ProposedResolution = ConflictResolution.KeepTheirs;
                            successfullyResolveConflicts.Add(conflict);
                            break;

                        case TVcsResolutionResult.VCS_RR_KeepLocalAndRemote:
                            conflict.ProposedResolution = ConflictResolution.SaveBoth;
                            successfullyResolveConflicts.Add(conflict);
                            break;

                        case TVcsResolutionResult.VCS_RR_Unknown:
                            failedResolveConflicts.Add(conflict);
                            break;

                        // Cancel from the callback stops the whole resolution, so nothing is
                        // applied, not even the decisions already collected.
                        case TVcsResolutionResult.VCS_RR_Cancel:
                            return;
                    }
                }
            }

            // ask user for conflicts we can't resolve by return value of callback
            var allResolvedConflicts = failedResolveConflicts.Count > 0
                ? uiFactory.GetConflictStrategyByUser(failedResolveConflicts).ToList().Concat(successfullyResolveConflicts).ToList()
                : successfullyResolveConflicts;

            // The user's choices for Unknown conflicts come first, followed by the callback's
            // decisions. When no answer was Unknown, no dialog is shown, and with nothing to apply
            // the method returns here.
            if (!allResolvedConflicts.Any())
                return;
            // resolve all conflicts
            foreach (var c in allResolvedConflicts.Where(c => c.ProposedResolution != ConflictResolution.Skip))
            {
                // Before the resolution is applied, project files are checked for documents listed
                // on the chosen side.
                if (string.Equals(Path.GetExtension(c.FilePath), ".PrjPcb", StringComparison.OrdinalIgnoreCase))
                    CheckWarnProjectStructureConflict(repository, c, c.ProposedResolution);
                ResolveConflict(repository, c, c.ProposedResolution);
            }

            Logger.Debug("UserResolveConflicts finished");
        }

        /// <summary>
        /// Parses the conflicting project file as INI. For KeepOurs or KeepTheirs it collects the
        /// DocumentPath values under Document that the parser reports as additions on that side. If
        /// there are any, a blocking error dialog lists them between two resource texts. SaveBoth
        /// and other choices give an empty list and no dialog.
        /// </summary>
        private void CheckWarnProjectStructureConflict(Repository repository, ConflictData conflict, ConflictResolution resolveState)
        {
            var iniParser = new IniParserService();
            // The check runs only when the conflict's diff can be parsed.
            if (iniParser.ParseConflictDiff(repository, conflict))
            {
                string deprecated = "Document";
                string fileName = "DocumentPath";

                List<string> diffSource = new List<string>();
                switch (resolveState)
                {
                    case ConflictResolution.KeepOurs:
                        diffSource = iniParser.GetAddings(deprecated, fileName, DiffTarget.Ours).ToList();
                        break;
                    case ConflictResolution.KeepTheirs:
                        diffSource = iniParser.GetAddings(deprecated, fileName, DiffTarget.Theirs).ToList();
                        break;
                }

                if (diffSource.Any())
                {
                    string ourFiles = string.Join(
                        Environment.NewLine,
                        diffSource
                    );

                    StringBuilder stb = new StringBuilder(Resources.Git_RenameResolveFilesMissingTop);

                    stb.AppendLine();
                    stb.AppendLine();
                    stb.AppendLine(ourFiles);
                    stb.AppendLine();
                    stb.AppendLine(Resources.Git_RenameResolveFilesMissingAddExisting);
                    stb.AppendLine();

                    Utils.RunTaskDialog("User action required", stb.ToString(), new List<string> { "Ok" }, TaskDialogIcon.Error, true);
                }
            }
        }

        /// <summary>
        /// Removes the metadata file that marks filePath as merged, if one exists.
        /// </summary>
        private void DeleteMetadataFile(string filePath)
        {
            string metadataFile = fileSystemService.GetMetadataFilePath(filePath);
            if (File.Exists(metadataFile))
                fileSystemService.DeleteFile(metadataFile);
        }

        /// <summary>
        /// True when the branch has no commit, when it has no tracked branch with a commit, or when
        /// its tip differs from the tracked tip in either direction (ahead or behind).
        /// </summary>
        private bool GetLocalRepoNeedsUpdateInternal(Repository repository)
        {
            Branch currentLocalBranch = repository.GetCurrentLocalBranch();
            if (currentLocalBranch?.Tip == null)
                return true;

            if (currentLocalBranch.TrackedBranch?.Tip == null)
                return true;

            return currentLocalBranch.Tip.Id != currentLocalBranch.TrackedBranch.Tip.Id;
        }

        /// <summary>
        /// Checks without the network first. Only when the local and tracked tips agree does it
        /// force a fetch and check again, so a repository already known to differ costs no network
        /// call. false is the helper's fallback value.
        /// </summary>
        public bool GetLocalRepoNeedsUpdate(string path, IVcsProject vcsProject)
        {
            Logger.Debug($"GetLocalRepoNeedsUpdate started for {path}");
            try
            {
                return serviceHelpers.SafeExecuteOnRepository(path, repository =>
                {
                    if(GetLocalRepoNeedsUpdateInternal(repository))
                        return true;

                    // Forced, so the 30-second limit cannot hide new remote commits.
                    Fetch(repository, vcsProject, true);
                    return GetLocalRepoNeedsUpdateInternal(repository);
                }, false);
            }
            finally
            {
                Logger.Debug($"GetLocalRepoNeedsUpdate finished for {path}");
            }                        
        }

        /// <summary>
        /// Form that takes a path and finds the repository from it; false is the helper's fallback
        /// value.
        /// </summary>
        public bool GetIsMerged(string filePath)
        {
            return serviceHelpers.SafeExecuteOnRepository(filePath, repository =>
            {
                return GetIsMerged(filePath, repository);
            }, false);
        }

        /// <summary>
        /// A file is merged when its metadata file exists and records the revision of the newest
        /// remote commit that touched the file. Returns false when there is no remote branch or
        /// when no remote commit changes the path.
        /// </summary>
        private bool GetIsMerged(string relativePath, Repository repository)
        {
            string fullPath = relativePath.ToAbsoluteFilePath(repository.Info.WorkingDirectory);
            if (!File.Exists(fileSystemService.GetMetadataFilePath(fullPath)))
                return false;

            // Null when the repository has no remote branch.
            var remoteBranchTip = repository.GetRemoteBranch()?.Commits;
            if (remoteBranchTip == null)
                return false;

            relativePath = relativePath.ToRelativeFilePath(repository.Info.WorkingDirectory);
            var remoteRevision = FileHistory.FindFirstRevisionInSequenceByPath(remoteBranchTip, relativePath, false);

            if (remoteRevision == null)
                return false;

            return GetIsMerged(fullPath, remoteRevision.Revision);
        }

        /// <summary>
        /// Reads the metadata JSON; read errors go to the error log. Metadata with no modification
        /// date or no merged revision counts as not merged. Revision ids are compared ignoring
        /// case.
        /// </summary>
        private bool GetIsMerged(string filePath, string remoteRevision)
        {
            if (!File.Exists(fileSystemService.GetMetadataFilePath(filePath)))
                return false;

            var metadata = JsonHelper.ReadObjectSilent<FileMetadata>(fileSystemService.GetMetadataFilePath(filePath), Logger.Error);

            if (metadata == null
                || metadata.ModifiedDate == DateTime.MinValue
                || string.IsNullOrEmpty(metadata.MergedRevision))
            {
                return false;
            }

            if (string.Equals(remoteRevision, metadata.MergedRevision, StringComparison.OrdinalIgnoreCase))
            {
                Logger.Debug($"File \"{filePath}\" is merged with revision {remoteRevision}");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Records or clears a merge marker. A null or empty revision deletes the metadata file and
        /// returns false, and a missing file returns false without writing. Otherwise it saves the
        /// file's content hash, modification time and the revision as JSON at GetMetadataFilePath
        /// and returns whether the write succeeded.
        /// </summary>
        public bool SetIsMerged(string filePath, string mergedRevision)
        {
            if (string.IsNullOrEmpty(mergedRevision))
            {
                DeleteMetadataFile(filePath);
                return false;
            }

            if (!File.Exists(filePath))
                return false;

            // GetIsMerged checks only that the date is set and that the revision matches; the
            // stored hash is not compared there.
            var metadata = new FileMetadata
            {
                MergedFileHash = fileSystemService.CalculateFileContentHash(filePath),
                ModifiedDate = fileSystemService.GetFileModifiedDate(filePath),
                MergedRevision = mergedRevision
            };

            Logger.Debug($"Set file \"{filePath}\" to be merged with revision {mergedRevision}");
            return JsonHelper.WriteObjectSilent(metadata, fileSystemService.GetMetadataFilePath(filePath), Logger.Error);
        }

        /// <summary>
        /// Clears the merge marker of every file that currently reports merged. CheckoutRevision
        /// calls it before it replaces working files.
        /// </summary>
        private void ResetAllMergedFiles(Repository repository)
        {
            var files = GetFileStatusesInternal(repository, s => GetIsMerged(s.FilePath, repository))
                        .Select(s => s.FilePath.ToAbsoluteFilePath(repository.Info.WorkingDirectory)).ToList();
            foreach (var s in files)
                SetIsMerged(s, null);
        }

        /// <summary>
        /// Fetches (within the 30-second limit) and computes every tracked file's status in one
        /// pass, adding committed and out-of-date flags from the tracked branch. It then fills the
        /// revision cache, synchronously or on a worker thread, reports every file through
        /// statusCallback, and returns the status of filePath.
        /// </summary>
        public NGitFileStatus GetStatusWithPrefetch(string filePath, IVcsProject vcsProject, Action<string, NGitFileStatus> statusCallback, ILastRevisionsCache lastRevisionsCache, bool updateCacheAsync)
        {
            return serviceHelpers.SafeExecuteOnRepository(filePath, repository =>
                                                          {
                                                              Logger.Debug($"GetStatusWithPrefetch started for {filePath}");
                                                              // Marks the cache as needing an update and as
                                                              // updating. UpdateFinished in the finally block
                                                              // closes this even when the call fails.
                                                              lastRevisionsCache.SetNeedsUpdate(true);
                                                              lastRevisionsCache.UpdateStarted();
                                                              try
                                                              {
                                                                  // Not forced, so it is skipped if a fetch succeeded
                                                                  // in the last 30 seconds.
                                                                  Fetch(repository, vcsProject, false);

                                                                  // Folders are reported as versioned without further
                                                                  // checks; the fetch above has already run.
                                                                  if (Directory.Exists(filePath))
                                                                      return NGitFileStatus.UnderVCS;

                                                                  FileStatus status = repository.RetrieveStatus(filePath);
                                                                  // Only a status that is exactly Ignored returns
                                                                  // early.
                                                                  if (status == FileStatus.Ignored)
                                                                      return NGitFileStatus.Ignored;

                                                                  // IncludeUnaltered lists unchanged files too, so
                                                                  // every tracked file appears with at least UnderVCS.
                                                                  // Renames in the working directory are not detected.
                                                                  // The sequence is lazy, so MapStatus and its
                                                                  // metadata reads run when the dictionary below is
                                                                  // built.
                                                                  var statuses = repository.RetrieveStatus(
                                                                                      new StatusOptions
                                                                                      {
                                                                                          IncludeUnaltered = true,
                                                                                          DetectRenamesInWorkDir = false
                                                                                      })
                                                                                  .Select(entry => Tuple.Create(entry.FilePath,
                                                                                      MapStatus(entry.State, repository, entry.FilePath)));

                                                                  var commonAncestor = repository.Head.TrackingDetails.CommonAncestor;
                                                                  var baseStatus = NGitFileStatus.None;
                                                                  // With a tracking branch and a merge base,
                                                                  // GetServerStatus adds Committed and OutOfDate per
                                                                  // path. Without them, every file starts from
                                                                  // Committed if the branch has any commit.
                                                                  if (repository.Head.IsTracking && commonAncestor != null)
                                                                  {
                                                                      var remoteStatuses = GetServerStatus(repository, commonAncestor, null);
                                                                      statuses = statuses.Concat(remoteStatuses);
                                                                  }
                                                                  else
                                                                  {
                                                                      if (repository.Head.Commits.Any()) //has local commits
                                                                          baseStatus = NGitFileStatus.Committed;
                                                                  }

                                                                  // Entries for the same path are OR-ed together,
                                                                  // starting from baseStatus. For example, a file
                                                                  // modified locally (Modified) that also changed on
                                                                  // the remote (OutOfDate) gives Modified | OutOfDate.
                                                                  // Keys are absolute paths with backslashes.
                                                                  var mergedStatuses = statuses
                                                                      .GroupBy(kv => kv.Item1)
                                                                      .ToDictionary(
                                                                          g => Path.Combine(repository.Info.WorkingDirectory,
                                                                              g.Key.ToWindowsPathSeparator()),
                                                                          g => g.Aggregate(baseStatus, (status, pair) => status | pair.Item2));

                                                                  // In asynchronous mode this returns without waiting.
                                                                  // GetLastRevisions then brackets its own work with
                                                                  // UpdateStarted and UpdateFinished, and its mutex
                                                                  // stops refreshes from overlapping.
                                                                  if (updateCacheAsync)
                                                                  {
                                                                      Task.Run(() =>
                                                                      {
                                                                          GetLastRevisions(vcsProject, mergedStatuses, lastRevisionsCache);
                                                                      });
                                                                  }
                                                                  else
                                                                  {
                                                                      GetLastRevisions(vcsProject, mergedStatuses, lastRevisionsCache);
                                                                  }

                                                                  if (statusCallback != null)
                                                                  {
                                                                      foreach (var statusPair in mergedStatuses)
                                                                      {
                                                                          statusCallback(statusPair.Key, statusPair.Value);
                                                                      }
                                                                  }

                                                                  NGitFileStatus resultStatus;
                                                                  // The lookup uses the exact string. If filePath is
                                                                  // not found in that form, its status is computed
                                                                  // alone and without the remote flags.
                                                                  if (!mergedStatuses.TryGetValue(filePath, out resultStatus))
                                                                  {
                                                                      var resultFileStatus = repository.RetrieveStatus(filePath);
                                                                      resultStatus = MapStatus(resultFileStatus, repository, filePath);
                                                                  }                                                                  

                                                                  return resultStatus;
                                                              }
                                                              catch (Exception e)
                                                              {
                                                                  Logger.Error($"GetStatusWithPrefetch error: {e.Message}");
                                                                  Melnotro.Dxp.Classes.Analytics.TrackFeatureException("Project", "VCS.Git.GetStatus.Fail", e);
                                                                  throw;
                                                              }
                                                              finally
                                                              {
                                                                  lastRevisionsCache.UpdateFinished();
                                                                  Logger.Debug($"GetStatusWithPrefetch finished for {filePath}");
                                                              }
                                                          },NGitFileStatus.Untracked);
        }

        /// <summary>
        /// Status of one file after a fetch; forceFetch bypasses the 30-second limit. Untracked is
        /// the helper's fallback value.
        /// </summary>
        public NGitFileStatus GetStatus(string filename, IVcsProject vcsProject, bool forceFetch)
        {
            return serviceHelpers.SafeExecuteOnRepository(filename, repository => GetFileStatus(repository, vcsProject, filename, true, forceFetch), NGitFileStatus.Untracked);
        }

        /// <summary>
        /// Status from local data only; no fetch is attempted because no project is passed.
        /// </summary>
        public NGitFileStatus GetLocalStatus(string filename)
        {
            return serviceHelpers.SafeExecuteOnRepository(filename, repository => GetFileStatus(repository, null, filename, false, false), NGitFileStatus.Untracked);
        }

        /// <summary>
        /// The same flag combination as the batch version, but for one file. The local status comes
        /// from MapStatus, then Committed or OutOfDate from GetServerStatus for this path. If the
        /// branch tracks nothing but has commits, Committed is added instead. Exceptions are
        /// tracked and rethrown.
        /// </summary>
        private NGitFileStatus GetFileStatus(Repository repository, IVcsProject vcsProject, string filename, bool performFetch, bool forceFetch)
        {
            try
            {
                if (performFetch && vcsProject != null)
                    Fetch(repository, vcsProject, forceFetch);

                if (Directory.Exists(filename))
                    return NGitFileStatus.UnderVCS;

                FileStatus status = repository.RetrieveStatus(filename);
                NGitFileStatus resultingStatus = MapStatus(status, repository, filename);

                var commonAncestor = repository.Head.TrackingDetails.CommonAncestor;
                if (repository.Head.IsTracking && commonAncestor != null)
                {
                    // Only the first entry returned for the path is used.
                    var remoteStatuses = GetServerStatus(repository, commonAncestor, new [] {filename}).ToList();
                    if (remoteStatuses.Any())
                        resultingStatus = resultingStatus | remoteStatuses[0].Item2;
                }
                else
                {
                    if (repository.Head.Commits.Any()) //has local commits
                        resultingStatus = resultingStatus | NGitFileStatus.Committed;
                }

                return resultingStatus;
            }
            catch (Exception e)
            {
                Melnotro.Dxp.Classes.Analytics.TrackFeatureException("Project", "VCS.Git.GetStatus.Fail", e);
                throw;
            }
        }

        /// <summary>
        /// Compares the merge base with both tips. Paths changed between the base and the local tip
        /// are Committed. Paths changed between the base and the tracked tip are OutOfDate, unless
        /// the index already holds an entry with the same new blob id, which means the remote
        /// version is already present locally.
        /// </summary>
        private IEnumerable<Tuple<string, NGitFileStatus>> GetServerStatus(Repository repository, Commit commonAncestor, string[] paths)
        {
            // A non-null paths argument restricts both diffs; null compares all paths.
            var localStatuses = repository.Diff.Compare<TreeChanges>(commonAncestor.Tree, repository.Head.Tip.Tree, paths);
            var remoteStatuses = repository.Diff.Compare<TreeChanges>(commonAncestor.Tree, repository.Head.TrackedBranch.Tip.Tree, paths);

            var mergedAdds = localStatuses
                .Where(changes => changes.Status != ChangeKind.Unmodified)
                .ToList();

            // Left lazy, so the index check runs when the caller enumerates the result.
            var mergedDeletes = remoteStatuses
                .Where(changes => changes.Status != ChangeKind.Unmodified)
                .Where(s => repository.Index.All(entry => entry.Id != s.Oid));

            // A path changed on both sides appears twice, once for each flag, and callers OR the
            // flags together.
            return mergedAdds.Select(changes => Tuple.Create(changes.Path, NGitFileStatus.Committed))
                .Concat(mergedDeletes.Select(changes => Tuple.Create(changes.Path, NGitFileStatus.OutOfDate)));
        }

        /// <summary>
        /// Decides whether a clone or an import may go ahead in localPath. No repository found: go
        /// ahead with alreadyExist false. Repository root equal to localPath: go ahead only when
        /// its first remote is missing or has the same URL, ignoring case. localPath inside another
        /// repository: ask the user, and a yes makes the caller treat the folder as new.
        /// </summary>
        private GitOperationResult CheckForExistenceRepository(string localPath, string remoteAddress, out bool alreadyExist)
        {
            var checkoutPath = serviceHelpers.Discover(localPath);
            alreadyExist = !string.IsNullOrEmpty(checkoutPath);
            if (!alreadyExist)
                return GitOperationResult.Success;

            if (string.Equals(checkoutPath, localPath, StringComparison.OrdinalIgnoreCase))
            {
                using (var repository = new Repository(checkoutPath))
                using (Remote info = GetRepositoryInfo(repository))
                {
                    if (info == null || string.Equals(info.Url, remoteAddress, StringComparison.OrdinalIgnoreCase))
                        return GitOperationResult.Success;
                    return new GitOperationResult((int) ErrorCode.RepositoryByPath,
                        string.Format(Resources.Git_AnotherRepositoryInFolder, localPath));
                }
            }

            if (uiFactory.ConfirmYesNo(Resources.Git_RepositoryInsideTheParentRepository))
            {
                alreadyExist = false;
                return GitOperationResult.Success;
            }

            return new GitOperationResult((int) ErrorCode.RepositoryItemAlreadyExists, Resources.Git_RepositoryNotEmpty);
        }

        private GitOperationResult CheckForExistenceRepository(string localPath, string remoteAddress)
        {
            return CheckForExistenceRepository(localPath, remoteAddress, out _);
        }

        /// <summary>
        /// Puts an existing project folder under Git with remotePath as origin. It initializes a
        /// repository unless one is already there, adds origin when the repository has no remote at
        /// all, checks out the remote branch for a new repository, and stages stageFiles.
        /// </summary>
        public GitOperationResult ImportFiles(string remotePath, string projectFolder, ICollection<string> stageFiles)
        {
            Logger.Debug("ImportFiles started");
            GitOperationResult result = CheckForExistenceRepository(projectFolder, remotePath, out bool alreadyExist);
            if (!result.IsSuccess)
                return result;

            if (!alreadyExist)
                InitRepository(projectFolder);

            using (var repository = new Repository(projectFolder))
            {
                AddOrigin(remotePath, repository);
                return serviceHelpers.SafeExecuteWithRetry(remotePath, () =>
                                                       {
                                                           using (IProgressDialog dialog = uiFactory.CreateBackgroundProgressDialog())
                                                           {
                                                               dialog.Title = Resources.Git_ProgressDialogTitle;
                                                               dialog.Show();
                                                               var progressMonitor = new CloneProgressMonitor(dialog.ViewModel);

                                                               // Only a newly created repository gets the remote
                                                               // branch checked out; an existing one keeps its
                                                               // current branch.
                                                               if (!alreadyExist)
                                                                   CheckoutRepository(repository, progressMonitor);

                                                               // Staging happens for new and existing repositories
                                                               // alike.
                                                               Commands.Stage(repository, stageFiles);
                                                               Logger.Debug("ImportFiles finished");
                                                               return GitOperationResult.Success;
                                                           }
                                                       }, null, credentialsProvider, false, null);
            }
        }
        
        /// <summary>
        /// Fetches, then picks the remote-tracking branch whose upstream is the current head, or
        /// else the first remote branch. It creates a local branch named after the last segment of
        /// that name at the same commit, makes it track the remote branch and checks it out. A
        /// remote with no branches leaves the repository untouched.
        /// </summary>
        private void CheckoutRepository(Repository repository, CloneProgressMonitor progressMonitor)
        {
            Logger.Debug("CheckoutRepository started");
            try
            {
                // Fetches without a project, so CreateAuthOptions falls back to A365 and no header
                // is added.
                FetchInternal(repository, progressMonitor, null);

                var remoteBranches = repository.Branches.Where(b => b.IsRemote).ToList();
                Branch remoteBranch = remoteBranches.FirstOrDefault(b => b.UpstreamBranchCanonicalName == repository.Head.CanonicalName) ??
                                      remoteBranches.FirstOrDefault();
                if (remoteBranch == null)
                    return;

                // Only the final segment is kept: origin/master gives master, and origin/feature/x
                // gives x.
                string bName = remoteBranch.FriendlyName.Split(new[] {'/'}, StringSplitOptions.RemoveEmptyEntries).Last();

                Branch createdBranch = repository.CreateBranch(bName, remoteBranch.Tip);
                repository.Branches.Update(createdBranch,
                    b => b.TrackedBranch = remoteBranch.CanonicalName);
                var checkoutOptions = new CheckoutOptions
                                      {
                                          OnCheckoutProgress = progressMonitor.OnCheckoutProgress
                                      };
                Commands.Checkout(repository, createdBranch, checkoutOptions);
            }
            finally 
            {
                Logger.Debug("CheckoutRepository finished");
            }
        }

        /// <summary>
        /// Fetches the default remote with certificate checking and the project's credentials,
        /// passing no refspecs. FetchEvent reports the outcome, and failures are rethrown after the
        /// event. A repository without a default remote returns quietly.
        /// </summary>
        private void FetchInternal(Repository repository, CloneProgressMonitor progressMonitor, IVcsProject vcsProject)
        {
            Logger.Debug($"FetchInternal started for {repository.Info.WorkingDirectory}");
            try
            {
                using (Remote remote = repository.GetDefaultRemote())
                {
                    if (remote == null)
                        return;

                    try
                    {
                        Commands.Fetch(repository, remote.Name, Enumerable.Empty<string>(), FetchOptions(progressMonitor, true, vcsProject), null);
                        FetchEvent?.Invoke(this, new FetchEventArgs(vcsProject, true));
                    }
                    catch
                    {
                        FetchEvent?.Invoke(this, new FetchEventArgs(vcsProject, false));
                        throw;
                    }
                }
            }
            finally
            {
                Logger.Debug($"FetchInternal finished for {repository.Info.WorkingDirectory}");
            }
        }

        /// <summary>
        /// Returns the first configured remote, whatever its name, or null. Callers dispose it.
        /// </summary>
        private Remote GetRepositoryInfo(Repository repository)
        {
            return repository.Network.Remotes.FirstOrDefault();
        }

        /// <summary>
        /// Adds origin only to a repository with no remote at all; an existing remote under any
        /// name is kept.
        /// </summary>
        private void AddOrigin(string remotePath, Repository repository)
        {
            using (Remote remote = GetRepositoryInfo(repository))
            {
                if (remote == null)
                    repository.Network.Remotes.Add("origin", remotePath);
            }
        }

        /// <summary>
        /// When the host's client API supports outside-change detection, asks it to ignore changes
        /// to these files. Pull uses this around the hard reset and the merge that rewrite them.
        /// Without that interface nothing happens.
        /// </summary>
        private void AddFilesToIgnoreReload(IEnumerable<string> filePaths)
        {
            if (GlobalVars.Client?.GetClientAPI() is not IClientAPI_OutsideChangesDetection2 changesDetection) 
                return;
            foreach (string filePath in filePaths)
                changesDetection.AddFileToIgnored(filePath);
        }

        /// <summary>
        /// Undoes AddFilesToIgnoreReload for the same files.
        /// </summary>
        private void RemoveFilesFromIgnoreReload(IEnumerable<string> filePaths)
        {
            if (GlobalVars.Client?.GetClientAPI() is not IClientAPI_OutsideChangesDetection2 changesDetection) 
                return;
            foreach (string filePath in filePaths)
                changesDetection.RemoveFileFromIgnored(filePath);
        }

        /// <summary>
        /// Initializes a repository at the configured location with HEAD on master and records
        /// initComment as its first commit, using the same signature for author and committer.
        /// </summary>
        public GitOperationResult CreateSilently(RepositorySettings settings, string initComment, UserIdentity userIdentity)
        {
            InitRepository(settings.RepositoryLocation);

            using (var repository = new Repository(settings.RepositoryLocation))
            {
                Signature author = GetSignature(userIdentity, repository);
                Signature committer = author;

                repository.Commit(initComment, author, committer);
            }

            return GitOperationResult.Success;
        }

        /// <summary>
        /// Adds the absolute paths of the files that sit directly in the folder's tree at HEAD;
        /// subfolders are not searched. A folder with no tree at HEAD adds nothing.
        /// </summary>
        public void GetFilesList(string localFolderFullPath, IVcsFileNames fileNames)
        {
            serviceHelpers.SafeExecuteOnRepository(localFolderFullPath, repository =>
                                                                        {
                                                                            if (GetFolderTree(localFolderFullPath, repository, out Tree tree))
                                                                            {
                                                                                IEnumerable<TreeEntry> files = tree.Where(entry => entry.TargetType == TreeEntryTargetType.Blob);
                                                                                foreach (TreeEntry file in files)
                                                                                {
                                                                                    string absFilePath = file.Path.ToAbsoluteFilePath(repository.Info.WorkingDirectory);
                                                                                    fileNames.Add(absFilePath);
                                                                                }
                                                                            }
                                                                        });
        }

        /// <summary>
        /// Walks the HEAD tree one path segment at a time; for folder a/b it takes entry a, then b
        /// inside it. A missing segment or an unborn HEAD leaves tree null and returns false. Names
        /// are compared case-sensitively.
        /// </summary>
        private bool GetFolderTree(string localFolderFullPath, Repository repository, out Tree tree)
        {
            var filePathInRepository = GetLocationInRepository(localFolderFullPath);
            var folders = filePathInRepository.Split(new[] {Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar}, StringSplitOptions.RemoveEmptyEntries);

            // An unborn HEAD gives a null tree, which the loop keeps null.
            tree = repository.Head.Tip?.Tree;

            for (int i = 0; i < folders.Length; i++)
            {
                tree = tree?.Where(entry => entry.TargetType == TreeEntryTargetType.Tree && entry.Name == folders[i])
                    .Select(entry => entry.Target).OfType<Tree>().FirstOrDefault();
            }

            return tree != null;
        }

        public string GetAddressByPath(string fullPath)
        {
            string path = serviceHelpers.Discover(fullPath);
            if (string.IsNullOrEmpty(path))
                return null;

            using (var repository = new Repository(path))
            using (Remote remote = GetRepositoryInfo(repository))
                return remote?.Url;
        }

        /// <summary>
        /// Returns fullPath relative to its repository root, with forward slashes. For root R,
        /// R\x\y.txt gives x/y.txt, the root itself gives ".", and a path outside the root is
        /// returned whole. A path with no repository gives an empty string.
        /// </summary>
        public string GetLocationInRepository(string fullPath)
        {
            string repoPath = serviceHelpers.Discover(fullPath);
            if (string.IsNullOrEmpty(repoPath))
                return string.Empty;

            string result;
            // Both paths are normalized with GetFullPath before the prefix test, and the test
            // compares case as written.
            string fullPath2 = Path.GetFullPath(fullPath);
            string repoPath2 = Path.GetFullPath(repoPath);
            if (fullPath2.StartsWith(repoPath2))
            {
                // Adding one skips the separator that follows the root.
                if (fullPath2.Length > repoPath2.Length)
                    result = fullPath2.Substring(repoPath2.Length + 1);
                else
                    return ".";
            }
            else
                result = fullPath;

            return result.Replace(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        /// <summary>
        /// Lists the history of one file as revisions, after a throttled fetch when fetchData is
        /// true. Entries are added in the order FileHistory enumerates them.
        /// </summary>
        public IVcsRevisions GetRevisions(string fileName, IVcsProject vcsProject, bool fetchData)
        {
            var result = new VCSRevisions();

            serviceHelpers.SafeExecuteOnRepository(fileName, repository =>
                {
                    if (fetchData)
                        Fetch(repository, vcsProject, false);

                    string locationInRepository = GetLocationInRepository(fileName);
                    var revisions = new FileHistory(repository, locationInRepository);
                    foreach (RevisionInfo r in revisions)
                    {
                        var item = new VcsRevisionInfo(r.Revision, r.UserName, r.Comment, r.DateTime, r.CheckedOut, string.Empty);
                        result.Add(item);
                    }
                });

            return result;
        }
        
        /// <summary>
        /// Returns the project file followed by each logical document's full path, or null when the
        /// project cannot be resolved. GetLastRevisions calls it on the main thread.
        /// </summary>
        private string[] GetDxpProjectFiles(IVcsProject vcsProject)
        {
            Logger.Debug("GetDxpProjectFiles started");
            IDXPProject dxpProject = IVcsProjectHelper.GetProject(vcsProject);
            if (dxpProject == null)
            {
                Logger.Debug("GetDxpProjectFiles returned null");
                return null;
            }

            var items = new List<string> {dxpProject.DM_ProjectFullPath()};
            int docsCount = dxpProject.DM_LogicalDocumentCount();
            for (int i = 0; i < docsCount; i++)
            {
                IDXPDocument dxpDoc = dxpProject.DM_LogicalDocuments(i);
                items.Add(dxpDoc.DM_FullPath());
            }

            Logger.Debug("GetDxpProjectFiles finished");
            return items.ToArray();
        }

        /// <summary>
        /// Fills lastRevisionsCache with the local, remote and base revisions of every project
        /// file. Errors are logged and never thrown. The cache is marked as up to date only after a
        /// run that completed.
        /// </summary>
        private void GetLastRevisions(IVcsProject vcsProject, Dictionary<string, NGitFileStatus> statuses, ILastRevisionsCache lastRevisionsCache)
        {
            Logger.Debug("GetLastRevisions started");

            var files = MainThreadHelper.Invoke(() => GetDxpProjectFiles(vcsProject));
            if (files == null)
                return;

            // WaitOne(0) tries without blocking. If two threads arrive together, the first fills
            // the cache and the second blocks in WaitOne() until the first releases, then releases
            // in turn and returns.
            if (!getLastRevisionsLocker.WaitOne(0))
            {
                Logger.Debug("No need to update, just waiting");
                if (getLastRevisionsLocker.WaitOne())
                {
                    getLastRevisionsLocker.ReleaseMutex();
                    Logger.Debug("Release mutex");
                }
                Logger.Debug("GetLastRevisions finished");
                return;
            }
            try
            {
                lastRevisionsCache.UpdateStarted();

                // Opens its own Repository instance from the project's local path.
                string repositoryPath = serviceHelpers.GetRepositoryPath(vcsProject.GetLocalProj(), true, false);
                using (var repository = new Repository(repositoryPath))
                {
                    // Both commit lists are built once and shared by every file. A branch without
                    // a remote gives an empty remote list.
                    var localCommits = repository.Commits.ToList();
                    var remoteCommits = repository.GetRemoteBranch()?.Commits.ToList() ?? new List<Commit>();

                    foreach (var filePath in files)
                     {
                         FillFileLastRevisionInfo(repository, filePath, localCommits, remoteCommits, statuses, lastRevisionsCache);
                     }

                    // Saved after the loop, so during this run every file compares against the
                    // previous run's counts.
                    localCommitsCount = localCommits.Count;
                    remoteCommitsCount = remoteCommits.Count;
                }

                lastRevisionsCache.SetNeedsUpdate(false);
            }
            catch (Exception ex)
            {
                Logger.Error($"GetLastRevisions error: {ex.Message}");
            }
            finally
            {
                getLastRevisionsLocker.ReleaseMutex();
                lastRevisionsCache.UpdateFinished();
                Logger.Debug("GetLastRevisions finished");
            }
        }

        /// <summary>
        /// Stages the given files in the repository found from the first one. An empty list gives
        /// NothingToStage without opening anything.
        /// </summary>
        public GitOperationResult Stage(IVcsFileNames fileNames)
        {
            IList<string> filesToStage = fileNames.ToList();
            if (!filesToStage.Any())
                return new GitOperationResult((int)ErrorCode.NothingToStage, Resources.Git_ThereIsNothingToStage);

            return serviceHelpers.SafeExecuteOnRepository(filesToStage.FirstOrDefault(), repository =>
                                                                                          {
                                                                                              Commands.Stage(repository, filesToStage);

                                                                                              return GitOperationResult.Success;
                                                                                          });
        }

        /// <summary>
        /// Unstages the given files in the repository found from the first one. An empty list gives
        /// the same NothingToStage result as Stage.
        /// </summary>
        public GitOperationResult Unstage(IVcsFileNames fileNames)
        {
            IList<string> filesToStage = fileNames.ToList();
            if (!filesToStage.Any())
                return new GitOperationResult((int)ErrorCode.NothingToStage, Resources.Git_ThereIsNothingToStage);

            return serviceHelpers.SafeExecuteOnRepository(filesToStage.FirstOrDefault(), repository =>
            {
                Commands.Unstage(repository, filesToStage);

                return GitOperationResult.Success;
            });
        }

        /// <summary>
        /// Commits every file that is new, modified, renamed or deleted in the index or the working
        /// directory; the status options leave out untracked files. If there is no such file, the
        /// result is FileNotFound with no message.
        /// </summary>
        private GitOperationResult CommitAllModified(string localDirectory, string comment,
            UserIdentity userIdentity, IVcsProject vcsProject)
        {
            const FileStatus statusFlags = FileStatus.ModifiedInIndex |
                FileStatus.ModifiedInWorkdir |
                FileStatus.RenamedInIndex |
                FileStatus.RenamedInWorkdir |
                FileStatus.NewInIndex |
                FileStatus.NewInWorkdir |
                FileStatus.DeletedFromIndex |
                FileStatus.DeletedFromWorkdir;
            IVcsFileNames files = GetFilesWithStatus(localDirectory, statusFlags);
            if (files.GetCount() == 0)
                return new GitOperationResult((int)ErrorCode.FileNotFound, null);

            return Commit(localDirectory, files, comment, userIdentity, vcsProject);
        }

        /// <summary>
        /// Commits exactly the given files and keeps other staged work staged: staged entries
        /// outside the list are unstaged first and staged again after the commit. A file whose
        /// status is exactly Deleted is not staged. Any conflict stops with a Conflicted result,
        /// because CheckConflicts gets no resolver. Empty commits are allowed, and an empty file
        /// list commits whatever is already staged.
        /// </summary>
        public GitOperationResult Commit(string localDirectory, IVcsFileNames fileNames,
            string comment, UserIdentity userIdentity, IVcsProject vcsProject)
        {
            IList<string> filesToCommit = fileNames.ToList();
            var filesSet = new HashSet<string>(filesToCommit);

            return serviceHelpers.SafeExecuteOnRepository(localDirectory, repository =>
                                                                          {
                                                                              try
                                                                              {
                                                                                  if (CheckConflicts(repository, null, out GitOperationResult checkConflicsResult, out bool _))
                                                                                      return checkConflicsResult;

                                                                                  List<string> otherFiles = new List<string>();
                                                                                  if (filesToCommit.Any())
                                                                                  {
                                                                                      otherFiles = repository.RetrieveStatus()
                                                                                                      .Staged
                                                                                                      .Select(entry => entry.FilePath)
                                                                                                      .Where(entry => !filesSet.Contains(entry)).ToList();

                                                                                      if (otherFiles.Any())
                                                                                          Commands.Unstage(repository, otherFiles);

                                                                                      var existsFiles = new List<string>();

                                                                                      foreach (string file in filesToCommit)
                                                                                      {
                                                                                          // GetStatus opens the repository again and, because
                                                                                          // vcsProject is passed, may fetch within the
                                                                                          // 30-second limit.
                                                                                          if (GetStatus(file, vcsProject, false) != NGitFileStatus.Deleted)
                                                                                              existsFiles.Add(file);
                                                                                          
                                                                                      }

                                                                                      if (existsFiles.Any())
                                                                                      {
                                                                                          Commands.Stage(repository, existsFiles);
                                                                                      }
                                                                                  }

                                                                                  // Author and committer are the same signature.
                                                                                  Signature author = GetSignature(userIdentity, repository);
                                                                                  Signature committer = author;
                                                                                  var commitOptions = new CommitOptions
                                                                                  {
                                                                                      AllowEmptyCommit = true
                                                                                  };

                                                                                  Commit commit = repository.Commit(comment, author, committer,
                                                                                      commitOptions);
                                                                                  LogCommit(repository, commit, fileNames);

                                                                                  if (otherFiles.Any())
                                                                                      Commands.Stage(repository, otherFiles);
                                                                                  return GitOperationResult.Success;
                                                                              }
                                                                              catch (Exception e)
                                                                              {
                                                                                  Melnotro.Dxp.Classes.Analytics.TrackFeatureException("Project", "VCS.Git.Commit.Fail", e);
                                                                                  throw;
                                                                              }
                                                                          }, false);
        }

        /// <summary>
        /// Same staging rules as Commit, but the author is given explicitly. commitTime is read as
        /// DateTime ticks of Unspecified kind, so the local offset applies, and the author string
        /// is used as both name and email. The committer comes from GetSignature.
        /// </summary>
        public GitOperationResult CommitEx(string localDirectory, IVcsFileNames fileNames, long commitTime, string author,
            string comment, UserIdentity userIdentity, IVcsProject vcsProject)
        {
            IList<string> filesToCommit = fileNames.ToList();
            var filesSet = new HashSet<string>(filesToCommit);

            return serviceHelpers.SafeExecuteOnRepository(localDirectory, repository =>
            {
                if (CheckConflicts(repository, null, out GitOperationResult checkConflicsResult, out bool _))
                    return checkConflicsResult;

                List<string> otherFiles = new List<string>();
                if (filesToCommit.Any())
                {
                    otherFiles = repository.RetrieveStatus()
                        .Staged
                        .Select(entry => entry.FilePath)
                        .Where(entry => !filesSet.Contains(entry)).ToList();

                    if (otherFiles.Any())
                        Commands.Unstage(repository, otherFiles);

                    var existsFiles = new List<string>();

                    foreach (string file in filesToCommit)
                    {
                        if (GetStatus(file, vcsProject, false) != NGitFileStatus.Deleted)
                            existsFiles.Add(file);

                    }

                    if (existsFiles.Any())
                    {
                        Commands.Stage(repository, existsFiles);
                    }
                }

                // The DateTimeOffset constructor applies the machine's current offset to an
                // Unspecified DateTime.
                DateTimeOffset commitDate = new DateTimeOffset(new DateTime(commitTime));
                Signature commitAuthor = new Signature(author, author, commitDate);
                Signature commitCommitter = GetSignature(userIdentity, repository);
                var commitOptions = new CommitOptions
                {
                    AllowEmptyCommit = true
                };

                Commit commit = repository.Commit(comment, commitAuthor, commitCommitter,
                    commitOptions);
                LogCommit(repository, commit, fileNames);

                if (otherFiles.Any())
                    Commands.Stage(repository, otherFiles);
                return GitOperationResult.Success;
            }, false);
        }

        /// <summary>
        /// Succeeds when the remote's references can be listed with read credentials and the custom
        /// certificate check. Any exception becomes RemoteConnectionFailed with its message.
        /// </summary>
        public GitOperationResult TestConnection(string repositoryAddress, IVcsProject vcsProject = null)
        {
            try
            {
                AuthOptions authOptions = CreateAuthOptions(vcsProject, AccessRight.Read, null, true);
                // The returned references are not used; only whether listing throws matters.
                var repo = Repository.ListRemoteReferences(repositoryAddress, credentialsProvider.GetCredentialsProvider(vcsProject, authOptions), new ProxyOptions { CertificateCheck = CertificateCheck });
                return GitOperationResult.Success;
            }
            catch(Exception ex)
            {
                return new GitOperationResult((int)ErrorCode.RemoteConnectionFailed, ex.Message);
            }
        }

        /// <summary>
        /// TestConnection with retries. An empty address fails at once, CheckServerConnection may
        /// throw NotConnectedException for an internal repository on the wrong server, and
        /// silentMode is passed to the retry helper.
        /// </summary>
        public GitOperationResult TestConnectionWithRetry(string repositoryAddress, bool silentMode, IVcsProject vcsProject = null)
        {
            if(string.IsNullOrEmpty(repositoryAddress))
                return new GitOperationResult((int)ErrorCode.RepositoryByPath, "Cannot detect repository address");

            return serviceHelpers.SafeExecuteWithRetry(repositoryAddress, () =>
            {
                CheckServerConnection(vcsProject);
                AuthOptions authOptions = CreateAuthOptions(vcsProject, AccessRight.Read, null, true);
                var repo = Repository.ListRemoteReferences(repositoryAddress, credentialsProvider.GetCredentialsProvider(vcsProject, authOptions), new ProxyOptions { CertificateCheck = CertificateCheck });
                return GitOperationResult.Success;
            }, null, credentialsProvider, silentMode, vcsProject);
        }

        /// <summary>
        /// Number of commits the current branch is ahead of its upstream. Without tracking, AheadBy
        /// is null and every commit on the branch counts, so a new branch with three commits gives
        /// 3. 0 is the helper's fallback.
        /// </summary>
        public int GetAheadCountOfActiveBranch(string repositoryAddress)
        {
            return serviceHelpers.SafeExecuteOnRepository(repositoryAddress, repository =>
            {
                Branch currentBranch = repository.Head;
                var trackingDetails = currentBranch.TrackingDetails;
                return trackingDetails.AheadBy != null
                    ? trackingDetails.AheadBy.GetValueOrDefault()
                    : currentBranch.Commits.Count();
            }, 0);
        }

        /// <summary>
        /// Number of commits behind the upstream; 0 when the branch tracks nothing.
        /// </summary>
        public int GetBehindCountOfActiveBranch(string repositoryAddress)
        {
            return serviceHelpers.SafeExecuteOnRepository(repositoryAddress, repository =>
            {
                Branch currentBranch = repository.Head;
                var trackingDetails = currentBranch.TrackingDetails;
                return trackingDetails.BehindBy.GetValueOrDefault();
            }, 0);
        }

        /// <summary>
        /// Removes files from the index and, when asked, from disk. An empty list succeeds without
        /// opening the repository.
        /// </summary>
        public GitOperationResult Remove(IVcsFileNames fileNames, bool removeFromWorkingDirectory)
        {            
            IList<string> list = fileNames.ToList();
            if (list.Count == 0)
                return GitOperationResult.Success;

            return serviceHelpers.SafeExecuteOnRepository(list.First(), repository =>
                {
                    Commands.Remove(repository, list, removeFromWorkingDirectory, null);
                    return GitOperationResult.Success;
                });
        }

        /// <summary>
        /// Discards local changes to the given files by forcing them back to HEAD. A file renamed
        /// in the index is first renamed back, and its old path is reverted instead. Conflicts
        /// whose Theirs path is one of the reverted files are resolved with KeepOurs before the
        /// checkout. The reverted paths, including old names substituted for renamed files, are
        /// added to revertedFileNames when it is given.
        /// </summary>
        public GitOperationResult Revert(IVcsFileNames fileNames, IVcsFileNames revertedFileNames = null)
        {
            IList<string> filesToRevert = fileNames.ToList();
            var revertedFiles = new List<string>();

            // An empty list returns success without opening the repository, and nothing is added
            // to revertedFileNames.
            if (!filesToRevert.Any())
            {
                revertedFileNames = fileNames;
                return GitOperationResult.Success;
            }

            GitOperationResult result = serviceHelpers.SafeExecuteOnRepository(filesToRevert.First(), repository =>
            {
                // Rename detection in both places is what produces the RenamedInIndex entries used
                // below.
                RepositoryStatus status = repository.RetrieveStatus(new StatusOptions()
                {
                    DetectRenamesInIndex = true,
                    DetectRenamesInWorkDir = true
                });

                foreach (string file in filesToRevert)
                {
                    string originalFile = file;
                    var gitFilePath = file.ToRelativeFilePath(repository.Info.WorkingDirectory).ToUnixPathSeparator();
                    var renameStatus = status.RenamedInIndex?.FirstOrDefault(e => string.Equals(gitFilePath, e.FilePath, StringComparison.OrdinalIgnoreCase));

                    if (renameStatus != null)
                    {
                        // Only the old file name is used, placed in the current file's folder: a
                        // rename from d/a.txt to d/b.txt reverts d\a.txt. The entry is unstaged,
                        // then Rename moves the file back on disk and in the index.
                        var oldName = Path.GetFileName(renameStatus.HeadToIndexRenameDetails.OldFilePath.ToWindowsPathSeparator());
                        var directory = Path.GetDirectoryName(file);
                        if (!string.IsNullOrEmpty(directory))
                        {
                            var absoluteOldPath = oldName.ToAbsoluteFilePath(directory);
                            Commands.Unstage(repository, originalFile);
                            Rename(file, absoluteOldPath);
                            originalFile = absoluteOldPath;
                        }
                    }

                    revertedFiles.Add(originalFile);
                }

                // Resolve conflicts for reverted files if needed
                foreach(ConflictData conflict in GitUtils.GetConflictsData(repository))
                {
                    string filename = conflict.Theirs?.FilePath.ToAbsoluteFilePath(repository.Info.WorkingDirectory);
                    if(revertedFiles.Contains(filename, StringComparer.CurrentCultureIgnoreCase))
                    {
                        ResolveConflict(repository, conflict, ConflictResolution.KeepOurs);
                    }
                }

                // All reverted paths are unstaged and then forced from HEAD's tip. With an unborn
                // HEAD the checkout is skipped.
                Commands.Unstage(repository, revertedFiles);

                var checkoutOptions = new CheckoutOptions { CheckoutModifiers = CheckoutModifiers.Force };
                string commitSha = repository?.Head?.Tip?.Sha;
                if (!string.IsNullOrEmpty(commitSha))
                {
                    repository.CheckoutPaths(commitSha, revertedFiles, checkoutOptions);
                }
                return GitOperationResult.Success;
            }, true);

            if (revertedFileNames != null)
                revertedFileNames.AddRange(revertedFiles);
            return result;
        }

        /// <summary>
        /// Restore does the same as Revert.
        /// </summary>
        public GitOperationResult Restore(IVcsFileNames filenames, IVcsFileNames restoredFilenames = null)
        {
            return Revert(filenames, restoredFilenames);
        }

        /// <summary>
        /// Sha of HEAD's commit, or null for an unborn HEAD or when the helper fails.
        /// </summary>
        public string GetCurrentRevision(string projectPath)
        {            
            return serviceHelpers.SafeExecuteOnRepository(projectPath, repository => repository.Head?.Tip?.Sha, null);
        }

        /// <summary>
        /// Merge base of the current branch and its upstream, or null when the branch tracks
        /// nothing.
        /// </summary>
        public string GetMergeBaseRevision(string projectPath)
        {
            return serviceHelpers.SafeExecuteOnRepository(projectPath, repository =>
                                                                       {
                                                                           Commit commonAncestor = repository.Head.TrackingDetails.CommonAncestor;
                                                                           Logger.Debug($"GetMergeBaseRevision {commonAncestor?.Sha}");
                                                                           return commonAncestor?.Sha;
                                                                       }, null);
        }

        /// <summary>
        /// Moves the current branch to toRevision. Hard discards working changes; otherwise a mixed
        /// reset keeps them as unstaged changes. An unknown revision gives RevisionNotExists and
        /// changes nothing.
        /// </summary>
        public GitOperationResult Reset(string projectPath, string toRevision, bool hard)
        {
            return serviceHelpers.SafeExecuteOnRepository(projectPath, repository =>
            {
                Logger.Debug($"Reset to {toRevision} started");
                LogStatus(repository);
                var targetRevisionCommit = repository.Lookup<Commit>(toRevision);
                if (targetRevisionCommit == null)
                {
                    Logger.Error($"Revision {toRevision} not found");
                    return new GitOperationResult((int) ErrorCode.RevisionNotExists, string.Format(Resources.Git_RevisionDoesntExist, toRevision));
                }
                repository.Reset(hard ? ResetMode.Hard : ResetMode.Mixed, targetRevisionCommit);
                Logger.Debug("Reset finished");
                LogStatus(repository);
                return GitOperationResult.Success;
            }, false);
        }

        /// <summary>
        /// Writes HEAD's tree as a zip archive to path, overwriting any existing file. Only
        /// committed content is exported, not working changes.
        /// </summary>
        public GitOperationResult Export(string path, string localDirectory)
        {
            return serviceHelpers.SafeExecuteOnRepository(localDirectory, repository =>
            {
                using (var file = new FileStream(path, FileMode.Create))
                using (var archiver = new ZipArchiver(file))
                    repository.ObjectDatabase.Archive(repository.Head.Tip, archiver);

                return GitOperationResult.Success;
            }, false);
        }

        /// <summary>
        /// Hard-resets the whole repository to HEAD, discarding staged and working changes to
        /// tracked files. Only the first folder is used, to find the repository.
        /// </summary>
        public GitOperationResult CleanUp(IVcsFileNames folders)
        {
            if (folders == null || folders.GetCount() == 0)
                return GitOperationResult.Success;

            string workingCopyRoot = folders.GetItems(0);
            return serviceHelpers.SafeExecuteOnRepository(workingCopyRoot, repository =>
                {
                    repository.Reset(ResetMode.Hard);
                    return GitOperationResult.Success;
                }, false);
        }

        /// <summary>
        /// Depth-first search of the tree for an entry whose full path matches, ignoring case and
        /// separator style. ExtractRevision uses it when the exact lookup by path fails.
        /// </summary>
        private TreeEntry FindTreeEntryByPath(Tree parentTree, string relativePath)
        {
            if (parentTree == null)
                return null;

            relativePath = relativePath.ToWindowsPathSeparator();
            foreach (TreeEntry treeEntry in parentTree)
            {
                var pathHere = treeEntry.Path.ToWindowsPathSeparator();
                if(string.Equals(pathHere, relativePath, StringComparison.OrdinalIgnoreCase))
                    return treeEntry;

                if (treeEntry.Target is Tree tree)
                {
                    var found = FindTreeEntryByPath(tree, relativePath);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes the content of fileName as of revision to revisionFileName, finding the
        /// repository from the project file rather than from fileName. The entry is looked up by
        /// exact path, then ignoring case, then by the paths that blame reports as the lines'
        /// origins, which covers files renamed since that revision.
        /// </summary>
        public GitOperationResult ExtractRevision(string fileName, IVcsProject vcsProject, string revision, string revisionFileName)
        {
            Logger.Debug($"ExtractRevision {revision} for \"{fileName}\" to \"{revisionFileName}\"");
            return serviceHelpers.SafeExecuteOnRepository(vcsProject != null ? IVcsProjectHelper.GetProject(vcsProject)?.DM_ProjectFullPath() : null, repository =>
            {
                Commit commit = repository.Lookup<Commit>(revision);
                if (commit == null)
                {
                    Logger.Debug("No commit found");
                    return new GitOperationResult((int)ErrorCode.RevisionNotExists, string.Format(Resources.Git_RevisionOfFileDoesntExist, revision, revisionFileName));
                }

                var relativePath = GetLocationInRepository(fileName);
                Logger.Debug($@"Relative path ""{relativePath}""");

                // The commit indexer needs the exact path.
                TreeEntry fileTreeEntry = commit[relativePath];
                if (fileTreeEntry == null)
                    fileTreeEntry = FindTreeEntryByPath(commit.Tree, relativePath);
                if (fileTreeEntry == null)
                {
                    try
                    {
                        // Blame failures are ignored and leave the entry unfound, which leads to
                        // FileNotFound below.
                        var blame = repository.Blame(relativePath);
                        foreach (var initialPath in blame.Select(b => b.InitialPath).Distinct())
                        {
                            Logger.Debug($@"Blame file ""{initialPath}""");
                            fileTreeEntry = commit[initialPath];
                            if (fileTreeEntry != null)
                                break;
                        }
                    }
                    catch{}
                }

                if (fileTreeEntry == null)
                {
                    Logger.Debug("No tree entry found");
                    return new GitOperationResult((int) ErrorCode.FileNotFound, string.Format(Resources.Git_FailedToTrackFile, relativePath, revision));
                }

                // The raw blob content is copied without filters. A path that names a folder or
                // another non-blob entry fails with FailedToSaveRevisionFile.
                if (fileTreeEntry.TargetType == TreeEntryTargetType.Blob)
                {
                    var blob = (Blob) fileTreeEntry.Target;
                    Logger.Debug($"Get file blob {blob?.Size ?? -1}");

                    using (Stream file = File.Create(revisionFileName))
                    using (Stream content = blob.GetContentStream())
                    {
                        content.CopyTo(file);
                    }
                    Logger.Debug("ExtractRevision finished successfuly");
                    return GitOperationResult.Success;
                }
                Logger.Debug("ExtractRevision failed");
                return new GitOperationResult((int) ErrorCode.FailedToSaveRevisionFile, Resources.Git_FailedToSaveRevisionFile);
            });
        }

        /// <summary>
        /// Replaces working files under repositoryLocalPath with their content at revision without
        /// moving HEAD. Force overwrites local modifications. Merge markers are cleared first and
        /// progress is shown in a background dialog.
        /// </summary>
        public GitOperationResult CheckoutRevision(string repositoryLocalPath, string revision, bool forceOverwriteLocalChanges)
        {
            return serviceHelpers.SafeExecuteOnRepository(repositoryLocalPath, repository =>
            {
                using (IProgressDialog dialog = uiFactory.CreateBackgroundProgressDialog())
                {
                    dialog.Title = Resources.Git_ProgressDialogTitle;
                    dialog.Show();

                    var progressMonitor = new CloneProgressMonitor(dialog.ViewModel);

                    ResetAllMergedFiles(repository);

                    var checkoutOptions = new CheckoutOptions
                    {
                        CheckoutModifiers = forceOverwriteLocalChanges ? CheckoutModifiers.Force : CheckoutModifiers.None,
                        OnCheckoutProgress = progressMonitor.OnCheckoutProgress
                    };
                    repository.CheckoutPaths(revision, new[] { fileSystemService.EnsureEndsWithSlash(repositoryLocalPath) }, checkoutOptions);
                }

                return GitOperationResult.Success;
            });
        }

        /// <summary>
        /// A rooted path is checked locally by discovery. Anything else is treated as a remote
        /// address and tested over the network with retries.
        /// </summary>
        public bool CheckRepository(string repositoryAddress)
        {
            if (Path.IsPathRooted(repositoryAddress))
                return !string.IsNullOrEmpty(serviceHelpers.Discover(repositoryAddress));
            
            GitOperationResult result = TestConnectionWithRetry(repositoryAddress, false);
            return result.IsSuccess;
        }

        /// <summary>
        /// Returns the absolute paths of all ignored files, including files inside ignored folders.
        /// additionalIgnoreRules are held in memory for this Repository instance only. A path with
        /// no repository gives an empty array.
        /// </summary>
        public string[] GetIgnoredFiles(string path, params string[] additionalIgnoreRules)
        {
            string gitPath = serviceHelpers.Discover(path);
            string[] ignoredFiles;
            if (!string.IsNullOrEmpty(gitPath))
            {
                using (var repository = new Repository(gitPath))
                {
                    if(additionalIgnoreRules?.Length > 0)
                        repository.Ignore.AddTemporaryRules(additionalIgnoreRules);
                    RepositoryStatus status = repository.RetrieveStatus(new StatusOptions
                                                                        {
                                                                            IncludeIgnored = true,
                                                                            DetectRenamesInIndex = true,
                                                                            IncludeUnaltered = true,
                                                                            RecurseIgnoredDirs = true
                                                                        });
                    
                    ignoredFiles = status.Where(s => s.State == FileStatus.Ignored)
                        .Select(s => s.FilePath.ToAbsoluteFilePath(gitPath).ToWindowsPathSeparator())
                        .ToArray();
                }
            }
            else
                ignoredFiles = new string[0];

            return ignoredFiles;
        }

        /// <summary>
        /// Forces a fetch for the path's repository. Returns false only when the path or the
        /// project is missing. The private Fetch logs and swallows its own errors, so true does not
        /// mean the fetch succeeded.
        /// </summary>
        public bool Fetch(string path, IVcsProject vcsProject)
        {
            if (string.IsNullOrEmpty(path) || vcsProject == null)
                return false;

            serviceHelpers.SafeExecuteOnRepository(path, repository => Fetch(repository, vcsProject, true));
            return true;
        }

        /// <summary>
        /// Fetches the default remote, unless a non-forced call comes within 30 seconds of the last
        /// successful fetch. A caller that finds another fetch running waits for it and then
        /// returns without fetching itself. Errors, including NotConnectedException from
        /// CheckServerConnection, are logged and not rethrown.
        /// </summary>
        private void Fetch(Repository repository, IVcsProject vcsProject,  bool force)
        {
            if (!force && (DateTimeOffset.UtcNow - lastFetch) < repositoryStatusAliveTime)
            {
                Logger.Debug("Fetch has been performed recently, do not repeat");
                return;
            }

            try
            {
                Logger.Debug("Fetch started");
                bool hasFetch = fetchLocker.WaitOne(0);
                if (!hasFetch)
                {
                    Logger.Debug("No need to fetch, just waiting");
                    fetchLocker.WaitOne();
                }                
                try
                {
                    if (hasFetch)
                    {
                        CheckServerConnection(vcsProject);
                        // A view model tied to no dialog receives the progress callbacks, so these
                        // fetches show no progress UI.
                        FetchInternal(repository, new CloneProgressMonitor(new ProgressMonitorViewModel()), vcsProject);
                        lastFetch = DateTimeOffset.UtcNow;
                    }
                }
                finally
                {
                    // Released by the thread that acquired the mutex, whether it fetched or only
                    // waited.
                    fetchLocker.ReleaseMutex();
                    Logger.Debug("Fetch finished");
                }
            }
            catch (Exception ex)
            {
                Logger.Error($"Fetch error: {ex.Message}");
            }
        }

        /// <summary>
        /// Applies one resolution to a conflict: it writes content, stages the path and, when one
        /// side is missing, removes it. KeepTheirs writes the blob recorded as Ours in the index
        /// and KeepOurs writes the one recorded as Theirs. SaveBoth keeps the working file and only
        /// stages it. KeepTheirs on a conflict whose Ours side is a deletion becomes SaveBoth, and
        /// other values throw ArgumentOutOfRangeException.
        /// </summary>
        private void ResolveConflict(Repository repository, ConflictData conflict, ConflictResolution resolution)
        {
            Logger.Debug($"ResolveConflict \"{conflict.FilePath}\" to {resolution}");

            Blob theirBlob = null;
            string savePath = null;
            bool remove = false;

            if (resolution == ConflictResolution.KeepTheirs && conflict.OurModification == FileModificationKind.Deleted)
            {
                resolution = ConflictResolution.SaveBoth;
            }

            // With neither side present only the ancestor path is known. It is staged and then
            // removed, and nothing is written.
            if (conflict.Ours == null && conflict.Theirs == null) 
            {
                // rename - removed the file in both ours and theirs branches, so ignore the file
                savePath = conflict.Ancestor?.FilePath;
                remove = true;
            } 
            else 
            {
                switch (resolution)
                {
                    case ConflictResolution.KeepTheirs:
                        // If the side whose blob would be written is missing, the file is removed
                        // from the index and the disk instead.
                        if (conflict.Ours != null)
                        {
                            savePath = conflict.Ours.FilePath;
                            theirBlob = repository.Lookup<Blob>(conflict.Ours.Sha);
                        }
                        else
                        {
                            savePath = conflict.Theirs.FilePath;
                            remove = true;
                        }
                        break;
                    case ConflictResolution.KeepOurs:
                        if (conflict.Theirs != null)
                        {
                            savePath = conflict.Theirs.FilePath;
                            theirBlob = repository.Lookup<Blob>(conflict.Theirs.Sha);
                        } 
                        else 
                        {
                            savePath = conflict.Ours.FilePath;
                            remove = true;
                        }
                        break;
                    case ConflictResolution.SaveBoth:
                        savePath = conflict.FilePath;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException($"{resolution} is out of range");
                }

                if (theirBlob != null)
                {
                    // Content filters for the conflict path are applied, and the working file is
                    // overwritten.
                    Stream theirStream = theirBlob.GetContentStream(new FilteringOptions(savePath));
                    using (var fileOutputStream = File.Create(savePath.ToAbsoluteFilePath(repository.Info.WorkingDirectory)))
                        theirStream.CopyTo(fileOutputStream);
                }
            }

            // Staging the path clears its conflict stages in the index. Removal then drops it
            // again when one side deleted the file.
            if (!string.IsNullOrEmpty(savePath))
            {
                Commands.Stage(repository, savePath);
                Logger.Debug($"ResolveConflict stage {savePath}");
            }

            if (remove)
            {
                Commands.Remove(repository, savePath, false);
                FileHelper.SafeFileDelete(savePath.ToAbsoluteFilePath(repository.Info.WorkingDirectory));
                Logger.Debug($"ResolveConflict remove {savePath}");
            }
        }

        /// <summary>
        /// Pulls the tracked branch while protecting local work. It auto-commits when ahead,
        /// stashes remaining changes, merges without committing, then reapplies the stash and
        /// restores renames and deletions. On any failure resetFunc hard-resets to the pre-pull tip
        /// and pops the stash back. With resolveConflicts, conflicts before and after the merge go
        /// through UserResolveConflicts and unresolved ones roll the pull back; without it
        /// conflicts are left in place and reported.
        /// </summary>
        public GitOperationResult Pull(string path, UserIdentity userIdentity, IVcsProject vcsProject, bool resolveConflicts, bool refreshAfter = true)
        {
            return serviceHelpers.SafeExecuteWithRetry(path, (repo, remote) =>
                                                             {
                                                                 Logger.Debug("Pull started");
                                                                 try
                                                                 {
                                                                     // Waits for any running fetch. The finally block
                                                                     // below releases the mutex on every exit path,
                                                                     // including the early returns.
                                                                     if (!fetchLocker.WaitOne(0))
                                                                     {
                                                                         Logger.Debug("Pull is awaiting for fetch to complete...");
                                                                         fetchLocker.WaitOne();
                                                                     }

                                                                     LogStatus(repo);

                                                                     // Any remote-tracking branch is enough to go on.
                                                                     // With no remote or no remote branch there is
                                                                     // nothing to pull, and the call succeeds.
                                                                     string remoteBranchName =
                                                                         repo.Branches.FirstOrDefault(b => b.IsRemote)?.FriendlyName;

                                                                     if (remote == null || string.IsNullOrEmpty(remoteBranchName))
                                                                     {
                                                                             return GitOperationResult.Success;
                                                                     }

                                                                     CheckServerConnection(vcsProject);

                                                                     // Null when the project offers no resolver, in which
                                                                     // case UserResolveConflicts resolves nothing.
                                                                     var conflictResolver = (vcsProject as IVcsConflictResolver)?.GetConflictResolver();

                                                                     if (resolveConflicts && GitUtils.HasConflicts(repo))
                                                                     {
                                                                         UserResolveConflicts(repo, conflictResolver);
                                                                     }

                                                                     // Conflicts still present before merging stop the
                                                                     // pull. The result is Canceled when the user was
                                                                     // asked and did not resolve them all, and Conflicted
                                                                     // when resolution was not requested.
                                                                     if (GitUtils.HasConflicts(repo))
                                                                         return resolveConflicts 
                                                                             ? new GitOperationResult((int) ErrorCode.Canceled, Resources.Git_CanceledByUser)
                                                                             : new GitOperationResult((int) ErrorCode.Conflicted,
                                                                                 Resources.Git_PulledChangesAreConflicts);

                                                                     var conflictingFiles = new List<string>();
                                                                     // Records files that checkout reports as conflicting
                                                                     // with the merge, so a failed merge can name them.
                                                                     // Returning true lets the checkout continue.
                                                                     var checkoutNotifyHandler = new CheckoutNotifyHandler((filePath, notifyFlags) =>
                                                                     {
                                                                         if(notifyFlags.HasFlag(CheckoutNotifyFlags.Conflict))
                                                                            conflictingFiles.Add(filePath);
                                                                         return true;
                                                                     });

                                                                     // Files modified in the working directory are hidden
                                                                     // from the host's reload detection until the pull
                                                                     // finishes or is rolled back.
                                                                     var modifiedFiles = GetFilesWithStatus(path, FileStatus.ModifiedInWorkdir).ToList();
                                                                     AddFilesToIgnoreReload(modifiedFiles);

                                                                     // Captured before any auto-commit and used as the
                                                                     // rollback target, so a failure undoes the
                                                                     // auto-commit too.
                                                                     Commit topCommit = repo.Head.Tip;
                                                                     int aheadCount = GetAheadCountOfActiveBranch(path);
                                                                     // When the branch is ahead, pending edits are
                                                                     // committed first with the tip's message plus
                                                                     // (auto). A tip message of "Fix pads" gives "Fix
                                                                     // pads (auto)", and no tip gives "(auto)".
                                                                     if (aheadCount > 0)
                                                                         CommitAllModified(path, ((topCommit?.Message?.Trim() + " (auto)")).Trim(), userIdentity, vcsProject);

                                                                     // Renames and index deletions are recorded before
                                                                     // the stash, which resets the index, so they can be
                                                                     // restored after the merge.
                                                                     List<StatusEntry> renamedFileStatuses = GetFileStatuses(path, s =>
                                                                         (s.State & FileStatus.RenamedInIndex) != 0);

                                                                     var deletedFileStatuses = GetFileStatuses(path, s =>
                                                                         (s.State & FileStatus.DeletedFromIndex) != 0);
                                                                     HideDeletion(repo, deletedFileStatuses);

                                                                     Signature signature = GetSignature(userIdentity, repo);
                                                                     var message = $"{MarkerAutoStashe} \"{repo.Head.FriendlyName}\" and \"{repo.Head.RemoteName}/{repo.Head.FriendlyName}\"";
                                                                     // Stashes tracked changes under the marker message.
                                                                     // LibGit2Sharp returns null when there is nothing to
                                                                     // stash, so later steps check stash before using
                                                                     // stash index 0.
                                                                     var stash = repo.Stashes.Add(signature, message);
                                                                     
                                                                     // Rollback used on every failure path. It stops
                                                                     // ignoring reloads, hard-resets to the tip recorded
                                                                     // before the pull, pops the newest stash (index 0),
                                                                     // and removes the hidden deletions again.
                                                                     Action resetFunc = () =>
                                                                            {
                                                                                Logger.Debug("Pull hard reset started");
                                                                                LogStatus(repo);
                                                                                RemoveFilesFromIgnoreReload(modifiedFiles);
                                                                                repo.Reset(ResetMode.Hard, topCommit);
                                                                                if (stash != null)
                                                                                {
                                                                                    repo.Stashes.Pop(0);
                                                                                }

                                                                                RestoreDeletion(repo, deletedFileStatuses);

                                                                                Logger.Debug("Pull hard reset finished");
                                                                                LogStatus(repo);
                                                                            };
                                                                     try
                                                                     {
                                                                         // Commands.Pull fetches the upstream and merges it
                                                                         // into the head with the options below.
                                                                         using (IProgressDialog dialog = uiFactory.CreateBackgroundProgressDialog())
                                                                         {
                                                                             dialog.Title = Resources.Git_ProgressDialogTitle;
                                                                             dialog.Show();
                                                                             var progressMonitor = new CloneProgressMonitor(dialog.ViewModel);

                                                                             Signature committer = GetSignature(userIdentity, repo);
                                                                             // Conflicts are written into the index instead of
                                                                             // failing the merge, nothing is committed
                                                                             // automatically, and checkout reports conflicting
                                                                             // and untracked files.
                                                                             Commands.Pull(repo, committer, new PullOptions
                                                                                                            {
                                                                                                                FetchOptions = FetchOptions(progressMonitor, true, vcsProject),
                                                                                                                MergeOptions = new MergeOptions
                                                                                                                {                                                                                                                    
                                                                                                                    OnCheckoutProgress = progressMonitor.OnCheckoutProgress,
                                                                                                                    CheckoutNotifyFlags = CheckoutNotifyFlags.Conflict | CheckoutNotifyFlags.Untracked,
                                                                                                                    OnCheckoutNotify = checkoutNotifyHandler,
                                                                                                                    FastForwardStrategy = FastForwardStrategy.Default,
                                                                                                                    FailOnConflict = false,
                                                                                                                    CommitOnSuccess = false
                                                                                                                }
                                                                                                            });
                                                                         }
                                                                     }
                                                                     catch (Exception e)
                                                                     {
                                                                         Logger.Error($"Pull error: {e.Message}");
                                                                         Melnotro.Dxp.Classes.Analytics.TrackFeatureException("Project", "VCS.Git.Pull.Fail", e);
                                                                         // When checkout named files that it would overwrite,
                                                                         // they are staged and listed in
                                                                         // FileToBeOwerritenException after the rollback.
                                                                         // Other errors are rethrown unchanged.
                                                                         resetFunc();
                                                                         if (conflictingFiles.Any())
                                                                         {
                                                                             Commands.Stage(repo, conflictingFiles);                   
                                                                             throw new FileToBeOwerritenException($"The following files will be overwritten:\n{string.Join("\n", conflictingFiles)}\n\nPlease, move/delete/commit them and repeat this operation");
                                                                         }
                                                                         throw;
                                                                     }

                                                                     if (stash != null)
                                                                     {
                                                                         try
                                                                         {
                                                                             // Index 0 is the stash created above. Any status
                                                                             // other than Applied becomes an exception, which the
                                                                             // catch turns into a rollback.
                                                                             var status = repo.Stashes.Apply(0);
                                                                             Logger.Debug($"Stash apply result: {status}");
                                                                            
                                                                             if (status != StashApplyStatus.Applied)
                                                                             {
                                                                                 throw new CheckoutConflictException("Updating failed. Please, commit or remove local changes and repeat this operation.");
                                                                             }

                                                                             // Only after a clean apply are conflicted files
                                                                             // given their Ours content, renames staged again,
                                                                             // and the stash entry dropped.
                                                                             RestoreOurFiles(repo);
                                                                             RestoreRenaming(repo, renamedFileStatuses);

                                                                             repo.Stashes.Remove(0);
                                                                         }
                                                                         catch (Exception e)
                                                                         {
                                                                             Logger.Error($"Stash apply error: {e.Message}");
                                                                             resetFunc();
                                                                             throw;
                                                                         }
                                                                     }

                                                                     // Runs on success as well, once the stash is back.
                                                                     RestoreDeletion(repo, deletedFileStatuses);
                                                                     RemoveFilesFromIgnoreReload(modifiedFiles);

                                                                     // Conflicts left by the merge are offered for
                                                                     // resolution once. Any that remain roll the pull
                                                                     // back when resolution was requested, and are only
                                                                     // reported otherwise.
                                                                     if (resolveConflicts && GitUtils.HasConflicts(repo))
                                                                     {
                                                                         UserResolveConflicts(repo, conflictResolver);
                                                                     }

                                                                     if (resolveConflicts && GitUtils.HasConflicts(repo))
                                                                     {
                                                                         resetFunc();
                                                                         return new GitOperationResult((int) ErrorCode.Conflicted,
                                                                             Resources.Git_PulledChangesAreConflicts);
                                                                     }

                                                                     if (GitUtils.HasConflicts(repo))
                                                                     {
                                                                         Logger.Debug("Pull finished with conflicts");
                                                                         LogStatus(repo);
                                                                         return new GitOperationResult((int) ErrorCode.Conflicted, Resources.Git_PulledChangesAreConflicts);
                                                                     }
                                                                     
                                                                     Logger.Debug("Pull finished");
                                                                     LogStatus(repo);
                                                                     return GitOperationResult.Success;
                                                                 }
                                                                 finally
                                                                 {
                                                                     fetchLocker.ReleaseMutex();
                                                                 }
                                                             }, (repo) => {
                                                                 // After-action passed to SafeExecuteWithRetry. It
                                                                 // runs the host's refresh command unless
                                                                 // refreshAfter is false.
                                                                 if (refreshAfter)
                                                                    UpdateVCSStatuses();
                                                            }, credentialsProvider, vcsProject);
        }

        /// <summary>
        /// Sends the host command that refreshes version-control status.
        /// </summary>
        private void UpdateVCSStatuses() {
            Utils.RunCommand("VersionControl:Refresh", "Action=RefreshVCS");
        }

        /// <summary>
        /// Commits the merge result with the tip's message plus (merge), only when no conflicts
        /// remain; author and committer are the same signature.
        /// </summary>
        private void CommitMergedChanges(Repository repo, UserIdentity userIdentity)
        {
            if (!GitUtils.HasConflicts(repo))
            {
                Signature author = GetSignature(userIdentity, repo);
                Signature committer = author;
                repo.Commit((repo.Head.Tip?.Message?.Trim() + " (merge)").Trim(), author, committer);
            }
        }

        /// <summary>
        /// Renames a file on disk and in the index in one step. Identical names are reported as
        /// already existing, and a missing source as FileNotFound. An existing target is reported
        /// as already existing unless only the letter case of the file name changes. Both paths
        /// must start with the working directory, because the repository-relative paths are cut
        /// from them by length.
        /// </summary>
        public GitOperationResult Rename(string oldName, string newName)
        {
            Logger.Debug($"Rename \"{oldName}\" -> \"{newName}\"");
            if (string.Equals(oldName, newName, StringComparison.Ordinal)) // duplicated operation
                return new GitOperationResult((int)ErrorCode.RepositoryItemAlreadyExists, Resources.Git_FileExists);

            if (!fileSystemService.IsFileExists(oldName)) //old file does not exist
                return new GitOperationResult((int)ErrorCode.FileNotFound, Resources.Git_FileNotFound);

            if (!IsChangedFileNameCase(oldName, newName))
            {
                // file with new name already exists
                if (fileSystemService.IsFileExists(newName))
                    return new GitOperationResult((int) ErrorCode.RepositoryItemAlreadyExists, Resources.Git_FileExists);
            }

            return serviceHelpers.SafeExecuteOnRepository(oldName, repository =>
                                                                   {
                                                                       string workingDir = repository.Info.WorkingDirectory;
                                                                       // Example: working directory W\ and W\a\x.txt give
                                                                       // a/x.txt.
                                                                       string gitOldFilePath = oldName.Substring(workingDir.Length).ToUnixPathSeparator();
                                                                       string gitNewFilePath = newName.Substring(workingDir.Length).ToUnixPathSeparator();

                                                                       // Remove old file from index to avoid staging of duplicate files
                                                                       Index index = repository.Index;
                                                                       index.Remove(gitOldFilePath);

                                                                       // The file is moved after its old entry leaves the
                                                                       // index and before the new entry is added, because
                                                                       // Index.Add reads the file from disk.
                                                                       File.Move(oldName, newName);

                                                                       // Add new file to index
                                                                       index.Add(gitNewFilePath);
                                                                       index.Write();
                                                                       Logger.Debug("Rename successful");
                                                                       return GitOperationResult.Success;
                                                                   }, false);
        }

        /// <summary>
        /// True only when the file name changes in letter case alone. a\Doc.txt and a\doc.txt give
        /// true; identical strings give false, and a case change only in a folder name also gives
        /// false.
        /// </summary>
        private bool IsChangedFileNameCase(string documentPath1, string documentPath2)
        {
            if (string.IsNullOrEmpty(documentPath1) || string.IsNullOrEmpty(documentPath2))
                return false;
            
            if (!documentPath1.Equals(documentPath2, StringComparison.OrdinalIgnoreCase))
                return false;
            
            var file1 = Path.GetFileName(documentPath1);
            var file2 = Path.GetFileName(documentPath2);

            if (string.IsNullOrEmpty(file1) || string.IsNullOrEmpty(file2))
                return false;

            return file1.Equals(file2, StringComparison.OrdinalIgnoreCase) && !file1.Equals(file2);
        }

        /// <summary>
        /// Returns true only when the repository has conflicts that remain after the optional
        /// resolver pass, with result set to Conflicted. Without conflicts it returns false at
        /// once. resolveByUser tells whether the resolver ran.
        /// </summary>
        private bool CheckConflicts(Repository repo, IVCSResolveConflictCallback conflictResolver, out GitOperationResult result, out bool resolveByUser)
        {
            resolveByUser = false;
            result = GitOperationResult.Success;
            if (GitUtils.HasConflicts(repo))
            {                
                // Without a resolver the conflicts are only reported.
                if (conflictResolver != null)
                {
                    UserResolveConflicts(repo, conflictResolver); 
                    resolveByUser = true;
                }
            }
            else
                return false;

            if (GitUtils.HasConflicts(repo))
            {
                result = new GitOperationResult((int)ErrorCode.Conflicted, Resources.Git_PulledChangesAreConflicts);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finds the conflict for a path given in absolute or relative form. It compares the
        /// repository-relative path, converted to backslashes, with each conflict's FilePath,
        /// ignoring case. Returns null when the repository has no conflicts.
        /// </summary>
        private ConflictData FindConflictByPath(Repository repository, string filePath)
        {
            if(!GitUtils.HasConflicts(repository))
                return null;

            filePath = filePath.ToRelativeFilePath(repository.Info.WorkingDirectory).ToWindowsPathSeparator();
            return repository.GetConflictsData().FirstOrDefault(c => 
                string.Equals(c.FilePath, filePath, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Absolute paths of all conflicted files. The list stays empty if the lambda does not run.
        /// </summary>
        public IVcsFileNames GetConflictFiles(string projectPath)
        {
            var conflictingFiles = new VcsFileNames();

            serviceHelpers.SafeExecuteOnRepository(projectPath, repository =>
                                                                {
                                                                    foreach (ConflictData conflict in repository.GetConflictsData())
                                                                    {
                                                                        conflictingFiles.Add(conflict.FilePath.ToAbsoluteFilePath(repository.Info.WorkingDirectory));
                                                                    }
                                                                    return GitOperationResult.Success;
                                                                }, false);

            return conflictingFiles;
        }

        /// <summary>
        /// Converts each conflict to the SDK list, with absolute paths for the file and for its
        /// ancestor, ours and theirs versions (null where a side is absent), plus the modification
        /// kind of each side.
        /// </summary>
        public IVcsConflictDataList GetConflictsData(string projectPath)
        {
            var conflictsDataList = new VcsConflictDataList();

            serviceHelpers.SafeExecuteOnRepository(projectPath, repository =>
                                                                {
                                                                    foreach (ConflictData cd in repository.GetConflictsData())
                                                                    {
                                                                        IVcsConflictData vcsConflictData =
                                                                            conflictsDataList.AddNew(
                                                                                cd.FilePath.ToAbsoluteFilePath(repository.Info.WorkingDirectory),
                                                                                cd.OurModification.ToSDKFileModificationKind(),
                                                                                cd.TheirModification.ToSDKFileModificationKind());
                                                                        vcsConflictData.SetAncestorFilePath(cd.Ancestor?.FilePath.ToAbsoluteFilePath(repository.Info.WorkingDirectory));
                                                                        vcsConflictData.SetOurFilePath(cd.Ours?.FilePath.ToAbsoluteFilePath(repository.Info.WorkingDirectory));
                                                                        vcsConflictData.SetTheirFilePath(cd.Theirs?.FilePath.ToAbsoluteFilePath(repository.Info.WorkingDirectory));
                                                                    }
                                                                    return GitOperationResult.Success;
                                                                }, false);
            return conflictsDataList;
        }

        /// <summary>
        /// Status entries of the repository at projectPath that pass acceptFunc; null is the
        /// helper's fallback.
        /// </summary>
        private List<StatusEntry> GetFileStatuses(string projectPath, Predicate<StatusEntry> acceptFunc = null)
        {
            return serviceHelpers.SafeExecuteOnRepository(projectPath, repository => GetFileStatusesInternal(repository, acceptFunc), null);
        }

        /// <summary>
        /// Status with rename detection in the index and the working directory, ignored files
        /// included and untracked files left out. A null filter keeps every entry.
        /// </summary>
        private List<StatusEntry> GetFileStatusesInternal(Repository repository, Predicate<StatusEntry> acceptFunc = null)
        {
            return repository.RetrieveStatus(new StatusOptions
            {
                DetectRenamesInIndex = true,
                DetectRenamesInWorkDir = true,
                IncludeIgnored = true,
                IncludeUntracked = false,
                RecurseUntrackedDirs = false
            }).Where(s => acceptFunc == null || acceptFunc(s)).ToList();
        }

        /// <summary>
        /// Absolute Windows-style paths of files whose state shares any flag with statusFlags. Each
        /// repository-relative path is resolved against projectPath.
        /// </summary>
        private IVcsFileNames GetFilesWithStatus(string projectPath, FileStatus statusFlags)
        {
            var files = new VcsFileNames();
            foreach (StatusEntry s in GetFileStatuses(projectPath, s => (s.State & statusFlags) != 0))
            {
                files.Add(s.FilePath.ToAbsoluteFilePath(projectPath).ToWindowsPathSeparator());
            }
            return files;
        }

        /// <summary>
        /// Files renamed in either the index or the working directory.
        /// </summary>
        public IVcsFileNames GetRenamedFiles(string projectPath)
        {
            return GetFilesWithStatus(projectPath, FileStatus.RenamedInIndex | FileStatus.RenamedInWorkdir);
        }

        /// <summary>
        /// Writes the Theirs version of a conflicted file to savePath. Returns false when the file
        /// is not in conflict or has no Theirs side.
        /// </summary>
        public bool SaveTheirContentToFile(string projectPath, string conflictFile, string savePath)
        {
            return serviceHelpers.SafeExecuteOnRepository(projectPath, repository =>
                                                                       {
                                                                            ConflictData conflict = FindConflictByPath(repository, conflictFile);
                                                                            if (conflict?.Theirs == null)
                                                                                return false;

                                                                            SaveBlobToFile(repository, conflict.Theirs.Sha, conflict.Theirs.FilePath, savePath);
                                                                            return true;
                                                                       }, false);
        }

        /// <summary>
        /// Runs the project's resolver over the given files and, when a merge is still in progress
        /// afterwards, commits it; CommitMergedChanges skips the commit while conflicts remain.
        /// With no conflicts it returns success, and when no resolver is set it returns
        /// ConflictSolverNotSet.
        /// </summary>
        public GitOperationResult ResolveConflicts(string projectPath, IVcsFileNames fileNamesToResolve, UserIdentity userIdentity, IVcsProject vcsProject)
        {
            Logger.Debug("ResolveConflicts started");
            return serviceHelpers.SafeExecuteOnRepository(projectPath, repository =>
                                                                       {
                                                                           if (!GitUtils.HasConflicts(repository))
                                                                               return GitOperationResult.Success;

                                                                           IVCSResolveConflictCallback conflictResolver = (vcsProject as IVcsConflictResolver).GetConflictResolver();
                                                                           if (conflictResolver == null)
                                                                               return new GitOperationResult((int) ErrorCode.ConflictSolverNotSet,
                                                                                   "Conflict resolver not set");

                                                                           UserResolveConflicts(repository, conflictResolver, fileNamesToResolve);
                                                                           if (repository.Info.CurrentOperation == CurrentOperation.Merge)
                                                                               CommitMergedChanges(repository, userIdentity);
                                                                           Logger.Debug("ResolveConflicts finished");
                                                                           return GitOperationResult.Success;
                                                                       }, false);
        }

        /// <summary>
        /// Maps a file's current path back to the path it had at the last pushed commit. It first
        /// follows a rename staged in the index, then a rename made in local unpushed commits. Null
        /// is the helper's fallback.
        /// </summary>
        public string GetOldPath(string filePath)
        {
            return serviceHelpers.SafeExecuteOnRepository(filePath, repository => 
            {
                var renamesMap = GetRenamesInLocalCommits(repository);
                RepositoryStatus status = repository.RetrieveStatus(new StatusOptions
                {
                    DetectRenamesInIndex = true,
                    DetectRenamesInWorkDir = true
                });

                return GetOldPath(repository.Info.WorkingDirectory, filePath, status, renamesMap);
            }, null);
        }

        /// <summary>
        /// Batch form of GetOldPath that shares one status and one rename map. The first path
        /// locates the repository, and on failure the input paths are returned unchanged.
        /// </summary>
        public List<string> GetOldPaths(IList<string> paths)
        {
            string workingDirectory = paths.FirstOrDefault();
            return serviceHelpers.SafeExecuteOnRepository(workingDirectory, repository =>
            {
                var renamesMap = GetRenamesInLocalCommits(repository);
                RepositoryStatus status = repository.RetrieveStatus(new StatusOptions
                {
                    DetectRenamesInIndex = true,
                    DetectRenamesInWorkDir = true
                });

                var result = new List<string>();
                foreach (var filePath in paths)
                {
                    var oldPath = GetOldPath(repository.Info.WorkingDirectory, filePath, status, renamesMap);
                    result.Add(oldPath);
                }
                return result;
            }, null) ?? paths.ToList();
        }

        /// <summary>
        /// Collects renames made in local commits that are not yet on the tracked branch by diffing
        /// the tracked tip's tree with the tree of HEAD's newest commit, mapping new path to old
        /// path. Empty when nothing is tracked or HEAD equals the tracked tip.
        /// </summary>
        private Dictionary<string, string> GetRenamesInLocalCommits(Repository repository)
        {
            var lastPushedCommitTree = repository.Head?.TrackedBranch?.Tip;
            if (lastPushedCommitTree == null)
                return new Dictionary<string, string>();

            var lastPushedCommitId = lastPushedCommitTree.Id;
            // TakeWhile stops at the tracked tip, so the first element is HEAD's commit whenever
            // HEAD differs from it.
            Commit commit = repository.Commits.TakeWhile(c => c.Id != lastPushedCommitId).ToList().FirstOrDefault();
            var renamesMap = new Dictionary<string, string>();
            if (commit != null)
            {
                Patch diff = repository.Diff.Compare<Patch>(lastPushedCommitTree.Tree, commit.Tree);
                foreach (var patchEntryChanges in diff)
                {
                    // Only renames are kept. A file renamed twice across those commits shows as a
                    // single net rename in the tree diff.
                    if (patchEntryChanges.Status == ChangeKind.Renamed)
                        renamesMap[patchEntryChanges.Path] = patchEntryChanges.OldPath;
                }
            }
            
            return renamesMap;
        }

        /// <summary>
        /// Example: a.txt renamed to b.txt in a local commit, then b.txt staged as c.txt. For c.txt
        /// the index gives b.txt, and the map turns that into a.txt. A file with neither rename
        /// comes back unchanged.
        /// </summary>
        private string GetOldPath(string workingDir, string fileAbsolutePath, RepositoryStatus renameStatuesInLocalCommits, Dictionary<string, string> pathToOldPathMapInLocalCommits)
        {
            string relativePath = fileAbsolutePath.ToRelativeFilePath(workingDir);
            string relativeFilePathUnix = relativePath.ToUnixPathSeparator();
            // Matching against RenamedInIndex is exact and uses forward slashes.
            StatusEntry renameStatusInCurrentChanges = renameStatuesInLocalCommits.RenamedInIndex?.FirstOrDefault(e => e.FilePath == relativeFilePathUnix);

            string relativeOldFilePath = renameStatusInCurrentChanges != null
                ? renameStatusInCurrentChanges.HeadToIndexRenameDetails.OldFilePath
                : relativeFilePathUnix;
            if (pathToOldPathMapInLocalCommits.TryGetValue(relativeOldFilePath, out var pathInLocalCommit))
            {
                return pathInLocalCommit.ToWindowsPathSeparator().ToAbsoluteFilePath(workingDir);
            }
            
            // renamed in current changes
            if (renameStatusInCurrentChanges != null)
            {
                return relativeOldFilePath.ToWindowsPathSeparator().ToAbsoluteFilePath(workingDir);
            }
            
            return fileAbsolutePath;
        }
        
        /// <summary>
        /// With no file list the whole repository is pushed to the new address. With a list, the
        /// listed files are migrated into a clone of the target.
        /// </summary>
        public void SwitchVcsProjects(IVcsProject sourceProject, IVcsProject targetProject, string targetRepositoryAddress, IStrings filesToMigrate)
        {
            if (filesToMigrate == null || filesToMigrate.GetCount() == 0)
            {
                SwitchVcsProjects(sourceProject, targetProject, targetRepositoryAddress);
                return;
            }
            
            MigrateVcsProject(sourceProject, targetProject, targetRepositoryAddress, filesToMigrate);
        }
        
        /// <summary>
        /// Points origin at targetRepositoryAddress and pushes every reference's canonical name
        /// there, using the target project's read credentials. If the head is not on master, a
        /// master branch is created at HEAD and checked out first. A current branch with no remote
        /// is set to track origin under its own name.
        /// </summary>
        private void SwitchVcsProjects(IVcsProject sourceProject, IVcsProject targetProject, string targetRepositoryAddress)
        {
            using (IProgressDialog dialog = uiFactory.CreateBackgroundProgressDialog())
            {
                dialog.Title = Resources.Git_ProgressDialogTitle;
                dialog.Show();
                var progressMonitor = new PushProgressMonitor(dialog.ViewModel);

                // Works on the source project's local repository, changing its origin rather than
                // making a new copy.
                var localPath = sourceProject.GetLocalProj();
                serviceHelpers.SafeExecuteOnRepository(localPath, repository =>
                                                                  {
                                                                      //recover HEAD branch in case of empty repository
                                                                      if (!string.Equals(repository.Head.FriendlyName, DefaultBranchNameMaster, StringComparison.OrdinalIgnoreCase))
                                                                      {
                                                                          // The true argument allows an existing master branch
                                                                          // to be overwritten.
                                                                          Branch newMainBranch = repository.Branches.Add(DefaultBranchNameMaster, "HEAD", true);
                                                                          Commands.Checkout(repository, newMainBranch);
                                                                      }

                                                                      Remote remote = repository.Network.Remotes.FirstOrDefault(r =>
                                                                          string.Equals(r.Name, "origin", StringComparison.OrdinalIgnoreCase));

                                                                      if (remote == null)
                                                                      {
                                                                          remote = repository.Network.Remotes.Add("origin", targetRepositoryAddress);
                                                                      }
                                                                      else
                                                                      {
                                                                          repository.Network.Remotes.Update("origin", x => x.Url = targetRepositoryAddress);
                                                                      }

                                                                      //Branch master is created on the first commit.
                                                                      var currentBranch = repository.Branches.FirstOrDefault(b => !b.IsRemote && b.IsCurrentRepositoryHead);
                                                                      if (currentBranch != null && string.IsNullOrEmpty(currentBranch.RemoteName))
                                                                      {
                                                                          repository.Branches.Update(currentBranch,
                                                                              b => b.Remote = remote.Name,
                                                                              b => b.UpstreamBranch = currentBranch.CanonicalName);
                                                                      }

                                                                      // Credentials come from the target project, because
                                                                      // the push goes to its repository.
                                                                      var pushOptions = new PushOptions()
                                                                                          {
                                                                                              CredentialsProvider = credentialsProvider.GetCredentialsProvider(targetProject, CreateAuthOptions(targetProject, AccessRight.Read, null, true)),
                                                                                              OnPackBuilderProgress = progressMonitor.OnPackBuilderProgress,
                                                                                              OnPushTransferProgress = progressMonitor.OnPushTransferProgress,
                                                                                              CertificateCheck = CertificateCheck
                                                                                          };
                                                                      
                                                                      repository.Network.Push(repository.Network.Remotes["origin"], repository.Refs.Select(x=> x.CanonicalName).ToList(), pushOptions);
                                                                  });
            }
        }

        /// <summary>
        /// Builds a source copy in a temp folder: a plain copy of the working copy when the project
        /// has no repository root, otherwise a clone. It then clones the target repository into the
        /// target project's folder, converts the listed files to repository locations, and lets
        /// MigrateRepository carry them over. A failed clone is logged and ends the migration. The
        /// temp folder is deleted afterwards, with errors ignored.
        /// </summary>
        private void MigrateVcsProject(IVcsProject sourceProject, IVcsProject targetProject, string targetRepositoryAddress, IStrings filesToMigrate)
        {
            // Projects whose vault is not a Git design vault, or has no auth settings, use A365.
            static AuthMethod GetAuthMethod(IVcsProject vcsProject)
            {
                return (vcsProject.DesignVault() as IGitDesignVault)?.Auth?.Method ?? AuthMethod.A365;
            }
            
            string tempPath = $"MgrSrc_{Guid.NewGuid()}".ToAbsoluteFilePath(Path.GetTempPath());
            var targetPath = targetProject.GetLocalProj();
            try
            {
                //create local maps for our paths: we cannot call Discover operation that calls query to server
                if (string.IsNullOrEmpty(sourceProject.GetRepositoryRoot()))
                    FileHelper.CopyDirectory(sourceProject.GetWorkingCopyRoot(), tempPath);
                else
                {
                    GitOperationResult sourceCloneResult = Clone(sourceProject.GetRepositoryRoot(), tempPath, GetAuthMethod(sourceProject), sourceProject);
                    if (!sourceCloneResult.IsSuccess)
                    {
                        Logger.Error($"Clone error: {sourceCloneResult.Message}");
                        return;
                    }
                }

                GitOperationResult targetCloneResult = Clone(targetRepositoryAddress, targetPath, GetAuthMethod(targetProject), targetProject);
                if (!targetCloneResult.IsSuccess)
                {
                    Logger.Error($"Clone error: {targetCloneResult.Message}");
                    return;
                }

                var locations = new List<string>();
                var count = filesToMigrate.GetCount();
                for (int i = 0; i < count; i++)
                {
                    var fileName = filesToMigrate.GetItem(i);
                    // Locations are computed from the original file paths, so they are relative to
                    // the source repository.
                    locations.Add(GetLocationInRepository(fileName));
                }

                serviceHelpers.MigrateRepository(tempPath, targetPath, locations);
            }
            finally
            {
                try
                {
                    if (Directory.Exists(tempPath))
                        Directory.Delete(tempPath, true);
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Root of the repository that contains path, as reported by discovery.
        /// </summary>
        public string GetWorkingCopyRoot(string path)
        {
            return serviceHelpers.Discover(path);
        }

        /// <summary>
        /// Adds the repository-relative path of every tracked file, unchanged ones included.
        /// Untracked files are left out, and the paths are not made absolute.
        /// </summary>
        public void GetAllRepositoryFiles(IVcsFileNames fileNames, string repositoryPath)
        {
            serviceHelpers.SafeExecuteOnRepository(repositoryPath, repository =>
            {
                foreach (var status in repository.RetrieveStatus(new StatusOptions() { IncludeUnaltered = true, IncludeUntracked = false }))
                {
                    fileNames.Add(status.FilePath);
                }
            });
        }
        
        /// <summary>
        /// Updates one file's cache entry with its status set and its local, remote and base
        /// revisions. For a conflicted file the revisions are found by the blob ids of its Ours,
        /// Theirs and Ancestor stages. Otherwise local and remote come from path history and base
        /// is the branch's merge base. Errors are logged per file, so one failure does not stop the
        /// others.
        /// </summary>
        private void FillFileLastRevisionInfo(Repository repository, string filePath, List<Commit> localCommits, List<Commit> remoteCommits, Dictionary<string, NGitFileStatus> statuses, ILastRevisionsCache lastRevisionsСache)
        {
            try
            {
                string relativePath = GetLocationInRepository(filePath);
                Logger.Debug($"FillFileLastRevisionInfo started for {relativePath}");

                if (string.IsNullOrEmpty(relativePath))
                {
                    Logger.Debug($@"Empty relative path for {filePath}, exit");
                    return;
                }

                // Files missing from the status map get None.
                if (!statuses.TryGetValue(filePath, out NGitFileStatus status))
                    status = NGitFileStatus.None;

                // An existing cache entry is updated in place, so cached revisions survive unless
                // they are computed again below.
                var revision = lastRevisionsСache.Find(filePath) as LastRevisionsInfo ?? new LastRevisionsInfo();
                revision.FilePath = filePath;
                revision.Status = status.ToVcsStatusSet();
                ConflictData conflict = FindConflictByPath(repository, relativePath);
                if (conflict != null)
                {
                    revision.LocalRevision = ToVcsRevisionInfo(FileHistory.FindFirstRevisionInSequenceByOid(localCommits, true, conflict.Ours?.Sha));
                    revision.RemoteRevision = ToVcsRevisionInfo(FileHistory.FindFirstRevisionInSequenceByOid(remoteCommits, false, conflict.Theirs?.Sha));
                    revision.BaseRevision = ToVcsRevisionInfo(FileHistory.FindFirstRevisionInSequenceByOid(localCommits, true, conflict.Ancestor?.Sha));
                }
                else
                {
                    //update against stale cache
                    if (revision.LocalRevision == null || localCommitsCount != localCommits.Count)
                    {
                        // Example: the previous run saw 10 local commits and there are now 11, so
                        // every file's local revision is searched again. With 10 again, the cached
                        // value is kept.
                        revision.LocalRevision = ToVcsRevisionInfo(FileHistory.FindFirstRevisionInSequenceByPath(localCommits, relativePath, true));
                    }
                    //update against stale cache
                    if (revision.RemoteRevision == null || remoteCommitsCount != remoteCommits.Count)
                    {
                        revision.RemoteRevision = ToVcsRevisionInfo(FileHistory.FindFirstRevisionInSequenceByPath(remoteCommits, relativePath, false));
                    }
                    // Base is always computed again, with the checked-out flag set to true.
                    revision.BaseRevision = ToVcsRevisionInfo(repository.Head.TrackingDetails.CommonAncestor, true);
                }
                
                lastRevisionsСache.AddOrUpdate(revision);
                Logger.Debug($"FillFileLastRevisionInfo finished for {relativePath} ({revision.Status.ToDebugString()} " +
                             $"Base: {revision.BaseRevision.ToShortHash()} " +
                             $"Local: {revision.LocalRevision.ToShortHash()} " +
                             $"Remote: {revision.RemoteRevision.ToShortHash()})");
            }
            catch (Exception ex)
            {
                Logger.Error($"FillFileLastRevisionInfo error: {ex.Message}");
            }
        }

        /// <summary>
        /// Commit list for history lookups: with useRemote, the remote branch's commits after a
        /// forced fetch; otherwise HEAD's log. Null when the remote list is asked for and there is
        /// no remote branch.
        /// </summary>
        private List<Commit> GetOrderedCommits(Repository repository, IVcsProject vcsProject, bool useRemote)
        {
            ICommitLog commits = null;
            if (useRemote)
            {
                Fetch(repository, vcsProject, true);
                commits = repository.GetRemoteBranch()?.Commits;
            }
            else
            {
                commits = repository.Commits;
            }
            if (commits == null)
                return null;

            return commits.ToList();
        }

        /// <summary>
        /// Newest revision of a file, with the repository found from the project file. For a
        /// conflicted file the search is by the blob id of Theirs (remote) or Ours (local);
        /// otherwise it is by path. Null when nothing matches.
        /// </summary>
        public IVcsRevisionInfo GetLastRevision(string fileName, IVcsProject vcsProject, bool useRemote)
        {
            RevisionInfo foundRevision = null;
            serviceHelpers.SafeExecuteOnRepository(vcsProject != null ? IVcsProjectHelper.GetProject(vcsProject)?.DM_ProjectFullPath() : null, repository =>
                                                                          {
                                                                              var sortedCommits = GetOrderedCommits(repository, vcsProject, useRemote);
                                                                              ConflictData conflict = FindConflictByPath(repository, fileName);
                                                                              if (conflict != null)
                                                                              {
                                                                                  string oid = useRemote ? conflict.Theirs?.Sha : conflict.Ours?.Sha;
                                                                                  foundRevision = FileHistory.FindFirstRevisionInSequenceByOid(sortedCommits, true, oid);
                                                                              }
                                                                              else
                                                                              {
                                                                                  string locationInRepository = fileName.ToRelativeFilePath(repository.Info.WorkingDirectory);
                                                                                  foundRevision = FileHistory.FindFirstRevisionInSequenceByPath(sortedCommits, locationInRepository, !useRemote);
                                                                              }
                                                                          });
            Logger.Debug($"GetLastRevision {foundRevision}");
            return ToVcsRevisionInfo(foundRevision);
        }

        /// <summary>
        /// For a conflicted file, the local commit that holds the Ancestor blob. Otherwise, the
        /// merge base of the branch and its upstream.
        /// </summary>
        public IVcsRevisionInfo GetBaseRevision(string fileName, IVcsProject vcsProject)
        {
            RevisionInfo foundRevision = null; 
            serviceHelpers.SafeExecuteOnRepository(vcsProject != null ? IVcsProjectHelper.GetProject(vcsProject)?.DM_ProjectFullPath() : null, repository =>
                                                                          {
                                                                              ConflictData conflict = FindConflictByPath(repository, fileName);
                                                                              if (conflict != null)
                                                                              {
                                                                                  var sortedCommits = GetOrderedCommits(repository, vcsProject, false);
                                                                                  foundRevision = FileHistory.FindFirstRevisionInSequenceByOid(sortedCommits, true, conflict.Ancestor?.Sha);
                                                                              }
                                                                              else
                                                                              {
                                                                                  Commit commonAncestor = repository.Head?.TrackingDetails?.CommonAncestor;
                                                                                  foundRevision = commonAncestor != null ? FileHistory.CreateRevisionInfo(commonAncestor, false) : null;
                                                                              }
                                                                          });
            Logger.Debug($"GetBaseRevision {foundRevision}");
            return ToVcsRevisionInfo(foundRevision);
        }

        /// <summary>
        /// Finds the newest commit that renamed the file, and the file's previous absolute name.
        /// Returns false, with both outputs null, when no such commit is found or history is
        /// unavailable.
        /// </summary>
        public bool GetLastRenamingRevision(string fileName, IVcsProject vcsProject, bool useRemote, out IVcsRevisionInfo foundRevision, out string oldFileName)
        {
            RevisionInfo foundRevisionInfo = null;
            string foundOldFileName = null;
            serviceHelpers.SafeExecuteOnRepository(vcsProject != null ? IVcsProjectHelper.GetProject(vcsProject)?.DM_ProjectFullPath() : null, repository =>
                                                                          {
                                                                              var sortedCommits = GetOrderedCommits(repository, vcsProject, useRemote);
                                                                              if (sortedCommits != null)
                                                                              {
                                                                                  var locationInRepository = fileName.ToRelativeFilePath(repository.Info.WorkingDirectory);
                                                                                  foundRevisionInfo = FileHistory.FindFirstRenamingRevisionInSequence(sortedCommits, locationInRepository, true, out foundOldFileName);
                                                                                  // The old name is made absolute against the working
                                                                                  // directory.
                                                                                  foundOldFileName = foundOldFileName?.ToAbsoluteFilePath(repository.Info.WorkingDirectory);
                                                                              }
                                                                          });
            if (foundRevisionInfo == null)
            {
                foundRevision = null;
                oldFileName = null;
                return false;
            }

            foundRevision = ToVcsRevisionInfo(foundRevisionInfo);
            oldFileName = foundOldFileName;
            Logger.Debug($"GetLastRenamingRevision {foundRevisionInfo}, old filename {oldFileName}");
            return true;
        }

        /// <summary>
        /// Looks up a revision id in the local or remote commit list, finding the repository from
        /// fileName.
        /// </summary>
        public IVcsRevisionInfo GetRevision(string fileName, string revision, IVcsProject vcsProject, bool useRemote)
        {
            RevisionInfo foundRevision = null;
            serviceHelpers.SafeExecuteOnRepository(fileName, repository =>
                                                                          {
                                                                              var sortedCommits = GetOrderedCommits(repository, vcsProject, useRemote);
                                                                              if (sortedCommits != null)
                                                                              {
                                                                                  foundRevision = FileHistory.FindRevisionInSequence(sortedCommits, revision, !useRemote);
                                                                              }
                                                                          });
            Logger.Debug($"GetRevision {revision} {foundRevision}");
            return ToVcsRevisionInfo(foundRevision);
        }

        /// <summary>
        /// Returns one revision per input file, in order. A file with no repository location gets
        /// the newest commit when the path itself is a valid repository, and null otherwise. If the
        /// operation fails partway, the list is padded with nulls: with 5 files and 2 filled, 3
        /// nulls are added.
        /// </summary>
        public IVcsRevisions GetLastRevisions(IVcsFileNames filenames, IVcsProject vcsProject, bool useRemote)
        {
            var vcsRevsions = new VCSRevisions();

            int fileCount = filenames?.GetCount() ?? 0;
            if (fileCount == 0)
                return vcsRevsions;

            GitOperationResult result = serviceHelpers.SafeExecuteOnRepository(filenames.GetItems(0), repository =>
                                                                  {
                                                                      // One commit list serves every file.
                                                                      var sortedCommits = GetOrderedCommits(repository, vcsProject, useRemote);
                                                                      for (int i = 0; i < fileCount; i++)
                                                                      {
                                                                          string filename = filenames.GetItems(i);

                                                                          var locationInRepository = GetLocationInRepository(filename);

                                                                          if (!string.IsNullOrEmpty(locationInRepository))
                                                                          {
                                                                              RevisionInfo foundRevision = FileHistory.FindFirstRevisionInSequenceByPath(sortedCommits, locationInRepository, !useRemote);
                                                                              vcsRevsions.Add(ToVcsRevisionInfo(foundRevision));
                                                                          }
                                                                          else if (Repository.IsValid(filename))
                                                                          {
                                                                              vcsRevsions.Add(ToVcsRevisionInfo(sortedCommits.FirstOrDefault(), !useRemote));
                                                                          }
                                                                          else
                                                                          {
                                                                              vcsRevsions.Add(null);
                                                                          }
                                                                      }
                                                                      return GitOperationResult.Success;
                                                                  }, true);
            if (!result.IsSuccess)
            {
                for (int i = vcsRevsions.GetCount(); i < fileCount; i++)
                    vcsRevsions.Add(null);
            }

            return vcsRevsions;
        }

        /// <summary>
        /// Creates a non-bare repository and points HEAD at refs/heads/master, whatever default
        /// branch the init chose. The branch itself appears with the first commit.
        /// </summary>
        private void InitRepository(string location)
        {
            Repository.Init(location, false);
            using (var repository = new Repository(location))
                repository.Refs.UpdateTarget("HEAD", "refs/heads/" + DefaultBranchNameMaster);
        }

        /// <summary>
        /// Session id of the current server connection, or null when there is no server manager.
        /// </summary>
        private string GetGitServiceSessionID()
        {
            return EDP.Utils.GetDXPServerManager()?.GetSessionID();
        }

        /// <summary>
        /// Base URL of the download service from discovery, or null when there is no server manager
        /// or no discovery service.
        /// </summary>
        private string GetGitServiceURL()
        {
            var serviceManager = EDP.Utils.GetDXPServerManager();
            if (serviceManager == null)
                return null;

            return serviceManager.GetDiscoveryService()?.GetServiceURL(ServiceTypeGit);
        }

        /// <summary>
        /// Throws NotConnectedException when the project of an internal repository belongs to a
        /// vault other than the connected server's, or when no server vault is available. A null
        /// project, a project shared with the user, a project without a vault GUID, or a repository
        /// that is not internal passes without checks.
        /// </summary>
        private void CheckServerConnection(IVcsProject vcsProject)
        {
            if (vcsProject == null)
                return;

            if (vcsProject.IsSharedWithMe())
                return;

            string vaultGuidFromProject = IVcsProjectHelper.GetProject(vcsProject)?.DM_VaultGUID();
            if (string.IsNullOrEmpty(vaultGuidFromProject))
                return;

            if (!GitUtils.IsInternalRepository(vcsProject, vcsProject.GetRepositoryRoot()))
                return;
            
            string vaultGuidFromServer = EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault()?.GetVaultGUID();
            if (string.IsNullOrEmpty(vaultGuidFromServer) || !string.Equals(vaultGuidFromServer, vaultGuidFromProject,  StringComparison.OrdinalIgnoreCase))
                throw new NotConnectedException(Resources.Git_PleaseConnectToTargetServerFirst);
        }
    }
}
