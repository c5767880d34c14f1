/*
 * Builds the cross-reference text shown for hierarchical sheet entries, plus a matching list of
 * jump records. CalculateForSheetEntries walks each sheet symbol's entries and finds the ports
 * linked to each entry in the compiled data. It formats each port's sheet and location through
 * GetCrossReference and pairs that with a jump record made of the port's handle and a label. The
 * remaining predicates and helper structs support matching of ports and cross-sheet objects.
 * AddPortAdditionalDataIfMatch reuses the same formatting and keeps a list of matched port
 * occurrences in step with a list of their details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Extensions;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Compilation.ModelUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Editor.ExternalDataAccess.CrossReferencesUtils
{
    public static partial class CrossReferencesCalculator
    {
        /// <summary>
        /// Joins the visible cross-reference strings, e.g. "Sheet1[A2], Sheet3[C1]".
        /// </summary>
        private const string CrossReferencesSeparator = ", ";
        /// <summary>
        /// Separates a port's handle from its jump label inside one jump record.
        /// </summary>
        private const string CrossRefObjectsInfoInnerSeparator = "~@";
        /// <summary>
        /// Separates whole jump records from each other when an entry has several ports.
        /// </summary>
        private const string CrossRefObjectsInfoOuterSeparator = "|";

        /// <summary>
        /// Returns one tuple per sheet entry that has compiled occurrences; when the hierarchy mode
        /// is not one of the hierarchical scopes the result is empty. An entry whose ports all lack
        /// occurrences is still returned, with both strings empty.
        /// </summary>
        public static IReadOnlyCollection<(SheetEntry SheetEntry, string CrossReferences, string CrossRefObjectsInfo)> CalculateForSheetEntries(CompiledData compiledData,
            RT_Workspace.TCrossRefSheetStyle crossRefSheetStyle, RT_Workspace.TCrossRefLocationStyle crossRefLocationStyle)
        {
            var allSheetEntriesCrossReferences = new List<(SheetEntry SheetEntry, string CrossReferences, string CrossRefObjectsInfo)>();
            var hierarchyMode = compiledData.HierarchyMode;
            if (hierarchyMode.IsOneOfHierarchicalScopes())
            {
                var project = compiledData.Project;
                var schematics = project.Schematics;

                var objectsOccurrencesCollector = compiledData.GetObjectsOccurrencesCollector();
                var sheetEntryIdToOccurrences = objectsOccurrencesCollector.GetSheetEntryIdToOccurrences();
                var portIdToOccurrences = objectsOccurrencesCollector.GetPortIdToOccurrences();

                foreach (var sheetSymbol in project.GetObjectsByType<SheetSymbol>())
                {
                    foreach (var sheetEntry in sheetSymbol.GetSheetEntries())
                    {
                        // Entries with no compiled occurrence are left out of the result entirely.
                        if (!sheetEntryIdToOccurrences.ContainsKey(sheetEntry.Id))
                            continue;

                        var crossReferences = string.Empty;
                        var crossRefObjectsInfo = string.Empty;
                        // Stays null while at most one port has matched, so the single-port case
                        // needs no list and no sorting.
                        List<(string, string)>? crossRefsDetails = null;
                        foreach (var port in StructureNavigator.GetPortsOfSheetEntry(sheetEntry, schematics, hierarchyMode))
                        {
                            // Ports with no compiled occurrence contribute nothing.
                            if (!portIdToOccurrences.ContainsKey(port.Id))
                                continue;

                            var schematic = port.GetSchematic(schematics);
                            var crossReference = GetCrossReference(schematic, port.Location, crossRefSheetStyle, crossRefLocationStyle);
                            // The jump record is the port handle, the inner separator, then a
                            // readable label; CalculatePortCrossRefsAndJumpsDetails builds the
                            // same form.
                            var crossReferenceJumpInfo = $"{port.SchData.GetHandle()}{CrossRefObjectsInfoInnerSeparator}Jump to Port {port.GetName()} on {schematic.GetName()}";
                            if (crossRefsDetails != null)
                            {
                                crossRefsDetails.Add((crossReference, crossReferenceJumpInfo));
                            }
                            else if (crossReferences.Length != 0 || crossRefObjectsInfo.Length != 0)
                            {
                                // On the second matching port, the pair held so far is moved into
                                // the list with the new one and the plain strings are cleared. The
                                // jump label is never empty, so the length test reliably detects
                                // that a first port was already stored.
                                crossRefsDetails = new List<(string, string)>{(crossReferences, crossRefObjectsInfo), (crossReference, crossReferenceJumpInfo)};
                                crossReferences = string.Empty;
                                crossRefObjectsInfo = string.Empty;
                            }
                            else
                            {
                                // First matching port is kept as plain strings, so a lone port's
                                // result is used as is, without sorting or joining.
                                crossReferences = crossReference;
                                crossRefObjectsInfo = crossReferenceJumpInfo;
                            }
                        }

                        if (crossRefsDetails != null)
                        {
                            var crossReferencesBuilder = new StringBuilder();
                            var crossRefObjectsInfoBuilder = new StringBuilder();
                            var lastValidCrossRef = string.Empty;
                            // Sorting puts equal cross-references next to each other, which the
                            // duplicate check below relies on; ties are broken by the jump record.
                            foreach (var crossRefDetails in crossRefsDetails.OrderBy(crossRefDetails => crossRefDetails.Item1, AlphaNumericComparatorFast.Instance)
                                         .ThenBy(crossRefDetails => crossRefDetails.Item2, AlphaNumericComparatorFast.Instance))
                            {
                                var currentCrossRef = crossRefDetails.Item1;
                                // Empty cross-references, and ones equal (ignoring case) to the
                                // last one written, are skipped. For example, Sheet1[B1],
                                // Sheet1[B1], Sheet2[A3] gives "Sheet1[B1], Sheet2[A3]". Jump
                                // records are never skipped, so that entry still gets three.
                                if (currentCrossRef.Length != 0 && !currentCrossRef.Equals(lastValidCrossRef, StringComparison.OrdinalIgnoreCase))
                                {
                                    lastValidCrossRef = currentCrossRef;
                                    if (crossReferencesBuilder.Length != 0)
                                    {
                                        crossReferencesBuilder.Append(CrossReferencesSeparator);
                                    }

                                    crossReferencesBuilder.Append(currentCrossRef);
                                }

                                if (crossRefObjectsInfoBuilder.Length != 0)
                                {
                                    crossRefObjectsInfoBuilder.Append(CrossRefObjectsInfoOuterSeparator);
                                }

                                crossRefObjectsInfoBuilder.Append(crossRefDetails.Item2);
                            }

                            crossReferences = crossReferencesBuilder.ToString();
                            crossRefObjectsInfo = crossRefObjectsInfoBuilder.ToString();
                        }
                        allSheetEntriesCrossReferences.Add((sheetEntry, crossReferences, crossRefObjectsInfo));
                    }
                }
            }

            return allSheetEntriesCrossReferences;
        }
        /// <summary>
        /// True when the occurrence's hierarchy path ends at global index 0 and, if it has a
        /// harness entries path, that path is empty; without one, it must have no bus signal index
        /// or the index -1.
        /// </summary>
        private static bool IsValidObjectOccurrence(ObjectInfo objectOccurrence) =>
            objectOccurrence.HierarchyPath.GetBottomGlobalIndex() == 0
            && (objectOccurrence.HarnessEntriesPath?.IsEmpty() ?? (!objectOccurrence.BusSignalIndex.HasValue || objectOccurrence.BusSignalIndex.Value == -1));

        private static string GetCrossReference(SchematicData schematic, Point location,
            RT_Workspace.TCrossRefSheetStyle crossRefSheetStyle,
            RT_Workspace.TCrossRefLocationStyle crossRefLocationStyle)
        {
            // Sheet part is the schematic name or sheet number, per style; any other style leaves
            // it empty so only the location part remains.
            var crossReference = crossRefSheetStyle switch
            {
                RT_Workspace.TCrossRefSheetStyle.eCrossRefSheetName => schematic.GetName(),
                RT_Workspace.TCrossRefSheetStyle.eCrossRefSheetNumber => schematic.GetSheetNumber(),
                _ => string.Empty
            };
            switch (crossRefLocationStyle)
            {
                case RT_Workspace.TCrossRefLocationStyle.eCrossRefLocationZone:
                    // The zone is derived from the sheet bounds, size, custom zones and zone style
                    // at the given location. An empty zone adds no brackets, so sheet number 3
                    // with zone B4 yields "3[B4]", and with no zone just "3".
                    var referenceZone = DocumentUtils.GetReferenceZone(
                        schematic.GetBoundingBox().ToCoordRect(),
                        schematic.SheetSizeX, schematic.SheetSizeY,
                        schematic.CustomXZones, schematic.CustomYZones,
                        schematic.SchData.GetReferenceZoneStyle(),
                        location.X, location.Y);
                    if (referenceZone.Length != 0)
                    {
                        crossReference += $"[{referenceZone}]";
                    }

                    break;
                case RT_Workspace.TCrossRefLocationStyle.eCrossRefLocationXY:
                    var unitSystem = schematic.SchData.GetDisplayUnit();
                    // Coordinates are written in the schematic's display unit without a unit
                    // suffix, as "[x,y]"; location styles other than zone and XY append nothing.
                    crossReference += $"[{GeometryUtils.CoordUnitToStringNoUnit(location.X, unitSystem)},{GeometryUtils.CoordUnitToStringNoUnit(location.Y, unitSystem)}]";
                    break;
            }

            return crossReference;
        }

        /// <summary>
        /// Outside hierarchical scopes every port passes. Inside them, the port must lead to at
        /// least one sheet entry that has a compiled occurrence, the same test
        /// CalculateForSheetEntries applies to entries.
        /// </summary>
        private static bool HasRequiredCrossReferenceToSheetEntryIfScopeIsHierarchical(PortInfo portOccurrence, CompiledData compiledData, bool isOneOfHierarchicalScopes)
        {
            if (!isOneOfHierarchicalScopes)
                return true;

            var sheetEntryIdToOccurrences = compiledData.GetObjectsOccurrencesCollector().GetSheetEntryIdToOccurrences();
            return StructureNavigator.GetSheetEntriesOfPort(portOccurrence.Value, compiledData.ProjectStructure, compiledData.Project.Schematics)
                .Any(sheetEntry => sheetEntryIdToOccurrences.ContainsKey(sheetEntry.Id));
        }

        /// <summary>
        /// An occurrence without a bus signal index qualifies for any signal type except harness.
        /// One with an index qualifies only for a harness signal, and only when its Id equals the
        /// base occurrence Id.
        /// </summary>
        private static bool ShouldCrossReferencesBeAssigned(ObjectInfo objectOccurrence, Layer3Id baseObjectOccurrenceId, SignalType signalType) =>
        objectOccurrence.BusSignalIndex == null
            ? signalType != SignalType.eHarness
            : signalType == SignalType.eHarness && objectOccurrence.Id == baseObjectOccurrenceId;

        /// <summary>
        /// Outside hierarchical scopes tracing is always allowed; inside them the two occurrences
        /// must be on the same schematic or share the same bottom hierarchy path id.
        /// </summary>
        private static bool IsTracingBetweenCrossSheetsOccurrencesPossible(ObjectInfo crossSheetOccurrence1, ObjectInfo crossSheetOccurrence2, bool isOneOfHierarchicalScopes) => !isOneOfHierarchicalScopes ||
                                                                                                                                                                                         crossSheetOccurrence1.Value.GetSchematicId() == crossSheetOccurrence2.Value.GetSchematicId() ||
                                                                                                                                                                                         crossSheetOccurrence1.HierarchyPath.GetBottomId() == crossSheetOccurrence2.HierarchyPath.GetBottomId();

        /// <summary>
        /// Adds the port occurrence and its formatted details at the same index of the two lists,
        /// and skips a port whose Id is already matched, so each port appears once. Both helpers
        /// are passed by ref, so the structs are not copied.
        /// </summary>
        private static void AddPortAdditionalDataIfMatch(PortInfo portOccurrence, ref PortAdditionalDataHelper portAdditionalDataHelper, ref CommonPortsCrossRefsCalculationHelper commonPortsCrossRefsCalculationHelper)
        {
            var port = portOccurrence.Value;
            if (commonPortsCrossRefsCalculationHelper.matchingPortsOccurrences.All(matchingPortOccurrence => matchingPortOccurrence.Value.Id != port.Id)
                && HasRequiredCrossReferenceToSheetEntryIfScopeIsHierarchical(portOccurrence, portAdditionalDataHelper.compiledData, portAdditionalDataHelper.isOneOfHierarchicalScopes))
            {
                commonPortsCrossRefsCalculationHelper.matchingPortsOccurrences.Add(portOccurrence);
                commonPortsCrossRefsCalculationHelper.matchingPortsCrossRefsDetails.Add(CalculatePortCrossRefsAndJumpsDetails(port, ref portAdditionalDataHelper));
            }
        }

        /// <summary>
        /// Returns the port's schematic id alongside the same cross-reference and jump record that
        /// CalculateForSheetEntries builds.
        /// </summary>
        private static (string crossReference, string crossRefObjectsInfo, Layer2Id schematicId) CalculatePortCrossRefsAndJumpsDetails(Port port, ref PortAdditionalDataHelper portAdditionalDataHelper)
        {
            var schematic = port.GetSchematic(portAdditionalDataHelper.project);
            var crossReference = GetCrossReference(schematic, port.Location, portAdditionalDataHelper.crossRefSheetStyle, portAdditionalDataHelper.crossRefLocationStyle);
            var crossRefObjectInfo = $"{port.SchData.GetHandle()}{CrossRefObjectsInfoInnerSeparator}Jump to Port {port.GetName()} on {schematic.GetName()}";
            var schematicId = schematic.Id;
            return (crossReference, crossRefObjectInfo, schematicId);
        }

        /// <summary>
        /// Bundles the inputs shared by the port matching helpers so they can be passed as one ref
        /// parameter.
        /// </summary>
        private struct PortAdditionalDataHelper
        {
            public CompiledData compiledData;
            public bool isOneOfHierarchicalScopes;
            public ProjectData project;
            public RT_Workspace.TCrossRefSheetStyle crossRefSheetStyle;
            public RT_Workspace.TCrossRefLocationStyle crossRefLocationStyle;
        }

        /// <summary>
        /// The two lists are parallel: the details at index i belong to the port occurrence at
        /// index i.
        /// </summary>
        private struct CommonPortsCrossRefsCalculationHelper
        {
            public List<PortInfo> matchingPortsOccurrences;
            public List<(string crossReference, string crossRefObjectsInfo, Layer2Id schematicId)> matchingPortsCrossRefsDetails;
        }

        /// <summary>
        /// Pairs a list of cross-sheet object occurrences with a list of their cross-reference and
        /// jump details.
        /// </summary>
        private struct CrossSheetsCrossRefsCalculationHelper
        {
            public List<ObjectInfo> matchingCrossSheetsOccurrences;
            public List<(string crossReference, string crossRefObjectsInfo)> matchingCrossSheetsCrossRefsDetails;
        }
    }
}
