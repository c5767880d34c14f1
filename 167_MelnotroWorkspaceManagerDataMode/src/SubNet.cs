/*
 * Groups the signal nodes of one net, keeping a sorted list of all nodes plus lazily built lists
 * per net-item kind and per signal. Three passes register driver/target pairs through
 * SignalManager.AddDriver. CreateJoinsFromNodes links each explicit driver to the other nodes.
 * PropogateDriverToConnectedSignals forwards drive from nodes that IsDriven already reports as
 * driven, and sets Processed once it links anything. CreateJoinsFromUndrivenNodes cross-links
 * groups of undriven nodes when no non-driver node is driven. All three return early for a subnet
 * holding only one unconnected item. TargetGroup gathers nodes that share a signal and range
 * strings.
 */
using System;
using System.Collections.Generic;
using DXP;
using static DXP.Types;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// A subnet is a sets of connected NetItems
    /// mainly from the Document model. 
    /// One subnet can, however, have many nodes joined together.
    /// Conversely many subnets can be united within a single a 
    /// one for the connectivity.
    /// </summary>
    internal class SubNet : SignalObject
    {
        /// <summary>
        /// May be null; GetName then returns an empty string.
        /// </summary>
        public Net Net { get; set; }
        private AdvancedList fNodes;
        private AdvancedList fLines;
        private AdvancedList fSignals;
        private List<NetLabel> fNetLabelList;
        /// <summary>
        /// One slot per net-item kind, indexed by the ordinal that BasicUtils.ObjectIdToNetItemKind
        /// returns; each slot stays null until that kind is first requested.
        /// </summary>
        private ConnectiveList[] fNodesByKind = new ConnectiveList[8];
        private AdvancedList fSignalLinks;

        public SubNet(SignalManager aSignalManager, Net aNet) : base(aSignalManager)
        {
            Net = aNet;
            ObjectKind = TWorkspaceObjectId.eIdNet;
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new SubNetAdapter(this);
        }

        public override string GetName()
        {
            return Net != null ? Net.GetState_FullNetName() : string.Empty;
        }

        public override void Export_ToDebug()
        {
            AddReportLine("SubNet:" + GetName());
            for (int i = 0, loopTo = Nodes().Count; i < loopTo; i++)
            {
                SignalNode node = (SignalNode)Nodes()[i];
                node.Export_ToDebug();
            }
            AddReportLine(string.Empty);
        }

        public AdvancedList Nodes()
        {
            if (fNodes == null)
            {
                // Built on first use and kept sorted by CompareSignalNodes; the duplicate mode is
                // dupIgnore.
                fNodes = new AdvancedList(SignalUtils.CompareSignalNodes, TDuplicates.dupIgnore, 0, 0);
            }
            return fNodes;
        }

        public AdvancedList Lines()
        {
            if (fLines == null)
            {
                fLines = new AdvancedList();
            }
            return fLines;
        }

        public AdvancedList Signals()
        {
            if (fSignals == null)
            {
                // Sorted by signal name with dupError; AddSignal checks IndexOf first so that an
                // existing signal is never added again.
                fSignals = new AdvancedList(SignalUtils.CompareSignals, TDuplicates.dupError, 0, 0);
            }
            return fSignals;
        }

        public ConnectiveList PortNodes()
        {
            return GetNodesByKind(TWorkspaceObjectId.eIdPort);
        }

        public ConnectiveList PinNodes()
        {
            return GetNodesByKind(TWorkspaceObjectId.eIdPin);
        }

        public ConnectiveList NetLabelNodes()
        {
            return GetNodesByKind(TWorkspaceObjectId.eIdNetLabel);
        }

        public ConnectiveList PowerObjectNodes()
        {
            return GetNodesByKind(TWorkspaceObjectId.eIdPowerObject);
        }

        public ConnectiveList CrossSheetNodes()
        {
            return GetNodesByKind(TWorkspaceObjectId.eIdCrossSheet);
        }

        public ConnectiveList SheetEntryNodes()
        {
            return GetNodesByKind(TWorkspaceObjectId.eIdSheetEntry);
        }

        public ConnectiveList DiagramConnectorNodes()
        {
            return GetNodesByKind(TWorkspaceObjectId.eIdSLDiagramConnector);
        }

        /// <summary>
        /// Kinds outside BasicDeclarations.AllNetItems throw before the index is computed. Valid
        /// kinds get a sorted list created on first request and reused on later calls. The lists
        /// fill only through callers that add to them, as CreateNetLabelNodeWithId does.
        /// </summary>
        public ConnectiveList GetNodesByKind(TWorkspaceObjectId anObjectKind)
        {
            if (!BasicDeclarations.AllNetItems.ContainsValue(anObjectKind))
            {
                throw new Exception($"Invalid Object Kind {anObjectKind}");
            }
            ConnectiveList list = fNodesByKind[(int)BasicUtils.ObjectIdToNetItemKind(anObjectKind)];
            if (list == null)
            {
                list = new ConnectiveList(Document(), SignalUtils.CompareSignalNodes, TDuplicates.dupIgnore);
                fNodesByKind[(int)BasicUtils.ObjectIdToNetItemKind(anObjectKind)] = list;
            }
            return list;
        }

        /// <summary>
        /// returns a matching signal node that is within the given count of bits.
        /// use to find a port that crosses the whole bus.
        /// </summary>
        /// <param name="rangeMin">the minimum bit</param>
        /// <param name="rangeMax">the maximum bit</param>
        /// <param name="objectIdSet">the port type required eg ePort</param>
        /// <returns>a signal object is found or NULL of not found</returns>
        public SignalNode GetSignalNodeWithinRange(int rangeMin, int rangeMax, TWorkspaceObjectIdSet objectIdSet)
        {
            // Scans in sorted order and skips bus connector pins. It returns the first node of a
            // wanted kind whose range covers the whole request, so a 7..0 node satisfies a request
            // for 2..5 but not one for 0..8.
            for (int i = 0, loopTo = Nodes().Count; i < loopTo; i++)
            {
                var node = (SignalNode)Nodes()[i];
                if (!InstanceUtils.IsBusConnectorPin(node.NetItem))
                {
                    if (objectIdSet.ContainsValue(node.NetItem.ObjectKind))
                    {
                        if (node.RangeMin() <= rangeMin && node.RangeMax() >= rangeMax)
                        {
                            return node;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// returns a matching signal Node that matches the criteria in the ObjectIDSet
        /// If no node is found then function Returns NIL.
        /// </summary>
        /// <param name="objectIdSet">the matching criteria</param>
        /// <returns>the port node or null if not found</returns>
        public SignalNode GetFirstSignalNode(TWorkspaceObjectIdSet objectIdSet)
        {
            // Gives the first non bus-connector node, in sorted order, whose net item kind is in
            // the set.
            for (int i = 0, loopTo = Nodes().Count; i < loopTo; i++)
            {
                SignalNode node = (SignalNode)Nodes()[i];
                if (!InstanceUtils.IsBusConnectorPin(node.NetItem))
                {
                    if (objectIdSet.ContainsValue(node.NetItem.ObjectKind))
                    {
                        return node;
                    }
                }
            }
            return null;
        }

        public SignalNode CreateNetLabelNodeWithId(string id)
        {
            // Builds a new net label for the given id and computes its bus fields from it. The
            // subnet keeps the label in fNetLabelList.
            var netLabel = new NetLabel(Document()) { ID = id };
            netLabel.CalculateBusFields();
            if (fNetLabelList == null)
            {
                fNetLabelList = new List<NetLabel>();
            }
            fNetLabelList.Add(netLabel);
            SignalNode node = new(SignalManager, netLabel, this);
            // The node goes into both the full list and the per-kind list, so that Nodes() and the
            // kind queries both see it.
            Nodes().Add(node);
            GetNodesByKind(netLabel.ObjectKind).Add(node);
            return node;
        }

        public bool CreateJoinsFromNodes()
        {
            bool result = false;
            // we have ammitted any unconnected pins!
            if (SignalUtils.SubNetIsUnconnectedPin(this))
            {
                // A subnet holding a single unconnected item is skipped and reports no join.
                return result;
            }
            ConnectiveList driverNodes = new ConnectiveList(Document());
            for (int i = 0, loopTo = Nodes().Count; i < loopTo; i++)
            {
                SignalNode node = (SignalNode)Nodes()[i];
                if (node.IsDriver())
                {
                    driverNodes.Add(node);
                }
                else
                {
                    switch (node.ObjectKind)
                    {
                        case TWorkspaceObjectId.eIdNetLabel:
                        case TWorkspaceObjectId.eIdPowerObject:
                            SignalManager.AddDummyLoad(node);
                            break;
                    }
                }
            }
            for (int i = 0, loopTo1 = driverNodes.Count; i < loopTo1; i++)
            {
                var driver = (SignalNode)driverNodes[i];
                // Each driver is first registered against itself, before any links to other nodes.
                SignalManager.AddDriver(driver, driver);
                for (int j = 0, loopTo2 = Nodes().Count; j < loopTo2; j++)
                {
                    var target = (SignalNode)Nodes()[j];
                    if (driver != target)
                    {
                        // A driver is linked to a port in every case. It is linked to any other
                        // node only when they differ in Signal or in either range string. So a
                        // driver and a net label on the same signal with equal ranges get no link,
                        // while a port with the same signal and ranges is still linked.
                        if (target.NetItem.ObjectKind == TWorkspaceObjectId.eIdPort || driver.Signal != target.Signal || !string.Equals(driver.Range1(), target.Range1()) || !string.Equals(driver.Range2(), target.Range2()))
                        {
                            SignalManager.AddDriver(driver, target);
                            result = true;
                        }
                    }
                }
            }
            driverNodes = null;
            return result;
        }

        public bool PropogateDriverToConnectedSignals()
        {
            // we have ammitted any unconnected pins!
            if (SignalUtils.SubNetIsUnconnectedPin(this))
            {
                // Unconnected single-item subnets and subnets already marked Processed return
                // false without linking.
                return false;
            }
            if (Processed)
            {
                return false;
            }
            bool result = false;
            ConnectiveList driverNodes = new ConnectiveList(Document());
            ConnectiveList targetNodes = new ConnectiveList(Document());
            for (int i = 0, loopTo = Nodes().Count; i < loopTo; i++)
            {
                SignalNode node = (SignalNode)Nodes()[i];
                // Bidirectional nodes join both lists. Non-drivers that are already driven become
                // candidate drivers, and undriven non-drivers become targets. Drivers that are not
                // bidirectional join neither list, since CreateJoinsFromNodes handles them.
                if (node.IsBidirectional())
                {
                    driverNodes.Add(node);
                    targetNodes.Add(node);
                }
                else if (!node.IsDriver())
                {
                    if (node.IsDriven())
                    {
                        bool doAdd = true;
                        if (node.ObjectKind == TWorkspaceObjectId.eIdSheetEntry && node.Direction() == TSignalDirection.eSignalInput)
                        {
                            doAdd = false;
                        }
                        if (node.ObjectKind == TWorkspaceObjectId.eIdCrossSheet && node.Direction() == TSignalDirection.eSignalOutput)
                        {
                            doAdd = false;
                        }
                        if (doAdd)
                        {
                            driverNodes.Add(node);
                        }
                    }
                    else
                    {
                        targetNodes.Add(node);
                    }
                }
            }
            for (int i = 0, loopTo1 = driverNodes.Count; i < loopTo1; i++)
            {
                for (int j = 0, loopTo2 = targetNodes.Count; j < loopTo2; j++)
                {
                    var driverNode = (SignalNode)driverNodes[i];
                    var targetNode = (SignalNode)targetNodes[j];
                    // A bidirectional node sits in both lists, and this test keeps it from being
                    // linked to itself.
                    if (driverNode != targetNode)
                    {
                        Signal driverSignal = driverNode.Signal;
                        Signal targetSignal = targetNode.Signal;
                        // This uses the same filter as CreateJoinsFromNodes: nodes sharing a
                        // signal and both range strings are not linked.
                        if (driverSignal != targetSignal || !string.Equals(driverNode.Range1(), targetNode.Range1()) || !string.Equals(driverNode.Range2(), targetNode.Range2()))
                        {
                            // A net label never feeds a target that is itself a driver, such as an
                            // IO pin among the bidirectional targets.
                            if (!targetNode.IsDriver() || driverNode.NetItem.ObjectKind != TWorkspaceObjectId.eIdNetLabel)
                            {
                                SignalManager.AddDriver(driverNode, targetNode);
                                result = true;
                                // Processed is set only when a link is made, so a pass that links
                                // nothing leaves the subnet open to a later call.
                                Processed = true;
                            }
                        }
                    }
                }
            }
            driverNodes = null;
            targetNodes = null;
            return result;
        }

        public bool CreateJoinsFromUndrivenNodes()
        {
            bool result = false;
            // we have ammitted any unconnected pins!
            if (SignalUtils.SubNetIsUnconnectedPin(this))
            {
                return result;
            }
            // Undriven non-driver nodes are grouped by signal and range strings. Any driven
            // non-driver marks the subnet as driven, and the cross-linking below is then skipped.
            var targetGroups = new List<TargetGroup>();
            bool subnetIsDriven = false;
            for (int i = 0, loopTo = Nodes().Count; i < loopTo; i++)
            {
                SignalNode node = (SignalNode)Nodes()[i];
                if (!node.IsDriver())
                {
                    if (node.IsDriven())
                    {
                        subnetIsDriven = true;
                    }
                    else
                    {
                        AddSignalNodeToTargets(targetGroups, node);
                    }
                }
            }
            // Cross-linking needs at least two groups, since a single group has nothing else to
            // take drive from. Nodes that pass IsDriver are not consulted in this test.
            if (!subnetIsDriven && targetGroups.Count > 1)
            {
                for (int i = 0, loopTo1 = targetGroups.Count; i < loopTo1; i++)
                {
                    TargetGroup group = targetGroups[i];
                    for (int j = 0, loopTo2 = group.Count; j < loopTo2; j++)
                    {
                        SignalNode target = group[j];
                        // Only sheet entries, ports and pins receive drive. Each one gets every
                        // node of every other group as a driver. With groups A = {pin, net label}
                        // and B = {port}, the port drives the pin, and both the pin and the net
                        // label drive the port.
                        switch (target.NetItem.ObjectKind)
                        {
                            case TWorkspaceObjectId.eIdSheetEntry:
                            case TWorkspaceObjectId.eIdPort:
                            case TWorkspaceObjectId.eIdPin:
                                {
                                    for (int k = 0, loopTo3 = targetGroups.Count; k < loopTo3; k++)
                                    {
                                        if (k != i)
                                        {
                                            AddGroupAsDriverForNode(targetGroups[k], target);
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                }
            }
            for (int i = 0, loopTo4 = targetGroups.Count; i < loopTo4; i++)
            {
                targetGroups[i] = null;
            }
            targetGroups = null;
            return result;

            // Registers every member of the group as a driver of the target, and sets the
            // enclosing result to true.
            void AddGroupAsDriverForNode(TargetGroup group, SignalNode target1)
            {
                for (int id = 0, loopTo5 = group.Count; id < loopTo5; id++)
                {
                    SignalManager.AddDriver(group[id], target1);
                }
                result = true;
            }

            void AddSignalNodeToTargets(List<TargetGroup> targetGroups1, SignalNode signalNode1)
            {
                // A node joins the first group whose first member matches it; when none matches,
                // it starts a new group.
                for (int cx = 0, loopTo = targetGroups1.Count; cx < loopTo; cx++)
                {
                    TargetGroup group = targetGroups1[cx];
                    if (group.NodeBelongsToGroup(signalNode1))
                    {
                        group.Add(signalNode1);
                        return;
                    }
                }
                var existingGroup = new TargetGroup();
                targetGroups1.Add(existingGroup);
                existingGroup.Add(signalNode1);
            }
        }

        public void AddSignal(Signal signal)
        {
            if (Signals().IndexOf(signal) < 0)
            {
                Signals().Add(signal);
            }
        }

        public AdvancedList SignalLinks()
        {
            if (fSignalLinks == null)
            {
                fSignalLinks = new AdvancedList();
            }
            return fSignalLinks;
        }
    }

    internal class TargetGroup : List<SignalNode>
    {
        // holds a list of signal nodes that are targets and are all driven by the same source
        // used in SubNet.CreateJoinsFromUndrivenNodes

        public bool NodeBelongsToGroup(SignalNode signalNode)
        {
            // An empty group matches nothing. Otherwise a node belongs when its Signal reference
            // matches the first member's, so two null signals count as a match, and when both
            // range strings are equal.
            if (Count > 0)
            {
                SignalNode firstNode = this[0];
                return firstNode.Signal == signalNode.Signal && string.Equals(firstNode.Range1(), signalNode.Range1()) && string.Equals(firstNode.Range2(), signalNode.Range2());
            }
            return false;
        }
    }
}
