/*
 * Contract for connecting to and logging into cloud workspaces and on-premises vaults. It covers
 * connection and licence state, login and sign-up requests, and opening web pages.
 * ServerConnectionManager implements it and asks an IServersProvider whether any servers exist.
 */
namespace VaultExplorer.ServerConnection.Datalayer.Abstractions
{
    public interface IServerConnectionManager
    {
        bool IsConnected { get; }
        bool IsLoggedIn { get; }
        bool IsWorkspaceAccountLicenseAvailable { get; }
        bool IsWorkspaceLoaded { get; }

        string GetServerName();
        void AddNewWorkspace();
        bool IsAnyServer();
        bool IsAvailableWorkspace();
        void LoginToWorkspace(string workspaceId);
        void LoginOnPremServer(string vaultGuid, string vaultHrid);
        void SignIn();
        void SignUp();
        void OpenA365LearnMorePage(string path);
        void LoginWithUi();
        void Dispose();
    }
}
