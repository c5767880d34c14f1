using Rt_EDMS;
using RT_ClientServerInterface;

namespace VaultExplorer.Common.Managers
{
    /// <summary>
    /// The explorer's vaults and options: a vault by its GUID (an installed one), the explorer's
    /// options as the host keeps them, the content vault (the global one: shown only while the
    /// client's option turns it on and the user is signed in to the portal), the library health
    /// folder (while its option is on), and the modal explorer the plug-in made, reset for a use.
    /// </summary>
    public sealed class VaultManager
    {
        private const string OptionsServerName = "VaultExplorer";

        public static VaultManager Instance { get; } = new VaultManager();

        private VaultManager()
        {
        }

        /// <summary>The explorer's options (read and written through the host's client).</summary>
        public VaultOptionsManager OptionsManager { get; } = new VaultOptionsManager(OptionsServerName);

        /// <summary>The folder the user last chose for downloads.</summary>
        public string DownloadFolderPath { get; set; }

        /// <summary>The installed vaults (only the enabled ones when asked).</summary>
        public System.Collections.Generic.List<IEDMS_Vault> GetAllVaults(bool onlyEnabled)
        {
            var result = new System.Collections.Generic.List<IEDMS_Vault>();
            var manager = EDP.Utils.GetVaultManager();
            for (int i = 0, count = manager?.GetInstalledVaultCount() ?? 0; i < count; i++)
            {
                var vault = manager.GetInstalledVault(i);
                if (vault != null && (!onlyEnabled || vault.GetEnabled()))
                    result.Add(vault);
            }
            return result;
        }

        /// <summary>Drops what the vault keeps of its answers, so the explorer reads it afresh.</summary>
        public void ClearCache(IEDMS_Vault vault) => vault?.InvalidateCache();

        public IEDMS_Vault GetVault(string vaultGuid) => Utils.Helpers.GetVault(vaultGuid);

        /// <summary>The option that still shows the content vault (its models moved to the part search).</summary>
        public const string ContentVaultOption = "EDMS.ContentVault";

        /// <summary>The option that shows the library health folder.</summary>
        public const string LibraryHealthOption = "EDMS.LibraryHealth";

        /// <summary>The modal explorer (the plug-in's form, set when the plug-in makes it).</summary>
        public DXP.IVaultExplorerForm ModalVaultExplorer { get; set; }

        public static bool IsContentVaultOptionEnable => ReadOption(ContentVaultOption);

        public static bool IsLibraryHealthLogicEnabled => ReadOption(LibraryHealthOption);

        /// <summary>Whether the vault is the content vault (the global vault).</summary>
        public static bool CheckIsContentVault(IEDMS_Vault vault) => vault != null && vault.GetIsGlobal();

        /// <summary>Whether the content vault can be used: its option is on and the user is signed in to the portal.</summary>
        public bool IsContentVaultAccessible =>
            IsContentVaultOptionEnable && (DXP.GlobalVars.Client?.GetDXPPortal()?.LoggedIn() ?? false);

        /// <summary>
        /// Sets what the modal explorer shows for its next use: its caption, panels, browse options,
        /// content and folder type filters, whether it shows the vault root, the search and the panel buttons.
        /// </summary>
        public void ResetModalVaultExplorer(string caption, TVaultExplorerPanelsSet panels, TBrowseItemsOptionSet browseOptions, string contentTypeFilter,
            string folderTypeFilter, bool showVaultRoot, bool showSearch, bool showPanelButtons)
        {
            var form = ModalVaultExplorer;
            if (form == null)
            {
                return;
            }

            DXP.IVaultExplorerFormHelper.AsForm(form)?.SetCaption(caption);
            form.SetVisiblePanels(new DXP.TransportSet(DXP.SetHelper<TVaultExplorerPanels>.GetSetMask(panels, panels.Count)));
            var options = browseOptions.GetValues();
            form.SetBrowseItemsOption(new DXP.TransportSet(DXP.SetHelper<TBrowseItemsOption>.GetSetMask(options, options.Length)));
            form.SetContentTypeFilter(contentTypeFilter);
            form.SetFolderTypeFilter(folderTypeFilter);
            form.SetShowVaultRoot(showVaultRoot);
            form.SetShowSearch(showSearch);
            form.ShowHidePanelButtons(showPanelButtons);
        }

        private static bool ReadOption(string name)
        {
            var options = DXP.GlobalVars.Client?.GetInternalOptions();
            return options != null && options.OptionExists(name) && options.ReadBoolean(name);
        }
    }
}
