using System.Runtime.InteropServices;
using Rt_EDMS;
using VaultExplorer.ReleasedItemForm.X2;

namespace VaultExplorer.ReleasedItemForm.Interfaces
{
    /// <summary>
    /// Makes the released-item forms of a vault.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReleasedItemFormFactory
    {
        IReleasedItemForm CreateReleasedItemForm(TReleasedItemFormType argFormType, IEDMS_Vault argVault);
    }
}
