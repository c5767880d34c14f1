/*
 * Gives a logical class adapter the IChannelClass identity without adding members.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ChannelClassAdapter : LogicalClassAdapter, IChannelClass
    {
        public ChannelClassAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }
    }   
}
