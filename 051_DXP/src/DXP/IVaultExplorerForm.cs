using System.Runtime.InteropServices;

namespace DXP
{
    /// <summary>
    /// The vault explorer's form as the host and the explorer's parts drive it (the modal explorer a
    /// command opens, 317's VaultExplorerForm): what it shows (filters, panels, browse options, the
    /// vault root, the search), its vault state, the vault refreshed, and its form and folder.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVaultExplorerForm
    {
        void SetState_RefreshCurrentVault();

        void SetState_Vault(bool argWait, [In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argFocusFolderGUID,
            [In, MarshalAs(UnmanagedType.BStr)] string argItemGUID = "", [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID = "",
            int argPageInFolder = 0, int argPageSize = 0, bool argFiltered = false);

        void SetContentTypeFilter([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetFolderTypeFilter([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetShowVaultRoot(bool argShow);

        void SetShowSearch(bool argShow);

        void SetVisiblePanels([In, MarshalAs(UnmanagedType.Interface)] ITransportSet argVisiblePanels);

        void SetBrowseItemsOption([In, MarshalAs(UnmanagedType.Interface)] ITransportSet argOptions);

        void ShowHidePanelButtons(bool argShow);

        /// <summary>The form shown modally (an ICustomForm).</summary>
        object Internal_AsForm();

        /// <summary>The folder the form shows (an IULB_Folder).</summary>
        object Internal_CurrentFolder();
    }

    /// <summary>A form of the vault explorer shown modally (its result a TVaultExplorerModalResult).</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICustomForm
    {
        int ShowModal();

        void SetCaption([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
