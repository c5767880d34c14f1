/*
 * Turns each bus-type connection link of the project into bus signals, once for each hierarchy
 * path of the link's schematic. For each link, ProcessBusLink skips links that are already visited
 * or masked. It refuses the trace objects of links with nothing active, and otherwise asks
 * SignalsCreator for a signal. When that signal has a BusSignalContext, each bus object in it
 * yields a wide signal whose per-index sub signals are created or reused. The bus signal may then
 * be rebuilt with an index range and kind taken from those wide signals. CompilationState is
 * shared across all calls, so no link, wide signal or sub signal is produced twice.
 */
using System.Diagnostics;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.ProjectUtils;
using Melnotro.Sch.SignalCreator.Signals;
using Melnotro.Sch.SignalCreator.Utils;
using Rt_Util;
using DiffPairInfo = Melnotro.Sch.SignalCreator.Model.DifferentialPairNameInfo;
using SignalInfo = Melnotro.Sch.SignalCreator.Model.SignalInfo;

namespace Melnotro.Sch.Compilation.Compiler.Processors
{
    public class BusLinksProcessor : IObjectsProcessor
    {
        private readonly SignalsCreator signalsCreator;
        private readonly Model.CompiledData compiledData;
        /// <summary>
        /// Taken from compiledData in the constructor and used only by CreateNewBusSignal, to split
        /// a differential pair suffix off the bus prefix.
        /// </summary>
        private readonly DifferentialPairNameResolver differentialPairNameResolver;

        public BusLinksProcessor(SignalsCreator signalsCreator, Model.CompiledData compiledData)
        {
            this.signalsCreator = signalsCreator;
            this.compiledData = compiledData;
            differentialPairNameResolver = compiledData.DifferentialPairNameResolver;
        }

        /// <summary>
        /// Entry point: walks all bus-type links of the project and hands each (link, hierarchy
        /// path) pair to ProcessBusLink, which writes its results into compiledData.
        /// </summary>
        public void Process(CompilationState compilationState)
        {
            var busLinks = compiledData.Project.GetConnectionLinksByType(ConnectionType.eBus);

            // Process bus links
            foreach (var busLink in busLinks)
            {
                // A schematic used at several places in the hierarchy is handled once per path,
                // because the visit keys checked in ProcessBusLink include the path.
                foreach (var hierarchyPath in compiledData.Hierarchies.GetAllHierarchy(busLink.GetSchematicId()))
                {
                    ProcessBusLink(busLink, hierarchyPath, compilationState);
                }
            }
        }

