/*
 * WPF control that offers an enable-editing action and a command that opens the document's page on
 * the workspace server in a new window. The server address is looked up from the vault identified
 * by vaultGuid, cut down to scheme and host, and cached. ConnectedToVaultChanged clears that cache
 * and shows the go-to text only when an address is found. The constructor stores the ids, builds
 * the command and runs that check once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.Edp.Classes.Vault;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.Sch.SchematicDialogs.UI.Views.ESDIndicator;

public partial class ESDIndicator : UserControl
{
    /// <summary>
    /// Defaults to null; the constructor assigns the command after InitializeComponent.
    /// </summary>
    public static readonly DependencyProperty GoToEditorCommandProperty =
        DependencyProperty.Register(nameof(GoToEditorCommand), typeof(ICommand), typeof(ESDIndicator), new PropertyMetadata(null));
    public static readonly DependencyProperty GoToTextVisibleProperty =
        DependencyProperty.Register(nameof(GoToTextVisible), typeof(bool), typeof(ESDIndicator), new PropertyMetadata(false));

    private readonly Action enableEditingAction;
    private readonly string vaultGuid;
    private readonly string projectGuid;
    private readonly string documentGuid;
    private string serverUrl;

    /// <summary>
    /// Lazily resolved and cached; the lookup runs again on any read while the cached value is null
    /// or empty.
    /// </summary>
    private string ServerUrl
    {
        get
        {
            if (string.IsNullOrEmpty(serverUrl) &&
                VaultUtils.TryGetVaultByGuid(vaultGuid, out var vault, out _) &&
                vault is not null)
            {
                serverUrl = vault.GetServiceURL();

                if (!string.IsNullOrEmpty(serverUrl))
                {
                    try
                    {
                        // A service URL with scheme, host, port and path is reduced to scheme plus
                        // "://" plus host, so the port and path are dropped.
                        var uri = new Uri(serverUrl);
                        serverUrl = string.IsNullOrWhiteSpace(uri.Scheme)
                            ? uri.Host
                            : uri.Scheme + "://" + uri.Host;
                    }
                    catch
                    {
                        // A URL that cannot be parsed leaves the cache null, so the next read
                        // tries the lookup again.
                        serverUrl = null;
                    }
                }
            }

            // Null or empty when no vault is found for vaultGuid or it returns no usable service
            // URL.
            return serverUrl;
        }
    }

    private void ExecuteGoToEditorCommand()
    {
        // With no server URL the interpolation still yields a string, starting at "/apps/...".
        var eslApplicationUrl = $"{ServerUrl}/apps/workspace/hsd-application/projects/{projectGuid}/documents/{documentGuid}";

        DXP.Utils.DXPNavigateInNewWindow(eslApplicationUrl);
    }

    public bool GoToTextVisible
    {
        get => (bool)GetValue(GoToTextVisibleProperty);
        set => SetValue(GoToTextVisibleProperty, value);
    }

    public void ConnectedToVaultChanged()
    {
        // Clearing the cache forces the getter to look the address up again from the vault.
        serverUrl = null;
        GoToTextVisible = !string.IsNullOrEmpty(ServerUrl);
    }

    public ESDIndicator(
        Action enableEditingAction,
        string vaultGuid,
        string projectGuid,
        string documentGuid)
    {
        this.enableEditingAction = enableEditingAction;
        this.vaultGuid = vaultGuid;
        this.projectGuid = projectGuid;
        this.documentGuid = documentGuid;

        InitializeComponent();
        GoToEditorCommand = new Melnotro.Controls.Wpf.SimpleCommand(ExecuteGoToEditorCommand);
        ConnectedToVaultChanged();
    }

    public ICommand GoToEditorCommand
    {
        get => (ICommand)GetValue(GoToEditorCommandProperty);
        set => SetValue(GoToEditorCommandProperty, value);
    }

    private void EnableEditingClicked(object sender, RoutedEventArgs e)
    {
        // A null action is ignored.
        enableEditingAction?.Invoke();
    }
}
