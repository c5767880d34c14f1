/*
 * Turns the signals of a compiled design into net, wide-net, bus and harness adapters, links each
 * adapter to its pins, lines and net items, and then numbers the nets. After construction,
 * CollectNetAdapters stores the pin and net-item dictionaries in fields, builds one adapter per
 * signal through Build, and finishes with SortCollections. For global signals under a non-logical
 * owner document, Build also builds that signal's local signals through CollectLocalNetAdapters,
 * filling the per-schematic and global/local maps. The nested providers wrap the collector's own
 * NetIndexCollector, delegate and dictionaries, so adapters can reach the nets, owner documents
 * and indices that are collected later. None of the collections is ever cleared, so each call to
 * CollectNetAdapters adds to what earlier calls left.
 */
using Melnotro.Sch.Compilation.Adapters.Comparators;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Rt_Schematic;

namespace Melnotro.Sch.Compilation.Adapters.Collectors
{
    /// <summary>
    /// Owns every collection it fills and exposes them read-only through the Get* accessors; the
    /// lists and dictionaries stored as values inside them stay mutable.
    /// </summary>
    public class NetAdaptersCollector
    {
        #region Collector's rights implementation - providers - utility classes

        /// <summary>
        /// Gives adapters a narrow view of the NetIndexCollector, which is the same instance
        /// SortCollections passes to AssignNetIndices.
        /// </summary>
        private class NetIndexProvider : INetIndexProvider
        {
            private readonly NetIndexCollector netIndexCollector;

            public NetIndexProvider(NetIndexCollector netIndexCollector)
            {
                this.netIndexCollector = netIndexCollector;
            }

            public int GetIndexFor(Layer2Id objectId)
            {
                return netIndexCollector.GetIndexFor(objectId);
            }
        }

        /// <summary>
        /// Resolves the document a signal belongs to: global signals map to the collector's owner
        /// document, which may be null, and local signals are resolved through the delegate.
        /// </summary>
        private class SignalOwnerDocumentProvider : ISignalOwnerDocumentProvider
        {
            private readonly DocumentBaseAdapter ownerDocument;
            private readonly Func<Layer2Id, HierarchyPath, DocumentAdapter> documentsProvider;

            public SignalOwnerDocumentProvider(DocumentBaseAdapter ownerDocument,
                                                Func<Layer2Id, HierarchyPath, DocumentAdapter> documentsProvider)
            {
                this.ownerDocument = ownerDocument;
                this.documentsProvider = documentsProvider;
            }

            public DocumentBaseAdapter GetOwnerDocument(SignalInfo signal)
            {
                switch (signal)
                {
                    case GlobalSignalInfo:
                        return ownerDocument;
                    // A local signal is looked up by its schematic's id plus its hierarchy path,
                    // so the same schematic placed twice yields two different documents.
                    case LocalSignalInfo localSignal:
                    {
                        var sd = localSignal.SchematicData;
                        return documentsProvider(sd.Id, localSignal.HierarchyPath);
                    }
                    default:
                        // Only global and local signals are handled; any other SignalInfo subtype
                        // ends the build with this exception.
                        throw new ArgumentOutOfRangeException($"Unhandled value for signal: {signal.GetType()}");
                }
            }
        }

        /// <summary>
        /// Lets sub, wide and bus adapters find member nets by id; it holds the collector's live
        /// dictionaries, so it sees nets added after it was created.
        /// </summary>
        private class NetsProvider : INetsProvider
        {
            private readonly Dictionary<Layer3Id, NetAdapter> netAdapters;
            private readonly Dictionary<HierarchyObjId, Dictionary<Layer3Id, NetAdapter>> schematicHIdToNetsDictionary;

            public NetsProvider(Dictionary<Layer3Id, NetAdapter> netAdapters,
                Dictionary<HierarchyObjId, Dictionary<Layer3Id, NetAdapter>> schematicHIdToNetsDictionary)
            {
                this.netAdapters = netAdapters;
                this.schematicHIdToNetsDictionary = schematicHIdToNetsDictionary;
            }

            /// <summary>
            /// Looks first among the top-level nets and then, only for local signals, among the
            /// nets of that signal's schematic instance; returns null when neither holds the id.
            /// </summary>
            public NetAdapter GetNetAdapter(Layer3Id netAdapterId, SignalInfo relatedSignal)
            {
                // On a miss TryGetValue leaves netAdapter null, which is what lets the local
                // fallback below run.
                netAdapters.TryGetValue(netAdapterId, out var netAdapter);
                if (netAdapter == null && relatedSignal is LocalSignalInfo localSignal &&
                    schematicHIdToNetsDictionary.TryGetValue(new HierarchyObjId(localSignal.SchematicData.Id, localSignal.HierarchyPath), out var netsDictionary))
                {
                    netsDictionary.TryGetValue(netAdapterId, out netAdapter);
                }

                return netAdapter;
            }
        }