        /// <summary>
        /// Produces at most one bus signal for the link at this path and stores it with
        /// AddBusSignal. Along the way, wide signals and sub signals of every bus object reached by
        /// that signal are created or reused.
        /// </summary>
        private void ProcessBusLink(ConnectionLink busLink, SignalCreator.Project.HierarchyPath hierarchyPath, CompilationState compilationState)
        {
            var signalSchematic = signalsCreator.GetSchematic(busLink.GetSchematicId());
            // The visit key pairs the link with the path. A link already taken in as an object of
            // an earlier bus signal (see ProcessBusSignalObject) is skipped here, as is a link the
            // schematic masks.
            if (compilationState.VisitedConnectionLinks.Contains(CompilationState.CreateConnectionLinkVisit(busLink, hierarchyPath))
                || signalSchematic.IsMasked(busLink))
            {
                return;
            }

            // With no active trace object there is no signal. The objects returned by
            // GetTraceObjectsActive with the true flag are refused instead.
            if (!busLink.HasAnyTraceObjectActive(signalSchematic))
            {
                // The using scope ends with this block, so objectsToRefuse is only read inside it.
                using var pooledArray = new PooledObjectsReturnScope();
                var objectsToRefuse = busLink.GetTraceObjectsActive(signalSchematic, true, pooledArray);
                foreach (var objectToRefuse in objectsToRefuse)
                {
                    signalsCreator.RefuseObject(objectToRefuse.Id);
                }

                return;
            }

            var busSignal = signalsCreator.CreateSignal(busLink, hierarchyPath);
            // A signal without a BusSignalContext has no wide signals to gather, so it is stored
            // as created.
            if (busSignal.Context is not BusSignalContext busSignalContext)
            {
                compiledData.AddBusSignal(busSignal);
                return;
            }

            // Keyed by wide signal id. It is passed to the ProcessorsUtils helpers and later read
            // by TryGetBusSignalInFinalForm to merge index ranges and kinds.
            Dictionary<Layer3Id, WideSignalContext> wideSignalsContexts = new();
            var srcBusLinkObjectInfo = GetSourceBusLinkObjectInfo(busSignal);
            var srcBusLinkProcessed = false;
            // The source bus link is handled before the other objects, so its wide and sub signals
            // are built first. The flag makes the loop below skip it when it shows up again in
            // busSignal.Objects. A null source returns at once.
            ProcessBusSignalObject(srcBusLinkObjectInfo, srcBusLinkObjectInfo, ref srcBusLinkProcessed, busSignal, busSignalContext, wideSignalsContexts, compilationState);

            foreach (var busSignalObject in busSignal.Objects)
            {
                ProcessBusSignalObject(busSignalObject, srcBusLinkObjectInfo!, ref srcBusLinkProcessed, busSignal, busSignalContext, wideSignalsContexts, compilationState);
            }

            // When the merged kind is neither undefined nor generic, the signal is rebuilt with
            // the same id. For a global signal, each local signal is converted the same way and
            // attached to the new global one.
            if (TryGetBusSignalInFinalForm(busSignal, wideSignalsContexts, out var finalBusSignal))
            {
                if (busSignal is GlobalSignalInfo globalBusSignal && finalBusSignal is GlobalSignalInfo finalGlobalBusSignal)
                {
                    // Copy local signal to final signal
                    foreach (var localSignal in globalBusSignal.LocalSignals)
                    {
                        // The return value is ignored: when no rebuild applies, the out value is
                        // the local signal itself, so it is still added.
                        TryGetBusSignalInFinalForm(localSignal, wideSignalsContexts, out var finalLocalBusSignalTmp);
                        finalGlobalBusSignal.AddLocalSignal(finalLocalBusSignalTmp as LocalSignalInfo);
                    }
                }

                busSignal = finalBusSignal;
            }

            // Add signal
            compiledData.AddBusSignal(busSignal);
        }

        /// <summary>
        /// Handles one object of the bus signal. Only ConnectionLink values are used: each is
        /// marked visited, and a bus-typed one also gets a wide signal with its sub signals linked
        /// into the bus signal.
        /// </summary>
        private void ProcessBusSignalObject(
            ObjectInfo busSignalObject,
            ObjectInfo srcBusLinkObjectInfo,
            ref bool srcBusLinkProcessed,
            SignalInfo busSignal,
            BusSignalContext busSignalContext,
            Dictionary<Layer3Id, WideSignalContext> wideSignalsContexts,
            CompilationState compilationState)
        {
            if (busSignalObject == null)
            {
                return;
            }

            if (busSignalObject.Value is ConnectionLink connectionLink)
            {
                if (srcBusLinkObjectInfo != null)
                {
                    // The source link matches by both id and hierarchy path. On the first match
                    // the flag is set; any later match returns, so the source is processed exactly
                    // once.
                    if (busSignalObject.Value.Id.Equals(srcBusLinkObjectInfo.Value.Id)
                        && busSignalObject.HierarchyPath.Equals(srcBusLinkObjectInfo.HierarchyPath))
                    {
                        if (srcBusLinkProcessed)
                        {
                            return;
                        }

                        srcBusLinkProcessed = true;
                    }
                }

                // Recording the link against this bus signal is what lets ProcessBusLink skip it
                // when Process reaches the same link and path later.
                compilationState.AddVisitedConnectionLink(busSignalObject, connectionLink, busSignal);

                if (busSignalObject.Type is Rt_Schematic.TObjectId.eBus)
                {
                    // Null when a wide signal was already made for this link and path, or when the
                    // link has no active trace object.
                    var wideSignal = CreateWideSignal(busSignalObject, connectionLink, compilationState);
                    if (wideSignal != null)
                    {
                        // Order matters: sub signals are attached to the wide signal before it is
                        // stored, copied into the bus signal and linked locally to it.
                        ProcessBusLinkSignals(busSignalObject, wideSignal, compilationState);

                        compiledData.AddWideSignal(wideSignal);
                        ProcessorsUtils.CopyWideSignalSubSignalsToBusSignal(busSignal, wideSignal, wideSignalsContexts);
                        busSignalContext.AddWideSignalId(wideSignal.Id);
                        ProcessorsUtils.TryConnectBusAndWideSignalsLocally(busSignal as GlobalSignalInfo, wideSignal as GlobalSignalInfo, wideSignalsContexts);
                    }
                }
            }
        }

