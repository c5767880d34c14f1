#pragma warning disable CS1591
#pragma warning disable SA1024
#pragma warning disable SA1309

namespace Melnotro.Edp.ComponentSearch.ClientWrapper.Utils;

using System;
using System.Runtime.InteropServices;

using rt_basic;

using Rt_EDMS;

using RT_CommonInterfaces;

using VaultExplorer.ModalActions.Interfaces;

/// <summary>
/// A modal action to move VaultExplorer items (i.e. folders, items, item revisions).
/// </summary>
/// <remarks>This class is NOT thread-safe!</remarks>
[ClassInterface(ClassInterfaceType.AutoDispatch)]
public class ModalActionMoveItem : IModalActionMoveItem, IFolderModalAction, IModalAction
{
    public ModalActionMoveItem(IEDMS_Vault argVault, string argOriginalFolderGuid, IInterfaceList argList)
    {
    }

    #region Basic Functionality

    /// <summary>
    /// This is the IModalAction version of GetCurrentFolder, placed among the move-item members.
    /// IModalAction's remaining members appear in the last region, and the move-item and folder
    /// versions are separate methods further down.
    /// </summary>
    IULB_Folder IModalAction.GetCurrentFolder()
    {
        throw new NotImplementedException();
    }

    string IModalActionMoveItem.GetCurrentVaultGUID()
    {
        throw new NotImplementedException();
    }

    string IModalActionMoveItem.GetCurrentFolderGUID()
    {
        throw new NotImplementedException();
    }

    string IModalActionMoveItem.GetCurrentItemGUID()
    {
        throw new NotImplementedException();
    }

    string IModalActionMoveItem.GetCurrentItemRevisionGUID()
    {
        throw new NotImplementedException();
    }

    string IModalActionMoveItem.GetCurrentItemRevisionHRID()
    {
        throw new NotImplementedException();
    }

    IFolderSelectionHandler IModalActionMoveItem.GetOnFolderSelectionChange()
    {
        throw new NotImplementedException();
    }

    void IModalActionMoveItem.SetOnFolderSelectionChange(IFolderSelectionHandler argValue)
    {
        throw new NotImplementedException();
    }

    TModalActionResult IModalActionMoveItem.GetModalActionResult()
    {
        throw new NotImplementedException();
    }

    void IModalActionMoveItem.SetModalActionResult(TModalActionResult argValue)
    {
        throw new NotImplementedException();
    }

    bool IModalActionMoveItem.ValidateInput()
    {
        throw new NotImplementedException();
    }

    bool IModalActionMoveItem.PerformAction()
    {
        throw new NotImplementedException();
    }

    bool IModalActionMoveItem.Execute()
    {
        throw new NotImplementedException();
    }

    bool IModalActionMoveItem.CanExecute()
    {
        throw new NotImplementedException();
    }

    void IModalActionMoveItem.SetState_Vault(string argVaultGUID, string argFolderToFocusGUID, string argItemGUID, string argRevisionGUID)
    {
        throw new NotImplementedException();
    }

    void IModalActionMoveItem.GetCurrentItemGUIDs(IStrings argItemGUIDs)
    {
        throw new NotImplementedException();
    }

    void IModalActionMoveItem.GetCurrentItemRevisionGUIDs(IStrings argItemRevisionGUIDs)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// The only public member, so it is callable on the class type directly and can satisfy a
    /// matching interface member implicitly. It has no per-interface variants.
    /// </summary>
    public IWideStrings GetSuccessGUIDs()
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Separate from the IModalAction and IFolderModalAction GetCurrentFolder bodies. Changing one
    /// does not change the others.
    /// </summary>
    IULB_Folder IModalActionMoveItem.GetCurrentFolder()
    {
        throw new NotImplementedException();
    }

    #endregion // Basic Functionality

    #region IFolderModalAction members

    /// <summary>
    /// IFolderModalAction's own copies of the same member set. Behaviour must be edited here as
    /// well as in the other two regions to stay consistent across interfaces.
    /// </summary>
    string IFolderModalAction.GetCurrentVaultGUID()
    {
        throw new NotImplementedException();
    }