        #endregion
        
        private readonly IProjectAdapter projectAdapter;
        private readonly CompiledData compiledData;
        private readonly DocumentBaseAdapter ownerDocument;
        private readonly Func<Layer2Id, HierarchyPath, DocumentAdapter> documentsProvider;
        /// <summary>
        /// The three item dictionaries are set only by CollectNetAdapters; Build reads them, so
        /// Build depends on that assignment having happened first.
        /// </summary>
        private IReadOnlyDictionary<Layer3Id, NetItemPinAdapter> pinAdapters;
        private IReadOnlyDictionary<Layer3Id, NetItemAdapter> netItemAdapters;
        private IReadOnlyDictionary<Layer3Id, NetItemAdapter> removedNetItemAdapters;

        /// <summary>
        /// Shared sink for net indices: SortCollections writes into it and NetIndexProvider reads
        /// from it.
        /// </summary>
        private readonly NetIndexCollector netIndexCollector;
        private readonly INetIndexProvider netIndexProvider;
        private readonly ISignalOwnerDocumentProvider signalOwnerDocumentProvider;
        private readonly INetsProvider netsProvider;
        
        /// <summary>
        /// Nets from GetSignals and GetWideSignals keyed by id; local nets built through
        /// CollectLocalNetAdapters go to the per-schematic dictionary instead.
        /// </summary>
        private readonly Dictionary<Layer3Id, NetAdapter> netAdapters = new Dictionary<Layer3Id, NetAdapter>();
        /// <summary>
        /// Local non-harness nets keyed by schematic id plus hierarchy path; NetsProvider falls
        /// back to this map and SortCollections numbers the nets it holds.
        /// </summary>
        private readonly Dictionary<HierarchyObjId, Dictionary<Layer3Id, NetAdapter>> schematicHIdToNetsDictionary
            = new Dictionary<HierarchyObjId, Dictionary<Layer3Id, NetAdapter>>();
        /// <summary>
        /// Global net id to the local nets built from its LocalSignals, in build order.
        /// </summary>
        private readonly Dictionary<Layer3Id, List<NetAdapter>> globalToLocalNetAdapters = new Dictionary<Layer3Id, List<NetAdapter>>();
        /// <summary>
        /// Reverse of the map above; TryAdd keeps the first global net registered for a local id.
        /// </summary>
        private readonly Dictionary<Layer3Id, NetAdapter> localToGlobalNetAdapter = new Dictionary<Layer3Id, NetAdapter>();
        /// <summary>
        /// Buses are kept in plain lists: they get sorted but never receive an Index.
        /// </summary>
        private readonly List<BusAdapter> busAdapters = new List<BusAdapter>();
        private readonly Dictionary<HierarchyObjId, List<BusAdapter>> schematicHIdToBusesList = new Dictionary<HierarchyObjId, List<BusAdapter>>();
        private readonly List<HarnessNetAdapter> harnessNetAdapters = new List<HarnessNetAdapter>();
        private readonly Dictionary<HierarchyObjId, List<HarnessNetAdapter>> schematicHIdToHarnessNetsList = new Dictionary<HierarchyObjId, List<HarnessNetAdapter>>();
        /// <summary>
        /// Lines per connection instance, holding only non-inferred lines and only those from the
        /// first connection object that registered that connection.
        /// </summary>
        private readonly Dictionary<HierarchyObjId, List<LineAdapter>> connectionHIdToLines = new Dictionary<HierarchyObjId, List<LineAdapter>>();
        
        //Technical buffer used per iteration of the loop (to avoid allocating anything that isn't actually stored)
        private readonly List<HierarchyObjId> bufferAddedConnectionsHIds = new List<HierarchyObjId>(capacity: 10);