        /// <summary>
        /// Picks the bus object the bus signal is centred on. A source link id from the signal name
        /// info is used when it names a bus object of this signal. Otherwise the bus object with
        /// the most bus signals wins, and ties go to the lower offset. Returns null when no
        /// candidate has any bus signal.
        /// </summary>
        private ObjectInfo? GetSourceBusLinkObjectInfo(SignalInfo busSignal)
        {
            ObjectInfo? srcBusLinkObjectInfo = null;

            var sourceConnectionLinkId = signalsCreator.GetSignalNameInfo().SignalName.SourceConnectionLinkId;
            if (sourceConnectionLinkId != Layer2Id.Empty)
            {
                // This lookup runs right after CreateSignal in ProcessBusLink, so the signal name
                // info it uses is read from signalsCreator at that point.
                var bobjectInfo = busSignal.Objects.FindById(sourceConnectionLinkId);
                if (bobjectInfo.Type is Rt_Schematic.TObjectId.eBus)
                {
                    srcBusLinkObjectInfo = bobjectInfo;
                }
            }

            if (srcBusLinkObjectInfo is null)
            {
                var maxWideSignalsCount = 0;
                var minSubSignalIndexTmp = 0;
                foreach (var objectInfo in busSignal.Objects.WhereType(Rt_Schematic.TObjectId.eBus))
                {
                    if (objectInfo.Value is ConnectionLink connectionLink
                        && GetBusSignals(connectionLink, objectInfo) is { } busLinkSignals)
                    {
                        var wideSignalsCount = busLinkSignals.Count();
                        var minSubSignalIndex = busLinkSignals.GetOffset();
                        // Example: A has 4 signals at offset 2 and is taken (4 > 0). B has 4 at
                        // offset 0 and replaces A (equal count, 0 < 2). C has 8 at offset 5 and
                        // replaces B. A bus with zero signals never wins, since it must exceed 0.
                        if (wideSignalsCount > maxWideSignalsCount
                            || (wideSignalsCount == maxWideSignalsCount
                                && minSubSignalIndex < minSubSignalIndexTmp))
                        {
                            maxWideSignalsCount = wideSignalsCount;
                            minSubSignalIndexTmp = minSubSignalIndex;
                            srcBusLinkObjectInfo = objectInfo;
                        }
                    }
                }
            }

            return srcBusLinkObjectInfo;
        }

