using System.Runtime.InteropServices;
using VaultExplorer.ModalActions.Interfaces;

namespace VaultExplorer.ReleasedItemForm.Interfaces
{
    /// <summary>
    /// Hands the host the factories of released-item forms and of modal actions.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReleasedItemForm_ModalAction_FactoriesAccessible
    {
        IReleasedItemFormFactory GetReleasedItemFormFactory();
        IModalActionFactory GetModalActionFactory();
    }
}
