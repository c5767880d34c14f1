using System;
using System.Linq;
using System.Windows.Input;
using ComponentSync.Core;
using ComponentSync.Core.Configuration;
using Melnotro.Controls.Wpf;
using Rt_EDMS;

namespace ComponentSync.Server.ViewModels;

/// <summary>
/// The server the configuration synchronizes to (not in the first commit; written from the
/// destination's states and images, the change confirmation and the executor's checks): its state
/// against the server the client is signed in to, and the change of the destination to that server
/// with the sign-in the client keeps for it.
/// </summary>
public class DestinationViewModel : NotifyPropertyChangedBase
{
    /// <summary>
    /// What the executor asks of the server before it synchronizes: the server's parameter, and
    /// either licence feature of the user.
    /// </summary>
    private const string SupportParameter = "DBLibSyncSupport";
    private static readonly string[] AllowingFeatures = { "Melnotro_AFS_PLM_Integration_Library", "Melnotro_AFS_CompSync_Client" };

    private readonly SynchronizationConfiguration configuration;
    private readonly IDialogManager dialogManager;
    private readonly Func<IEDMS_DXPServerManager> serverManager;
    private DestinationState state;
    private bool hasDataLoadingError;

    public DestinationViewModel(SynchronizationConfiguration configuration, IDialogManager dialogManager, Func<IEDMS_DXPServerManager> serverManager)
    {
        this.configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        this.dialogManager = dialogManager;
        this.serverManager = serverManager;
        ChangeToCurrentServerCommand = new SimpleCommand(ChangeToCurrentServer, () => CurrentVault() != null);
        configuration.DestinationChanged += (sender, args) => Refresh();
        Refresh();
    }

    public ServerInfo Destination => configuration.Destination;

    public DestinationState State
    {
        get => state;
        private set => Set(ref state, value);
    }

    public DestinationImage Image
    {
        get
        {
            var cloud = Destination?.IsCloud == true;
            switch (State)
            {
                case DestinationState.Consistent:
                case DestinationState.DestinationIsDifferent:
                    return cloud ? DestinationImage.CloudWorkspaceOnline : DestinationImage.OnPremServerOnline;
                case DestinationState.DestinationIsNotConnected:
                    return cloud ? DestinationImage.CloudWorkspaceOffline : DestinationImage.OnPremServerOffline;
                case DestinationState.DestinationIsNotSupported:
                case DestinationState.DestinationIsNotAllowed:
                    return cloud ? DestinationImage.CloudWorkspaceNotSupported : DestinationImage.OnPremServerNotSupported;
                default:
                    return cloud ? DestinationImage.CloudWorkspaceError : DestinationImage.OnPremServerError;
            }
        }
    }

    /// <summary>
    /// Set when the server's data (types, templates, folders) could not be read for the mapping.
    /// </summary>
    public bool HasDataLoadingError
    {
        get => hasDataLoadingError;
        set
        {
            Set(ref hasDataLoadingError, value);
            Refresh();
        }
    }

    public ICommand ChangeToCurrentServerCommand { get; }

    /// <summary>
    /// Reads the state again, e.g. after the client signed in or out.
    /// </summary>
    public void Refresh()
    {
        State = GetState();
        RaisePropertyChanged(nameof(Destination));
        RaisePropertyChanged(nameof(Image));
    }

    /// <summary>
    /// Checked in the order the executor meets them: the connection, the server, its support and
    /// licence, the sign-in the destination keeps, the server's data.
    /// </summary>
    private DestinationState GetState()
    {
        var vault = CurrentVault();
        if (vault == null)
        {
            return DestinationState.DestinationIsNotConnected;
        }

        var destination = configuration.Destination;
        if (destination == null || !string.Equals(destination.Address?.TrimEnd('/'), CurrentAddress(vault)?.TrimEnd('/'), StringComparison.OrdinalIgnoreCase))
        {
            return DestinationState.DestinationIsDifferent;
        }

        if (!vault.IsFeatureSupported(SupportParameter))
        {
            return DestinationState.DestinationIsNotSupported;
        }

        var user = serverManager()?.GetUserInfo();
        if (user == null || !AllowingFeatures.Any(user.FeatureAllowed))
        {
            return DestinationState.DestinationIsNotAllowed;
        }

        if (string.IsNullOrEmpty(destination.Password) && string.IsNullOrEmpty(destination.RefreshToken))
        {
            return DestinationState.DestinationNoToken;
        }

        return hasDataLoadingError ? DestinationState.DestinationHasDataLoadingError : DestinationState.Consistent;
    }

    /// <summary>
    /// The destination becomes the server the client is signed in to, with the user and password
    /// the client keeps for it (the password stored encrypted); a destination on another server is
    /// replaced only when the user confirms.
    /// </summary>
    private void ChangeToCurrentServer()
    {
        var vault = CurrentVault();
        if (vault == null)
        {
            return;
        }

        var settings = serverManager().GetServersSettings()?.GetServerById(vault.GetVaultGUID());
        var server = new ServerInfo
        {
            Address = CurrentAddress(vault),
            Name = vault.GetHRID(),
            Description = vault.GetDescription(),
            UserName = settings?.GetUserName(),
            Password = string.IsNullOrEmpty(settings?.GetPassword()) ? null : PasswordUtility.Encrypt(settings.GetPassword()),
            IsPasswordEncrypted = !string.IsNullOrEmpty(settings?.GetPassword()),
        };

        if (configuration.Destination != null && !string.Equals(configuration.Destination.Address, server.Address, StringComparison.OrdinalIgnoreCase)
            && !dialogManager.DisplayChangeDestinationConfirmation())
        {
            return;
        }

        configuration.Destination = server;
    }

    private IEDMS_Vault CurrentVault()
    {
        var manager = serverManager();
        return manager?.IsConnected() == true ? manager.GetEnterpriseVault() : null;
    }

    /// <summary>
    /// The address the client signed in at (its saved settings for the server), else the server's host.
    /// </summary>
    private string CurrentAddress(IEDMS_Vault vault) =>
        serverManager().GetServersSettings()?.GetServerById(vault.GetVaultGUID())?.GetHostName() ?? vault.GetHostName();
}
