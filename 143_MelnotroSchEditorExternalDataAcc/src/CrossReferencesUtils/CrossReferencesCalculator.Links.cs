/*
 * Builds cross-reference text for ports and cross-sheet connectors from compiled project data. For
 * each object, both calculators look up its compiled occurrences by id and walk the global signal
 * of each valid occurrence. They gather matching objects of the same kind into a helper created
 * fresh per object, so matches never carry over between objects. JoinCrossReferences then turns
 * the gathered pairs of label and jump entry into the two strings of the result tuple. Every
 * object with occurrences gets a tuple, with empty strings when nothing matched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.SignalCreator.Model;
using Rt_Schematic;

namespace Melnotro.Sch.Editor.ExternalDataAccess.CrossReferencesUtils
{
    public static partial class CrossReferencesCalculator
    {
        /// <summary>
        /// A port's cross references: the other ports on the same global signal, on other sheets,
        /// each once, labelled and given a jump entry as a sheet entry's ports are. Only valid
        /// occurrences count (see <see cref="IsValidObjectOccurrence"/>); in hierarchical scopes a
        /// port needs a compiled sheet entry above it. Ports with no compiled occurrence are left out.
        /// </summary>
        public static List<(Port Port, string CrossReferences, string CrossRefObjectsInfo)> CalculateForPorts(CompiledData compiledData,
            RT_Workspace.TCrossRefSheetStyle crossRefSheetStyle, RT_Workspace.TCrossRefLocationStyle crossRefLocationStyle,
            RT_Workspace.TCrossRefPorts crossRefPorts)
        {
            var allPortsCrossReferences = new List<(Port Port, string CrossReferences, string CrossRefObjectsInfo)>();
            var project = compiledData.Project;
            // Shared by every port in the loop: the compiled data, project, styles and hierarchy
            // flag do not change per port, so they are set up once.
            var portAdditionalDataHelper = new PortAdditionalDataHelper
            {
                compiledData = compiledData,
                isOneOfHierarchicalScopes = compiledData.HierarchyMode.IsOneOfHierarchicalScopes(),
                project = project,
                crossRefSheetStyle = crossRefSheetStyle,
                crossRefLocationStyle = crossRefLocationStyle
            };
            // Looked up once for all ports. A port whose id is absent gets no tuple at all, unlike
            // a port whose occurrences simply find no matches.
            var portIdToOccurrences = compiledData.GetObjectsOccurrencesCollector().GetPortIdToOccurrences();

            foreach (var port in project.GetObjectsByType<Port>())
            {
                if (!portIdToOccurrences.TryGetValue(port.Id, out var portOccurrences))
                    continue;

                // Created per port so the previous port's matches cannot leak in. The details keep
                // each match's schematic id for the sheet filter applied after the loops.
                var helper = new CommonPortsCrossRefsCalculationHelper
                {
                    matchingPortsOccurrences = new List<PortInfo>(),
                    matchingPortsCrossRefsDetails = new List<(string crossReference, string crossRefObjectsInfo, Layer2Id schematicId)>()
                };
                foreach (var portOccurrence in portOccurrences)
                {
                    var signal = portOccurrence.GlobalSignal;
                    // An occurrence with no global signal has nothing to match against, and an
                    // invalid one is skipped before its signal is searched.
                    if (signal == null || !IsValidObjectOccurrence(portOccurrence))
                        continue;

                    // The signal type is fetched once per occurrence and reused for every
                    // candidate on that signal.
                    var signalType = signal.GetSignalType();
                    foreach (var objectOccurrence in signal.Objects.WhereType(TObjectId.ePort))
                    {
                        // The port's own occurrences are excluded by id, so a port never refers to
                        // itself, even when it occurs many times.
                        if (objectOccurrence is PortInfo otherPortOccurrence && otherPortOccurrence.Value.Id != port.Id
                            && IsValidObjectOccurrence(otherPortOccurrence)
                            && ShouldCrossReferencesBeAssigned(otherPortOccurrence, portOccurrence.Id, signalType))
                        {
                            // Both helpers are passed by ref, so whatever the callee adds or
                            // changes in them is seen here after the call.
                            AddPortAdditionalDataIfMatch(otherPortOccurrence, ref portAdditionalDataHelper, ref helper);
                        }
                    }
                }

                // Same-sheet matches are removed only now, from labels and jump entries alike. A
                // port on sheet S with matches on S and T keeps just the T entry.
                var ownSchematicId = port.GetSchematic(project).Id;
                var (crossReferences, crossRefObjectsInfo) = JoinCrossReferences(helper.matchingPortsCrossRefsDetails
                    .Where(details => details.schematicId != ownSchematicId)
                    .Select(details => (details.crossReference, details.crossRefObjectsInfo)));
                allPortsCrossReferences.Add((port, crossReferences, crossRefObjectsInfo));
            }

            return allPortsCrossReferences;
        }

        /// <summary>
        /// A cross-sheet connector's cross references: the other connectors on the same global
        /// signal, on other sheets, each once, where tracing between them is possible (see
        /// <see cref="IsTracingBetweenCrossSheetsOccurrencesPossible"/>).
        /// </summary>
        public static List<(CrossSheetConnector CrossSheet, string CrossReferences, string CrossRefObjectsInfo)> CalculateForCrossSheets(CompiledData compiledData,
            RT_Workspace.TCrossRefSheetStyle crossRefSheetStyle, RT_Workspace.TCrossRefLocationStyle crossRefLocationStyle)
        {
            var allCrossSheetsCrossReferences = new List<(CrossSheetConnector CrossSheet, string CrossReferences, string CrossRefObjectsInfo)>();
            var project = compiledData.Project;
            // Computed once for all connectors and handed to every tracing check.
            var isOneOfHierarchicalScopes = compiledData.HierarchyMode.IsOneOfHierarchicalScopes();
            var crossSheetIdToOccurrences = compiledData.GetObjectsOccurrencesCollector().GetCrossSheetIdToOccurrences();

            foreach (var crossSheet in project.GetObjectsByType<CrossSheetConnector>())
            {
                if (!crossSheetIdToOccurrences.TryGetValue(crossSheet.Id, out var crossSheetOccurrences))
                    continue;

                var helper = new CrossSheetsCrossRefsCalculationHelper
                {
                    matchingCrossSheetsOccurrences = new List<ObjectInfo>(),
                    matchingCrossSheetsCrossRefsDetails = new List<(string crossReference, string crossRefObjectsInfo)>()
                };
                // The own sheet is known before the loops, so same-sheet connectors are rejected
                // at once and never enter the helper, unlike on the port path.
                var ownSchematicId = crossSheet.GetSchematic(project).Id;
                foreach (var crossSheetOccurrence in crossSheetOccurrences)
                {
                    var signal = crossSheetOccurrence.GlobalSignal;
                    if (signal == null || !IsValidObjectOccurrence(crossSheetOccurrence))
                        continue;

                    var signalType = signal.GetSignalType();
                    foreach (var otherOccurrence in signal.Objects.WhereType(TObjectId.eCrossSheetConnector))
                    {
                        // The final Any scans the matches found so far, so a connector reached
                        // through several occurrences is listed only once.
                        if (otherOccurrence.Value is not CrossSheetConnector otherCrossSheet || otherCrossSheet.Id == crossSheet.Id
                            || !IsValidObjectOccurrence(otherOccurrence)
                            || !ShouldCrossReferencesBeAssigned(otherOccurrence, crossSheetOccurrence.Id, signalType)
                            || !IsTracingBetweenCrossSheetsOccurrencesPossible(crossSheetOccurrence, otherOccurrence, isOneOfHierarchicalScopes)
                            || helper.matchingCrossSheetsOccurrences.Any(matching => matching.Value.Id == otherCrossSheet.Id))
                            continue;

                        var schematic = otherCrossSheet.GetSchematic(project);
                        if (schematic.Id == ownSchematicId)
                            continue;

                        helper.matchingCrossSheetsOccurrences.Add(otherOccurrence);
                        helper.matchingCrossSheetsCrossRefsDetails.Add((
                            GetCrossReference(schematic, otherCrossSheet.Location, crossRefSheetStyle, crossRefLocationStyle),
                            $"{otherCrossSheet.SchData.GetHandle()}{CrossRefObjectsInfoInnerSeparator}Jump to Cross Sheet Connector {otherCrossSheet.GetName()} on {schematic.GetName()}"));
                    }
                }

                // No sheet filtering is needed here, since it was done while collecting.
                var (crossReferences, crossRefObjectsInfo) = JoinCrossReferences(helper.matchingCrossSheetsCrossRefsDetails);
                allCrossSheetsCrossReferences.Add((crossSheet, crossReferences, crossRefObjectsInfo));
            }

            return allCrossSheetsCrossReferences;
        }

        /// <summary>
        /// Labels sorted, repeats (ignoring case) and empty ones dropped, joined with ", "; jump
        /// entries all kept, in the labels' order, joined with "|".
        /// </summary>
        private static (string CrossReferences, string CrossRefObjectsInfo) JoinCrossReferences(IEnumerable<(string crossReference, string crossRefObjectsInfo)> crossRefsDetails)
        {
            var crossReferencesBuilder = new StringBuilder();
            var crossRefObjectsInfoBuilder = new StringBuilder();
            var lastValidCrossRef = string.Empty;
            // Sorting by label, then by jump entry, makes the output independent of the order the
            // signals were walked. It also puts equal labels side by side for the repeat check.
            foreach (var crossRefDetails in crossRefsDetails.OrderBy(details => details.crossReference, AlphaNumericComparatorFast.Instance)
                         .ThenBy(details => details.crossRefObjectsInfo, AlphaNumericComparatorFast.Instance))
            {
                // An empty label is skipped without replacing the last kept one, yet its jump
                // entry below is still added; only a repeat of the most recently kept label is
                // dropped. Example: labels S2-B3, S1-A1, S1-A1 give labels S1-A1 and S2-B3 but all
                // three jump entries.
                if (crossRefDetails.crossReference.Length != 0 && !crossRefDetails.crossReference.Equals(lastValidCrossRef, StringComparison.OrdinalIgnoreCase))
                {
                    lastValidCrossRef = crossRefDetails.crossReference;
                    if (crossReferencesBuilder.Length != 0)
                        crossReferencesBuilder.Append(CrossReferencesSeparator);
                    crossReferencesBuilder.Append(crossRefDetails.crossReference);
                }

                // Separators go only between entries, so neither string starts or ends with one.
                if (crossRefObjectsInfoBuilder.Length != 0)
                    crossRefObjectsInfoBuilder.Append(CrossRefObjectsInfoOuterSeparator);
                crossRefObjectsInfoBuilder.Append(crossRefDetails.crossRefObjectsInfo);
            }

            return (crossReferencesBuilder.ToString(), crossRefObjectsInfoBuilder.ToString());
        }
    }
}
