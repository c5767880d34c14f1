/*
 * Reports a signal that gets more than one distinct name from its naming objects.
 * Visit(ProjectData, CompiledData) must run first, because it stores the project options and
 * builds the name provider that later steps use. For each ordinary or wide signal, the shared
 * containers are cleared. Objects on device sheets are skipped, and every net label, power object,
 * harness connector, and (when the options allow) port or sheet entry records its name both
 * without and with the multi-channel part. Only if both name sets hold at least two
 * case-insensitively distinct names does it choose a driving link and a document path and report
 * every naming object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Nets;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Sch.Validation.Checks.Nets
{
    public class MultipleNamesForNetCheck : ProjectViolationCheck
    {
        /// <summary>
        /// Built in the project-level Visit and null before it; ProcessObject reads both of its
        /// providers.
        /// </summary>
        private Compilation.AdaptersUtils.NetItemsIdsProvider netItemsIdsProvider;
        private Data.Project.Project.ProjectOptions projectOptions;

        /// <summary>
        /// Caches each schematic's IsDeviceSheet flag by id for the life of the check, so each
        /// schematic is looked up only once across all signals.
        /// </summary>
        private readonly Dictionary<Layer2Id, bool> schematicsReadOnlyStatusesMap =
            new Dictionary<Layer2Id, bool>(17);

        /// <summary>
        /// Names without the multi-channel part. Because the comparison ignores case, "CLK" and
        /// "clk" count as one name.
        /// </summary>
        private readonly HashSet<string> differentSignalNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        private readonly HashSet<string> differentSignalFullNames =
            new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Every naming object with its full name, duplicates included; this list is handed to the
        /// violation as-is.
        /// </summary>
        private readonly List<(ObjectInfo signalObject, string signalName)> namingObjects =
            new List<(ObjectInfo signalObject, string signalName)>();

        public MultipleNamesForNetCheck()
            : base(
                TErrorKind.eParamDeclBadSymbol)
        {
        }

        public override void Visit(ProjectData project, CompiledData compiledData)
        {
            base.Visit(project, compiledData);

            projectOptions = compiledData.ProjectOptions;
            netItemsIdsProvider = new Compilation.AdaptersUtils.NetItemsIdsProvider(project, compiledData.Hierarchies,
                projectOptions, compiledData.DifferentialPairNameResolver, compiledData.HierarchyMode);
        }

        public override void VisitSignal(SignalInfo signal)
        {
            Visit(signal);
        }

        public override void VisitWideSignal(SignalInfo signal)
        {
            Visit(signal);
        }

        private void Visit(SignalInfo signal)
        {
            // The containers are fields reused for every signal, so leftovers from the previous
            // signal must be dropped first.
            SetupContainers();

            foreach (ObjectInfo ncObject in signal.Objects)
            {
                // Device-sheet objects never contribute names. They are still considered later
                // when the driving link is chosen.
                if (ComesFromReadOnlySchematic(ncObject))
                    continue;

                // Object types not listed here, such as pins or wires, never name a net.
                switch (ncObject.Type)
                {
                    case TObjectId.eNetLabel:
                    case TObjectId.ePowerObject:
                    case TObjectId.eHarnessConnector:
                        ProcessObject(ncObject);
                        break;
                    case TObjectId.ePort:
                    {
                        if (projectOptions.AllowPortsToNameNets)
                            ProcessObject(ncObject);
                        break;
                    }
                    case TObjectId.eSheetEntry:
                    {
                        if (projectOptions.AllowSheetEntriesToNameNets)
                            ProcessObject(ncObject);
                        break;
                    }
                }
            }

            // Both sets must have two or more names. For example, two objects whose names differ
            // only in the multi-channel part give one entry in the set without that part, so no
            // violation follows.
            if (differentSignalNames.Count <= 1 || differentSignalFullNames.Count <= 1)
                //we need the different names after hierarchical flattening
                return;

            string netName = GetNetName(signal);

            ConnectionLink drivingLink = null;
            Layer2Id drivingLinkSchId = Layer2Id.Empty;

            // Among non-empty net or bus links, picks the one whose smallest non-empty connection
            // id compares greatest. For example, a link with minimum id 5 loses to one with
            // minimum id 9.
            foreach (var link in signal.Objects.ValuesWhere<ConnectionLink>(
                link => link.ConnectionsType.OneOf(ConnectionType.eNet, ConnectionType.eBus) && !link.IsEmpty()))
            {
                Layer2Id schId = link.GetConnectionsIds().Where(id => id != Layer2Id.Empty).MinOrDefault();
                if (schId != Layer2Id.Empty && schId.CompareTo(drivingLinkSchId) > 0)
                {
                    drivingLinkSchId = schId;
                    drivingLink = link;
                }
            }

            // If no net or bus link qualifies, the signal's own connection link is used instead.
            if (drivingLink == null)
            {
                drivingLink = signal.GetConnectionLink(Schematics);
            }

            var path = UDMUtils.DetermineDocumentPathFromSignal(signal);
            AddViolation(new MultipleNamesForNet(TErrorKind.eParamDeclBadSymbol, netName, namingObjects, drivingLink, path),
                SuppressionProvider.GetNoErcsCollectiveInfo(signal));
        }

        private void SetupContainers()
        {
            differentSignalNames.Clear();
            differentSignalFullNames.Clear();

            namingObjects.Clear();
        }

        private bool ComesFromReadOnlySchematic(ObjectInfo signalObject)
        {
            Layer2Id schematicId = signalObject.Value.GetSchematicId();

            if (!schematicsReadOnlyStatusesMap.TryGetValue(schematicId, out var readOnly))
            {
                // On first sight of a schematic the flag is read and cached; later objects from
                // the same sheet reuse it.
                schematicsReadOnlyStatusesMap.Add(schematicId, readOnly = Schematics.Get(schematicId).IsDeviceSheet);
            }

            return readOnly;
        }

        private void ProcessObject(ObjectInfo signalObject)
        {
            string signalName = GetSignalNameFromObject(signalObject, netItemsIdsProvider.IdWithoutMultiChannelPartProvider);
            string signalFullName = GetSignalNameFromObject(signalObject, netItemsIdsProvider.IdWithMultiChannelPartProvider);

            differentSignalNames.Add(signalName);
            differentSignalFullNames.Add(signalFullName);
            // Only the full name is kept with the object, while both variants feed the
            // distinct-name tests.
            namingObjects.Add((signalObject, signalFullName));
        }

        private string GetSignalNameFromObject(ObjectInfo signalObject, INetItemIdProvider signalNameProvider)
        {
            if (signalObject.Type == TObjectId.eSheetEntry)
            {
                // A repeated sheet entry has its RepeatValue joined to its id, so each repeat
                // instance yields its own name.
                if (signalObject.RepeatValue.HasValue)
                {
                    return signalNameProvider.GetId(signalObject).ConcatWith(signalObject.RepeatValue.Value);
                }
            }

            return signalNameProvider.GetId(signalObject);
        }
    }
}
