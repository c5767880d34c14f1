/*
 * Represents an entity port as a signal node that tags itself with the entity-port object kind and
 * supplies its own adapter. Its debug export writes a header line with the port description, one
 * indented line for each driver node and each target node, and then a blank line.
 */
using RT_Workspace;
using WS_Interfaces;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class EntityPort : SignalNode
    {
        public EntityPort(SignalManager aSignalManager, NetItem aNetItem, SubNet aSubNet)
            : base(aSignalManager, aNetItem, aSubNet)
        {
            ObjectKind = TWorkspaceObjectId.eIdEntityPort;
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new EntityPortAdapter(this);
        }

        public override string GetDescription()
        {
            // The direction enum value is cast to int and used as an index into
            // SignalUtils.DirectionStrings, and the result is joined to the name with a colon.
            return (GetName() + ":" + SignalUtils.DirectionStrings[(int)SignalUtils.GetDirection(NetItem)]);
        }

        public override void Export_ToDebug()
        {
            AddReportLine("Entity Port:" + GetDescription());
            for (int I = 0, iLen = DriverNodes.Count; I < iLen; I++)
            {
                SignalNode driver = (SignalNode)DriverNodes[I];
                AddReportLine("    Driver:" + driver.GetDescription());
            }
            for (int I = 0, iLen = TargetNodes.Count; I < iLen; I++)
            {
                SignalNode target = (SignalNode)TargetNodes[I];
                AddReportLine("    Drives:" + target.GetDescription());
            }
            AddReportLine(StringUtils.EmptyString);
        }
    }
}