        /// <summary>
        /// For each index of the link's bus name, attaches a sub signal to the wide signal. It
        /// reuses one already produced for that (link id, path, index), or creates, records and
        /// stores a new one.
        /// </summary>
        private void ProcessBusLinkSignals(ObjectInfo busSignalBusLink, SignalInfo wideSignal, CompilationState compilationState)
        {
            if (busSignalBusLink.Value is not ConnectionLink busLink
                || wideSignal.Context is not WideSignalContext wideSignalContext)
            {
                return;
            }

            var busLinkSignals = GetBusSignals(busLink, busSignalBusLink);
            var busLinkSignalsCount = busLinkSignals?.Count() ?? 0;
            // The count is zero when the bus name yields no bus signals, so no sub signals are
            // made.
            for (var i = 0; i < busLinkSignalsCount; ++i)
            {
                var visit = CompilationState.CreateBusLinkVisit(
                    busSignalBusLink.Value.Id,
                    busSignalBusLink.HierarchyPath,
                    i);

                // The hit comes from an earlier sub signal that reached this link index through
                // another bus link. It is only connected to this wide signal, not created again.
                if (compilationState.BusLinkVisitToSubSignal.TryGetValue(visit, out var subSignal))
                {
                    wideSignalContext.AddSubSignalId(subSignal.Id);
                    ProcessorsUtils.TryConnectSubAndWideSignalsLocally(subSignal as GlobalSignalInfo, wideSignal as GlobalSignalInfo);
                }
                else
                {
                    // Create new sub signal
                    var newSubSignal = signalsCreator.CreateSignal(busLink, busSignalBusLink.HierarchyPath, busSignalIndex: i);
                    // Links and pins gathered by this CreateSignal call are marked visited against
                    // the new sub signal.
                    compilationState.AddVisitedConnectionLinks(newSubSignal);
                    compilationState.AddVisitedPins(signalsCreator.GetVisitedPins(), newSubSignal);
                    if (newSubSignal.Context is SubSignalContext subSignalContext)
                    {
                        subSignalContext.SetWideSignalId(wideSignal.Id);
                    }

                    wideSignalContext.AddSubSignalId(newSubSignal.Id);
                    ProcessorsUtils.TryConnectSubAndWideSignalsLocally(newSubSignal as GlobalSignalInfo, wideSignal as GlobalSignalInfo);

                    compiledData.AddSignal(newSubSignal);

                    // Other bus link that should be replaced by sub signal
                    foreach (var busSubSignalBusLink in newSubSignal.Objects)
                    {
                        // Every bus object carrying an index in the new sub signal is keyed to it.
                        // The same net reached later through that link and index then takes the
                        // branch above instead of making a duplicate.
                        if (busSubSignalBusLink.Type is Rt_Schematic.TObjectId.eBus
                            && busSubSignalBusLink.BusSignalIndex is { } busSubSignalBusLinkIndex)
                        {
                            visit = CompilationState.CreateBusLinkVisit(
                                busSubSignalBusLink.Value.Id,
                                busSubSignalBusLink.HierarchyPath,
                                busSubSignalBusLinkIndex);
                            compilationState.BusLinkVisitToSubSignal.Add(visit, newSubSignal);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the link's bus name in its own schematic along the object's hierarchy path,
        /// then parses it into bus signals. Null when the name gives none.
        /// </summary>
        private BusSignals? GetBusSignals(ConnectionLink busLink, ObjectInfo busLinkObjectInfo)
        {
            var busLinkSchematic = signalsCreator.GetSchematic(busLink.GetSchematicId());
            var busName = busLink.GetBusName(busLinkSchematic, signalsCreator, busLinkObjectInfo.HierarchyPath, signalsCreator.NamingFunctionsProvider, signalsCreator);
            return busName.GetBusSignalsFromSignalName();
        }

        /// <summary>
        /// Creates the wide signal of a bus link at one path, at most once.
        /// </summary>
        private SignalInfo? CreateWideSignal(ObjectInfo busLinkObjectInfo, ConnectionLink busLink, CompilationState compilationState)
        {
            // The same -2 index is used here and in the CreateSignal call below, so the visits
            // recorded after creation match this check.
            var visit = CompilationState.CreateConnectionLinkVisit(busLink, busLinkObjectInfo.HierarchyPath, -2);
            if (compilationState.VisitedConnectionLinks.Contains(visit))
            {
                return null;
            }

            var busLinkSchematic = signalsCreator.GetSchematic(busLink.GetSchematicId());
            // A link without active trace objects gets no wide signal, and null is returned.
            if (busLink.HasAnyTraceObjectActive(busLinkSchematic))
            {
                var wideSignal = signalsCreator.CreateSignal(busLink, busLinkObjectInfo.HierarchyPath, busSignalIndex: -2);
                compilationState.AddVisitedConnectionLinks(wideSignal);
                return wideSignal;
            }

            return null;
        }

        /// <summary>
        /// Merges the wide signals' ranges and kinds. The lowest offset becomes the minimum and the
        /// highest offset + width − 1 the maximum, with -1 treated as unset. Example: offset 0
        /// width 8 and offset 8 width 4 give 0..11; offset 0 width 0 gives a maximum of -1, which
        /// is ignored. Returns false with the input signal when no rebuild is needed.
        /// </summary>
        private bool TryGetBusSignalInFinalForm(SignalInfo busSignal, IReadOnlyDictionary<Layer3Id, WideSignalContext> wideSignalsContexts, out SignalInfo newBusSignal)
        {
            if (busSignal.Context is BusSignalContext busSignalContext)
            {
                var currMinIndex = -1;
                var currMaxIndex = -1;
                var currKind = TBusKind.eBusKindUndefined;

                foreach (var wideSignalId in busSignalContext.WideSignalsIds)
                {
                    if (wideSignalsContexts.TryGetValue(wideSignalId, out var wideSignalContext))
                    {
                        var minIndex = wideSignalContext.Offset;
                        var maxIndex = minIndex + wideSignalContext.Width - 1;
                        var kind = wideSignalContext.Kind;

                        if (minIndex != -1)
                        {
                            if (currMinIndex == -1 || minIndex < currMinIndex)
                            {
                                currMinIndex = minIndex;
                            }
                        }

                        if (maxIndex != -1)
                        {
                            if (currMaxIndex == -1 || maxIndex > currMaxIndex)
                            {
                                currMaxIndex = maxIndex;
                            }
                        }

                        if (kind != TBusKind.eBusKindUndefined)
                        {
                            // A negative difference means kind has the larger enum value, so the
                            // highest defined kind among the wide signals is kept.
                            if (currKind == TBusKind.eBusKindUndefined || (currKind - kind) < 0)
                            {
                                currKind = kind;
                            }
                        }
                    }
                }

                // Undefined and generic kinds leave the signal unchanged; only other kinds trigger
                // a rebuild.
                if (currKind is not TBusKind.eBusKindUndefined and not TBusKind.eBusKindGeneric)
                {
                    newBusSignal = CreateNewBusSignal(busSignal, busSignalContext, currMinIndex, currMaxIndex, currKind);
                    return true;
                }
            }

            newBusSignal = busSignal;

            return false;
        }

        /// <summary>
        /// Builds a replacement bus signal with the same id and objects, a context for the merged
        /// range and kind, and a name rebuilt from the bus prefix plus a range suffix.
        /// </summary>
        private SignalInfo CreateNewBusSignal(
            SignalInfo busSignal,
            BusSignalContext busSignalContext,
            int currMinIndex,
            int currMaxIndex,
            TBusKind currKind)
        {
            SignalFullNameInfo newSignalFullNameInfo;
            var busSignals = busSignal.FullNameInfo.HasAutogeneratedFullName
                ? BusSignals.Create(busSignal.FullNameInfo.FullName)
                : ConnectionSignalUtils.GetBusSignalsFromCoreObject(busSignal.FullNameInfo.SourceObject);
            if (busSignals != null)
            {
                var busKindString = string.Empty;
                if (currKind == TBusKind.eBusKindLowValueFirst)
                {
                    // Example: min 0, max 11 gives "[0..11]" for low-value-first and "[11..0]" for
                    // high-value-first. Any other kind leaves the suffix empty.
                    busKindString = $"[{currMinIndex}..{currMaxIndex}]";
                }
                else if (currKind == TBusKind.eBusKindHighValueFirst)
                {
                    busKindString = $"[{currMaxIndex}..{currMinIndex}]";
                }

                var busPrefix = busSignals.BusPrefix;
                var diffPairSuffix = string.Empty;
                // A prefix that parses as a differential pair is split, so the range suffix goes
                // after the pair's base name and its diff pair suffix is passed separately.
                if (differentialPairNameResolver.TryParseSignalNameAsDiffPair(busPrefix, out var diffPairInfo))
                {
                    busPrefix = diffPairInfo.Name;
                    diffPairSuffix = diffPairInfo.DiffPairSuffix;
                }

                newSignalFullNameInfo = new SignalFullNameInfo(busPrefix, diffPairSuffix, busKindString, busSignal.FullNameInfo, compiledData.Annotations);
            }
            else
            {
                newSignalFullNameInfo = busSignal.FullNameInfo;
            }

            // Create new bus signal
            var newBusSignalContext = new BusSignalContext(currMaxIndex - currMinIndex + 1, currMinIndex, currKind, busSignalContext.Prefix);
            newBusSignalContext.AddSubSignalsIds(busSignalContext.SubSignalsIds);
            newBusSignalContext.AddWideSignalsIds(busSignalContext.WideSignalsIds);

            SignalInfo newBusSignal;
            // A global signal keeps its Esd names; a local one keeps its schematic data and
            // hierarchy path.
            if (busSignal is GlobalSignalInfo globalBusSignal)
            {
                newBusSignal = new GlobalSignalInfo(globalBusSignal.Id, newSignalFullNameInfo, newBusSignalContext, globalBusSignal.EsdInterfaceName, globalBusSignal.EsdSignalName);
                ((GlobalSignalInfo)newBusSignal).AddObjects(busSignal.Objects);
            }
            else if (busSignal is LocalSignalInfo localBusSignal)
            {
                newBusSignal = new LocalSignalInfo(localBusSignal.Id, newSignalFullNameInfo, newBusSignalContext, localBusSignal.SchematicData, localBusSignal.HierarchyPath);
                ((LocalSignalInfo)newBusSignal).AddObjects(busSignal.Objects);
            }
            else
            {
                // Any other signal type is reported in debug builds and returned unchanged.
                global::System.Diagnostics.Debug.Fail("Unsupported type!");
                newBusSignal = busSignal;
            }

            return newBusSignal;
        }
    }
}