        /// <param name="ownerDocument">This is null when constructing Righttester adapter.</param>
        public NetAdaptersCollector(IProjectAdapter projectAdapter,
                                    CompiledData compiledData,
                                    DocumentBaseAdapter ownerDocument,
                                    Func<Layer2Id, HierarchyPath, DocumentAdapter> documentsProvider)
        {
            // Only the owner document may be null, as the parameter note says; GetOwnerDocument
            // then returns null for global signals.
            this.projectAdapter = projectAdapter;
            this.compiledData = compiledData;
            this.ownerDocument = ownerDocument;
            this.documentsProvider = documentsProvider;

            // The providers receive the very same collection instances filled later, which is why
            // they can be created before any net exists.
            netIndexCollector = new NetIndexCollector();
            netIndexProvider = new NetIndexProvider(netIndexCollector);
            signalOwnerDocumentProvider = new SignalOwnerDocumentProvider(ownerDocument, documentsProvider);
            netsProvider = new NetsProvider(netAdapters, schematicHIdToNetsDictionary);
        }

        /// <summary>
        /// Searches only the top-level nets; unlike NetsProvider it never falls back to local nets,
        /// and it returns null on a miss.
        /// </summary>
        public NetAdapter GetNetAdapter(Layer3Id netAdapterId)
        {
            netAdapters.TryGetValue(netAdapterId, out var netAdapter);
            return netAdapter;
        }

        /// <summary>
        /// Returns the live dictionary, so callers see its contents change while collection is
        /// still running.
        /// </summary>
        public IReadOnlyDictionary<Layer3Id, NetAdapter> GetNetAdapters() => netAdapters;
        
        public IReadOnlyDictionary<HierarchyObjId, Dictionary<Layer3Id, NetAdapter>> GetSchematicHIdToNetsDictionary() => schematicHIdToNetsDictionary;
        
        public IReadOnlyDictionary<Layer3Id, List<NetAdapter>> GetGlobalToLocalNetAdapters() => globalToLocalNetAdapters;
        
        public IReadOnlyDictionary<Layer3Id, NetAdapter> GetLocalToGlobalNetAdapter() => localToGlobalNetAdapter;
        
        public IReadOnlyList<BusAdapter> GetBusAdapters() => busAdapters;
        
        public IReadOnlyDictionary<HierarchyObjId, List<BusAdapter>> GetSchematicHIdToBusesList() => schematicHIdToBusesList;
        
        public IReadOnlyList<HarnessNetAdapter> GetHarnessNetAdapters() => harnessNetAdapters;
        
        public IReadOnlyDictionary<HierarchyObjId, List<HarnessNetAdapter>> GetSchematicHIdToHarnessNetsList() => schematicHIdToHarnessNetsList;
        
        public IReadOnlyDictionary<HierarchyObjId, List<LineAdapter>> GetConnectionHIdToLines() => connectionHIdToLines;
        
        /// <summary>
        /// Entry point for collection: builds adapters in four passes (normal, wide, bus, harness)
        /// and then sorts; each pass requires Build to return the matching adapter type.
        /// </summary>
        public void CollectNetAdapters(IReadOnlyDictionary<Layer3Id, NetItemPinAdapter> pinAdapters,
                                IReadOnlyDictionary<Layer3Id, NetItemAdapter> netItemAdapters,
                                IReadOnlyDictionary<Layer3Id, NetItemAdapter> removedNetItemAdapters)
        {
            //Initializing to get direct writing to these fields
            this.pinAdapters = pinAdapters;
            // Build reads these fields, so they must be set before the first loop runs.
            this.netItemAdapters = netItemAdapters;
            this.removedNetItemAdapters = removedNetItemAdapters;
            
            //Let's initialize all NetAdapters, and save them into our collections
            foreach (SignalInfo signal in compiledData.GetSignals())
            {
                // The adapter type comes from CreateNetAdapter's switch on signal type, so a
                // signal of another kind here ends collection with the exception below;
                // Dictionary.Add also throws on a repeated id.
                if (Build(signal) is NetAdapter netAdapter)
                {
                    netAdapters.Add(netAdapter.Id, netAdapter);
                }
                else
                {
                    throw new ArgumentException(
                        $"Build method that was called for signal with ID = {signal.Id} returned NetBaseAdapter of type other than NetAdapter.");
                }
            }

            // Wide nets share the dictionary with normal nets, so they are numbered in the same
            // global sequence by SortCollections.
            foreach (SignalInfo wideSignal in compiledData.GetWideSignals())
            {
                if (Build(wideSignal) is WideNetAdapter wideNetAdapter)
                {
                    netAdapters.Add(wideNetAdapter.Id, wideNetAdapter);
                }
                else
                {
                    throw new ArgumentException(
                        $"Build method that was called for wideSignal with ID = {wideSignal.Id} returned NetBaseAdapter of type other than WideNetAdapter.");
                }
            }

            // Buses go only to busAdapters, not to netAdapters, so GetNetAdapter never finds them.
            foreach (SignalInfo busSignal in compiledData.GetBusSignals())
            {
                if (Build(busSignal) is BusAdapter busAdapter)
                {
                    busAdapters.Add(busAdapter);
                }
                else
                {
                    throw new ArgumentException(
                        $"Build method that was called for busSignal with ID = {busSignal.Id} returned NetBaseAdapter of type other than BusAdapter.");
                }
            }

            // Harness nets stay out of netAdapters; SortCollections sorts them and calls
            // AssignNetIndices for them without giving them a global Index.
            foreach (SignalInfo harnessSignal in compiledData.GetHarnessSignals())
            {
                if (Build(harnessSignal) is HarnessNetAdapter harnessNetAdapter)
                {
                    harnessNetAdapters.Add(harnessNetAdapter);
                }
                else
                {
                    throw new ArgumentException(
                        $"Build method that was called for harnessSignal with ID = {harnessSignal.Id} returned NetBaseAdapter of type other than HarnessNetAdapter.");
                }
            }
            
            // Runs only after all four passes, because the numbering depends on the complete sets
            // of nets.
            SortCollections();
        }