    string IFolderModalAction.GetCurrentFolderGUID()
    {
        throw new NotImplementedException();
    }

    string IFolderModalAction.GetCurrentItemGUID()
    {
        throw new NotImplementedException();
    }

    string IFolderModalAction.GetCurrentItemRevisionGUID()
    {
        throw new NotImplementedException();
    }

    string IFolderModalAction.GetCurrentItemRevisionHRID()
    {
        throw new NotImplementedException();
    }

    IFolderSelectionHandler IFolderModalAction.GetOnFolderSelectionChange()
    {
        throw new NotImplementedException();
    }

    void IFolderModalAction.SetOnFolderSelectionChange(IFolderSelectionHandler argValue)
    {
        throw new NotImplementedException();
    }

    TModalActionResult IFolderModalAction.GetModalActionResult()
    {
        throw new NotImplementedException();
    }

    void IFolderModalAction.SetModalActionResult(TModalActionResult argValue)
    {
        throw new NotImplementedException();
    }

    bool IFolderModalAction.ValidateInput()
    {
        throw new NotImplementedException();
    }

    bool IFolderModalAction.PerformAction()
    {
        throw new NotImplementedException();
    }

    bool IFolderModalAction.Execute()
    {
        throw new NotImplementedException();
    }

    bool IFolderModalAction.CanExecute()
    {
        throw new NotImplementedException();
    }

    void IFolderModalAction.SetState_Vault(string argVaultGUID, string argFolderToFocusGUID, string argItemGUID, string argRevisionGUID)
    {
        throw new NotImplementedException();
    }

    void IFolderModalAction.GetCurrentItemGUIDs(IStrings argItemGUIDs)
    {
        throw new NotImplementedException();
    }

    void IFolderModalAction.GetCurrentItemRevisionGUIDs(IStrings argItemRevisionGUIDs)
    {
        throw new NotImplementedException();
    }

    IULB_Folder IFolderModalAction.GetCurrentFolder()
    {
        throw new NotImplementedException();
    }
    #endregion


    #region IModalAction Members

    /// <summary>
    /// IModalAction's copies. Its GetCurrentFolder lives in the first region, not here.
    /// </summary>
    string IModalAction.GetCurrentVaultGUID()
    {
        throw new NotImplementedException();
    }

    string IModalAction.GetCurrentFolderGUID()
    {
        throw new NotImplementedException();
    }

    string IModalAction.GetCurrentItemGUID()
    {
        throw new NotImplementedException();
    }

    string IModalAction.GetCurrentItemRevisionGUID()
    {
        throw new NotImplementedException();
    }

    string IModalAction.GetCurrentItemRevisionHRID()
    {
        throw new NotImplementedException();
    }

    IFolderSelectionHandler IModalAction.GetOnFolderSelectionChange()
    {
        throw new NotImplementedException();
    }

    void IModalAction.SetOnFolderSelectionChange(IFolderSelectionHandler argValue)
    {
        throw new NotImplementedException();
    }

    TModalActionResult IModalAction.GetModalActionResult()
    {
        throw new NotImplementedException();
    }

    void IModalAction.SetModalActionResult(TModalActionResult argValue)
    {
        throw new NotImplementedException();
    }

    bool IModalAction.ValidateInput()
    {
        throw new NotImplementedException();
    }

    bool IModalAction.PerformAction()
    {
        throw new NotImplementedException();
    }

    bool IModalAction.Execute()
    {
        throw new NotImplementedException();
    }

    bool IModalAction.CanExecute()
    {
        throw new NotImplementedException();
    }

    void IModalAction.SetState_Vault(string argVaultGUID, string argFolderToFocusGUID, string argItemGUID, string argRevisionGUID)
    {
        throw new NotImplementedException();
    }

    void IModalAction.GetCurrentItemGUIDs(IStrings argItemGUIDs)
    {
        throw new NotImplementedException();
    }

    void IModalAction.GetCurrentItemRevisionGUIDs(IStrings argItemRevisionGUIDs)
    {
        throw new NotImplementedException();
    }

    #endregion
}
