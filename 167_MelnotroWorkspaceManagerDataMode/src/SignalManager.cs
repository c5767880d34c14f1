/*
 * Turns a source document's nets, parts and sheet symbols into a graph of signals, driver/load
 * links and violations. InternalRun runs the steps in a fixed order. First it groups net items
 * into subnets and collects entity ports and instances. Next it reshapes subnets around bus
 * connectors and creates signals from each subnet's nodes. Last it joins signals, propagates
 * drivers until nothing changes, and removes redundant signals until none are left. Each step
 * reads the shared lists filled by the steps before it, and a scrap-abort check runs between
 * steps. AddDriver and AddDummyLoad record links per bit of a signal.
 */
using System;
using DXP;
using static DXP.Types;
using RT = RT_Workspace;
using WS_Interfaces;


namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Owned by a source document, from which it reads nets, parts and sheet symbols; its own kind
    /// is set to eIdSignal in the constructor.
    /// </summary>
    internal class SignalManager : Connective
    {
        public const bool DebugEnabled = false;

        private const bool GenerateDebugInformation = true;

        /// <summary>
        /// Set by Run and cleared by RunSilent; it decides whether unconnected-pin violations are
        /// raised in CreateSignalsFromNodes and whether ReportErrors runs at the end of
        /// InternalRun.
        /// </summary>
        private bool canReportErrors;

        /// <summary>
        /// ResetAllProcessed walks this store. GetSignalFromPrefix removes its temporary search
        /// signal from it, and Reset releases it with FreeAll instead of DeleteAll.
        /// </summary>
        public ConnectiveList ObjectStore { get; private set; }

        /// <summary>
        /// Until RemoveRedundentSubNets packs it, position N in this list is the subnet for net
        /// items whose NetIndex_SubNet is N.
        /// </summary>
        public ConnectiveList SubNets { get; private set; }

        /// <summary>
        /// Kept in CompareSignals order with duplicates ignored; GetSignalFromPrefix uses Find on
        /// this order to look a signal up by name.
        /// </summary>
        public ConnectiveList Signals { get; private set; }

        public ConnectiveList EntityPorts { get; private set; }

        /// <summary>
        /// Holds only instances of bus-connector parts. These never enter Instances or
        /// InstanceKinds, and the bus-connector steps of InternalRun walk them.
        /// </summary>
        public ConnectiveList BusJoiners { get; private set; }

        public ConnectiveList Instances { get; private set; }

        /// <summary>
        /// Unlike the other sorted lists this one accepts duplicates, so several instances that
        /// compare equal by kind can all be kept.
        /// </summary>
        public ConnectiveList InstanceKinds { get; private set; }

        public TStringList ReportLines { get; private set; }

        public SignalManager(Connective aDocument) : base(aDocument)
        {
            ObjectKind = RT.TWorkspaceObjectId.eIdSignal;
            ObjectStore = new ConnectiveList(Document());
            // No comparer is given, so items stay in the order they are added; InternalRun relies
            // on this to line the list up with NetIndex_SubNet.
            SubNets = new ConnectiveList(Document(), 10, 50);
            Signals = new ConnectiveList(Document(), SignalUtils.CompareSignals, TDuplicates.dupIgnore, 10, 50);
            Instances = new ConnectiveList(Document(), SignalUtils.CompareInstances, TDuplicates.dupIgnore, 10, 50);
            BusJoiners = new ConnectiveList(Document(), SignalUtils.CompareInstances, TDuplicates.dupIgnore, 10, 50);
            InstanceKinds = new ConnectiveList(Document(), SignalUtils.CompareInstancesByKind, TDuplicates.dupAccept, 10, 50);
            EntityPorts = new ConnectiveList(Document(), SignalUtils.CompareGraphPorts, TDuplicates.dupIgnore, 10, 50);
            // Errors are reported by default until RunSilent is called.
            canReportErrors = true;
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new SignalManagerAdapter(this);
        }

        /// <summary>
        /// Full run that also reports errors, unless the document is running a scrap compile.
        /// </summary>
        public bool Run()
        {
            canReportErrors = true;
            
            return InternalRun();
        }

        /// <summary>
        /// Same run with error reporting switched off. The flag is set back to true afterwards, so
        /// a later Run or any direct call to CreateSignalsFromNodes reports again.
        /// </summary>
        public bool RunSilent()
        {
            canReportErrors = false;

            var result = InternalRun();

            canReportErrors = true;

            return result;
        }

        /// <summary>
        /// The order of steps matters: subnets must exist before ports and instances are collected,
        /// bus connectors are handled before signals are made, and signals must exist before joins
        /// and propagation. Every exit returns true, including an exit on abort.
        /// </summary>
        private bool InternalRun()
        {
            ((SourceDocument) Document()).FillBusPrefixList();
            // Creates one empty subnet per possible index so that BuildSubNets can index SubNets
            // directly; for example, a highest NetIndex_SubNet of 4 gives five subnets, at
            // positions 0 to 4.
            var maxSubNetIndex = GetMaxSubNetIndex();
            for (var index = 0; index <= maxSubNetIndex; index++)
            {
                // Checked between every step so an aborted scrap compile stops the run quickly.
                if (((SourceDocument) Document()).CheckScrapAborted())
                {
                    return true;
                }
                SubNet subNet = new SubNet(this, null);
                SubNets.Add(subNet);
            }

            BuildSubNets();
            if (((SourceDocument) Document()).CheckScrapAborted())
            {
                return true;
            }
            // Drops subnets that got no nodes, since the pre-sized list has a slot for every index
            // up to the maximum whether it is used or not.
            RemoveRedundentSubNets();
            if (((SourceDocument) Document()).CheckScrapAborted())
            {
                return true;
            }

            BuildEntityPorts();
            if (((SourceDocument) Document()).CheckScrapAborted())
            {
                return true;
            }

            // Must run after BuildSubNets, because AddInstanceForPart and
            // AddInstanceForSheetSymbol read the SignalNode that BuildSubNets stored on each pin
            // and sheet entry.
            BuildInstances();
            if (((SourceDocument) Document()).CheckScrapAborted())
            {
                return true;
            }

            // Each bus connector is first given its parameters, then gets its own subnet, before
            // its pins are taken out of the ordinary subnets.
            BuildSubNetsFromBusConnectors();
            if (((SourceDocument) Document()).CheckScrapAborted())
            {
                return true;
            }

            RemoveBusConnectorPinsFromSubnets();
            if (((SourceDocument) Document()).CheckScrapAborted())
            {
                return true;
            }

            // Taking bus-connector pins out can leave subnets empty, so the empty-subnet pass runs
            // a second time.
            RemoveRedundentSubNets();
            if (((SourceDocument) Document()).CheckScrapAborted())
            {
                return true;
            }
            CreateSignalsFromNodes();
            if (((SourceDocument) Document()).CheckScrapAborted())
            {
                return true;
            }
            // Runs after every signal has been created and before any joins are made.
            AddBitArraysToSignals();
            if (((SourceDocument) Document()).CheckScrapAborted())
            {
                return true;
            }
            CreateJoinsFromNodes();
            if (((SourceDocument) Document()).CheckScrapAborted())
            {
                return true;
            }
            // Clears the Processed flags so the propagation loop below starts from a clean state.
            ResetAllProcessed();
            if (((SourceDocument) Document()).CheckScrapAborted())
            {
                return true;
            }
            // Repeats whole passes over all subnets until a pass reports no change.
            while (PropogateDriverToConnectedSignals())
            {
                if (((SourceDocument) Document()).CheckScrapAborted())
                {
                    return true;
                }
            }
            CreateJoinsFromUnDrivenNodes();
            if (((SourceDocument) Document()).CheckScrapAborted())
            {
                return true;
            }
            // Each pass packs Signals. Removing one signal can make others redundant, so passes
            // repeat until one removes nothing.
            while (RemoveRedundentSignals())
            {
                if (((SourceDocument) Document()).CheckScrapAborted())
                {
                    return true;
                }
            }

            // Per-signal errors are skipped during a scrap compile and during RunSilent.
            if (!((SourceDocument) Document()).RunningScrapCompile && canReportErrors)
            {
                ReportErrors();
            }
            return true;
        }

        public void Export_ToHDL(string fileName)
        { }

        /// <summary>
        /// Returns the owning document; callers in this class cast it to SourceDocument.
        /// </summary>
        public Connective Document()
        {
            return OwnerDocument;
        }

        public void ReportErrors()
        {
            var count = Signals.Count;
            for (var index = 0; index < count; index++)
            {
                ((Signal) Signals[index]).ReportErrors();
            }
        }

        /// <summary>
        /// Scans every net item of every net and keeps the largest NetIndex_SubNet. The result
        /// starts at 0, so a document with no net items, or with only negative indices, still gives
        /// 0, and InternalRun then creates one subnet.
        /// </summary>
        public int GetMaxSubNetIndex()
        {
            var result = 0;
            ((SourceDocument) Document()).Nets.ForEach(item => {
                var net = item as Net;             

                if (net != null)
                {
                    net.NetItems.ForEach(netItemObject => {
                        var netItem = netItemObject as NetItem;
                        
                        if (netItem == null) {
                            return;
                        }
                        if (result < netItem.NetIndex_SubNet)
                        {
                            result = netItem.NetIndex_SubNet;
                        }
                    }
                    );
                }
            }
            
            );

            return result;
        }

        /// <summary>
        /// Places each non-inferred net item that has a subnet index into its subnet, wraps it in a
        /// node type chosen by its object kind, and records the node both on the item and in the
        /// subnet's per-kind lists. The net's spatial lines then go to the subnet of the last item
        /// placed for that net.
        /// </summary>
        public void BuildSubNets()
        {
            SubNet subNet = null;
            ((SourceDocument) Document()).Nets.ForEach(item =>
            {
                var net = item as Net;
                if (net == null)
                {
                    return;
                }

                // Reset per net so lines are never attached to a subnet left over from the
                // previous net; a net with no placed items leaves this null, and the ?. below then
                // skips its lines.
                subNet = null;
                net.NetItems.ForEach(netItemObject =>
                {
                    var netItem = netItemObject as NetItem;
                    if (netItem == null)
                    {
                        return;
                    }

                    // A negative index means the item belongs to no subnet.
                    if (netItem.NetIndex_SubNet < 0) {
                        return;
                    }

                    if (netItem.IsInferredObject)
                    {
                        return;
                    }

                    subNet = (SubNet)(SubNets[netItem.NetIndex_SubNet]);
                    // Several subnets can point to the same net; the last item placed decides
                    // which net a subnet records.
                    subNet.Net = net;
                    SignalNode signalNode;
                    switch (netItem.ObjectKind)
                    {
                        // Pins, sheet entries and diagram connectors become instance ports, and
                        // ports become entity ports. Every other kind gets a plain node.
                        case RT.TWorkspaceObjectId.eIdPin:
                        case RT.TWorkspaceObjectId.eIdSheetEntry:
                            signalNode = new InstancePort(this, netItem, subNet);
                            break;
                        case RT.TWorkspaceObjectId.eIdPort:
                            signalNode = new EntityPort(this, netItem, subNet);
                            break;
                        case RT.TWorkspaceObjectId.eIdSLDiagramConnector:
                            signalNode = new InstancePort(this, netItem, subNet);
                            break;
                        default:
                            signalNode = new SignalNode(this, netItem, subNet);
                            break;
                    }

                    // The back-link is what AddInstanceForPart and AddInstanceForSheetSymbol later
                    // cast to InstancePort.
                    netItem.SignalNode = signalNode;
                    subNet.Nodes().Add(signalNode);
                    // Also filed by object kind, which gives the per-kind lists, such as PinNodes
                    // and PortNodes, that CreateSignalsFromNodes walks.
                    subNet.GetNodesByKind(netItem.ObjectKind).Add(signalNode);
                }
                );
                net.Lines.ForEach(lineObject => {
                    var spatialLine = lineObject as SpatialLine;
                    if (spatialLine != null && !spatialLine.IsInferredObject) {
                        subNet?.Lines().Add(spatialLine); 
                    }
                }
                );
            }
            
            );
        }
        
        /// <summary>
        /// Empty subnets are set to null first and compacted with one Pack afterwards, so the
        /// loop's indices do not shift while it runs. After this, a position in SubNets no longer
        /// equals NetIndex_SubNet.
        /// </summary>
        public void RemoveRedundentSubNets()
        {
            for (var index = 0; index < SubNets.Count; index++)
            {
                if (((SubNet) SubNets[index]).Nodes().Count == 0)
                {
                    SubNets[index] = null;
                }
            }
            SubNets.Pack();
        }

        /// <summary>
        /// Collects the port nodes of all subnets into EntityPorts, which is sorted by
        /// CompareGraphPorts and ignores duplicates.
        /// </summary>
        public void BuildEntityPorts()
        {
            SubNets.ForEach(item => {
                var subNet = item as SubNet;
                if (subNet != null)
                {
                    subNet.PortNodes().ForEach(portNode => {
                        var signalNode = portNode as SignalNode;
                        if (signalNode == null) {
                            return;
                        }
                        EntityPorts.Add(signalNode);
                    }
                    );
                }
            }
            );
        }

        /// <summary>
        /// Parts are processed before sheet symbols, and both kinds go through the AddInstanceFor
        /// helpers, which split bus connectors off into BusJoiners.
        /// </summary>
        public void BuildInstances()
        {
            ((SourceDocument) Document()).Parts.ForEach(item => {
                var part = item as Part;
                if (part == null) {
                    return;
                }
                AddInstanceForPart(part);
            }
            );
            ((SourceDocument) Document()).SheetSymbols.ForEach(item => {
                var sheetSymbol = item as SheetSymbol;
                if (sheetSymbol == null) {
                    return;
                }
                AddInstanceForSheetSymbol(sheetSymbol);
            }
            );
        }

        public void BuildSubNetsFromBusConnectors()
        {
            var count = BusJoiners.Count;
            for (var index = 0; index < count; index++)
            {
                Instance instance = (Instance) BusJoiners[index];
                instance.SetBusConnectorParameters();
                instance.AddSubNetForBusConnector();
            }
        }
        
        public void RemoveBusConnectorPinsFromSubnets()
        {
            var count = BusJoiners.Count;
            for (var index = 0; index < count; index++)
            {
                ((Instance) BusJoiners[index]).RemovePinsFromSubnets();
            }
        }

        /// <summary>
        /// For each subnet, nodes without a signal get one, in a fixed order of priority. The order
        /// is plain net labels, constant labels, power objects and cross-sheet connectors first,
        /// then driving ports, pins, sheet entries and diagram connectors, then the driven ones of
        /// those four kinds. Each pass skips nodes that already have a signal, so the earlier kinds
        /// win.
        /// </summary>
        public void CreateSignalsFromNodes()
        {
            SubNets.ForEach(item => {
                var subNet = item as SubNet;
                if (subNet == null) {
                    return;
                }
                // A subnet made of a single unconnected pin gets no signal at all; it only raises
                // violations, and only when errors are being reported.
                if (SignalUtils.SubNetIsUnconnectedPin(subNet))
                {
                    if (canReportErrors)
                    {
                        ReportUnConnectedPinErrors(subNet);
                    }

                    return;
                }
                subNet.NetLabelNodes().ForEach(node => {
                    var signalNode = node as SignalNode;
                    if (signalNode == null) {
                        return;
                    } 
                    // Named labels are handled before constant labels, so a constant's signal only
                    // goes to label nodes that no named label has claimed.
                    if ((signalNode.Signal == null) 
                        && string.IsNullOrEmpty(signalNode.ConstantExpression()))
                    {
                        CreatSignalFrom_NetLabel(signalNode);
                    }
                }
                );
                subNet.NetLabelNodes().ForEach(node => {
                    var signalNode = node as SignalNode;
                    if (signalNode == null)
                    {
                        return;
                    }
                    if ((signalNode.Signal == null) 
                        && !string.IsNullOrEmpty(signalNode.ConstantExpression()))
                    {
                        CreatSignalFrom_Constant(signalNode);
                    }
                }
                );
                subNet.PowerObjectNodes().ForEach(node => {
                    var signalNode = node as SignalNode;
                    if (signalNode == null)
                    {
                        return;
                    }
                    if (signalNode.Signal == null)
                    {
                        CreatSignalFrom_PowerObject(signalNode);
                    }

                    // The signal's PowerNode is set even when the node already had a signal, so
                    // the power node is linked to its signal either way.
                    if (signalNode.Signal != null)
                    {
                        signalNode.Signal.PowerNode = signalNode;
                    }
                }
                );
                subNet.CrossSheetNodes().ForEach(node => {
                    var signalNode = node as SignalNode;
                    if (signalNode == null) {
                        return;
                    }
                    if (signalNode.Signal == null)
                    {
                        CreatSignalFrom_CrossSheet(signalNode);
                    }
                }
                );

                subNet.PortNodes().ForEach(node =>
                {
                    var signalNode = node as SignalNode;
                    if (signalNode == null)
                    {
                        return;
                    }

                    // Driver passes run before all driven passes, so a driven node can later reuse
                    // a signal that a driver created in the same subnet.
                    if ((signalNode.Signal == null) 
                        && signalNode.IsDriver())
                    {
                        CreateSignalFrom_DriverNode(signalNode);
                    }
                }
                );
                
                subNet.PinNodes().ForEach(node =>
                {
                    var signalNode = node as SignalNode;
                    if (signalNode == null)
                    {
                        return;
                    }
                    
                    if ((signalNode.Signal == null) 
                        && signalNode.IsDriver())
                    {
                        CreateSignalFrom_DriverNode(signalNode);
                    }
                }
                );
                
                subNet.SheetEntryNodes().ForEach(node =>
                {
                    var signalNode = node as SignalNode;
                    if (signalNode == null)
                    {
                        return;
                    }
                    
                    if ((signalNode.Signal == null) 
                        && signalNode.IsDriver())
                    {
                        CreateSignalFrom_DriverNode(signalNode);
                    }
                }
                );
                
                subNet.DiagramConnectorNodes().ForEach(node =>
                {
                    var signalNode = node as SignalNode;
                    
                    if (signalNode == null)
                    {
                        return;
                    }
                    
                    if ((signalNode.Signal == null) 
                        && signalNode.IsDriver())
                    {
                        CreateSignalFrom_DriverNode(signalNode);
                    }
                }
                );
                
                // The driven passes cover pins, sheet entries, ports and diagram connectors, in
                // that order.
                subNet.PinNodes().ForEach(node =>
                {
                    var signalNode = node as SignalNode;
                    if (signalNode == null)
                    {
                        return;
                    }
                    
                    if ((signalNode.Signal == null) 
                        && ! signalNode.IsDriver())
                    {
                        CreateSignalFrom_DrivenNode(signalNode);
                    }
                }
                );
                
                subNet.SheetEntryNodes().ForEach(node =>
                {
                    var signalNode = node as SignalNode;
                    if (signalNode == null)
                    {
                        return;
                    }
                    
                    if ((signalNode.Signal == null) 
                        && ! signalNode.IsDriver())
                    {
                        CreateSignalFrom_DrivenNode(signalNode);
                    }
                }
                );
                
                subNet.PortNodes().ForEach(node =>
                {
                    var signalNode = node as SignalNode;
                    if (signalNode == null)
                    {
                        return;
                    }
                    if ((signalNode.Signal == null) 
                        && ! signalNode.IsDriver())
                    {
                        CreateSignalFrom_DrivenNode(signalNode);
                    }
                }
                );
                
                subNet.DiagramConnectorNodes().ForEach(node =>
                {
                    var signalNode = node as SignalNode;
                    if (signalNode == null)
                    {
                        return;
                    }
                    
                    if ((signalNode.Signal == null) 
                        && !signalNode.IsDriver())
                    {
                        CreateSignalFrom_DrivenNode(signalNode);
                    }
                }
                );
            }
            );
        }

        /// <summary>
        /// Lets each signal build its bit arrays; this needs all signals to exist, so it runs after
        /// CreateSignalsFromNodes.
        /// </summary>
        public void AddBitArraysToSignals()
        {
            var count = Signals.Count;
            for (var index = 0; index < count; index++)
            {
                ((Signal) Signals[index]).AddBitArrays();
            }
        }

        /// <summary>
        /// Asks every subnet to make its joins and returns true if any subnet reported one. All
        /// subnets are visited even after one returns true.
        /// </summary>
        public bool CreateJoinsFromNodes()
        {
            var result = false;
            var count = SubNets.Count;
            for (var index = 0; index < count; index++)
            {
                if (((SubNet) SubNets[index]).CreateJoinsFromNodes())
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Only entries that are SignalObjects are reset; any other object in the store is skipped.
        /// </summary>
        public void ResetAllProcessed()
        {
            Action<object> processGraphObject = delegate(object item) {
                var graphObject = item as SignalObject;
                if (graphObject == null) {
                    return;
                }
                graphObject.Processed = false;
            };
            
            ObjectStore.ForEach(processGraphObject);
        }

        /// <summary>
        /// One propagation pass over every subnet; it returns true if any subnet changed something,
        /// which drives the loop in InternalRun.
        /// </summary>
        public bool PropogateDriverToConnectedSignals()
        {
            var result = false;
            var count = SubNets.Count;
            for (var index = 0; index < count; index++)
            {
                if (((SubNet) SubNets[index]).PropogateDriverToConnectedSignals())
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Like CreateJoinsFromNodes, but for nodes that are not driven; it visits all subnets and
        /// returns true if any reported a join.
        /// </summary>
        public bool CreateJoinsFromUnDrivenNodes()
        {
            var result = false;
            var count = SubNets.Count;
            for (var index = 0; index < count; index++)
            {
                if (((SubNet) SubNets[index]).CreateJoinsFromUndrivenNodes())
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Redundant signals are set to null during the loop and removed by one Pack afterwards, so
        /// the loop's count and indices stay valid. For example, with five signals of which the
        /// second and fourth are redundant, the pass returns true and leaves three.
        /// </summary>
        public bool RemoveRedundentSignals()
        {
            var result = false;
            var count = Signals.Count;
            for (var index = 0; index < count; index++)
            {
                Signal signal = (Signal) Signals[index];
                if (signal.IsRedundent())
                {
                    AddReportLine("    Removed Redundent Signal: " + signal.GetName());
                    Signals[index] = null;
                    result = true;
                }
            }
            Signals.Pack();
            return result;
        }

        /// <summary>
        /// Writes debug output for signals, then subnets, then entity ports, then instances.
        /// </summary>
        public void Export_ToDebug()
        {
            var count = Signals.Count;
            for (var index = 0; index < count; index++)
            {
                ((Signal) Signals[index]).Export_ToDebug();
            }
            var subNetCount = SubNets.Count;
            for (var index = 0; index < subNetCount; index++)
            {
                ((SubNet) SubNets[index]).Export_ToDebug();
            }
            var entityPortCount = EntityPorts.Count;
            for (var index = 0; index < entityPortCount; index++)
            {
                ((EntityPort) EntityPorts[index]).Export_ToDebug();
            }
            var instanceCount = Instances.Count;
            for (var index = 0; index < instanceCount; index++)
            {
                ((Instance) Instances[index]).Export_ToDebug();
            }
        }

        public void AddReportLine(string s)
        {
        }

        /// <summary>
        /// Builds an instance whose ports are the InstancePort nodes that BuildSubNets attached to
        /// the part's non-inferred pins. A bus-connector part goes only to BusJoiners; any other
        /// part goes to both Instances and InstanceKinds.
        /// </summary>
        public void AddInstanceForPart(Part part)
        {
            Instance instance = new Instance(this, part);
            part.PinArray.ForEach(item => {
                var pin = item as NetItem;
                if (pin == null) {
                    return;
                }
                if (!pin.IsInferredObject)
                {
                    InstancePort port = (InstancePort) pin.SignalNode;
                    instance.Ports.Add(port);
                }
            }
            );
            
            if (InstanceUtils.IsBusConnectorPart(part))
            {
                BusJoiners.Add(instance);
            }
            else
            {
                Instances.Add(instance);
                InstanceKinds.Add(instance);
            }
        }

        /// <summary>
        /// Sheet symbols are never treated as bus connectors, so each one always becomes a regular
        /// instance; its ports come from the nodes on its non-inferred sheet entries.
        /// </summary>
        public void AddInstanceForSheetSymbol(SheetSymbol sheetSymbol)
        {
            Instance instance = new Instance(this, sheetSymbol);

            Instances.Add(instance);
            InstanceKinds.Add(instance);
            sheetSymbol.SheetEntrys.ForEach(item => {
                var pin = item as NetItem;
                if (pin == null) {
                    return;
                }
                if (!pin.IsInferredObject)
                {
                    InstancePort port = (InstancePort) pin.SignalNode;
                    instance.Ports.Add(port);
                }
            }
            );
        }

        /// <summary>
        /// Goes through FindOrCreateSignal, so net labels with the same generated name in different
        /// subnets share one signal, and each of those subnets is linked to it.
        /// </summary>
        public void CreatSignalFrom_NetLabel(SignalNode signalNode)
        {
            Signal signal = FindOrCreateSignal(GetSignalNameFromNetItem(signalNode.NetItem));
            signal.AddLinkedSubNet(signalNode.SubNet);
            signalNode.SubNet.AddSignal(signal);
            signal.AddNode(signalNode);
        }

        /// <summary>
        /// Always creates a new signal with the constant node as its primary node. It then hands
        /// every node of the subnet that has no signal yet to AddNode.
        /// </summary>
        public void CreatSignalFrom_Constant(SignalNode signalNode)
        {
            SubNet subNet = signalNode.SubNet;
            Signal signal = AddSignal(GetSignalNameFromNetItem(signalNode.NetItem));
            signal.PrimaryNode = signalNode;
            signal.AddLinkedSubNet(subNet);
            subNet.AddSignal(signal);
            signal.AddNode(signalNode);
            
            var count = subNet.Nodes().Count;
            for (var index = 0; index < count; index++)
            {
                SignalNode node = (SignalNode) subNet.Nodes()[index];
                if (node.Signal == null)
                {
                    signal.AddNode(node);
                }
            }
        }

        /// <summary>
        /// Merged by name like net labels, so cross-sheet connectors with the same name join
        /// subnets into one signal.
        /// </summary>
        public void CreatSignalFrom_CrossSheet(SignalNode signalNode)
        {
            Signal signal = FindOrCreateSignal(GetSignalNameFromNetItem(signalNode.NetItem));
            signal.AddLinkedSubNet(signalNode.SubNet);
            signalNode.SubNet.AddSignal(signal);
            signal.AddNode(signalNode);
        }

        /// <summary>
        /// Power objects are merged by name too: all power objects with the same generated name
        /// share one signal.
        /// </summary>
        public void CreatSignalFrom_PowerObject(SignalNode signalNode)
        {
            Signal signal = FindOrCreateSignal(GetSignalNameFromNetItem(signalNode.NetItem));
            signal.AddLinkedSubNet(signalNode.SubNet);
            signalNode.SubNet.AddSignal(signal);
            signal.AddNode(signalNode);
        }

        /// <summary>
        /// A driver always gets a new signal with itself as primary node. Every node in its subnet
        /// that has no signal yet is then passed to AddNode.
        /// </summary>
        public void CreateSignalFrom_DriverNode(SignalNode signalNode)
        {
            SubNet subNet = signalNode.SubNet;
            Signal signal = AddSignal(GetSignalNameFromNetItem(signalNode.NetItem));
            signal.PrimaryNode = signalNode;
            signal.AddLinkedSubNet(subNet);
            subNet.AddSignal(signal);
            signal.AddNode(signalNode);
            var count = subNet.Nodes().Count;
            for (var index = 0; index < count; index++)
            {
                SignalNode node = (SignalNode) subNet.Nodes()[index];
                if (node.Signal == null)
                {
                    signal.AddNode(node);
                }
            }
        }

        /// <summary>
        /// Ports always get a signal of their own. Any other driven node first looks in its subnet
        /// for another node that already has a signal and the same ranges, and reuses the first one
        /// it finds. For example, a pin with range strings "7" and "0" joins the signal of a node
        /// whose ranges are also "7" and "0". If no node matches, a new signal is created with this
        /// node as primary.
        /// </summary>
        public void CreateSignalFrom_DrivenNode(SignalNode signalNode)
        {
            Signal signal = null;
            SubNet subNet = signalNode.SubNet;
            if (signalNode.NetItem.ObjectKind != RT.TWorkspaceObjectId.eIdPort)
            {
                var count = subNet.Nodes().Count;
                for (var index = 0; index < count; index++)
                {
                    SignalNode otherNode = (SignalNode) subNet.Nodes()[index];
                    if (otherNode != signalNode 
                        && otherNode.Signal != null 
                        && RangesMatch(otherNode, signalNode))
                    {
                        signal = otherNode.Signal;
                        break;
                    }
                }
            }
            
            if (signal == null)
            {
                signal = AddSignal(GetSignalNameFromNetItem(signalNode.NetItem));
                signal.PrimaryNode = signalNode;
            }
            
            signal.AddLinkedSubNet(signalNode.SubNet);
            signalNode.SubNet.AddSignal(signal);
            signal.AddNode(signalNode);
        }

        /// <summary>
        /// string.Equals accepts nulls, so two nodes whose ranges are both null count as matching.
        /// </summary>
        private static bool RangesMatch(SignalNode signalNode1, SignalNode signalNode2)
        {
            return string.Equals(signalNode1.Range1(), signalNode2.Range1()) 
                   && string.Equals(signalNode1.Range2(), signalNode2.Range2());
        }
        
        /// <summary>
        /// Only a subnet made of exactly one pin, sheet entry or diagram connector is checked. An
        /// input or in/out node raises a no-driver violation. An output or in/out node raises a
        /// no-load violation, so an in/out node raises both, and any other direction raises none.
        /// </summary>
        public virtual void ReportUnConnectedPinErrors(SubNet subNet)
        {
            if (subNet.Nodes().Count == 1)
            {
                if ((subNet.PinNodes().Count == 1) || (subNet.SheetEntryNodes().Count == 1) 
                                                   || (subNet.DiagramConnectorNodes().Count == 1))
                {
                    SignalNode signalNode = (SignalNode) subNet.Nodes()[0];
                    RT.TSignalDirection signalDirection = signalNode.Direction();
                    bool reportViolation;
                    if ((signalDirection != RT.TSignalDirection.eSignalInput) 
                        && (signalDirection != RT.TSignalDirection.eSignalInOut))
                    {
                        reportViolation = false;
                    }
                    else
                    {
                        reportViolation = true;
                    }
                    
                    if (reportViolation)
                    {
                        CreateViolations.CreateViolation_SignalWithNoDriver(Document(), signalNode, -1);
                    }

                    signalDirection = signalNode.Direction();
                    if ((signalDirection == RT.TSignalDirection.eSignalOutput) 
                        || (signalDirection == RT.TSignalDirection.eSignalInOut))
                    {
                        reportViolation = true;
                    }
                    else
                    {
                        reportViolation = false;
                    }
                    if (reportViolation)
                    {
                        CreateViolations.CreateViolation_SignalWithNoLoad(Document(), signalNode, -1);
                    }
                }
            }
        }

        /// <summary>
        /// Looks the name up first; only when no signal of that name exists is a new one added,
        /// which is what lets same-named labels and power objects share a signal.
        /// </summary>
        public Signal FindOrCreateSignal(string prefix)
        {
            Signal signal = GetSignalFromPrefix(prefix);
            if (signal == null)
            {
                signal = AddSignal(prefix);
            }
            return signal;
        }

        /// <summary>
        /// Prefixes the item's name according to its kind. A pin on a part whose logical designator
        /// is U1, with name A, gives PinSignal_U1_A; a port named CLK gives PortSignal_CLK. A pin
        /// with no part, or any kind without a case, keeps the default Signal_ prefix.
        /// </summary>
        private static string GetSignalNameFromNetItem(NetItem netItem)
        {
            var nameFromNetItem = SignalUtils.GetNameFromNetItem(netItem);

            string result = "Signal_" + nameFromNetItem;
            switch (netItem.ObjectKind)
            {
                case RT.TWorkspaceObjectId.eIdPin
                    when netItem.Part != null:
                {
                    var partLogicDes = ((Part)netItem.Part).LogicalDesignator;
                    result = "PinSignal_" + partLogicDes + "_" + nameFromNetItem;
                    
                    break;
                }

                case RT.TWorkspaceObjectId.eIdSheetEntry
                    when netItem.SheetSymbol != null:
                {
                    var sheetSymbolLogicDes = ((SheetSymbol)netItem.SheetSymbol).LogicalDesignator;
                    result = "PinSignal_" + sheetSymbolLogicDes + "_" + nameFromNetItem;
                    
                    break;
                }
                case RT.TWorkspaceObjectId.eIdPort:
                    result = "PortSignal_" + nameFromNetItem;
                    break;
                case RT.TWorkspaceObjectId.eIdNet:
                    result = "NamedSignal_" + nameFromNetItem;
                    break;
                case RT.TWorkspaceObjectId.eIdPowerObject:
                    result = "PowerSignal_" + nameFromNetItem;
                    break;
                case RT.TWorkspaceObjectId.eIdSLDiagramConnector
                    when ((DiagramConnector)netItem).DiagramObject != null:
                {
                    var diagramObjLogicDes = ((DiagramConnector)netItem).DiagramObject.LogicalDesignator;
                    result = "ConnectorSignal_" + diagramObjLogicDes + "_" + nameFromNetItem;
                    
                    break;
                }
            }
            return result;
        }

        public Signal AddSignal(string prefix)
        {
            Signal signal = CreateSignal(prefix);
            Signals.Add(signal);
            return signal;
        }

        /// <summary>
        /// Builds a temporary signal with the wanted name so the list's comparer can find a match.
        /// The temporary signal is then removed from ObjectStore whether or not a match was found.
        /// Returns null when no signal has that name.
        /// </summary>
        public Signal GetSignalFromPrefix(string prefix)
        {
            Signal result = null;
            Signal searchSignal = CreateSignal(prefix);
            var index = 0;
            if (Signals.Find(searchSignal, ref index))
            {
                result = (Signal) Signals[index];
            }
            ObjectStore.Remove(searchSignal);
            searchSignal = null;
            return result;
        }

        /// <summary>
        /// Factory for every signal this class creates, including the temporary search signal; a
        /// subclass can override it to supply its own Signal type.
        /// </summary>
        protected virtual Signal CreateSignal(string prefix)
        {
            return new Signal(this, prefix);
        }

        /// <summary>
        /// Adds the node as a load on its signal's target bits. With a valid range it uses every
        /// bit from min to max that exists: a range of 2 to 5 on a signal with four target bits
        /// fills bits 2 and 3 only. Otherwise it uses the bus index of the owning logical net if
        /// that bit exists, and otherwise bit 0. If the signal has no target bits, nothing is
        /// added.
        /// </summary>
        public void AddDummyLoad(SignalNode signalNode)
        {
            var busIndex = -1;
            if (signalNode.NetItem != null && signalNode.NetItem.OwnerNetLogical != null)
                busIndex = signalNode.NetItem.OwnerNetLogical.BusIndex;
            
            if (signalNode.RangeMin() >= 0 && signalNode.RangeMax() >= 0)
            {
                for (var index = signalNode.RangeMin(); index <= signalNode.RangeMax(); index++)
                {
                    if (index <= (signalNode.Signal.TargetBits.Count - 1))
                    {
                        ((ConnectiveList) signalNode.Signal.TargetBits[index]).Add(signalNode);
                    }
                }
            }
            else if ((busIndex >= 0) && (busIndex < signalNode.Signal.TargetBits.Count))
            {
                ((ConnectiveList) signalNode.Signal.TargetBits[busIndex]).Add(signalNode);
            }
            else if (signalNode.Signal.TargetBits.Count > 0)
            {
                ((ConnectiveList) signalNode.Signal.TargetBits[0]).Add(signalNode);
            }
        }

        /// <summary>
        /// Records a link from driver to target on both nodes and both signals, then files the link
        /// on the bits it touches. A node linked to itself is recorded only when it has a constant
        /// expression, but its link is still filed on the bits.
        /// </summary>
        public void AddDriver(SignalNode driverNode, SignalNode targetNode)
        {
            AddReportLine("Add Driver:" + driverNode.GetDescription() + " To " + targetNode.GetDescription());
            SignalLink link = new SignalLink(driverNode, targetNode);
            Signal driverSignal = link.DriverSignal();
            Signal targetSignal = link.TargetSignal();
            if ((driverNode != targetNode) 
                || !string.IsNullOrEmpty(driverNode.ConstantExpression()))
            {
                driverNode.TargetNodes.Add(targetNode);
                targetNode.DriverNodes.Add(driverNode);
                driverSignal.TargetLinks.Add(link);
                targetSignal.DriverLinks.Add(link);
            }
            // The target side is chosen the same way as in AddDummyLoad: the link's target range
            // if one is set, else the target node's bus index when it lies inside the target
            // signal's range, else bit 0.
            var index = targetNode.BusIndex();
            if (link.TargetRangeMin() >= 0 && link.TargetRangeMax() >= 0)
            {
                for (var i = link.TargetRangeMin(); i <= link.TargetRangeMax(); i++)
                {
                    if (i < link.TargetSignal().DriverBits.Count)
                    {
                        ((ConnectiveList) link.TargetSignal().DriverBits[i]).Add(link);
                    }
                }
            }
            else if ((index >= 0) && (index >= link.TargetSignal().RangeMin()) 
                                  && (index <= link.TargetSignal().RangeMax()))
            {
                ((ConnectiveList) link.TargetSignal().DriverBits[index]).Add(link);
            }
            else if (link.TargetSignal().DriverBits.Count > 0)
            {
                ((ConnectiveList) link.TargetSignal().DriverBits[0]).Add(link);
            }
            // The driver side repeats the same choice, using the driver range, the driver node's
            // bus index and the driver signal's target bits.
            index = driverNode.BusIndex();
            if ((link.DriverRangeMin() >= 0) && (link.DriverRangeMax() >= 0))
            {
                for (var j = link.DriverRangeMin(); j <= link.DriverRangeMax(); j++)
                {
                    if (j < link.DriverSignal().TargetBits.Count)
                    {
                        ((ConnectiveList) link.DriverSignal().TargetBits[j]).Add(link);
                    }
                }
            }
            else if ((index >= 0) && (index >= link.DriverSignal().RangeMin()) 
                                  && (index <= link.DriverSignal().RangeMax()))
            {
                ((ConnectiveList) link.DriverSignal().TargetBits[index]).Add(link);
            }
            else if (link.DriverSignal().TargetBits.Count > 0)
            {
                ((ConnectiveList) link.DriverSignal().TargetBits[0]).Add(link);
            }
        }

        /// <summary>
        /// Empties every list so the manager can run again. ObjectStore is cleared last and with
        /// FreeAll, after the other lists, and only then does the base class reset.
        /// </summary>
        public override void Reset()
        {
            EntityPorts.DeleteAll();
            Signals.DeleteAll();
            SubNets.DeleteAll();
            Instances.DeleteAll();
            InstanceKinds.DeleteAll();
            BusJoiners.DeleteAll();
            ObjectStore.FreeAll();
            base.Reset();
        }
    }
}