        /// <summary>
        /// Creates the adapter, then attaches pins, connection lines, net items and directives,
        /// finishes the adapter, and for global signals builds its local signals recursively.
        /// </summary>
        private NetBaseAdapter Build(SignalInfo signal)
        {
            NetBaseAdapter netBaseAdapter = CreateNetAdapter(signal);

            foreach (var pin in signal.GetAllPins())
            {
                // Each pin of the signal must have an adapter; a missing one aborts the whole
                // collection.
                if (!pinAdapters.TryGetValue(pin.Id, out var pinAdapter))
                {
                    throw new ArgumentException($"NetItemPinAdapter with ID = {pin.Id} & HierarchyPath = {pin.HierarchyPath} doesn't exist in ProjectAdapter.");
                }

                // Pins flagged as duplicates are attached as removed items, so the net still owns
                // them without listing them as regular items.
                if (!pinAdapter.IsDuplicate)
                {
                    LinkNetWithNetItem(netBaseAdapter, pinAdapter);
                }
                else
                {
                    LinkNetWithRemovedNetItem(netBaseAdapter, pinAdapter);
                }

                // The index provider is set for every pin, whether it was linked as a regular or a
                // removed item.
                pinAdapter.SetNetIndexProvider(netIndexProvider);
            }

            // Object types without a case below are skipped without error.
            foreach (ObjectInfo objectInfo in signal.Objects)
            {
                switch (objectInfo.Type)
                {
                    case TObjectId.eWire:
                    case TObjectId.eBus:
                    case TObjectId.eSignalHarness:
                    {
                        // Objects that are not a ConnectionLink, or whose schematic cannot be
                        // found in the project, add no lines and are skipped without error.
                        if (objectInfo.Value is ConnectionLink connectionLink && connectionLink.GetSchematic(projectAdapter.Schematics) is { } schematicData)
                        {
                            bool isInferred = objectInfo.IsInferredObject();
                            bool isInferredFromHarness = objectInfo.IsInferredFromHarness();
                            // A line counts as replicated whenever the object carries a
                            // RepeatValue, whatever that value is.
                            bool isReplicated = objectInfo.RepeatValue.HasValue;
                            //If an active connection duplicates something on the same schematic, we don't want to add it twice to this data structure, that would be messy
                            var addedConnectionsHIds = bufferAddedConnectionsHIds;
                            // The buffer is cleared for each object, so it records only the
                            // connection keys this object created.
                            addedConnectionsHIds.Clear();
                            // Pooled objects handed out while enumerating the segments go back to
                            // the pool when this scope is disposed after the loop.
                            using (var poolingScope = new PooledObjectsReturnScope())
                                foreach (Segment connectionLinkActiveSegment in connectionLink.GetSegmentsActiveNonEmpty(schematicData, poolingScope))
                                {
                                    Connection connection = connectionLinkActiveSegment.OwnerObject;
                                    // Each active segment becomes its own LineAdapter with a fresh
                                    // id, keeping the segment's two points and the
                                    // inferred/replicated flags.
                                    LineAdapter line = new LineAdapter(Layer3Id.Create(), connection, objectInfo.HierarchyPath,
                                                                        connectionLinkActiveSegment.GetPoint1(), connectionLinkActiveSegment.GetPoint2(),
                                                                        isInferred, isInferredFromHarness, isReplicated, documentsProvider);

                                    // Every segment joins the net, including inferred ones; the
                                    // inferred check below only affects the per-connection index.
                                    netBaseAdapter.AddLine(line);

                                    //Inferred elements are ignored 
                                    if (!isInferred && !isInferredFromHarness)
                                    {
                                        // The key pairs the connection with the object's hierarchy
                                        // path, so one connection in two sheet instances gives two
                                        // keys.
                                        HierarchyObjId connectionHId = new HierarchyObjId(connection.Id, objectInfo.HierarchyPath);
                                        if (!connectionHIdToLines.TryGetValue(connectionHId, out var connectionHIdLinesList))
                                        {
                                            connectionHIdToLines.Add(connectionHId, connectionHIdLinesList = new List<LineAdapter>());
                                            addedConnectionsHIds.Add(connectionHId);
                                        }

                                        // Appends only to lists this object created. Example: if
                                        // another signal already registered connection C, this
                                        // object's lines on C stay on its net but are not added to
                                        // C's list.
                                        if (addedConnectionsHIds.Contains(connectionHId))
                                        {
                                            connectionHIdLinesList.Add(line);
                                        }
                                    }
                                }
                        }

                        break;
                    }
                    case TObjectId.eNetLabel:
                    {
                        // Net labels have no fallback to removed items; a label missing from
                        // netItemAdapters aborts the build.
                        if (netItemAdapters.TryGetValue(objectInfo.Id, out var netItemAdapter))
                        {
                            LinkNetWithNetItem(netBaseAdapter, netItemAdapter);
                            netItemAdapter.SetNetIndexProvider(netIndexProvider);
                        }
                        else
                        {
                            throw new ArgumentException(
                                $"Couldn't find NetItemAdapter for ObjectInfo with ID = {objectInfo.Id} & of type = {objectInfo.Type}.");
                        }

                        break;
                    }
                    case TObjectId.ePowerObject:
                    {
                        // Same rule as net labels: the power object must be present among the
                        // active net items.
                        if (netItemAdapters.TryGetValue(objectInfo.Id, out var netItemAdapter))
                        {
                            LinkNetWithNetItem(netBaseAdapter, netItemAdapter);
                            netItemAdapter.SetNetIndexProvider(netIndexProvider);
                        }
                        else
                        {
                            throw new ArgumentException(
                                $"Couldn't find NetItemAdapter for ObjectInfo with ID = {objectInfo.Id} & of type = {objectInfo.Type}.");
                        }

                        break;
                    }
                    case TObjectId.ePort:
                    {
                        // Ports first look among the active items and only then among removed
                        // items; if neither holds the id, the build aborts.
                        if (netItemAdapters.TryGetValue(objectInfo.Id, out var netItemAdapter))
                        {
                            LinkNetWithNetItem(netBaseAdapter, netItemAdapter);
                            netItemAdapter.SetNetIndexProvider(netIndexProvider);
                        }
                        else if (removedNetItemAdapters.TryGetValue(objectInfo.Id, out var removedNetItemAdapter))
                        {
                            // Global nets should not connect to pins in this case,
                            // because there's no way to tell if such pin belongs net on it's way into harness.
                            if (signal is LocalSignalInfo || ownerDocument is DocumentLogicalAdapter)
                            {
                                // A local signal, or any signal when the owner is a logical
                                // document, takes the removed port as a regular item; a global
                                // signal under a physical document keeps it as removed.
                                LinkNetWithNetItem(netBaseAdapter, removedNetItemAdapter);
                            }
                            else
                            {
                                LinkNetWithRemovedNetItem(netBaseAdapter, removedNetItemAdapter);
                            }
                            // The index provider is set whichever of the two link kinds was used.
                            removedNetItemAdapter.SetNetIndexProvider(netIndexProvider);
                        }
                        else
                        {
                            throw new ArgumentException(
                                $"Couldn't find NetItemAdapter for ObjectInfo with ID = {objectInfo.Id} & of type = {objectInfo.Type}.");
                        }

                        break;
                    }
                    case TObjectId.eNoERC:
                    {
                        // No-ERC markers must be present among the active items, like labels and
                        // power objects.
                        if (netItemAdapters.TryGetValue(objectInfo.Id, out var netItemAdapter))
                        {
                            LinkNetWithNetItem(netBaseAdapter, netItemAdapter);
                            netItemAdapter.SetNetIndexProvider(netIndexProvider);
                        }
                        else
                        {
                            throw new ArgumentException(
                                $"Couldn't find NetItemAdapter for ObjectInfo with ID = {objectInfo.Id} & of type = {objectInfo.Type}.");
                        }

                        break;
                    }
                    case TObjectId.eCrossSheetConnector:
                    {
                        // Cross-sheet connectors follow the same active-then-removed lookup and
                        // the same local/logical rule as ports.
                        if (netItemAdapters.TryGetValue(objectInfo.Id, out var netItemAdapter))
                        {
                            LinkNetWithNetItem(netBaseAdapter, netItemAdapter);
                            netItemAdapter.SetNetIndexProvider(netIndexProvider);
                        }
                        else if (removedNetItemAdapters.TryGetValue(objectInfo.Id, out var removedNetItemAdapter))
                        {
                            if (signal is LocalSignalInfo || ownerDocument is DocumentLogicalAdapter)
                            {
                                LinkNetWithNetItem(netBaseAdapter, removedNetItemAdapter);
                            }
                            else
                            {
                                LinkNetWithRemovedNetItem(netBaseAdapter, removedNetItemAdapter);
                            }
                            removedNetItemAdapter.SetNetIndexProvider(netIndexProvider);
                        }
                        else
                        {
                            throw new ArgumentException(
                                $"Couldn't find NetItemAdapter for ObjectInfo with ID = {objectInfo.Id} & of type = {objectInfo.Type}.");
                        }

                        break;
                    }
                    case TObjectId.eParameterSet:
                    case TObjectId.eSchDifferentialPairDirective:
                    case TObjectId.eBlanket:
                    {
                        // Directive objects must be NetItemDirectiveAdapter instances; they are
                        // stored as directives, not as items, and get no index provider.
                        if (netItemAdapters.TryGetValue(objectInfo.Id, out var baseAdapter)
                            && baseAdapter is NetItemDirectiveAdapter directiveAdapter)
                        {
                            netBaseAdapter.AddDirectiveObject(directiveAdapter);
                            TrySetOwnerNetOfNetItem(directiveAdapter, netBaseAdapter);
                        }
                        else
                        {
                            throw new ArgumentException(
                                $"Couldn't find NetItemAdapter for ObjectInfo with ID = {objectInfo.Id} & of type = {objectInfo.Type}.");
                        }

                        break;
                    }
                    // Sheet entries are handled only for non-harness signals; in a harness signal
                    // the guard fails, no other case matches, and the object is skipped.
                    case TObjectId.eSheetEntry when signal.GetSignalType() != SignalType.eHarness:
                    {
                        // Sheet entries are always attached as removed harness entries and are not
                        // given the index provider.
                        if (netItemAdapters.TryGetValue(objectInfo.Id, out var baseAdapter)
                            && baseAdapter is NetItemHarnessEntryAdapter harnessEntryAdapter)
                        {
                            LinkNetWithRemovedHarnessEntry(netBaseAdapter, harnessEntryAdapter);
                        }
                        else
                        {
                            throw new ArgumentException(
                                $"Couldn't find NetItemAdapter for ObjectInfo with ID = {objectInfo.Id} & of type = {objectInfo.Type}.");
                        }

                        break;
                    }
                    // Harness ports are handled only for harness signals; for other signals the
                    // guard fails and the object is skipped.
                    case TObjectId.eHarnessPort when signal.GetSignalType() == SignalType.eHarness:
                    {
                        if (netItemAdapters.TryGetValue(objectInfo.Id, out var baseAdapter)
                            && baseAdapter is NetItemHarnessEntryAdapter harnessEntryAdapter)
                        {
                            LinkNetWithRemovedHarnessEntry(netBaseAdapter, harnessEntryAdapter);
                        }
                        else
                        {
                            throw new ArgumentException(
                                $"Couldn't find NetItemAdapter for ObjectInfo with ID = {objectInfo.Id} & of type = {objectInfo.Type}.");
                        }

                        break;
                    }
                }
            }

            // Called once all items and lines are attached, and before any local signals are
            // built.
            netBaseAdapter.FinishInitialization();

            //Let's collect all net adapters that have been streamed into from this net adapter's signal and connect sth to other side of streams
            if (signal is GlobalSignalInfo globalSignal && !(ownerDocument is DocumentLogicalAdapter))
            {
                // Each local signal is built through Build in turn, and the result is filed in the
                // per-schematic and global/local maps.
                CollectLocalNetAdapters(globalSignal.LocalSignals, netBaseAdapter);
            }

            return netBaseAdapter;
        }

