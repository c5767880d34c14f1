/*
 * Exposes a system-design functional block through IWSM_SystemDesignFunctionalBlock by forwarding
 * reads of its source and title to the adapted DMSystemDesignFunctionalBlock.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using DXP;
    using RT_SystemDesign.ECO;
    using RT_Workspace;
    using System;
    using IInterfaceList = RT_InterfaceListAdapter.IInterfaceListAdapter;

    internal class DMSystemDesignFunctionalBlockAdapter : SystemDesignObjectAdapter, WS_Interfaces.IWSM_SystemDesignFunctionalBlock
    {
        public DMSystemDesignFunctionalBlockAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        /// <summary>
        /// Resolved through GetAdaptedObject on every access, so Source and Title read the block's
        /// current properties and nothing is cached.
        /// </summary>
        private DMSystemDesignFunctionalBlock AdaptedObject { get => GetAdaptedObject<DMSystemDesignFunctionalBlock>(); }

        public System.String Source()
        {
            return AdaptedObject.Source;
        }

        public System.String Title()
        {
            return AdaptedObject.Title;
        }
    }
}
