/*
 * Declares, as a COM interface based on IUnknown, a folder modal action's current vault, folder,
 * item and revision as BSTR GUIDs, plus the revision HRID. The selection handler and the result
 * are get/set pairs. The validate, perform, execute and can-execute steps return one-byte bools,
 * and SetState_Vault sets the four GUIDs in one call.
 */
using System.Runtime.InteropServices;
using RT_CommonInterfaces;
using Rt_EDMS;

namespace VaultExplorer.ModalActions.Interfaces
{
    /// <summary>
    /// A modal action that works on a folder of the vault.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFolderModalAction
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCurrentVaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCurrentFolderGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCurrentItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCurrentItemRevisionGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCurrentItemRevisionHRID();
        /// <summary>
        /// No MarshalAs is given here, so the handler, the TModalActionResult and the folder travel
        /// with default marshalling.
        /// </summary>
        IFolderSelectionHandler GetOnFolderSelectionChange();
        void SetOnFolderSelectionChange(IFolderSelectionHandler argValue);
        TModalActionResult GetModalActionResult();
        void SetModalActionResult(TModalActionResult argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ValidateInput();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PerformAction();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Execute();
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanExecute();
        /// <summary>
        /// Takes the vault, the folder to focus, the item and the revision in that order, all as
        /// BSTR inputs.
        /// </summary>
        void SetState_Vault([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argFolderToFocusGUID, [In, MarshalAs(UnmanagedType.BStr)] string argItemGUID, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID);
        /// <summary>
        /// Returns nothing itself: the results go into the IStrings list the caller passes in, and
        /// the same holds for the revision GUIDs below.
        /// </summary>
        void GetCurrentItemGUIDs(IStrings argItemGUIDs);
        void GetCurrentItemRevisionGUIDs(IStrings argItemRevisionGUIDs);
        /// <summary>
        /// Returns the folder as an IULB_Folder object, whereas GetCurrentFolderGUID gives only its
        /// GUID.
        /// </summary>
        IULB_Folder GetCurrentFolder();
    }
}