        /// <summary>
        /// Picks the adapter class from the signal type; the contexts are cast with 'as', so a
        /// context of the wrong type arrives as null.
        /// </summary>
        private NetBaseAdapter CreateNetAdapter(SignalInfo signal)
        {
            switch (signal.GetSignalType())
            {
                case SignalType.eNormal:
                    // Plain nets get no context and no nets provider, unlike sub, wide and bus
                    // adapters, which resolve member nets through it.
                    return new NetAdapter(signal.Id, signal, signalOwnerDocumentProvider);
                case SignalType.eSub:
                    return new SubNetAdapter(signal.Id, signal, signalOwnerDocumentProvider, signal.Context as SubSignalContext, netsProvider);
                case SignalType.eWide:
                    return new WideNetAdapter(signal.Id, signal, signalOwnerDocumentProvider, signal.Context as WideSignalContext, netsProvider);
                case SignalType.eBus:
                    return new BusAdapter(signal.Id, signal, signalOwnerDocumentProvider, signal.Context as BusSignalContext, netsProvider);
                case SignalType.eHarness:
                    // Harness nets receive a context but no nets provider.
                    return new HarnessNetAdapter(signal.Id, signal, signalOwnerDocumentProvider, signal.Context as HarnessSignalContext);
                default:
                    throw new ArgumentOutOfRangeException($"Unhandled value for signal type: {signal.GetSignalType()}");
            }
        }

