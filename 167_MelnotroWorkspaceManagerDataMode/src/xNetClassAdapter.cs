/*
 * Exposes an adapted AbstractObject as IxNetClass, taking all behaviour from LogicalClassAdapter.
 */
using Melnotro.WorkspaceManager.Core.WS_Interfaces;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class xNetClassAdapter : LogicalClassAdapter, IxNetClass
    {
        public xNetClassAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }
    }
}
