/*
 * Exposes an adapted AbstractObject as IxSignalClass, taking all behaviour from
 * LogicalClassAdapter.
 */
using Melnotro.WorkspaceManager.Core.WS_Interfaces;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class xSignalClassAdapter : LogicalClassAdapter, IxSignalClass
    {
        public xSignalClassAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }
    }
}