        /// <summary>
        /// Adds the item to the net's regular items and, when the net is a NetAdapter, makes it the
        /// item's owner net.
        /// </summary>
        private void LinkNetWithNetItem(NetBaseAdapter netBaseAdapter, NetItemAdapter netItemAdapter)
        {
            netBaseAdapter.AddItem(netItemAdapter);

            TrySetOwnerNetOfNetItem(netItemAdapter, netBaseAdapter);
        }

        /// <summary>
        /// Same as LinkNetWithNetItem, except that the item goes into the net's removed list.
        /// </summary>
        private void LinkNetWithRemovedNetItem(NetBaseAdapter netBaseAdapter, NetItemAdapter removedNetItemAdapter)
        {
            netBaseAdapter.AddRemovedItem(removedNetItemAdapter);

            TrySetOwnerNetOfNetItem(removedNetItemAdapter, netBaseAdapter);
        }

        /// <summary>
        /// Harness entries are always stored on the net's removed-harness-entry list.
        /// </summary>
        private void LinkNetWithRemovedHarnessEntry(NetBaseAdapter netBaseAdapter, NetItemHarnessEntryAdapter removedHarnessEntryAdapter)
        {
            netBaseAdapter.AddRemovedHarnessEntry(removedHarnessEntryAdapter);

            TrySetOwnerNetOfNetItem(removedHarnessEntryAdapter, netBaseAdapter);
        }

