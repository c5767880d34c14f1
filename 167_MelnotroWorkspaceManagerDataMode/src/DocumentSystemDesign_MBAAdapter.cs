/*
 * Adapts a multi-board system-design document, adding GetComponents, which returns the components
 * under a given super-assembly id as an interface list.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using RT_InterfaceListAdapter;
    using RT_SystemDesign.ECO;
    using RT_Workspace;
    using System;
    using IInterfaceList = RT_InterfaceListAdapter.IInterfaceListAdapter;

    /// <summary>
    /// This class function as an adapter from DocumentSystemDesign_MBA to WS_Interfaces.IWSM_DocumentSystemDesign_MBA
    /// </summary>
    internal class DocumentSystemDesign_MBAAdapter : DocumentSystemDesign_BaseAdapter, WS_Interfaces.IWSM_DocumentSystemDesign_MBA
    {
        public DocumentSystemDesign_MBAAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        private DocumentSystemDesign_MBA AdaptedObject => GetAdaptedObject<DocumentSystemDesign_MBA>();

        public IInterfaceList GetComponents(System.String argSuperAssId)
        {
            ConnectiveList Components = AdaptedObject.GetComponents(argSuperAssId);
            // A fresh list comes from the factory on each call, so an empty ConnectiveList gives
            // an empty result rather than null.
            RT_InterfaceListAdapter.IInterfaceListAdapter Result = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
            // MaxCount is read once before the loop. Items that do not support
            // RT_Workspace.IComponent are skipped, so five connectives of which three support it
            // give three entries in their original order.
            for (System.Int32 i = 0, MaxCount = Components.Count; i < MaxCount; i++)
            {
                if (BasicUtils.ObjectSupports(Components[i], out RT_Workspace.IComponent Component))
                {
                    Result.Add(Component);
                }
            }
            return Result;
        }
    }
}
