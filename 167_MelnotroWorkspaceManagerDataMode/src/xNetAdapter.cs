/*
 * Exposes an adapted AbstractObject as IxNet, taking all behaviour from LogicalClassAdapter.
 */
using Melnotro.WorkspaceManager.Core.WS_Interfaces;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class xNetAdapter : LogicalClassAdapter, IxNet
    {
        public xNetAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }
    }
}
