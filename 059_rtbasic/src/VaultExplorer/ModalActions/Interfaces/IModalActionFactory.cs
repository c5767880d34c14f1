using System.Runtime.InteropServices;
using rt_basic;
using Rt_EDMS;

namespace VaultExplorer.ModalActions.Interfaces
{
    /// <summary>
    /// Makes the folder modal actions the vault explorer runs.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModalActionFactory
    {
        IFolderModalAction CreateFolderModalAction(TFolderModalActionType argActionType, IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.BStr)] string argOriginalFolderGUID, IInterfaceList argList);
    }
}
