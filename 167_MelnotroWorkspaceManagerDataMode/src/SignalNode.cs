/*
 * Wraps one net item of a subnet as a signal node: it reads the item's range bounds, decides from
 * object kind, electrical type and constant expression whether the node drives or is
 * bidirectional, and keeps lists of the nodes it drives and is driven by. The constructor
 * registers the node in the manager's object store through SignalObject and leaves Signal null
 * until a caller assigns it. IsDriven first checks the node's own DriverNodes list and then falls
 * back to the per-bit driver lists of its Signal. BusIndex depends on the same assignment.
 * Export_ToDebug writes both lists through the manager's report.
 */
using System;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SignalNode : SignalObject
    {
        public NetItem NetItem { get; private set; }
        public SubNet SubNet { get; private set; }
        /// <summary>
        /// Null from construction until set from outside; BusIndex, IsDriven and the subnet passes
        /// that compare signals all read it.
        /// </summary>
        public Signal Signal { get; set; }
        /// <summary>
        /// Export_ToDebug reports each entry here as "Driving Node", so these are the nodes this
        /// node drives.
        /// </summary>
        public ConnectiveList TargetNodes { get; private set; }
        /// <summary>
        /// Export_ToDebug reports each entry here as "Driven By Node"; IsDriven treats any entry as
        /// proof that the node is driven.
        /// </summary>
        public ConnectiveList DriverNodes { get; private set; }

        public SignalNode(SignalManager aSignalManager, NetItem aNetItem, SubNet aSubNet) : base(aSignalManager)
        {
            ObjectKind = TWorkspaceObjectId.eIdSignalNode;
            NetItem = aNetItem;
            SubNet = aSubNet;
            TargetNodes = new ConnectiveList(Document());
            DriverNodes = new ConnectiveList(Document());
            Signal = null;
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new SignalNodeAdapter(this);
        }

        public string Range1()
        {
            return NetItem.Range1;
        }

        public string Range2()
        {
            return NetItem.Range2;
        }

        public int RangeValue1()
        {
            return NetItem.RangeValue1;
        }

        public int RangeValue2()
        {
            return NetItem.RangeValue2;
        }

        /// <summary>
        /// Gives the higher bound whatever the written order, so a 7..0 range and a 0..7 range both
        /// give 7.
        /// </summary>
        public int RangeMax()
        {
            return Math.Max(RangeValue1(), RangeValue2());
        }

        /// <summary>
        /// Gives the lower bound whatever the order; IsDriven treats a negative result as a scalar
        /// node with no bit range.
        /// </summary>
        public int RangeMin()
        {
            return Math.Min(RangeValue1(), RangeValue2());
        }

        public string ConstantExpression()
        {
            // Returns an empty string when the net item has no parameter by this name, which
            // IsDriver reads as "no constant".
            Parameter parameter = NetItem.GetParameterByName("ConstantExpression");
            return (parameter != null) ? parameter.Value : string.Empty;
        }

        /// <summary>
        /// Sheet entries and pins drive when they are output or IO, but ports drive when they are
        /// input or IO. Power objects drive whatever their electrical type. Diagram connectors, net
        /// labels, cross sheets and other kinds do not drive by kind alone.
        /// </summary>
        public bool IsDriver()
        {
            bool result = false;
            switch (NetItem.ObjectKind)
            {
                case TWorkspaceObjectId.eIdSheetEntry:
                    switch (NetItem.Electric)
                    {
                        case TPinElectrical.eElectricOutput:
                        case TPinElectrical.eElectricIO:
                            result = true;
                            break;
                    }
                    break;
                case TWorkspaceObjectId.eIdPin:
                    switch (NetItem.Electric)
                    {
                        case TPinElectrical.eElectricIO:
                        case TPinElectrical.eElectricOutput:
                            result = true;
                            break;
                    }
                    break;
                case TWorkspaceObjectId.eIdPort:
                    switch (NetItem.Electric)
                    {
                        case TPinElectrical.eElectricIO:
                        case TPinElectrical.eElectricInput:
                            result = true;
                            break;
                    }
                    break;
                case TWorkspaceObjectId.eIdSLDiagramConnector:
                    result = false;
                    break;
                case TWorkspaceObjectId.eIdPowerObject:
                    result = true;
                    break;
                case TWorkspaceObjectId.eIdNetLabel:
                    break;
                case TWorkspaceObjectId.eIdCrossSheet:
                    break;
            }
            // A non-empty constant expression overrides the kind test, so even a diagram connector
            // or net label becomes a driver.
            if (!string.IsNullOrEmpty(ConstantExpression()))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// reports node with details of what it is driving and what is driving it.
        /// </summary>
        public override void Export_ToDebug()
        {
            AddReportLine("    Node:" + GetDescription());
            AddReportLine("        NetItem:" + NetItem.GetState_TreeDescriptorString());
            for (int i = 0, loopTo = DriverNodes.Count; i < loopTo; i++)
            {
                // The cast assumes the lists hold only SignalNode objects; any other entry throws
                // InvalidCastException.
                SignalNode driverNode = (SignalNode)DriverNodes[i];
                AddReportLine("        Driven By Node:" + driverNode.GetDescription());
            }
            for (int i = 0, loopTo1 = TargetNodes.Count; i < loopTo1; i++)
            {
                SignalNode targetNode = (SignalNode)TargetNodes[i];
                AddReportLine("        Driving Node:" + targetNode.GetDescription());
            }
            AddReportLine(string.Empty);
        }

        public TSignalDirection Direction()
        {
            return SignalUtils.GetDirection(NetItem);
        }

        public int BusIndex()
        {
            // Gives -1 unless a Signal is assigned and both of its range values are non-negative.
            // A scalar signal with a negative range therefore yields -1 even when the net item
            // carries a bus index.
            return Signal != null && Signal.RangeValue1 >= 0 && Signal.RangeValue2 >= 0 ? NetItem.BusIndex : -1;
        }

        /// <summary>
        /// Only an IO sheet entry, pin or port counts as bidirectional; power objects and every
        /// other kind give false.
        /// </summary>
        public bool IsBidirectional()
        {
            bool result = false;
            switch (NetItem.ObjectKind)
            {
                case TWorkspaceObjectId.eIdSheetEntry:
                    if (NetItem.Electric == TPinElectrical.eElectricIO)
                    {
                        result = true;
                    }
                    break;
                case TWorkspaceObjectId.eIdPin:
                    if (NetItem.Electric == TPinElectrical.eElectricIO)
                    {
                        result = true;
                    }
                    break;
                case TWorkspaceObjectId.eIdPort:
                    if (NetItem.Electric == TPinElectrical.eElectricIO)
                    {
                        result = true;
                    }
                    break;
                case TWorkspaceObjectId.eIdSLDiagramConnector:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Checks wether a signal is driven, considering all the bits of the signal.
        /// </summary>
        /// <returns>true when all bits are driven by at least one driver</returns>
        public bool IsDriven()
        {
            // Any direct driver settles the result at once, before per-bit coverage is examined.
            bool result = DriverNodes.Count > 0;
            if (result)
            {
                return result;
            }
            // A negative bound means a scalar node, so only bit 0 of the signal's driver lists is
            // checked.
            if (RangeMin() < 0)
            {
                if (Signal == null)
                {
                    // With no Signal assigned, the description is shown in an info box and the
                    // node counts as undriven.
                    DXP.Utils.ShowInfo(GetDescription(), string.Empty);
                    return result;
                }
                if (((ConnectiveList)Signal.DriverBits[0]).Count <= 0)
                {
                    return result;
                }
            }
            else
            {
                // Every bit from the low bound to the high bound must have at least one driver.
                // For range 3..0, DriverBits[0] to DriverBits[3] are checked, and the first empty
                // list returns false.
                for (int bitIndex = RangeMin(), loopTo = RangeMax(); bitIndex <= loopTo; bitIndex++)
                {
                    // The index is the absolute bit number, so DriverBits must have an entry at
                    // RangeMax.
                    ConnectiveList driverList = (ConnectiveList)Signal.DriverBits[bitIndex];
                    if (driverList.Count <= 0)
                    {
                        return result;
                    }
                }
            }
            return true;
        }

        public override void AddSubNetItemsToList(ConnectiveList list)
        {
            // Inferred net items are left out, so only items that exist in the document reach the
            // list.
            if (!NetItem.IsInferredObject)
            {
                list.Add(NetItem);
            }
        }

        public override string GetDescription()
        {
            return NetItem.GetState_TreeDescriptorString();
        }

        public override string GetName()
        {
            return SignalUtils.GetNameFromNetItem(NetItem);
        }

        public int Width()
        {
            // A node with either range value negative counts as one bit wide. Otherwise the range
            // is inclusive, so 7..0 gives 8 and 2..5 gives 4.
            int result = 1;
            if (RangeValue1() >= 0 && RangeValue2() >= 0)
            {
                result = Math.Abs(RangeValue2() - RangeValue1()) + 1;
            }
            return result;
        }

        /// <summary>
        /// returns a port that exists on an this nodes subnet that is driving others.
        /// probably is next to this node
        /// </summary>
        /// <returns>the named port that is connected to this node</returns>
        public EntityPort GetConnectedEntityPort()
        {
            // Returns the first port node, in the subnet's sorted order, whose IsDriver is true.
            // It gives null when the node has no subnet or no port drives.
            if (SubNet != null)
            {
                for (int i = 0, loopTo = SubNet.PortNodes().Count; i < loopTo; i++)
                {
                    EntityPort port = (EntityPort)SubNet.PortNodes()[i];
                    if (port.IsDriver())
                    {
                        return port;
                    }
                }
            }
            return null;
        }
    }
}
