/*
 * Represents an instance port as a signal node with its own object kind and adapter. Its
 * description pairs the net item's short descriptor with the direction string, rather than the
 * node name that EntityPort uses.
 */
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class InstancePort : SignalNode
    {
        public InstancePort(SignalManager aSignalManager, NetItem aNetItem, SubNet aSubNet)
            : base(aSignalManager, aNetItem, aSubNet)
        {
            ObjectKind = TWorkspaceObjectId.eIdInstancePort;
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new InstancePortAdapter(this);
        }

        public override string GetDescription()
        {
            return (NetItem.GetState_ShortDescriptorString() + ":" + SignalUtils.DirectionStrings[(int)SignalUtils.GetDirection(NetItem)]);
        }
    }
}
