/*
 * Exposes the released-item form factory and the modal action factory to late-bound COM callers,
 * returning a new factory instance on each call.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using VaultExplorer.Aspect.Interfaces;
using VaultExplorer.ReleasedItemForm.Interfaces;
using VaultExplorer.ModalActions.Interfaces;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper.Utils
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class CreateModelModalAction : IReleasedItemForm_ModalAction_FactoriesAccessible
    {
        /// <summary>
        /// Late-bound callers use these fixed DispIds to reach the methods, so changing them
        /// changes the COM contract.
        /// </summary>
        [DispId(3499)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IReleasedItemFormFactory GetReleasedItemFormFactory()
        {
            return new ReleasedItemFormFactory();
        }

        [DispId(3500)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IModalActionFactory GetModalActionFactory()
        {
            return new ModalActionFactory();
        }
    }
}
