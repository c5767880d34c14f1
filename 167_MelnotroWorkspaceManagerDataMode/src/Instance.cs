/*
 * Wraps either a part or a sheet symbol, copying its designator, type and parameters, and keeps a
 * sorted list of port signal nodes. For a bus connector instance, SetBusConnectorParameters must
 * run first: it finds the A and B connector pins, parses their IndexA and IndexB parameters into
 * the range fields and records each pin's subnet. AddSubNetForBusConnector then reads those ranges
 * and subnets to build a new subnet holding one net label for the A range and one for the B range.
 * RemovePinsFromSubnets detaches every port from its subnet's node and pin lists.
 */
using TDuplicates = DXP.Types.TDuplicates;
using System;
using RT_Workspace;
using WS_Interfaces;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Instance : SignalObject
    {
        // A bus connector use has two bus ranges and two subnets.
        public int Range1A;
        /// <summary>
        /// Each pair holds the two bounds in the order the parser returns them, so the first may
        /// exceed the second; the RangeMin and RangeMax methods put them in order.
        /// </summary>
        public int Range2A;
        public int Range1B;
        public int Range2B;

        /// <summary>
        /// Set only by the part constructor and stays null for a sheet symbol instance.
        /// </summary>
        public Part Part { get; private set; }

        /// <summary>
        /// Set only by the sheet symbol constructor and stays null for a part instance.
        /// </summary>
        public SheetSymbol SheetSymbol { get; private set; }

        public ConnectiveList Ports { get; private set; }

        public SubNet SubNetA { get; private set; }

        public SubNet SubNetB { get; private set; }

        public string Designator { get; private set; }

        public string InstanceType { get; private set; }

        public Instance(SignalManager aSignalManager, Part aPart)
            : base(aSignalManager)
        {
            ObjectKind = TWorkspaceObjectId.eIdInstance;
            // Initialize must come before the source is assigned, because it resets Part,
            // SheetSymbol, Designator and InstanceType to null or empty and would wipe them if
            // called later.
            Initialize();
            Part = aPart;
            Designator = Part.LogicalDesignator;
            InstanceType = Part.DesignItemID;
            ReplicateParameterListFrom(Part);
        }

        public Instance(SignalManager aSignalManager, SheetSymbol aSheetSymbol)
            : base(aSignalManager)
        {
            ObjectKind = TWorkspaceObjectId.eIdInstance;
            Initialize();
            SheetSymbol = aSheetSymbol;
            Designator = SheetSymbol.LogicalDesignator;
            InstanceType = SheetSymbol.ChildHDLEntity;
            // When the sheet symbol names no child HDL entity, the type falls back to the sheet
            // file name with its extension removed, so "Power.SchDoc" becomes "Power".
            if (string.IsNullOrEmpty(InstanceType))
            {
                InstanceType = System.IO.Path.ChangeExtension(SheetSymbol.SheetSymbolFileName, null);
            }
            ReplicateParameterListFrom(SheetSymbol);
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new InstanceAdapter(this);
        }

        public void Initialize()
        {
            Part = null;
            SheetSymbol = null;
            Designator = StringUtils.EmptyString;
            InstanceType = StringUtils.EmptyString;
            // Every call replaces Ports with a new empty list, ordered by
            // SignalUtils.CompareGraphPorts, that accepts duplicate entries.
            Ports = new ConnectiveList(Document(), SignalUtils.CompareGraphPorts, TDuplicates.dupAccept, 10, 50);
        }

        public void SetBusConnectorParameters()
        {
            // For the case of a bus instance connector,
            // parameter IndexA="4..5" and IndexB="2" of the pin results in
            // the bus connector being A[4..5] = B[2]
            SignalNode portA = null;
            SignalNode portB = null;
            Parameter pinParameterA = null;
            Parameter pinParameterB = null;

            // Only pins that are bus connector pins count, and if several share a prefix, the last
            // one in Ports wins.
            for (int I = 0, iLen = Ports.Count; I < iLen; I++)
            {
                SignalNode node = (SignalNode)Ports[I];
                if (StringUtils.SameText(node.NetItem.BusPrefix, "A") && InstanceUtils.IsBusConnectorPin(node.NetItem))
                    portA = node;
                else if (StringUtils.SameText(node.NetItem.BusPrefix, "B") && InstanceUtils.IsBusConnectorPin(node.NetItem))
                    portB = node;
            }
            // Without both pins the method returns and leaves the ranges and subnets as they were,
            // which is zero and null on a fresh instance.
            if (null == portA || null == portB)
                return;

            // Get the range from each bus connector pin.
            pinParameterA = portA.NetItem.GetParameterByName("IndexA");
            pinParameterB = portB.NetItem.GetParameterByName("IndexB");
            // Pin A must carry IndexA and pin B must carry IndexB; if either parameter is absent,
            // nothing is set.
            if (null == pinParameterA || null == pinParameterB) return;

            SetRangesForPin(portA.NetItem, pinParameterA.Value, ref Range1A, ref Range2A);
            SetRangesForPin(portB.NetItem, pinParameterB.Value, ref Range1B, ref Range2B);

            SubNetA = portA.SubNet;
            SubNetB = portB.SubNet;
        }

        /// <summary>
        /// Parses the bus string with BasicUtils.AnalyseBusString and keeps only the two range
        /// bounds it writes back; the prefix, values, kind, operation and id outputs are discarded.
        /// </summary>
        private static void SetRangesForPin(NetItem pin, string valueString, ref int rangeValue1, ref int rangeValue2)
        {
            string busPrefix = null;
            int busValue1 = 0;
            int busValue2 = 0;
            Rt_Util.TBusKind busBitType = Rt_Util.TBusKind.eBusKindUndefined;
            string bitOperation = null;
            string bitId = null;

            BasicUtils.AnalyseBusString(valueString, ref busPrefix, ref busValue1, ref busValue2, ref busBitType, ref bitOperation,
                ref bitId, ref rangeValue1, ref rangeValue2);
        }

        /// <summary>
        /// Relies on SetBusConnectorParameters having set both subnets, and does nothing when
        /// either is null or when both pins share one subnet.
        /// </summary>
        public void AddSubNetForBusConnector()
        {
            if (null == SubNetA)
                return;

            if (null == SubNetB)
                return;

            if (SubNetA == SubNetB)
                return;

            // Each search looks for an instance-port node whose range lies within the ordered
            // bounds of that side.
            SignalNode nodeA = SubNetA.GetSignalNodeWithinRange(RangeMinA(), RangeMaxA(), new TWorkspaceObjectIdSet(TWorkspaceObjectId.eIdInstancePort));
            SignalNode nodeB = SubNetB.GetSignalNodeWithinRange(RangeMinB(), RangeMaxB(), new TWorkspaceObjectIdSet(TWorkspaceObjectId.eIdInstancePort));

            // A missing ref pin is probably illegal.
            if (null == nodeA)
            {
                // As a fallback, the first signal node's range names a new label, so designator U1
                // with a node range of 0..7 gives "JoinA_U1[0..7]", and the search runs again on
                // the labelled subnet.
                nodeA = SubNetA.GetFirstSignalNode(BasicDeclarations.AllNetItems);
                if (null != nodeA)
                {
                    SubNetA.CreateNetLabelNodeWithId("JoinA_" + Designator + "[" + nodeA.Range1() + ".." + nodeA.Range2() + "]");
                    nodeA = SubNetA.GetSignalNodeWithinRange(RangeMinA(), RangeMaxA(), new TWorkspaceObjectIdSet(TWorkspaceObjectId.eIdInstancePort));
                }
            }
            if (null == nodeB)
            {
                nodeB = SubNetB.GetFirstSignalNode(BasicDeclarations.AllNetItems);
                if (null != nodeB)
                {
                    SubNetB.CreateNetLabelNodeWithId("JoinB_" + Designator + "[" + nodeB.Range1() + ".." + nodeB.Range2() + "]");
                    nodeB = SubNetB.GetSignalNodeWithinRange(RangeMinB(), RangeMaxB(), new TWorkspaceObjectIdSet(TWorkspaceObjectId.eIdInstancePort));
                }
            }

            // If either side still has no node after the fallback, no join subnet is created.
            if (null == nodeA)
                return;

            if (null == nodeB)
                return;

            // The new subnet is registered with the signal manager, and each label uses the found
            // node's bus prefix with the raw bounds, so prefix D with Range1A=5 and Range2A=4
            // gives "D[5..4]".
            SubNet joinSubNet = new SubNet(SignalManager, null);
            SignalManager.SubNets.Add(joinSubNet);
            joinSubNet.CreateNetLabelNodeWithId(nodeA.NetItem.BusPrefix + "[" + Range1A.ToString() + ".." + Range2A.ToString() + "]");
            joinSubNet.CreateNetLabelNodeWithId(nodeB.NetItem.BusPrefix + "[" + Range1B.ToString() + ".." + Range2B.ToString() + "]");
        }

        public int RangeMaxA()
        {
            // If Range1A is 5 and Range2A is 4, RangeMaxA returns 5 and RangeMinA returns 4; the B
            // methods work the same way.
            return Math.Max(Range1A, Range2A);
        }

        public int RangeMinA()
        {
            return Math.Min(Range1A, Range2A);
        }

        public int RangeMaxB()
        {
            return Math.Max(Range1B, Range2B);
        }

        public int RangeMinB()
        {
            return Math.Min(Range1B, Range2B);
        }

        /// <summary>
        /// Ports with no subnet are skipped, and each node's own SubNet reference is left set after
        /// it is removed from both lists.
        /// </summary>
        public void RemovePinsFromSubnets()
        {
            for (int I = 0, iLen = Ports.Count; I < iLen; I++)
            {
                SignalNode node = (SignalNode)Ports[I];
                if (null != node.SubNet)
                {
                    node.SubNet.Nodes().Remove(node);
                    node.SubNet.PinNodes().Remove(node);
                }
            }
        }

        /// <summary>
        /// Unlike EntityPort, this writes no header or trailing blank line, only one indented block
        /// per port.
        /// </summary>
        public override void Export_ToDebug()
        {
            for (int I = 0, iLen = Ports.Count; I < iLen; I++)
            {
                SignalNode node = (SignalNode)Ports[I];
                AddReportLine("    Port:" + node.GetDescription());
                for (int J = 0, jLen = node.DriverNodes.Count; J < jLen; J++)
                {
                    SignalNode driver = (SignalNode)node.DriverNodes[J];
                    AddReportLine("        Driven By Signal " + driver.GetDescription());
                }
                for (int J = 0, jLen = node.TargetNodes.Count; J < jLen; J++)
                {
                    SignalNode target = (SignalNode)node.TargetNodes[J];
                    AddReportLine("        Drives Signal " + target.GetDescription());
                }
            }
        }

        /// <summary>
        /// An instance always reports an empty name.
        /// </summary>
        public override string GetName()
        {
            return StringUtils.EmptyString;
        }
    }
}
