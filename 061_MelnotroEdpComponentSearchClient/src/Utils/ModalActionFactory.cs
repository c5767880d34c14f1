/*
 * COM-visible factory whose typed entry point forwards to a virtual overload taking object-typed
 * arguments, which subclasses can replace.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using rt_basic;
using Rt_EDMS;
using VaultExplorer.ModalActions.Interfaces;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper.Utils
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class ModalActionFactory : SupportService, IModalActionFactory
    {
        [DispId(3780)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IFolderModalAction CreateFolderModalAction(TFolderModalActionType argActionType, IEDMS_Vault argVault, string argOriginalFolderGUID, IInterfaceList argList)
        {
            // The enum is passed on as an int. If the overload's result is not an
            // IFolderModalAction, the as cast returns null.
            return CreateFolderModalAction((int) argActionType, argVault, argOriginalFolderGUID, argList) as IFolderModalAction;
        }

        public virtual object CreateFolderModalAction(int argActionType, object argVault, string argOriginalFolderGuid, object argList)
        {
            // Builds a ModalActionMoveItem for every action type. An argument of the wrong type
            // arrives in it as null because of the as casts.
            return new ModalActionMoveItem(argVault as IEDMS_Vault, argOriginalFolderGuid, argList as IInterfaceList);
        }
        
        protected override bool SupportsServiceImpl(string argServiceName)
        {
            return base.SupportsServiceImpl(argServiceName) 
            || argServiceName == "ModalActionFactory";
        }
    }
}
