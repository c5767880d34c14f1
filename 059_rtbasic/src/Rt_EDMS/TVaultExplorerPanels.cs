using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>The vault explorer's panel as the host shows it: its vault state set.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReleaseVaultPanelView
    {
        void SetState_Vault(bool argWait, [In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argFocusFolderGUID,
            [In, MarshalAs(UnmanagedType.BStr)] string argItemGUID = "", [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID = "",
            int argPageInFolder = 0, int argPageSize = 0, bool argFiltered = false);
    }

    /// <summary>The vault explorer's panels (which ones a form shows).</summary>
    public enum TVaultExplorerPanels
    {
        vepFolders,
        vepPreview,
        vepRevisionDetails,
        vepPluginSpecificToolbar,
        // Other versions' names of the same panels.
        evdPanel_Folders = vepFolders,
        veptFolders = vepFolders,
        veptPluginSpecificToolbar = vepPluginSpecificToolbar,
    }

    /// <summary>A set of the explorer's panels.</summary>
    public class TVaultExplorerPanelsSet : HashSet<TVaultExplorerPanels>
    {
        public TVaultExplorerPanelsSet(params TVaultExplorerPanels[] panels) : base(panels)
        {
        }

        public TVaultExplorerPanelsSet(IEnumerable<TVaultExplorerPanels> panels) : base(panels)
        {
        }
    }

    /// <summary>How the modal explorer was closed.</summary>
    public enum TVaultExplorerModalResult
    {
        evdMR_None,
        evdMR_OK,
        evdMR_Cancel,
    }
}
