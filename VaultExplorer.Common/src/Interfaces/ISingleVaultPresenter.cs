/*
 * A contract for the presenter of one vault explorer, wrapping its main view model: it exposes the
 * current vault, selection, modal and disabled state and browse options. Its events announce vault
 * and selection changes, initialization, options load and save requests, and folder moves. Its
 * methods refresh, navigate, move and delete folders, and keep the layout through the options
 * reader and writer.
 */
using System;
using System.Collections.Generic;
using RT_ClientServerInterface;
using Rt_EDMS;
using VaultExplorer.Common.Enums;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Interfaces.UI;

namespace VaultExplorer.Common.Interfaces
{
    /// <summary>
    /// The presenter of one explorer (the panel's or the modal dialog's, 317's SingleVaultPresenter)
    /// over its main view model: its vault, selection and state, navigation, refresh and the layout
    /// it keeps in the options.
    /// </summary>
    public interface ISingleVaultPresenter
    {
        string Name { get; set; }

        IMainViewModel MainViewModel { get; set; }

        IEDMS_Vault CurrentVault { get; set; }

        bool IsModal { get; set; }

        bool IsDisabled { get; set; }

        TBrowseItemsOptionSet BrowseItemsOptions { get; set; }

        /// <summary>
        /// Each of these plug-ins is handed its folder through Initialize with
        /// VaultPropertiesEventArgs.
        /// </summary>
        List<IPluginFolderProperties> FolderProperties { get; set; }

        rt_basic.IInterfaceList GetSelectedItems { get; }

        rt_basic.IInterfaceList GetSelectedRevisions { get; }

        event EventHandler CurrentVaultChanged;

        event EventHandler OnLoadFromIniRequest;

        event EventHandler OnStartInitialization;

        event EventHandler<VaultSelectionEventArgs> OnVaultSelectionChanged;

        event EventHandler OnSaveToIniRequest;

        event EventHandler<MoveFoldersEventArgs> OnMoveFolders;

        void Initialize();

        void RefreshVaultList();

        /// <summary>
        /// With no argument the refresh kind is DefaultRefresh.
        /// </summary>
        void RefreshVaultCommand(RefreshVaultActionKind action = RefreshVaultActionKind.DefaultRefresh);

        void RefreshCurrentFolder();

        void RefreshItemRevision();

        void OnRevisionsStateChanged();

        void StartModalShow();

        void SetAutoselectionCommand(VaultStateEventArg vaultState, string folderTypeFilter, string contentTypeFilter);

        void SetVisiblePanels(TVaultExplorerPanelsSet panels);

        /// <summary>
        /// Returns the same argument type that OnVaultSelectionChanged carries.
        /// </summary>
        VaultSelectionEventArgs GetCurrentSelection();

        bool NavigateToCommand(string navigationCommandText);

        /// <summary>
        /// The signature matches EventHandler of MoveFoldersEventArgs, so this can be subscribed
        /// directly to such an event, like the view model's OnMoveFolders.
        /// </summary>
        void MoveFolders(object sender, MoveFoldersEventArgs moveFoldersEventArgs);

        void DeleteFolder(IULB_Folder folder);

        void NotifyItemsDeleted(List<string> itemGuids);

        void ActivateAspect(string aspectName);

        /// <summary>
        /// Uses the same options writer type as the view model's SavePreferences.
        /// </summary>
        void SaveToIni(IOptionsWriter writer);

        void LoadFromIni(IOptionsReader reader);
    }
}
