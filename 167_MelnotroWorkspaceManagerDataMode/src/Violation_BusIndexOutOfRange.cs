/*
 * Reports a net label whose bus index lies outside its bus. The related objects are added in the
 * order bus, net, net label, so the message cross-probes to the bus first.
 */
using System;
using DXP;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Violation_BusIndexOutOfRange : Violation
    {
        public Violation_BusIndexOutOfRange(Connective aDocument, Net aNet, Bus aBus, NetLabel aNetLabel) : base(aDocument, TErrorKind.eBusIndexOutOfRange)
        {
            Bus = aBus;
            Net = aNet;
            NetLabel = aNetLabel;
            AddRelatedObject(Bus);
            AddRelatedObject(Net);
            AddRelatedObject(NetLabel);
            // The location is the net label's, because that is where the bad index sits.
            Location = NetLabel.Location;
        }

        public Bus Bus { get; }

        public Net Net { get; }

        public NetLabel NetLabel { get; }

        public override string GetState_ErrorDetails()
        {
            string lDetailString = "Bus index out of range on " + Bus.BusName + " Index = " + NetLabel.BusIndex;
            return lDetailString;
        }
    }
}
