/*
 * Decides whether an object from one schematic is equivalent to an object from another, using a
 * visitor. The caller stores the reference object with SetObject and both schematics with
 * SetSchematics. Each Visit overload compares its argument with the stored object and writes the
 * outcome to EqualsObjects. Type-specific checks cast down to shared layers (part, directive,
 * connection) and usually end with a placement check. Connection link comparisons record a link-id
 * map that later id-list comparisons use to translate first-schematic ids. The objects that
 * connections refer to by id can therefore only match after their links have been compared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using RT_Workspace;

namespace Melnotro.Sch.Core.DesignUtils
{
    /// <summary>
    /// Holds comparison state: the reference object, the two schematics, and a link-id map. The map
    /// lives as long as this visitor, so it carries over across Visit calls.
    /// </summary>
    public class CompareVisitor : ISchObjectVisitor, IObjectVisitor
    {
        /// <summary>
        /// May be null; every use goes through ?., so segment-difference notifications are simply
        /// dropped when it is absent.
        /// </summary>
        private readonly SchematicDataComparator schematicDataComparator;
        /// <summary>
        /// Reference object from the first schematic; every Visit overload compares its argument
        /// against this value.
        /// </summary>
        private SchematicObject schematicObject;
        /// <summary>
        /// Schematic the reference object belongs to; first-side connection ids and link queries
        /// are resolved against it.
        /// </summary>
        private SchematicData schematic1;
        /// <summary>
        /// Schematic the visited object belongs to; second-side connection ids and link queries are
        /// resolved against it.
        /// </summary>
        private SchematicData schematic2;
        /// <summary>
        /// Maps a link id in schematic1 to the id of the schematic2 link it was compared with.
        /// Entries are written whether or not that comparison succeeded, and they are never
        /// removed. A repeated comparison of the same first link overwrites its entry.
        /// CompareConnectionsIdsLists relies on this map to bring first-side ids into schematic2's
        /// id space.
        /// </summary>
        private readonly Dictionary<Layer2Id, Layer2Id> connectionLinksIdsMapper = new();

        /// <summary>
        /// The comparator can be omitted; segment-difference reporting is then skipped.
        /// </summary>
        public CompareVisitor(SchematicDataComparator schematicDataComparator = null)
        {
            this.schematicDataComparator = schematicDataComparator;
        }

        /// <summary>
        /// Result of the most recent Visit; the Parameter overload does not assign it, so the
        /// previous value stays.
        /// </summary>
        public bool                       EqualsObjects              { get; private set; }
        /// <summary>
        /// Connection ids of the last pair of links compared, copied before any check, so they are
        /// filled even when that comparison returns false; null until a link has been compared.
        /// </summary>
        public List<Layer2Id>             ProcessedConnectionsIds1   { get; private set; }
        public List<Layer2Id>             ProcessedConnectionsIds2   { get; private set; }

        /// <summary>
        /// Order-insensitive multiset equality: both sides are sorted and compared element by
        /// element, so duplicates count. Example: {3,1,1} vs {1,1,3} is true; {1,3} vs {1,3,3} is
        /// false.
        /// </summary>
        public static bool CompareIdsSequence(IEnumerable<Layer2Id> ids1, IEnumerable<Layer2Id> ids2)
        {
            return ids1.OrderBy(x => x).SequenceEqual(ids2.OrderBy(x => x));
        }

        /// <summary>
        /// Pairs each non-empty segment of the first list with a distinct, still unmatched segment
        /// of the second list. A segment and its reversal count as equal, and empty segments on
        /// either side are ignored. Because the match relation is exact equality up to direction,
        /// taking the first free candidate cannot spoil a later match. Example: [A, A] vs [A] fails
        /// because the second A finds no partner left.
        /// </summary>
        public static bool CompareSegmentsList(IReadOnlyList<Segment> segments1, IReadOnlyList<Segment> segments2)
        {
            // Tracks which segments of the second list are used, so one segment cannot satisfy two
            // from the first list.
            bool[] matchedSegments2 = new bool[segments2.Count];

            for (int i = 0; i < segments2.Count; i++)
            {
                // Empty segments start out matched, which keeps them out of pairing and out of the
                // final all-matched check.
                matchedSegments2[i] = segments2[i].IsEmpty();
            }

            foreach (Segment segment1 in segments1)
            {
                if (segment1.IsEmpty()) continue;

                bool foundMatch = false;
                for (int j = 0; j < segments2.Count; j++)
                {
                    if (!matchedSegments2[j])
                    {
                        Segment segment2 = segments2[j];
                        // Skips the candidate unless its endpoints equal segment1's in the same or
                        // the reversed order.
                        if (!(segment1.GetPoint1().Equals(segment2.GetPoint1()) && segment1.GetPoint2().Equals(segment2.GetPoint2())) &&
                            !(segment1.GetPoint1().Equals(segment2.GetPoint2()) && segment1.GetPoint2().Equals(segment2.GetPoint1())))
                        {
                            continue;
                        }

                        matchedSegments2[j] = true;
                        foundMatch = true;
                        break;
                    }
                }

                // A non-empty first-list segment with no partner ends the comparison immediately.
                if (!foundMatch)
                {
                    return false;
                }
            }

            // Any second-list segment left unmatched means that list has an extra non-empty
            // segment.
            return matchedSegments2.All((matched) => matched);
        }

        /// <summary>
        /// Must be called before the visit; the object stays set for further visits until it is
        /// replaced.
        /// </summary>
        public void SetObject(SchematicObject schObject)
        {
            schematicObject = schObject;
        }

        /// <summary>
        /// Must be set before visiting connections, net labels, blankets, directives or parts with
        /// pins, because those comparisons look up links by id in these schematics.
        /// </summary>
        public void SetSchematics(SchematicData schematic1, SchematicData schematic2)
        {
            this.schematic1 = schematic1;
            this.schematic2 = schematic2;
        }

        public void Visit(Blanket blanket)
        {
            // The pattern match makes a reference object of another type produce false.
            EqualsObjects = schematicObject is Blanket blanket1 && Compare(blanket1, blanket);
        }

        /// <summary>
        /// Blankets match when their directive object, part and sheet symbol ids agree and their
        /// connections map to the same links. Their sections must also agree as undirected segments
        /// in any order, and their placement must match.
        /// </summary>
        private bool Compare(Blanket blanket1, Blanket blanket2)
        {
            // Connection ids go through the link map, but the other ids are compared directly, so
            // those objects must keep the same ids in both schematics.
            if (!CompareIdsSequence(blanket1.GetDirectiveObjectsIds(), blanket2.GetDirectiveObjectsIds()) ||
                !CompareConnectionsIdsLists(blanket1.GetConnectionsIds(), blanket2.GetConnectionsIds()) ||
                !CompareIdsSequence(blanket1.GetPartsIds(), blanket2.GetPartsIds()) ||
                !CompareIdsSequence(blanket1.GetSheetSymbolsIds(), blanket2.GetSheetSymbolsIds()))
            {
                return false;
            }

            // The section comparer treats reversed endpoints as equal and hashes symmetrically,
            // which Except needs inside CompareTwoListsIgnoringOrder.
            IEqualityComparer<ISection> comparer = GetISectionsComparer();
            if (!CompareTwoListsIgnoringOrder(blanket1.GetSections(), blanket2.GetSections(), comparer))
            {
                return false;
            }

            return Compare((CoreCanvasObject)blanket1, (CoreCanvasObject)blanket2);
        }

        public void Visit(Bus bus)
        {
            EqualsObjects = Compare(schematicObject as Bus, bus);
        }

        /// <summary>
        /// A bus adds no checks of its own beyond the shared connection comparison.
        /// </summary>
        private bool Compare(Bus bus1, Bus bus2)
        {
            if (!Compare((Connection)bus1, (Connection)bus2))
            {
                return false;
            }

            return true;
        }

        public void Visit(BusEmpty busEmpty)
        {
            EqualsObjects = Compare(schematicObject as BusEmpty, busEmpty);
        }

        /// <summary>
        /// An empty bus is compared exactly as a bus.
        /// </summary>
        private bool Compare(BusEmpty busEmpty1, BusEmpty busEmpty2)
        {
            if (!Compare((Bus)busEmpty1, (Bus)busEmpty2))
            {
                return false;
            }

            return true;
        }

        public void Visit(BusEntry busEntry)
        {
            EqualsObjects = Compare(schematicObject as BusEntry, busEntry);
        }

        private bool Compare(BusEntry busEntry1, BusEntry busEntry2)
        {
            if (!Compare((PartBase)busEntry1, (PartBase)busEntry2))
            {
                return false;
            }

            if (busEntry1.AutoGenerated != busEntry2.AutoGenerated)
            {
                return false;
            }

            // Endpoints are paired by position, endpoint 1 with endpoint 1, so an entry with
            // swapped endpoints does not match.
            if (!CompareConnectionsIdsLists(busEntry1.GetEndpoint1().GetBusesIds(), busEntry2.GetEndpoint1().GetBusesIds()) ||
                !CompareConnectionsIdsLists(busEntry1.GetEndpoint2().GetBusesIds(), busEntry2.GetEndpoint2().GetBusesIds()))
            {
                return false;
            }

            return true;
        }

        public void Visit(CompileMask compileMask)
        {
            EqualsObjects = schematicObject is CompileMask compileMask1 && Compare(compileMask1, compileMask);
        }

        /// <summary>
        /// Compile masks must have equal bounding boxes before their placement is compared.
        /// </summary>
        private bool Compare(CompileMask compileMask1, CompileMask compileMask2)
        {
            if (!compileMask1.BoundingBox().Equals(compileMask2.BoundingBox()))
            {
                return false;
            }

            return Compare((CoreCanvasObject)compileMask1, (CoreCanvasObject)compileMask2);
        }

        public void Visit(CrossSheetConnector crossSheet)
        {
            EqualsObjects = Compare(schematicObject as CrossSheetConnector, crossSheet);
        }

        /// <summary>
        /// Cross-sheet connectors are compared only by the shared part checks.
        /// </summary>
        private bool Compare(CrossSheetConnector crossSheet1, CrossSheetConnector crossSheet2)
        {
            if (!Compare((PartBase)crossSheet1, (PartBase)crossSheet2))
            {
                return false;
            }

            return true;
        }

        public void Visit(DifferentialPair diffPair)
        {
            EqualsObjects = Compare(schematicObject as DifferentialPair, diffPair);
        }

        /// <summary>
        /// Differential pairs need matching rules and net classes from the shared parameter-set
        /// check, plus the same differential-pair net classes in any order.
        /// </summary>
        private bool Compare(DifferentialPair diffPair1, DifferentialPair diffPair2)
        {
            if (!Compare((ParameterSetBase)diffPair1, (ParameterSetBase)diffPair2))
            {
                return false;
            }

            IEqualityComparer<Parameter> comparer = GetParametersComparer();
            if (!CompareTwoListsIgnoringOrder(diffPair1.GetDifferentialPairNetClasses(), diffPair2.GetDifferentialPairNetClasses(), comparer))
            {
                return false;
            }

            return true;
        }

        public void Visit(HarnessConnector harnessConnector)
        {
            EqualsObjects = Compare(schematicObject as HarnessConnector, harnessConnector);
        }

        /// <summary>
        /// Harness connectors need the part checks, the same harness type, and entries that agree
        /// pairwise.
        /// </summary>
        private bool Compare(HarnessConnector harnessConnector1, HarnessConnector harnessConnector2)
        {
            if (!Compare((PartBase)harnessConnector1, (PartBase)harnessConnector2))
            {
                return false;
            }

            if (harnessConnector1.GetHarnessType() != harnessConnector2.GetHarnessType())
            {
                return false;
            }

            IEqualityComparer<HarnessEntry> comparer = GetHarnessEntriesComparer();
            // Entries are sorted by Id on each side and paired by rank. The comparer checks only
            // harness type, so entries that differ in anything else still match, but their counts
            // must be equal.
            if (!harnessConnector1.GetHarnessEntries().OrderBy(x => x.Id).SequenceEqual(harnessConnector2.GetHarnessEntries().OrderBy(x => x.Id), comparer))
            {
                return false;
            }

            return true;
        }

        public void Visit(ManualJunction manualJunction)
        {
            EqualsObjects = Compare(schematicObject as ManualJunction, manualJunction);
        }

        /// <summary>
        /// A manual junction is compared as a net, which in turn is compared as a connection.
        /// </summary>
        private bool Compare(ManualJunction manualJunction1, ManualJunction manualJunction2)
        {
            if (!Compare((Net)manualJunction1, (Net)manualJunction2))
            {
                return false;
            }

            return true;
        }

        public void Visit(Net net)
        {
            EqualsObjects = Compare(schematicObject as Net, net);
        }

        /// <summary>
        /// A net adds nothing to the shared connection comparison.
        /// </summary>
        private bool Compare(Net net1, Net net2)
        {
            if (!Compare((Connection)net1, (Connection)net2))
            {
                return false;
            }

            return true;
        }

        public void Visit(NetEmpty netEmpty)
        {
            EqualsObjects = Compare(schematicObject as NetEmpty, netEmpty);
        }

        /// <summary>
        /// An empty net is compared exactly as a net.
        /// </summary>
        private bool Compare(NetEmpty netEmpty1, NetEmpty netEmpty2)
        {
            if (!Compare((Net)netEmpty1, (Net)netEmpty2))
            {
                return false;
            }

            return true;
        }

        public void Visit(NetLabel netLabel)
        {
            EqualsObjects = Compare(schematicObject as NetLabel, netLabel);
        }

        /// <summary>
        /// Net labels need equal location and text, connections that map to the same links, and the
        /// same placement.
        /// </summary>
        private bool Compare(NetLabel netLabel1, NetLabel netLabel2)
        {
            if (netLabel1.Location != netLabel2.Location || netLabel1.Text != netLabel2.Text)
            {
                return false;
            }

            if (!CompareConnectionsIdsLists(netLabel1.GetConnectionsIds(), netLabel2.GetConnectionsIds()))
            {
                return false;
            }

            return Compare((CoreCanvasObject)netLabel1, (CoreCanvasObject)netLabel2);
        }

        public void Visit(NoErc noErc)
        {
            EqualsObjects = Compare(schematicObject as NoErc, noErc);
        }

        /// <summary>
        /// NoErc directives need the shared directive checks plus matching suppression settings.
        /// </summary>
        private bool Compare(NoErc noErc1, NoErc noErc2)
        {
            if (!Compare((DirectiveObject)noErc1, (DirectiveObject)noErc2))
            {
                return false;
            }

            if (noErc1.GetConnectionPairsToSuppress() != noErc2.GetConnectionPairsToSuppress() ||
                noErc1.GetSuppressAll() != noErc2.GetSuppressAll() ||
                !noErc1.GetErrorKindSetToSuppress().OrderBy(x => x).SequenceEqual(noErc2.GetErrorKindSetToSuppress().OrderBy(x => x)))
            {
                return false;
            }

            return true;
        }

        public void Visit(ParameterSet parameterSet)
        {
            EqualsObjects = Compare(schematicObject as ParameterSet, parameterSet);
        }

        /// <summary>
        /// Parameter sets need the shared rules and net classes plus the same component classes, in
        /// any order.
        /// </summary>
        private bool Compare(ParameterSet parameterSet1, ParameterSet parameterSet2)
        {
            if (!Compare((ParameterSetBase)parameterSet1, (ParameterSetBase)parameterSet2))
            {
                return false;
            }

            IEqualityComparer<Parameter> comparer = GetParametersComparer();
            if (!CompareTwoListsIgnoringOrder(parameterSet1.GetComponentClasses(), parameterSet2.GetComponentClasses(), comparer))
            {
                return false;
            }

            return true;
        }

        public void Visit(Part part)
        {
            EqualsObjects = Compare(schematicObject as Part, part);
        }

        /// <summary>
        /// Parts need the part checks plus the same designator, current footprint name and blanket
        /// ids.
        /// </summary>
        private bool Compare(Part part1, Part part2)
        {
            if (!Compare((PartBase)part1, (PartBase)part2))
            {
                return false;
            }

            if (part1.Designator != part2.Designator || part1.CurrentFootprintName != part2.CurrentFootprintName ||
                !CompareIdsSequence(part1.GetBlanketsIds(), part2.GetBlanketsIds()))
            {
                return false;
            }

            return true;
        }

        public void Visit(Port port)
        {
            EqualsObjects = Compare(schematicObject as Port, port);
        }

        /// <summary>
        /// Ports need the part checks plus the same harness type.
        /// </summary>
        private bool Compare(Port port1, Port port2)
        {
            if (!Compare((PartBase)port1, (PartBase)port2))
            {
                return false;
            }

            if (port1.GetHarnessType() != port2.GetHarnessType())
            {
                return false;
            }

            return true;
        }

        public void Visit(PowerObject powerObject)
        {
            EqualsObjects = Compare(schematicObject as PowerObject, powerObject);
        }

        /// <summary>
        /// Power objects are compared only by the shared part checks.
        /// </summary>
        private bool Compare(PowerObject powerObject1, PowerObject powerObject2)
        {
            if (!Compare((PartBase)powerObject1, (PartBase)powerObject2))
            {
                return false;
            }

            return true;
        }

        public void Visit(Probe probe)
        {
            EqualsObjects = Compare(schematicObject as Probe, probe);
        }

        /// <summary>
        /// Probes need the directive checks plus the same parameters in any order, using name,
        /// value and description.
        /// </summary>
        private bool Compare(Probe probe1, Probe probe2)
        {
            if (!Compare((DirectiveObject)probe1, (DirectiveObject)probe2))
            {
                return false;
            }

            IEqualityComparer<Parameter> comparer = GetParametersComparer();
            if (!CompareTwoListsIgnoringOrder(probe1.GetParameters(), probe2.GetParameters(), comparer))
            {
                return false;
            }

            return true;
        }

        public void Visit(SheetSymbol sheetSymbol)
        {
            EqualsObjects = Compare(schematicObject as SheetSymbol, sheetSymbol);
        }

        /// <summary>
        /// Sheet symbols need the part checks, and several identifying fields must agree:
        /// designator, raw file name, index, symbol type and revision GUID. Their blanket ids and
        /// sheet entries must also match.
        /// </summary>
        private bool Compare(SheetSymbol sheetSymbol1, SheetSymbol sheetSymbol2)
        {
            if (!Compare((PartBase)sheetSymbol1, (PartBase)sheetSymbol2))
            {
                return false;
            }

            if (sheetSymbol1.GetDesignator() != sheetSymbol2.GetDesignator() ||
                sheetSymbol1.GetSymbolSchematicFileNameRaw() != sheetSymbol2.GetSymbolSchematicFileNameRaw() ||
                sheetSymbol1.GetIndex() != sheetSymbol2.GetIndex() ||
                sheetSymbol1.GetSymbolType() != sheetSymbol2.GetSymbolType() ||
                sheetSymbol1.GetRevisionGuid() != sheetSymbol2.GetRevisionGuid() ||
                !CompareIdsSequence(sheetSymbol1.GetBlanketsIds(), sheetSymbol2.GetBlanketsIds()))
            {
                return false;
            }

            IEqualityComparer<SheetEntry> comparer = GetSheetEntriesComparer();
            // Entries are paired by Id rank and compared only by harness type, as for harness
            // connectors.
            if (!sheetSymbol1.GetSheetEntries().OrderBy(x => x.Id).SequenceEqual(sheetSymbol2.GetSheetEntries().OrderBy(x => x.Id), comparer))
            {
                return false;
            }

            return true;
        }

        public void Visit(SignalHarness signalHarness)
        {
            EqualsObjects = Compare(schematicObject as SignalHarness, signalHarness);
        }

        /// <summary>
        /// Signal harnesses need the connection checks plus the same color.
        /// </summary>
        private bool Compare(SignalHarness signalHarness1, SignalHarness signalHarness2)
        {
            if (!Compare((Connection)signalHarness1, (Connection)signalHarness2))
            {
                return false;
            }

            if (signalHarness1.Color != signalHarness2.Color)
            {
                return false;
            }

            return true;
        }

        public void Visit(SignalHarnessEmpty signalHarnessEmpty)
        {
            EqualsObjects = Compare(schematicObject as SignalHarnessEmpty, signalHarnessEmpty);
        }

        /// <summary>
        /// An empty signal harness is compared exactly as a signal harness.
        /// </summary>
        private bool Compare(SignalHarnessEmpty signalHarnessEmpty1, SignalHarnessEmpty signalHarnessEmpty2)
        {
            if (!Compare((SignalHarness)signalHarnessEmpty1, (SignalHarness)signalHarnessEmpty2))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Generic objects fall back to the placement-only comparison; the cast requires a
        /// SchematicDataObject.
        /// </summary>
        public void Visit(BaseObject baseObject)
        {
            Visit((SchematicDataObject)baseObject);
        }

        /// <summary>
        /// Base check for canvas objects: exact runtime type, location, mirroring and orientation.
        /// Type equality is strict, so a Bus and a BusEmpty at the same place are unequal even
        /// though one overload treats an empty bus as a bus.
        /// </summary>
        private bool Compare(CoreCanvasObject canvasObject1, CoreCanvasObject canvasObject2)
        {
            return canvasObject1.GetType() == canvasObject2.GetType() &&
                   canvasObject1.Location == canvasObject2.Location &&
                   canvasObject1.IsMirrored == canvasObject2.IsMirrored &&
                   canvasObject1.Orientation == canvasObject2.Orientation;
        }

        /// <summary>
        /// Fallback used by polygons, inactive NoErc objects, and collapsed blankets and masks:
        /// only type and placement are compared.
        /// </summary>
        public void Visit(SchematicDataObject schematicDataObject)
        {
            EqualsObjects = Compare((CoreCanvasObject)schematicObject, (CoreCanvasObject)schematicDataObject);
        }

        public void Visit(Polygon polygon)
        {
            Visit((SchematicDataObject)polygon);
        }

        public void Visit(NoErcInactive noErcInactive)
        {
            Visit((SchematicDataObject)noErcInactive);
        }

        public void Visit(BlanketCollapsed blanketCollapsed)
        {
            Visit((SchematicDataObject)blanketCollapsed);
        }

        public void Visit(CompileMaskCollapsed compileMaskCollapsed)
        {
            Visit((SchematicDataObject)compileMaskCollapsed);
        }

        /// <summary>
        /// Labels are compared by type and placement only; their content is not examined here.
        /// </summary>
        public void Visit(Label label)
        {
            EqualsObjects = Compare((CoreCanvasObject)schematicObject, (CoreCanvasObject)label);
        }

        public void Visit(Parameter parameter)
        {
            // don't do anything as parameters are always compared for objects that access them
        }

        /// <summary>
        /// Text frames are compared by type and placement only; their content is not examined here.
        /// </summary>
        public void Visit(TextFrame textFrame)
        {
            EqualsObjects = Compare((CoreCanvasObject)schematicObject, (CoreCanvasObject)textFrame);
        }

        public void Visit(FunctionalBlock functionalBlock)
        {
            EqualsObjects = Compare(schematicObject as FunctionalBlock, functionalBlock);
        }

        /// <summary>
        /// Functional blocks need the same placement, then the same name and schematic file name,
        /// compared ordinally and case-sensitively.
        /// </summary>
        private bool Compare(FunctionalBlock functionalBlock1, FunctionalBlock functionalBlock2)
        {
            if (!Compare((CoreCanvasObject)functionalBlock1, (CoreCanvasObject)functionalBlock2))
            {
                return false;
            }

            if (!string.Equals(functionalBlock1.Name, functionalBlock2.Name))
            {
                return false;
            }

            if (!string.Equals(functionalBlock1.SchematicFileName, functionalBlock2.SchematicFileName))
            {
                return false;
            }

            return true;
        }

        public void Visit(FunctionalConnectionLine functionalConnectionLine)
        {
            EqualsObjects = Compare(schematicObject as FunctionalConnectionLine, functionalConnectionLine);
        }

        /// <summary>
        /// Functional connection lines are compared only by the shared connection checks.
        /// </summary>
        private bool Compare(FunctionalConnectionLine functionalConnectionLine1, FunctionalConnectionLine functionalConnectionLine2)
        {
            if (!Compare((Connection)functionalConnectionLine1, (Connection)functionalConnectionLine2))
            {
                return false;
            }

            return true;
        }

        public void Visit(SchematicBlock schematicBlock)
        {
            EqualsObjects = Compare(schematicObject as SchematicBlock, schematicBlock);
        }

        /// <summary>
        /// Schematic blocks need the same placement, the same reuse-block data, and the same
        /// corner.
        /// </summary>
        private bool Compare(SchematicBlock schematicBlock1, SchematicBlock schematicBlock2)
        {
            if (!Compare((CoreCanvasObject)schematicBlock1, (CoreCanvasObject)schematicBlock2))
            {
                return false;
            }

            if (!Compare((IReuseBlockImplementation)schematicBlock1, (IReuseBlockImplementation)schematicBlock2))
            {
                return false;
            }

            return schematicBlock1.Corner == schematicBlock2.Corner;
        }

        public void Visit(ReuseSheetSymbol reuseSheetSymbol)
        {
            EqualsObjects = Compare(schematicObject as ReuseSheetSymbol, reuseSheetSymbol);
        }

        /// <summary>
        /// Reuse sheet symbols must pass the full sheet symbol comparison and then the reuse-block
        /// comparison.
        /// </summary>
        private bool Compare(ReuseSheetSymbol reuseSheetSymbol1, ReuseSheetSymbol reuseSheetSymbol2)
        {
            if (!Compare((SheetSymbol)reuseSheetSymbol1, (SheetSymbol)reuseSheetSymbol2))
            {
                return false;
            }

            if (!Compare((IReuseBlockImplementation)reuseSheetSymbol1, (IReuseBlockImplementation)reuseSheetSymbol2))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reuse data matches when the designators are ordinally equal and the reuse-block object
        /// lists hold the same elements, compared as sorted sequences so order does not matter.
        /// </summary>
        private bool Compare(IReuseBlockImplementation reuseBlockImplementation1, IReuseBlockImplementation reuseBlockImplementation2)
        {
            if (!string.Equals(reuseBlockImplementation1.Designator, reuseBlockImplementation2.Designator))
            {
                return false;
            }

            if (!reuseBlockImplementation1.ReuseBlockObjects.OrderBy(x => x)
                    .SequenceEqual(reuseBlockImplementation2.ReuseBlockObjects.OrderBy(x => x)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shared by parameter sets and differential pairs: directive checks first, then rules and
        /// net classes compared with the parameter comparer in any order.
        /// </summary>
        private bool Compare(ParameterSetBase parameterSetBase1, ParameterSetBase parameterSetBase2)
        {
            if (!Compare((DirectiveObject)parameterSetBase1, (DirectiveObject)parameterSetBase2))
            {
                return false;
            }

            IEqualityComparer<Parameter> comparer = GetParametersComparer();
            if (!CompareTwoListsIgnoringOrder(parameterSetBase1.GetRules(), parameterSetBase2.GetRules(), comparer) ||
                !CompareTwoListsIgnoringOrder(parameterSetBase1.GetNetClasses(), parameterSetBase2.GetNetClasses(), comparer))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A connection is compared through the link that contains it, looked up by id in its own
        /// schematic, then by connection type and line width. The link comparison also records the
        /// link mapping, so visiting connections feeds the map that later id-list comparisons
        /// depend on.
        /// </summary>
        private bool Compare(Connection connection1, Connection connection2)
        {
            if (!Compare(schematic1.GetConnectionLink(connection1.Id), schematic2.GetConnectionLink(connection2.Id)))
            {
                return false;
            }

            if (connection1.GetConnectionType() != connection2.GetConnectionType() || connection1.LineWidth != connection2.LineWidth)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Link comparison first records the pair in the id map and snapshots both links'
        /// connection ids. It then requires equal connection types and the same directive object,
        /// blanket, net label and (for buses) bus-entry endpoint ids. Connected pin ids and
        /// segments, up to order and direction, must also agree. The cheap id checks run before the
        /// pooled pin and segment queries.
        /// </summary>
        public bool Compare(ConnectionLink connectionLink1, ConnectionLink connectionLink2)
        {
            // Written before any check, so even an unequal pair becomes a mapping for later id
            // translation.
            connectionLinksIdsMapper[connectionLink1.Id] = connectionLink2.Id;

            ProcessedConnectionsIds1 = new List<Layer2Id>(connectionLink1.GetConnectionsIds());
            ProcessedConnectionsIds2 = new List<Layer2Id>(connectionLink2.GetConnectionsIds());
            if (connectionLink1.GetConnectionsType() != connectionLink2.GetConnectionsType())
            {
                return false;
            }

            if (!CompareIdsSequence(connectionLink1.GetDirectiveObjectsIds(schematic1), connectionLink2.GetDirectiveObjectsIds(schematic2)) ||
                !CompareIdsSequence(connectionLink1.GetBlanketsIds(schematic1, withoutRepetition: false), connectionLink2.GetBlanketsIds(schematic2, withoutRepetition: false)) ||
                !CompareIdsSequence(connectionLink1.GetNetLabelsIds(schematic1), connectionLink2.GetNetLabelsIds(schematic2)) ||
                connectionLink1.Is(ConnectionType.eBus) && !CompareIdsSequence(connectionLink1.GetBusEntryEndpointsIds(schematic1), connectionLink2.GetBusEntryEndpointsIds(schematic2)))
            {
                return false;
            }

            // Pooled collections returned by the pin and segment queries belong to this scope and
            // are handed back when it is disposed, so they must not escape the block.
            using (PooledObjectsReturnScope transient = new PooledObjectsReturnScope())
            {
                // Pins are matched only by id, as a multiset, not by position or name.
                if (!CompareIdsSequence(connectionLink1.GetConnectedPins(schematic1, transient).Select(x => x.Id), connectionLink2.GetConnectedPins(schematic2, transient).Select(x => x.Id)))
                {
                    return false;
                }

                var segments1 = connectionLink1.GetSegments(schematic1, transient);
                var segments2 = connectionLink2.GetSegments(schematic2, transient);

                if (!CompareSegmentsList(segments1, segments2))
                {
                    // Before returning false, tells the comparator which kind of link had
                    // differing segments; types other than net, bus and signal harness are not
                    // reported.
                    switch (connectionLink1.GetConnectionsType())
                    {
                        case ConnectionType.eNet:
                            schematicDataComparator?.SetFoundNetSegmentsDifference(true);
                            break;
                        case ConnectionType.eBus:
                            schematicDataComparator?.SetFoundBusSegmentsDifference(true);
                            break;
                        case ConnectionType.eSignalHarness:
                            schematicDataComparator?.SetFoundSignalHarnessSegmentsDifference(true);
                            break;
                        default:
                            break;
                    }

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Directive objects need the same location, connections that map to the same links, the
        /// same blanket ids, and the same placement.
        /// </summary>
        private bool Compare(DirectiveObject directiveObject1, DirectiveObject directiveObject2)
        {
            if (directiveObject1.Location != directiveObject2.Location ||
                !CompareConnectionsIdsLists(directiveObject1.GetConnectionsIds(), directiveObject2.GetConnectionsIds()) ||
                !CompareIdsSequence(directiveObject1.GetBlanketsIds(), directiveObject2.GetBlanketsIds()))
            {
                return false;
            }

            return Compare((CoreCanvasObject)directiveObject1, (CoreCanvasObject)directiveObject2);
        }

        private bool Compare(PartBase partBase1, PartBase partBase2)
        {
            bool areAutoGeneratedBusEntries = partBase1 is BusEntry {AutoGenerated: true};
            if (!areAutoGeneratedBusEntries && partBase1.Location != partBase2.Location)
            {
                return false;
            }

            IEqualityComparer<PinBase> comparer = GetPinsComparer(areAutoGeneratedBusEntries);
            // Pins are sorted by Id on each side and paired by rank, so both parts need equal pin
            // counts and pins that agree pairwise under the pin comparer.
            if (!partBase1.GetPinsBase(false).OrderBy(x => x.Id).SequenceEqual(partBase2.GetPinsBase(false).OrderBy(x => x.Id), comparer))
            {
                return false;
            }

            if (areAutoGeneratedBusEntries)
            {
                return partBase1.GetType() == partBase2.GetType() &&
                       partBase1.IsMirrored == partBase2.IsMirrored &&
                       partBase1.Orientation == partBase2.Orientation;
            }

            return Compare((CoreCanvasObject)partBase1, (CoreCanvasObject)partBase2);
        }

        /// <summary>
        /// Translates both id lists into schematic2 link ids and compares the resulting sets.
        /// First-side ids go to their link and then through the link map, and links never compared
        /// add nothing. Second-side ids go straight to their own link. Sets drop duplicates:
        /// connections a and b on link L1 (mapped to M1) vs connection c on M1 both give {M1}, so
        /// the result is true.
        /// </summary>
        private bool CompareConnectionsIdsLists(IReadOnlyList<Layer2Id> connectionsIds1, IReadOnlyList<Layer2Id> connectionsIds2)
        {
            HashSet<Layer2Id> mapped1 = new HashSet<Layer2Id>();
            HashSet<Layer2Id> mapped2 = new HashSet<Layer2Id>();

            foreach (var connectionId in connectionsIds1)
            {
                // A connection with no link, or whose link has no mapping, is skipped instead of
                // failing the comparison.
                if (connectionLinksIdsMapper.TryGetValue(schematic1.GetConnectionLink(connectionId)?.Id ?? Layer2Id.Empty, out var mappedId))
                {
                    mapped1.Add(mappedId);
                }
            }

            foreach (var connectionId in connectionsIds2)
            {
                // Second-side ids are already in schematic2's id space, so they need no mapping.
                mapped2.Add(schematic2.GetConnectionLink(connectionId).Id);
            }

            return CompareIdsSequence(mapped1, mapped2);
        }

        /// <summary>
        /// Requires equal counts and that every first-list element has an equal in the second.
        /// Except hashes elements before calling Equals, so the comparer's hash must agree for
        /// elements it treats as equal.
        /// </summary>
        private bool CompareTwoListsIgnoringOrder<T>(IReadOnlyList<T> list1, IReadOnlyList<T> list2, IEqualityComparer<T> equalityComparer)
        {
            // Example: [p, q] vs [q, p] is true, since the counts are 2 and 2 and nothing from the
            // first list is missing.
            return list1.Count == list2.Count && !list1.Except(list2, equalityComparer).Any();
        }

        public IEqualityComparer<PinBase> GetPinsComparer(bool areAutoGeneratedBusEntries = false)
        {
            return new EqualityComparer<PinBase>((pin1, pin2) =>
                {
                    if ((!areAutoGeneratedBusEntries && pin1.Location != pin2.Location) || pin1.Designator != pin2.Designator)
                    {
                        return false;
                    }

                    // When both pins are unconnected, the outcome depends only on whether they are
                    // hidden.
                    if (!pin1.HasConnection() && !pin2.HasConnection())
                    {
                        if (!(pin1 is HiddenPin) && !(pin2 is HiddenPin))
                        {
                            // all visible pins are interconnected
                            return true;
                        }

                        if (pin1 is HiddenPin hidden1 && pin2 is HiddenPin hidden2)
                        {
                            // for hidden pins all the unconnected power ports get the same default hidden net name, we have to check it too
                            if (hidden1.GetHiddenNetName().Equals(hidden2.GetHiddenNetName(), StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                        }

                        // Reached when exactly one pin is hidden, or two hidden pins have
                        // different hidden net names.
                        return false;
                    }

                    // Requires both pins to be connected, then compares their single connections
                    // through the link map.
                    return pin1.HasConnection() && pin2.HasConnection() && CompareConnectionsIdsLists(new List<Layer2Id> {pin1.GetConnectionId()}, new List<Layer2Id> {pin2.GetConnectionId()});
                },
                pin => pin.Location.GetHashCode());
        }

        /// <summary>
        /// Parameters are equal when name, value and description all match. The hash combines the
        /// same three fields with seed 19 and multiplier 31, and wraps on overflow inside
        /// unchecked.
        /// </summary>
        public IEqualityComparer<Parameter> GetParametersComparer()
        {
            return new EqualityComparer<Parameter>(
                (parameter1, parameter2) => parameter1.Name == parameter2.Name && parameter1.Value == parameter2.Value && parameter1.Description == parameter2.Description,
                parameter =>
                {
                    unchecked
                    {
                        int hash = 19;
                        hash = hash * 31 + parameter.Name.GetHashCode();
                        hash = hash * 31 + parameter.Value.GetHashCode();
                        hash = hash * 31 + parameter.Description.GetHashCode();
                        return hash;
                    }
                });
        }

        /// <summary>
        /// Sheet entries are equal on harness type alone, and the hash uses only that field, so it
        /// stays consistent with Equals.
        /// </summary>
        public IEqualityComparer<SheetEntry> GetSheetEntriesComparer()
        {
            return new EqualityComparer<SheetEntry>(
                (sheetEntry1, sheetEntry2) => sheetEntry1.GetHarnessType() == sheetEntry2.GetHarnessType(),
                sheetEntry =>
                {
                    unchecked
                    {
                        int hash = 19;
                        hash = hash * 31 + sheetEntry.GetHarnessType().GetHashCode();
                        return hash;
                    }
                });
        }

        /// <summary>
        /// Harness entries are equal on harness type alone, and the hash uses only that field, so
        /// it stays consistent with Equals.
        /// </summary>
        public IEqualityComparer<HarnessEntry> GetHarnessEntriesComparer()
        {
            return new EqualityComparer<HarnessEntry>(
                (harnessEntry1, harnessEntry2) => harnessEntry1.GetHarnessType() == harnessEntry2.GetHarnessType(),
                harnessEntry =>
                {
                    unchecked
                    {
                        int hash = 19;
                        hash = hash * 31 + harnessEntry.GetHarnessType().GetHashCode();
                        return hash;
                    }
                });
        }

        /// <summary>
        /// Sections are equal as undirected segments, with the same endpoints in either order.
        /// </summary>
        public IEqualityComparer<ISection> GetISectionsComparer()
        {
            return new EqualityComparer<ISection>(
                (s1, s2) =>
                {
                    if (s1.GetPoint1().Equals(s2.GetPoint1()) && s1.GetPoint2().Equals(s2.GetPoint2()) ||
                        s1.GetPoint1().Equals(s2.GetPoint2()) && s1.GetPoint2().Equals(s2.GetPoint1()))
                    {
                        return true;
                    }

                    return false;
                },
                s =>
                {
                    unchecked
                    {
                        int hash = 19;
                        hash = hash * 31 + s.GetPoint1().GetHashCode();
                        // Adding the second point's hash without another multiply keeps the hash
                        // symmetric: 589 + h(p1) + h(p2) is the same for a reversed section, which
                        // Except needs to find it.
                        hash = hash + s.GetPoint2().GetHashCode();
                        return hash;
                    }
                });
        }

        /// <summary>
        /// Wraps an equality delegate and a hash delegate as an IEqualityComparer. Within this
        /// class its name hides the System.Collections.Generic.EqualityComparer type.
        /// </summary>
        private class EqualityComparer<T> : IEqualityComparer<T>
        {
            private Func<T, T, bool> EqualsFunction { get; }
            private Func<T, int> GetHashCodeFunction { get; }

            public EqualityComparer(Func<T, T, bool> equalsFunction, Func<T, int> getHashCodeFunction)
            {
                EqualsFunction = equalsFunction;
                GetHashCodeFunction = getHashCodeFunction;
            }

            public bool Equals(T x, T y)
            {
                return EqualsFunction.Invoke(x, y);
            }

            public int GetHashCode(T obj)
            {
                return GetHashCodeFunction.Invoke(obj);
            }
        }
    }
}
