/*
 * Checks the pins, ports and sheet entries on each compiled signal against the project's ERC
 * connection matrix and reports the matrix violations. Visit reads the matrix and the hierarchy
 * mode, and precomputes the connection codes that report when paired with themselves. Each signal,
 * and then each local signal of a global signal, goes through one pass. The pass clears and
 * refills a shared code-to-objects multimap, checks for lone unconnected items, checks each pair
 * of differing codes, and then checks for repeated codes. Collection must run before the two code
 * checks because they read the multimap it fills. Whether a signal is local or global decides
 * which relations it reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.Checks.Renameable;
using Melnotro.Sch.Validation.Violations.Nets;
using TErrorLevel = RT_ClientServerInterface.TErrorLevel;
using TConnectionCode = RT_Workspace.TConnectionCode;
using TPinElectrical = RT_Workspace.TPinElectrical;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.SignalCreator.Utils;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Compilation.AdaptersUtils;

namespace Melnotro.Sch.Validation.Checks.ConnectionMatrix
{
    public class ConnectionMatrixCheck : ProjectViolationCheck
    {
        /// <summary>
        /// Codes whose matrix entry against themselves is not NoReport, filled once in Visit;
        /// CheckMultipleSameConnectionCodeOnNet only looks at these codes.
        /// </summary>
        private readonly List<TConnectionCode> sameConnectionCodesToReport = new();
        /// <summary>
        /// Holds the objects of the signal currently being checked, grouped by connection code;
        /// every Check overload clears it first, so it never mixes two signals.
        /// </summary>
        private readonly MemoryRetainingMultiMap<TConnectionCode, CoreObject> connectionCodeToObjects = new();
        /// <summary>
        /// Reusable list of the multimap's keys, so the pairwise comparison can index the codes by
        /// position.
        /// </summary>
        private readonly List<TConnectionCode> connectionCodesBuffer = new();
        /// <summary>
        /// Ports and sheet entries already handled in one CheckPortSheetEntryPairs pass, so a
        /// linked pair is checked from one side only.
        /// </summary>
        private readonly HashSet<ObjectInfo> processedPortsAndSheetEntries = new();
        private readonly LocalSubSignalsProviderFunc compiledDataSubSignalsProviderFunc;
        private readonly LocalSubSignalsProviderFunc localSubSignalProviderFunc;
        /// <summary>
        /// Reusable buffer of non-pin objects for CheckUnconnectedNetItems; it is cleared there
        /// before use and again in Finish.
        /// </summary>
        private readonly List<ObjectInfo> bufferNonPinObjects = new List<ObjectInfo>();
        private readonly SignalUniquePinsQueryContext signalUniquePinsQueryContext;

        // from ProjectOptions
        private IERCConnectionMatrix ercConnectionMatrix;
        /// <summary>
        /// Decides whether port-to-port relations count as local (false) or global (true) in the
        /// ShouldBeCheckedInThisContext overloads.
        /// </summary>
        private bool isOneOfHierarchicalScopes;

        /// <summary>
        /// Resolves a sub-signal id to a signal, given the signal used as NoERC context; a null
        /// result is treated as no sub-signal.
        /// </summary>
        private delegate SignalInfo LocalSubSignalsProviderFunc(Layer3Id subSignalId, SignalInfo signalContext);

        public override void Visit(ProjectData project, CompiledData compiledData)
        {
            base.Visit(project, compiledData);

            // These two values must be set before any signal is visited, because every later check
            // reads them.
            ercConnectionMatrix = compiledData.ProjectOptions.ERCConnectionMatrix;
            isOneOfHierarchicalScopes = ProjectUtils.IsOneOfHierarchicalScopes(compiledData.HierarchyMode);

            foreach (TConnectionCode code in WorkspaceConsts.ConnectionCodeSet)
            {
                // Unconnected is skipped because the collector never stores that code, so it could
                // never have two objects. For example, if the matrix reports PinOutput against
                // PinOutput, two output pins on one net will later be reported.
                if (code != TConnectionCode.eCC_UnConnected &&
                    ercConnectionMatrix.ErrorLevel(code, code) != TErrorLevel.eErrorLevelNoReport)
                {
                    sameConnectionCodesToReport.Add(code);
                }
            }
        }

        public override void VisitSignal(SignalInfo signal)
        {
            // Ordinary signals resolve their wide sub-signals through the compiled-data provider.
            Check(signal, compiledDataSubSignalsProviderFunc);
        }

        public override void VisitWideSignal(SignalInfo signal)
        {
            // Wide signals pass the local provider, which then also serves the checks of their
            // local signals.
            Check(signal, localSubSignalProviderFunc);
        }

        public override void Finish()
        {
            base.Finish();
            bufferNonPinObjects.Clear();
        }

        /// <summary>
        /// The signal is first checked with itself as NoERC context. Each local signal of a global
        /// signal is then checked with the parent as context, so suppression for the local pieces
        /// comes from the global signal.
        /// </summary>
        private void Check(SignalInfo signal, LocalSubSignalsProviderFunc localSubSignalsProvider)
        {
            Check(signal, signal);
            if (signal is GlobalSignalInfo globalSignal)
            {
                IReadOnlyList<LocalSignalInfo> localSignals = globalSignal.LocalSignals;
                for (int i = 0, count = localSignals.Count; i < count; i++)
                {
                    Check(localSignals[i], localSubSignalsProvider, signal);
                }
            }
        }

        /// <summary>
        /// Any object that is not a pin, port or sheet entry yields unconnected, which the
        /// collector then drops.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private TConnectionCode GetConnectionCode(CoreObject coreObject)
        {
            if (coreObject is Pin pin)
            {
                return GetConnectionCode(pin);
            }

            if (coreObject is Port port)
            {
                return GetConnectionCode(port);
            }

            if (coreObject is SheetEntry sheetEntry)
            {
                return GetConnectionCode(sheetEntry);
            }

            return TConnectionCode.eCC_UnConnected;
        }

        /// <summary>
        /// Maps each listed electrical type to its pin code; any other electrical type maps to
        /// unconnected, so such pins are not collected.
        /// </summary>
        private TConnectionCode GetConnectionCode(Pin pin)
        {
            switch (pin.SchData.GetElectrical())
            {
                case TPinElectrical.eElectricInput:  return TConnectionCode.eCC_PinInput;
                case TPinElectrical.eElectricIO:  return TConnectionCode.eCC_PinIO;
                case TPinElectrical.eElectricOutput:  return TConnectionCode.eCC_PinOutput;
                case TPinElectrical.eElectricOpenCollector:  return TConnectionCode.eCC_PinOpenCollector;
                case TPinElectrical.eElectricHiZ:  return TConnectionCode.eCC_PinHiZ;
                case TPinElectrical.eEmitter:  return TConnectionCode.eCC_PinEmitter;
                case TPinElectrical.eElectricPower:  return TConnectionCode.eCC_PinPower;
                case TPinElectrical.eElectricOpenEmitter:  return TConnectionCode.eCC_PinOpenEmitter;
                default:  return TConnectionCode.eCC_UnConnected;
            }
        }

        /// <summary>
        /// The harness connection feeds into the conversion of the IO type. Input, output and IO
        /// keep their own port codes, and the other listed kinds all become PortUnspecified.
        /// </summary>
        private TConnectionCode GetConnectionCode(Port port)
        {
            switch (SchematicUtils.ConvertToPinElectrical(port.SchData.GetIOType(), IsConnectedToHarness(port)))
            {
                case TPinElectrical.eElectricInput:  return TConnectionCode.eCC_PortInput;
                case TPinElectrical.eElectricIO:  return TConnectionCode.eCC_PortBidirectional;
                case TPinElectrical.eElectricOutput:  return TConnectionCode.eCC_PortOutput;
                case TPinElectrical.eElectricOpenCollector:
                case TPinElectrical.eElectricHiZ:
                case TPinElectrical.eEmitter:
                case TPinElectrical.eElectricPower:
                case TPinElectrical.eElectricOpenEmitter:  return TConnectionCode.eCC_PortUnspecified;
                default:  return TConnectionCode.eCC_UnConnected;
            }
        }

        /// <summary>
        /// Same mapping as for ports, producing sheet-entry codes.
        /// </summary>
        private TConnectionCode GetConnectionCode(SheetEntry sheetEntry)
        {
            switch (SchematicUtils.ConvertToPinElectrical(sheetEntry.SchData.GetIOType(), IsConnectedToHarness(sheetEntry)))
            {
                case TPinElectrical.eElectricInput:  return TConnectionCode.eCC_SheetEntryInput;
                case TPinElectrical.eElectricIO:  return TConnectionCode.eCC_SheetEntryBidirectional;
                case TPinElectrical.eElectricOutput:  return TConnectionCode.eCC_SheetEntryOutput;
                case TPinElectrical.eElectricOpenCollector:
                case TPinElectrical.eElectricHiZ:
                case TPinElectrical.eEmitter:
                case TPinElectrical.eElectricPower:
                case TPinElectrical.eElectricOpenEmitter:  return TConnectionCode.eCC_SheetEntryUnspecified;
                default:  return TConnectionCode.eCC_UnConnected;
            }
        }

        private void Check(SignalInfo signal, SignalInfo noErcSignalContext)
        {
            connectionCodeToObjects.Clear();
            CollectNetItemsFromSignal(signal);

            // A global signal with one local signal skips this check here, because the caller's
            // loop runs the same check on that local signal. A global signal with no local signals
            // skips it as well.
            if (signal is not GlobalSignalInfo || ((GlobalSignalInfo)signal).LocalSignals.Count > 1)
            {
                CheckUnconnectedNetItems(signal, compiledDataSubSignalsProviderFunc, noErcSignalContext);
            }

            CheckDifferentConnectionCodesOnNet(signal, noErcSignalContext);
            CheckMultipleSameConnectionCodeOnNet(signal, noErcSignalContext);
        }

        /// <summary>
        /// Local signals always get the unconnected check, using whichever sub-signal provider the
        /// caller chose.
        /// </summary>
        private void Check(LocalSignalInfo localSignal, LocalSubSignalsProviderFunc localSubSignalsProvider, SignalInfo noErcSignalContext)
        {
            connectionCodeToObjects.Clear();
            CollectNetItemsFromSignal(localSignal);

            CheckUnconnectedNetItems(localSignal, localSubSignalsProvider, noErcSignalContext);

            CheckDifferentConnectionCodesOnNet(localSignal, noErcSignalContext);
            CheckMultipleSameConnectionCodeOnNet(localSignal, noErcSignalContext);
        }

        /// <summary>
        /// Unique pins are added first and then the other objects. Items that fail ShouldBeAnalyzed
        /// or map to unconnected never reach the multimap.
        /// </summary>
        private void CollectNetItemsFromSignal(SignalInfo signal)
        {
            void CollectNetItemIfValid(BaseObjectInfo baseObjectInfo)
            {
                if (ShouldBeAnalyzed(baseObjectInfo))
                {
                    CoreObject obj = baseObjectInfo.Value;
                    TConnectionCode connectionCode = GetConnectionCode(obj);
                    if (connectionCode != TConnectionCode.eCC_UnConnected)
                    {
                        connectionCodeToObjects.Add(connectionCode, obj);
                    }
                }
            }

            foreach (PinInfo pin in signal.GetUniquePins(signalUniquePinsQueryContext))
            {
                CollectNetItemIfValid(pin);
            }

            foreach (ObjectInfo objectInfo in signal.Objects)
            {
                CollectNetItemIfValid(objectInfo);
            }
        }

        /// <summary>
        /// Pins from alternate parts and jumper pins are excluded. So are inferred objects and
        /// objects inferred from a harness, and any other BaseObjectInfo kind.
        /// </summary>
        private bool ShouldBeAnalyzed(BaseObjectInfo baseObjectInfo)
        {
            if (baseObjectInfo is PinInfo pinInfo)
            {
                return !pinInfo.DoesItComeFromAlternatePart() && !pinInfo.IsJumperPin();
            }

            if (baseObjectInfo is ObjectInfo objectInfo)
            {
                return !objectInfo.IsInferredObject() && !objectInfo.IsInferredFromHarness();
            }

            return false;
        }

        /// <summary>
        /// Reports items that are effectively alone on the net. One case is a single item in total,
        /// for example one port and no pins. The other is a net of only pins that all sit on the
        /// same part at connected locations; there every pin is checked.
        /// </summary>
        private void CheckUnconnectedNetItems(SignalInfo signal, LocalSubSignalsProviderFunc subSignalsProvider, SignalInfo noErcSignalContext)
        {
            var buffer = bufferNonPinObjects;
            buffer.Clear();

            ConnectionSignalUtils.CollectNonPinObjects(signal, buffer);
            IReadOnlyObjectInfoCollection<PinInfo> pins = signal.GetUniquePins(signalUniquePinsQueryContext);
            if (buffer.Count + pins.Count == 1)
            {
                // FirstOrDefault on an empty buffer gives null, so the lone item falls back to the
                // single pin.
                var netItem = (BaseObjectInfo)buffer.FirstOrDefault() ?? pins.First();
                Check(netItem);
            }
            else if (buffer.Count == 0 && pins.Count != 0 && DoesAllPinsHasTheSameOrigin(pins))
            {
                foreach (PinInfo pin in pins)
                {
                    var netItem = pin;
                    Check(netItem);
                }
            }

            // Applies the same exclusions as ShouldBeAnalyzed, except for the alternate-part rule,
            // before looking up the matrix.
            void Check(BaseObjectInfo netItem)
            {
                if (netItem is ObjectInfo objectInfo && (objectInfo.IsInferredObject() || objectInfo.IsInferredFromHarness()))
                    return;

                if (netItem is PinInfo pinInfo && pinInfo.IsJumperPin())
                    return;

                CoreObject coreObject = netItem.Value;
                TConnectionCode connectionCode = GetConnectionCode(coreObject);
                // Nothing is reported when the matrix does not flag this code against unconnected.
                if (ercConnectionMatrix.ErrorLevel(connectionCode, TConnectionCode.eCC_UnConnected) == TErrorLevel.eErrorLevelNoReport)
                    return;

                // A wide signal that has at least one resolved, non-inferred sub-signal counts as
                // connected through that sub-signal, so no violation is added.
                bool isWideSignalWithSubSignals = false;
                if (signal.Context is WideSignalContext wideSignalContext)
                {
                    foreach (Layer3Id id in wideSignalContext.SubSignalsIds)
                    {
                        SignalInfo subSignal = subSignalsProvider(id, noErcSignalContext);
                        if (subSignal is not null && !subSignal.IsInferredSignal())
                        {
                            isWideSignalWithSubSignals = true;
                            break;
                        }
                    }
                }

                // The project variant comes from the pin's part; ports and sheet entries pass
                // null.
                if (!isWideSignalWithSubSignals)
                    AddViolation(new UnconnectedNetItem(coreObject, (netItem as PinInfo)?.Part.ProjectVariant, connectionCode), SuppressionProvider.GetNoErcsCollectiveInfo(noErcSignalContext));
            }
        }

        /// <summary>
        /// Returns true only when every pin belongs to the same part, with alternate parts mapped
        /// back to their original, and lies within tolerance of the first pin's location. For
        /// example, two pins of one part both at (10,10) give true, while a second part or a
        /// distant pin gives false.
        /// </summary>
        private bool DoesAllPinsHasTheSameOrigin(IReadOnlyObjectInfoCollection<PinInfo> pins)
        {
            Layer3Id? partInfoId = null;
            Point? location = null;
            int? proximityDelta = null;

            foreach (PinInfo pinInfo in pins)
            {
                if (pinInfo.Value.IsHidden())
                {
                    //If a hidden pin is found, it should be checked even if it is connected
                    return false;
                }

                IPartInfo partInfo = pinInfo.Part;
                if (partInfo is AlternatePartInfo alternatePartInfo)
                {
                    partInfo = alternatePartInfo.OriginalPartInfo;
                }

                // The first pin sets the reference part and location that every later pin is
                // compared against.
                if (partInfoId == null)
                {
                    partInfoId = partInfo.Id;
                    location = pinInfo.Value.Location;
                }
                else if (partInfo.Id != partInfoId || !pinInfo.Value.Location.AreConnected(location!.Value, ProximityDelta(partInfo)))
                {
                    return false;
                }
            }

            return true;

            // The tolerance is read from the schematic of the first compared pin's part and cached
            // through ??=, so the lookup happens once per call.
            int ProximityDelta(IPartInfo partInfo)
            {
                return (proximityDelta ??= ((CoreObject)partInfo.Part).GetSchematic(CompiledData.Project).GetConnectivityTolerance());
            }
        }

        /// <summary>
        /// Walks the wide signal's sub-signal ids, looks up each global sub-signal in compiled
        /// data, and returns its local signal with the matching id. It returns null when the
        /// context is not wide or no local signal matches.
        /// </summary>
        private SignalInfo GetLocalSubSignal(Layer3Id localSubSignalId, SignalInfo globalWideSignal)
        {
            if (globalWideSignal.Context is WideSignalContext context)
            {
                foreach (Layer3Id globalSubSignalId in context.SubSignalsIds)
                {
                    if (CompiledData.GetSignal(globalSubSignalId) is GlobalSignalInfo globalSubSignal)
                    {
                        foreach (LocalSignalInfo localSignal in globalSubSignal.LocalSignals)
                        {
                            if (localSignal.Id == localSubSignalId)
                                return localSignal;
                        }
                    }
                }
            }

            return null;
        }

        private void CheckDifferentConnectionCodesOnNet(SignalInfo signal, SignalInfo noErcSignalContext)
        {
            // Pairwise checks need at least two distinct codes; a single code can only be
            // repeated, which is handled elsewhere.
            if (connectionCodeToObjects.Count > 1)
            {
                connectionCodesBuffer.Clear();
                connectionCodeToObjects.CopyKeysTo(connectionCodesBuffer);
                CheckDifferentConnectionCodesOnNet(connectionCodesBuffer, signal, noErcSignalContext);
            }

            // Port and sheet-entry links are checked only on local signals.
            if (signal.GetRange() == SignalRange.eLocal)
            {
                CheckPortSheetEntryPairs(signal);
            }
        }

        /// <summary>
        /// Visits every unordered pair once; with three codes the pairs are (0,1), (0,2) and (1,2).
        /// The lower enum value always goes first, so a pair queries the same matrix cell whatever
        /// order the keys came in.
        /// </summary>
        private void CheckDifferentConnectionCodesOnNet(IReadOnlyList<TConnectionCode> foundConnectionCodes, SignalInfo signal, SignalInfo noErcSignalContext)
        {
            int count = foundConnectionCodes.Count;
            SignalRange signalRange = signal.GetRange();

            for (int i = 0; i < count - 1; i++)
            {
                for (int j = i + 1; j < count; j++)
                {
                    TConnectionCode connectionCode1, connectionCode2;
                    if (foundConnectionCodes[i] < foundConnectionCodes[j])
                    {
                        connectionCode1 = foundConnectionCodes[i];
                        connectionCode2 = foundConnectionCodes[j];
                    }
                    else
                    {
                        connectionCode1 = foundConnectionCodes[j];
                        connectionCode2 = foundConnectionCodes[i];
                    }

                    if (ercConnectionMatrix.ErrorLevel(connectionCode1, connectionCode2) != TErrorLevel.eErrorLevelNoReport
                        && ShouldBeCheckedInThisContext(connectionCode1, connectionCode2, signalRange))
                    {
                        // The violation carries every object stored under each of the two codes.
                        AddViolation(new DifferentConnectionCodesOnNet(
                                connectionCodeToObjects[connectionCode1],
                                connectionCodeToObjects[connectionCode2],
                                signal.FullNameInfo.FullName,
                                connectionCode1,
                                connectionCode2),
                            SuppressionProvider.GetNoErcsCollectiveInfo(noErcSignalContext));
                    }
                }
            }
        }

        /// <summary>
        /// Pin-pin pairs, and port-port pairs outside hierarchical scopes, are reported only on
        /// local signals. Every other pairing is reported only on global signals, so each relation
        /// is reported for a single range.
        /// </summary>
        private bool ShouldBeCheckedInThisContext(TConnectionCode connectionCode1, TConnectionCode connectionCode2, SignalRange signalRange)
        {
            if (IsPinsRelation(connectionCode1, connectionCode2) ||
                (IsPortsRelation(connectionCode1, connectionCode2) && !isOneOfHierarchicalScopes))
            {
                return signalRange == SignalRange.eLocal;
            }

            return signalRange == SignalRange.eGlobal;
        }

        private bool IsPinsRelation(TConnectionCode connectionCode1, TConnectionCode connectionCode2)
        {
            return Consts.cConnectionCodes_Pin.Contains(connectionCode1) && Consts.cConnectionCodes_Pin.Contains(connectionCode2);
        }

        private bool IsPortsRelation(TConnectionCode connectionCode1, TConnectionCode connectionCode2)
        {
            return Consts.cConnectionCodes_Port.Contains(connectionCode1) && Consts.cConnectionCodes_Port.Contains(connectionCode2);
        }

        /// <summary>
        /// HashSet.Add returns false for an item already seen, so the partner of a pair handled
        /// earlier is skipped.
        /// </summary>
        private void CheckPortSheetEntryPairs(SignalInfo signal)
        {
            processedPortsAndSheetEntries.Clear();
            foreach (ObjectInfo objectInfo in signal.Objects)
            {
                if (objectInfo is PortInfo portInfo)
                {
                    if (!portInfo.IsInferredFromHarness() && portInfo.LinkSheetEntry is not null && processedPortsAndSheetEntries.Add(portInfo))
                    {
                        processedPortsAndSheetEntries.Add(portInfo.LinkSheetEntry);
                        CheckPortSheetEntryPair(portInfo, portInfo.LinkSheetEntry, signal);
                    }
                }
                else if (objectInfo is SheetEntryInfo sheetEntryInfo)
                {
                    if (!sheetEntryInfo.IsInferredFromHarness() && sheetEntryInfo.LinkPort is not null && processedPortsAndSheetEntries.Add(sheetEntryInfo))
                    {
                        processedPortsAndSheetEntries.Add(sheetEntryInfo.LinkPort);
                        CheckPortSheetEntryPair(sheetEntryInfo.LinkPort, sheetEntryInfo, signal);
                    }
                }
            }
        }

        /// <summary>
        /// Compares the two linked codes directly against the matrix, without the range filter. The
        /// signal itself is used as the suppression context.
        /// </summary>
        private void CheckPortSheetEntryPair(PortInfo portInfo, SheetEntryInfo sheetEntryInfo, SignalInfo signal)
        {
            TConnectionCode portConnectionCode = GetConnectionCode(portInfo.Value);
            TConnectionCode sheetEntryConnectionCode = GetConnectionCode(sheetEntryInfo.Value);
            if (ercConnectionMatrix.ErrorLevel(portConnectionCode, sheetEntryConnectionCode) != TErrorLevel.eErrorLevelNoReport)
            {
                AddViolation(new DifferentConnectionCodesOnNet(portInfo.Value, sheetEntryInfo.Value, signal.FullNameInfo.FullName, portConnectionCode, sheetEntryConnectionCode), SuppressionProvider.GetNoErcsCollectiveInfo(signal));
            }
        }

        /// <summary>
        /// A code is reported when more than one object carries it and the signal's range allows
        /// that code.
        /// </summary>
        private void CheckMultipleSameConnectionCodeOnNet(SignalInfo signal, SignalInfo noErcSignalContext)
        {
            IReadOnlyList<CoreObject> value;

            foreach (TConnectionCode toReport in sameConnectionCodesToReport)
            {
                if (connectionCodeToObjects.TryGetValue(toReport, out value) && value.Count > 1 && ShouldBeCheckedInThisContext(toReport, signal.GetRange()))
                {
                    AddViolation(new MultipleSameConnectionCodeOnNet(value, signal.FullNameInfo.FullName, toReport), SuppressionProvider.GetNoErcsCollectiveInfo(noErcSignalContext));
                }
            }
        }

        /// <summary>
        /// On local signals, pins count, and ports count outside hierarchical scopes. On global
        /// signals, sheet entries count, and ports count in hierarchical scopes. For example, two
        /// sheet entries with the same code on a local signal are not reported there. Any other
        /// range throws.
        /// </summary>
        private bool ShouldBeCheckedInThisContext(TConnectionCode connectionCode, SignalRange signalRange)
        {
            switch (signalRange)
            {
                case SignalRange.eLocal:
                    return Consts.cConnectionCodes_Pin.Contains(connectionCode)
                           || (Consts.cConnectionCodes_Port.Contains(connectionCode) && !isOneOfHierarchicalScopes);

                case SignalRange.eGlobal:
                    return (Consts.cConnectionCodes_Port.Contains(connectionCode) && isOneOfHierarchicalScopes)
                           || Consts.cConnectionCodes_SheetEntry.Contains(connectionCode);
                default:
                    throw new ArgumentOutOfRangeException($"Unhandled value for signal range: {signalRange}");
            }
        }
    }
}