        /// <summary>
        /// The owner is set only when the net is a NetAdapter; otherwise the item is left as it
        /// was.
        /// </summary>
        private void TrySetOwnerNetOfNetItem(NetItemAdapter netItemAdapter, NetBaseAdapter netBaseAdapter)
        {
            if (netBaseAdapter is NetAdapter netAdapter)
            {
                netItemAdapter.SetOwnerNet(netAdapter);
            }
        }

        /// <summary>
        /// Builds each local signal and files the result: harness nets per schematic, other nets
        /// per schematic and under their global net, and buses per schematic only.
        /// </summary>
        private void CollectLocalNetAdapters(IEnumerable<LocalSignalInfo> localSignals, NetBaseAdapter globalNetBaseAdapter)
        {
            foreach (LocalSignalInfo localSignal in localSignals)
            {
                HierarchyObjId schematicHId = new HierarchyObjId(localSignal.SchematicData.Id, localSignal.HierarchyPath);
                // Build runs all linking for the local signal, including FinishInitialization,
                // before the result is filed below.
                NetBaseAdapter netBaseAdapter = Build(localSignal);

                if (netBaseAdapter is NetAdapter netAdapter)
                {
                    if (netAdapter is HarnessNetAdapter harnessNetAdapter)
                    {
                        if (!schematicHIdToHarnessNetsList.TryGetValue(schematicHId, out var harnessNetAdapters))
                        {
                            schematicHIdToHarnessNetsList.Add(schematicHId, harnessNetAdapters = new List<HarnessNetAdapter>());
                        }

                        // Harness nets are kept only per schematic instance and are not linked to
                        // the global net in the non-harness dictionary.
                        harnessNetAdapters.Add(harnessNetAdapter);
                    }
                    else
                    {
                        if (!schematicHIdToNetsDictionary.TryGetValue(schematicHId, out var netsDictionary))
                        {
                            schematicHIdToNetsDictionary.Add(schematicHId, netsDictionary = new Dictionary<Layer3Id, NetAdapter>());
                        }

                        // Add throws if two local nets of one schematic instance share an id.
                        netsDictionary.Add(netAdapter.Id, netAdapter);
                    }

                    // The global/local link is recorded only when the global adapter is a
                    // NetAdapter; local buses are never linked to a global net.
                    if (globalNetBaseAdapter is NetAdapter globalNetAdapter)
                    {
                        if (!globalToLocalNetAdapters.TryGetValue(globalNetAdapter.Id, out var localNetAdapters))
                        {
                            globalToLocalNetAdapters.Add(globalNetAdapter.Id, localNetAdapters = new List<NetAdapter>());
                        }

                        localNetAdapters.Add(netAdapter);
                        // If a local net is reached from a second global net, it is still added to
                        // that net's list, but the reverse map keeps the first global.
                        localToGlobalNetAdapter.TryAdd(netAdapter.Id, globalNetAdapter);
                    }
                }
                else if (netBaseAdapter is BusAdapter busAdapter)
                {
                    if (!schematicHIdToBusesList.TryGetValue(schematicHId, out var busAdapters))
                    {
                        schematicHIdToBusesList.Add(schematicHId, busAdapters = new List<BusAdapter>());
                    }

                    busAdapters.Add(busAdapter);
                }
            }
        }

