/*
 * Marks a signal-node adapter as RT_Workspace.IEntityPort; every member comes from
 * SignalNodeAdapter.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using RT_Workspace;

    internal class EntityPortAdapter : SignalNodeAdapter, RT_Workspace.IEntityPort
    {
        public EntityPortAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }
    }
}
