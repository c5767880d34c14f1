/*
 * Runs LibGit2Sharp work against a repository or remote and turns failures into GitOperationResult
 * values, log entries and user dialogs. Callers pass a path or remote address plus a delegate.
 * Discover finds the working-tree root, and the repository is opened in a using scope around the
 * delegate. The remote-based SafeExecuteWithRetry loops over the delegate: it may export a proxy
 * variable before the first attempt, and it lets Handle decide after each failure whether to try
 * again, which can involve AuthHandler gathering new credentials. MigrateRepository replays the
 * commit history of selected files from one repository into another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Melnotro.Vcs.Git.Contracts;
using Melnotro.Vcs.Git.Contracts.Interfaces;
using Melnotro.Vcs.Git.Contracts.Models;
using Melnotro.Vcs.Git.Properties;
using Melnotro.Vcs.Git.UI;
using DXP;
using EDP;
using LibGit2Sharp;
using Microsoft.Win32;
using Newtonsoft.Json;
using PrResource = Melnotro.Vcs.Git.Properties.Resources;
using UIRes = Melnotro.Vcs.Git.UI.Properties.Resources;

namespace Melnotro.Vcs.Git.Implementation.LibGit2;

internal class GitServiceHelpers
{
    /// <summary>
    /// Consulted by Handle after an authentication failure; it reports whether another attempt
    /// should be made and which AuthMethod was used.
    /// </summary>
    private readonly AuthHandler authHandler;
    private readonly IUIFactory uiFactory;

    /// <summary>
    /// SetProxyEnvironmentVariableIfNeeded reads these three variables, and a non-empty value in
    /// any of them leaves the environment untouched; only the first two are ever written.
    /// </summary>
    private const string GitProxyHttpVariableName = "http_proxy";
    private const string GitProxyHttpsVariableName = "https_proxy";
    private const string HttpProxyIgnore = "http_proxy_ignore";
    /// <summary>
    /// Key looked up under the "URLs" section of product info to supply the "learn more" link in
    /// ShowGitProtocolError.
    /// </summary>
    private const string UsingVersionControlSettingName = "UsingVersionControl";

    public GitServiceHelpers(AuthHandler authHandler, IUIFactory uiFactory)
    {
        this.authHandler = authHandler;
        this.uiFactory = uiFactory;
    }

    /// <summary>
    /// Returns the working-tree folder when the discovered path sits inside one, otherwise the
    /// discovered path itself, or null/empty when nothing is found. Example: "C:\proj\src\a.txt"
    /// discovers "C:\proj\.git\", its parent "C:\proj" is a valid repository, so "C:\proj" is
    /// returned.
    /// </summary>
    public string? Discover(string? filename)
    {
        string repositoryPath = DiscoverRepositoryPath(filename);
        if (!string.IsNullOrEmpty(repositoryPath))
        {
            string folderPath = Path.GetFullPath(Path.Combine(repositoryPath, ".."));
            if (Repository.IsValid(folderPath))
                return folderPath;
        }
        return repositoryPath;
    }

    /// <summary>
    /// The repository stays open for every retry. The delegate and postAction are closed over it,
    /// and postAction runs inside the inner overload, so it sees the repository before disposal.
    /// Empty paths, missing repositories and missing default remotes end early with an error
    /// result; the last two also show a dialog.
    /// </summary>
    public GitOperationResult SafeExecuteWithRetry(string path, Func<Repository, Remote, GitOperationResult> action, Action<Repository>? postAction, ICredentialsProvider credentialsProvider, IVcsProject? vcsProject = null)
    {
        if (string.IsNullOrEmpty(path))
            return new GitOperationResult(GitErrorCodes.Error, PrResource.Git_EmptyPath);

        var repositoryPath = Discover(path);
        if (string.IsNullOrEmpty(repositoryPath))
        {
            string message = PrResource.Git_RepositoryNotFound;
            string error = FormatError(message);
            uiFactory.ShowError(error);
            return new GitOperationResult(GitErrorCodes.Error, message);
        }

        using var repository = new Repository(repositoryPath);

        var remote = repository.GetDefaultRemote();
        if (remote == null)
        {
            var message = PrResource.Git_NoRemoteURI;
            var error = FormatError(message);
            uiFactory.ShowError(error);
            return new GitOperationResult(GitErrorCodes.NotConnected, message);
        }

        Action? ppostAction = null;
        if (postAction != null)
            ppostAction = () => postAction(repository);

        return SafeExecuteWithRetry(remote.Url, () => action(repository, remote), ppostAction, credentialsProvider, false, vcsProject);
    }

    /// <summary>
    /// Runs the action until it succeeds or Handle declines a retry. The result of the last attempt
    /// is returned. Example: the first attempt throws a 401 error, Handle is called with counter 0
    /// and AuthHandler agrees to retry, so the counter becomes 1 and the second attempt runs with
    /// AttemptLogIn = 1.
    /// </summary>
    public GitOperationResult SafeExecuteWithRetry(string remoteAddress, Func<GitOperationResult> action, Action? postAction, ICredentialsProvider credentialsProvider, bool silentMode = false, IVcsProject? vcsProject = null)
    {
        bool retry = true;
        bool firstAttempt = false;
        int retryCounter = 0;
        AuthMethod? authMethod = null;
        GitOperationResult result = GitOperationResult.Success;
        while (retry)
        {
            try
            {
                // The flag means "an attempt has started", so the proxy is configured only once.
                // It runs inside the try, so a remote address that is not a URI surfaces as
                // UriFormatException below.
                if (!firstAttempt)
                    SetProxyEnvironmentVariableIfNeeded(remoteAddress);
                firstAttempt = true;

                // Tells the credentials provider which attempt this is, so it can behave
                // differently on a retry.
                credentialsProvider.AttemptLogIn = retryCounter;
                result = action();
                retry = false;
            }
            catch (UriFormatException ex)
            {
                Logger.Error(ex.ToString());
                if (!silentMode)
                    ShowGitProtocolError(remoteAddress);
                // A malformed remote address never retries, because new credentials cannot fix it.
                result = new GitOperationResult(GitErrorCodes.InvalidRemoteAddress, ex.Message);
                retry = false;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                result = new GitOperationResult(GitErrorCodes.NonSpecificError, ex.Message);
                // Handle may change retryCounter by ref, and the increment below is applied after
                // that change.
                retry = Handle(vcsProject, remoteAddress, ex, ref retryCounter, silentMode, ref authMethod);
            }

            retryCounter++;
        }

        // Runs once after the loop, whether the final result is success or failure.
        if (postAction != null)
            postAction();

        return result;
    }

    private void SetProxyEnvironmentVariableIfNeeded(string remoteAddress)
    {
        if (string.IsNullOrEmpty(remoteAddress))
            return;

        var remoteUri = new Uri(remoteAddress);
        var proxyInfo = Melnotro.Sdk.DxpAppServer.ClientUtils.GetProxyInfo(remoteUri);
        var (proxyUri, username, password) = (proxyInfo.Address, proxyInfo.User, proxyInfo.Password);

        if (proxyInfo.Mode == Melnotro.Sdk.DxpAppServer.WebProxyMode.NoProxy || proxyUri == null)
            return;

        var gitProxy = Environment.GetEnvironmentVariable(GitProxyHttpVariableName);
        if (string.IsNullOrEmpty(gitProxy))
            gitProxy = Environment.GetEnvironmentVariable(GitProxyHttpsVariableName);
        var noProxy = Environment.GetEnvironmentVariable(HttpProxyIgnore);

        if (!string.IsNullOrEmpty(gitProxy) || !string.IsNullOrEmpty(noProxy))
            return;

        var uriBuilder = new System.Text.StringBuilder();
        uriBuilder.Append($"{proxyUri.Scheme}://");
        if (!string.IsNullOrEmpty(username))
            uriBuilder.Append($"{HttpUtility.UrlEncode(username)}:{HttpUtility.UrlEncode(password)}@");
        uriBuilder.Append($"{proxyUri.DnsSafeHost}:{proxyUri.Port}");
        Environment.SetEnvironmentVariable((remoteUri.Scheme == "https") ? GitProxyHttpsVariableName : GitProxyHttpVariableName, uriBuilder.ToString(), EnvironmentVariableTarget.Process);
    }

    /// <summary>
    /// Returns true when the caller should try again. The order of checks matters: silent mode
    /// suppresses every dialog and retry, cancellation and push rejection end quietly or with a
    /// message, LibGit2Sharp errors are classified by message text, and all other exceptions are
    /// shown and end the loop.
    /// </summary>
    private bool Handle(IVcsProject? vcsProject, string remoteAddress, Exception exception, ref int retryCounter, bool silentMode, ref AuthMethod? authMethod)
    {
        if (silentMode)
            return false;

        if (exception is UserCancelledException)
            return false;

        if (exception is NonFastForwardException)
        {
            var error = FormatError(UIRes.GitServiceHelpers_FormatFastForwardError_Push_was_rejected, exception.Message);
            uiFactory.ShowError(error);
            return false;
        }

        // Matched by message prefix before the type check, so it applies to any exception type.
        if (exception.Message.StartsWith("Client:Access denied", StringComparison.OrdinalIgnoreCase))
        {
            uiFactory.ShowWarning(PrResource.Git_Client_AccessDenied);
            return false;
        }

        if (exception is LibGit2SharpException libGit2SharpException)
        {
            if (exception.Message.Contains("You can't push to git://") || exception.Message.Contains("unsupported URL protocol"))
            {
                ShowGitProtocolError(remoteAddress);
                return false;
            }
            if (exception.Message.Contains("status code: 403"))
            {
                uiFactory.ShowError(PrResource.Git_Client_AccessDenied);
                return false;
            }
            // Message fragments treated as authentication failures that new credentials might fix.
            // File-scheme remotes never retry.
            if (exception.Message.Contains("status code: 401") ||
                exception.Message.Contains("failed to parse supported auth schemes") ||
                exception.Message.Contains("failed to set credentials") ||
                exception.Message.Contains("invalid authentication scheme") ||
                exception.Message.Contains("has never connected") ||
                exception.Message.Contains("too many redirects or authentication replays"))
            {
                if (GitUtils.IsFileSchemeAddress(remoteAddress))
                    return false;
                // On the first failure the AuthHandler is asked directly. On later failures the
                // user first sees why the previous credentials failed, which can be a
                // GitHub-specific notice, a wrong-server notice for internal repositories, or a
                // generic authentication error.
                if (retryCounter > 0)
                {
                    if (GitUtils.IsGitHubAuthSpecialRequirements(remoteAddress, exception))
                    {
                        uiFactory.ShowGitHubAuthSpecialRequirements();
                    }
                    else if (GitUtils.IsInternalRepository(vcsProject, remoteAddress))
                    {
                        uiFactory.ShowError($"It looks like you have connected to the wrong server. Please connect to the server \"{GetServerName(vcsProject)}\" that is the origin of the project and repeat an operation.");
                    }
                    else
                    {
                        ShowAuthError(vcsProject, remoteAddress, exception, authMethod);
                    }
                }

                string serverName = GetServerName(vcsProject);
                bool isGitHubAuthSpecialRequirements;
                // AuthHandler may rewrite retryCounter and sets authMethod, which later
                // ShowAuthError calls use to choose the displayed target.
                bool handled = authHandler.HandleAuthError(vcsProject, serverName, remoteAddress, ref retryCounter, out authMethod, out isGitHubAuthSpecialRequirements);
                if (!handled && !isGitHubAuthSpecialRequirements)
                {
                    ShowAuthError(vcsProject, remoteAddress, exception, authMethod);
                }
                return handled;
            }

            if (exception.Message.Contains("Client:No active subscription"))
            {
                ShowNoActiveSubscription();
                return false;
            }

            uiFactory.ShowError(FormatError(exception.Message));
            return false;
        }

        // Retries exactly once: only the first attempt (counter 0) qualifies, so a second
        // occurrence falls through to the error dialog.
        if (exception is FileToBeOwerritenException && retryCounter == 0)
            return true;

        uiFactory.ShowError(FormatError(exception.Message));
        return false;
    }

    private void ShowGitProtocolError(string remoteAddress)
    {
        string protocol = string.Empty;
        if (Uri.TryCreate(remoteAddress, UriKind.Absolute, out var uri))
            protocol = uri.Scheme;

        if (string.IsNullOrEmpty(protocol) && remoteAddress.StartsWith("git@", StringComparison.OrdinalIgnoreCase))
            protocol = "SSH";
        Melnotro.Dxp.Classes.Analytics.TrackFeature($"Project.VCS.Git.Push.Fail.{protocol}NotSupported");

        var taskDialogLinks = new List<string>();
        string gitIntegrationUrl = string.Empty;
        // The link is offered only when product info supplies a non-empty URL for the setting key.
        if (IClientHelper.ProductInfo(DXP.GlobalVars.Client)?.TryGetValue("URLs", UsingVersionControlSettingName, out gitIntegrationUrl) == true && !string.IsNullOrEmpty(gitIntegrationUrl))
            taskDialogLinks.Add(PrResource.Git_ProtocolNotSupported_LearnMore);

        string message = string.Format(PrResource.Git_ProtocolNotSupported, protocol, "HTTP/HTTPS");
        var result = DXP.Utils.RunTaskDialog(string.Empty,
            message,
            taskDialogLinks,
            TaskDialogIcon.TD_WARNING_ICON, false);

        // Opens the URL read above when the user picks the first custom button.
        if (result == TaskDialogResult.TDR_CUSTOM_BUTTON1)
            ProcessHelper.SafeStartProcess(gitIntegrationUrl);
    }

    /// <summary>
    /// Offers "Contact support" as the first custom button, and only that choice opens the support
    /// page.
    /// </summary>
    private void ShowNoActiveSubscription()
    {
        string message = string.Format(PrResource.GIT_NoActiveSubscription, Array.Empty<object>());

        var result = DXP.Utils.RunTaskDialog(string.Empty,
            message,
            new List<string> { "Contact support", "Cancel operation" },
            TaskDialogIcon.TD_ERROR_ICON, true);

        if (result != TaskDialogResult.TDR_CUSTOM_BUTTON1)
            return;

        ShowContactSupport();
    }

    /// <summary>
    /// Opens the portal's global support URL, doing nothing when the portal or URL is unavailable.
    /// </summary>
    private void ShowContactSupport()
    {
        var globalSupportUrl = IClientHelper.GetDXPPortal(GlobalVars.Client)?.GetPRT_GlobalServiceUrl("GlobalSupport");
        if (!string.IsNullOrEmpty(globalSupportUrl))
            ProcessHelper.SafeStartProcess(globalSupportUrl);
    }

    private void ShowAuthError(IVcsProject? vcsProject, string remoteAddress, Exception exception, AuthMethod? authMethod)
    {
        var connectTo = GetConnectTo(vcsProject, remoteAddress, authMethod);
        var error = AuthFormatError(connectTo, exception.Message);
        uiFactory.ShowError(error);
    }

    /// <summary>
    /// Shows the server name only for managed projects authenticated through Vault; otherwise it
    /// shows the remote address.
    /// </summary>
    private string GetConnectTo(IVcsProject? vcsProject, string? remoteAddress, AuthMethod? authMethod)
    {
        if (string.IsNullOrEmpty(vcsProject?.GetProject()?.DM_ManagedProjectGUID()))
            return remoteAddress;

        if (authMethod == AuthMethod.Vault)
            return GetServerName(vcsProject);

        return remoteAddress;
    }

    /// <summary>
    /// Resolves the project's vault GUID to the installed vault's HRID. It falls back to "Unknown
    /// Server" when there is no project, GUID, vault or name.
    /// </summary>
    private string GetServerName(IVcsProject? vcsProject)
    {
        var vaultGuid = vcsProject?.GetProject()?.DM_VaultGUID();
        if (string.IsNullOrEmpty(vaultGuid))
            return "Unknown Server";

        var vaultManager = EDP.Utils.GetVaultManager();
        var foundVault = vaultManager?.GetInstalledVaultByGUID(vaultGuid);
        var name = foundVault?.GetHRID();
        if (!string.IsNullOrEmpty(name))
            return name;

        return "Unknown Server";
    }

    /// <summary>
    /// Fills the connection-error template with the message and optional details, which get a blank
    /// line and a "Details:" prefix.
    /// </summary>
    private string FormatError(string exceptionMessage, string details = "")
    {
        if (!string.IsNullOrWhiteSpace(details))
            details = string.Format("\r\n\r\nDetails: " + details);
        return string.Format(PrResource.Git_UnableToConnect, exceptionMessage, details);
    }

    /// <summary>
    /// Same details handling as FormatError, but with a fixed authentication-failure message naming
    /// the target.
    /// </summary>
    private string AuthFormatError(string connectTo, string details = "")
    {
        string message = "Authentication failed for '" + connectTo + "'\r\nInvalid username or password";
        if (!string.IsNullOrWhiteSpace(details))
            details = string.Format("\r\n\r\nDetails: " + details);
        return $"{message}\r\n{details}";
    }

    private string GetRepositoryNotFoundMessage(string path) => $"{PrResource.Git_RepositoryNotFound}: {path}";

    /// <summary>
    /// With forcePathStepUp, a path that is not an existing file and has no repository is retried
    /// from its nearest existing ancestor. Example: "C:\proj\new\x.txt" with no "new" folder steps
    /// up to "C:\proj". The method throws only when throwExceptionIfNotFound is set.
    /// </summary>
    public string? GetRepositoryPath(string path, bool throwExceptionIfNotFound = true, bool forcePathStepUp = false)
    {
        var repositoryPath = Discover(path);

        if (forcePathStepUp && string.IsNullOrEmpty(repositoryPath) && !File.Exists(path))
        {
            string? path2 = StepUpUntilPathExists(path);
            if (path2 != null)
                repositoryPath = Discover(path2);
        }

        if (throwExceptionIfNotFound && string.IsNullOrEmpty(repositoryPath))
            throw new Exception(GetRepositoryNotFoundMessage(path));

        return repositoryPath;
    }

    /// <summary>
    /// Starts at the parent of the path, not the path itself, and returns null after walking past
    /// the root without finding a folder.
    /// </summary>
    private string? StepUpUntilPathExists(string path)
    {
        string? pathCandidate = Path.GetDirectoryName(path);

        while (!string.IsNullOrEmpty(pathCandidate))
        {
            if (Directory.Exists(pathCandidate))
                return pathCandidate;

            pathCandidate = Path.GetDirectoryName(pathCandidate);
        }

        return null;
    }

    /// <summary>
    /// Failures inside the action are logged and replaced by defaultValue, and no dialog is shown.
    /// Errors from discovery or from opening the repository happen outside the try and propagate.
    /// </summary>
    public T SafeExecuteOnRepository<T>(string repositoryPath, Func<Repository, T> action, T defaultValue = default(T))
    {
        if (string.IsNullOrEmpty(repositoryPath))
            throw new Exception(PrResource.Git_EmptyPath);

        var path = Discover(repositoryPath);
        if (string.IsNullOrEmpty(path))
            return defaultValue;

        using var repository = new Repository(path);
        try
        {
            return action(repository);
        }
        catch (Exception ex)
        {
            Logger.Error(ex.ToString());
            return defaultValue;
        }
    }

    /// <summary>
    /// Every exception is logged, shown to the user and returned as NonSpecificError, so callers
    /// never see it thrown.
    /// </summary>
    private GitOperationResult SafeExecute(Func<GitOperationResult> action)
    {
        try
        {
            return action();
        }
        catch (Exception ex)
        {
            Logger.Error(ex.ToString());
            var error = FormatError(ex.Message);
            uiFactory.ShowError(error);
            return new GitOperationResult(GitErrorCodes.NonSpecificError, ex.Message);
        }
    }

    /// <summary>
    /// A missing repository becomes an Error result without a dialog, because GetRepositoryPath is
    /// told not to throw.
    /// </summary>
    public GitOperationResult SafeExecuteOnRepository(string? repositoryPath, Func<Repository, GitOperationResult> action, bool forcePathStepUp = false)
    {
        return SafeExecute(() =>
        {
            var path = GetRepositoryPath(repositoryPath, false, forcePathStepUp);
            if (string.IsNullOrEmpty(path))
                return new GitOperationResult(GitErrorCodes.Error, GetRepositoryNotFoundMessage(repositoryPath));

            using var repository = new Repository(path);
            return action(repository);
        });
    }

    /// <summary>
    /// Adapts an Action to the result-returning overload; the result is discarded.
    /// </summary>
    public void SafeExecuteOnRepository(string repositoryPath, Action<Repository> action)
    {
        SafeExecuteOnRepository(repositoryPath, repository =>
        {
            action(repository);
            return GitOperationResult.Success;
        });
    }

    /// <summary>
    /// For each commit in the selected files' history that touched them, checks out that commit in
    /// the source and commits the copied files to the target. Missing repositories throw from
    /// GetRepositoryPath and become a NonSpecificError result via SafeExecute.
    /// </summary>
    public GitOperationResult MigrateRepository(string sourceRepositoryPath, string targetRepositoryPath, IEnumerable<string> relativeFilePaths)
    {
        return SafeExecute(() =>
        {
            var filePaths = new HashSet<string>(relativeFilePaths);

            var sourceRepositoryPathFound = GetRepositoryPath(sourceRepositoryPath)!;
            using var sourceRepo = new RepositoryWrapper(sourceRepositoryPathFound);
            // Discards uncommitted changes in the source working tree before commits are switched.
            sourceRepo.Reset(ResetMode.Hard);

            var files = sourceRepo.GetFiles().Where(f => filePaths.Contains(f.RelativePath)).ToArray();
            var patches = sourceRepo.GetFilesHistory(files).ToArray();

            using var targetRepo = new RepositoryWrapper(GetRepositoryPath(targetRepositoryPath)!);

            foreach (var patch in patches)
            {
                // Commits without file patches produce no target commit.
                if (!patch.FilePatches.Any())
                    continue;

                sourceRepo.SwitchTo(patch.Commit);
                TransferFiles(sourceRepo, targetRepo, patch);
            }

            return GitOperationResult.Success;
        });
    }

    /// <summary>
    /// Copies each file's content at its new path over the target's old path, then renames or
    /// stages it. It makes one target commit per source commit, keeping the original message,
    /// author and committer.
    /// </summary>
    private void TransferFiles(RepositoryWrapper sourceRepo, RepositoryWrapper targetRepo, FilesPatch patch)
    {
        if (!patch.FilePatches.Any())
            return;

        foreach (var filePatch in patch.FilePatches)
        {
            var sourcePath = sourceRepo.GetAbsoluteFilePath(filePatch.NewPath);
            var targetPath = targetRepo.GetAbsoluteFilePath(filePatch.OldPath);

            // Creates any missing target folders so File.Copy does not fail.
            Directory.CreateDirectory(Path.GetDirectoryName(targetPath)!);
            File.Copy(sourcePath, targetPath, true);

            if (filePatch.ChangeKind == ChangeKind.Renamed)
                targetRepo.Rename(filePatch.OldPath, filePatch.NewPath);
            else
                targetRepo.Stage(filePatch.NewPath);
        }

        targetRepo.Commit(patch.Commit.Message, patch.Commit.Author, patch.Commit.Committer);
    }

    /// <summary>
    /// Path-too-long errors are logged and reported as "not found" (null); every other LibGit2Sharp
    /// error is logged and rethrown.
    /// </summary>
    private string? DiscoverRepositoryPath(string? path)
    {
        try
        {
            return Repository.Discover(path);
        }
        catch (LibGit2SharpException ex)
        {
            Logger.Error(ex.ToString());

            if (IsLongFileNameException(ex))
                return null;
            throw;
        }
    }

    /// <summary>
    /// Matches the Windows message suffix, including its trailing CRLF.
    /// </summary>
    private bool IsLongFileNameException(LibGit2SharpException? exception) =>
        exception?.Message?.EndsWith("The filename or extension is too long.\r\n", StringComparison.OrdinalIgnoreCase) == true;
}

internal class NotConnectedException : Exception
{
    public NotConnectedException(string message)
        : base(message)
    {
    }
}

/// <summary>
/// Handle treats this as a signal to retry once, on the first attempt only.
/// </summary>
internal class FileToBeOwerritenException : Exception
{
    public FileToBeOwerritenException(string message)
        : base(message)
    {
    }
}

internal class FastCloneRepositoryException : Exception
{
    public FastCloneRepositoryException(string message)
        : base(message)
    {
    }
}