        /// <summary>
        /// Gives nets 1-based indices in comparator order, passes them to the index collector, and
        /// sorts the bus and harness lists.
        /// </summary>
        private void SortCollections()
        {
            // Global numbering covers every top-level net. Example: three nets in comparator order
            // get Index 1, 2 and 3.
            int globalIndex = 1;
            foreach (NetAdapter net in netAdapters.Values.OrderBy(net => net, NetAdaptersComparator.Instance))
            {
                net.Index = globalIndex;
                globalIndex++;
                // Index is set before AssignNetIndices, so the collector can use the new number.
                net.AssignNetIndices(netIndexCollector);
            }

            // Skipped under a logical owner, where Build never collected local nets.
            if (!(ownerDocument is DocumentLogicalAdapter))
            {
                // The counter is not reset per document. Example: if the first document has 2
                // local nets and the next has 3, they get 1–2 and 3–5.
                int localIndex = 1;
                foreach (DocumentPhysicalAdapter document in projectAdapter.GetDocumentPhysicalAdapters())
                {
                    var schematicHId = document.GetSchematicHId();
                    // Documents with no local nets in the dictionary are skipped, and the counter
                    // is left unchanged.
                    if (schematicHIdToNetsDictionary.TryGetValue(schematicHId, out var netDictionary))
                    {
                        foreach (NetAdapter net in netDictionary.Values.OrderBy(net => net, NetAdaptersComparator.Instance))
                        {
                            net.Index = localIndex;
                            localIndex++;
                            net.AssignNetIndices(netIndexCollector);
                        }
                    }
                }
            }

            // Buses are only ordered; none is given an Index or passed to the index collector.
            busAdapters.Sort(Comparisons.BusAdapterComparison);
            foreach (List<BusAdapter> schematicHIdBusAdapters in schematicHIdToBusesList.Values)
            {
                schematicHIdBusAdapters.Sort(Comparisons.BusAdapterComparison);
            }

            // Harness nets are ordered and then passed to AssignNetIndices without their Index
            // being set.
            harnessNetAdapters.Sort(Comparisons.HarnessNetAdapterComparison);
            foreach (HarnessNetAdapter harnessNetAdapter in harnessNetAdapters)
            {
                harnessNetAdapter.AssignNetIndices(netIndexCollector);
            }

            // Each schematic instance's harness list is sorted separately before its nets are
            // passed to the index collector.
            foreach (List<HarnessNetAdapter> schematicHIdHarnessNetAdapters in schematicHIdToHarnessNetsList.Values)
            {
                schematicHIdHarnessNetAdapters.Sort(Comparisons.HarnessNetAdapterComparison);

                foreach (HarnessNetAdapter harnessNetAdapter in schematicHIdHarnessNetAdapters)
                {
                    harnessNetAdapter.AssignNetIndices(netIndexCollector);
                }
            }
        }
    }
}
