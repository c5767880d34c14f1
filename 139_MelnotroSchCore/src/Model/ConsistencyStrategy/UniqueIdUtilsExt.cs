/*
 * Extension methods that keep unique id bookkeeping in step with schematics. Cleanup releases a
 * schematic's ids from the project-scope and schematic-scope generators, then drops the generator
 * mappings for the schematic's recorded replacements. Other methods find schematics that still
 * carry replacement records and hand those records to the project container, keyed by version and
 * file path, resetting each list. The last method registers pre-compile notifications that
 * reattach handle-to-id mappings on device sheets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Utils;
using NLog;

namespace Melnotro.Sch.Core.Model.ConsistencyStrategy
{
    public static class UniqueIdUtilsExt
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public static void CleanupUniqueIds(this ProjectData project, SchematicData schematic)
        {
            // Builds the generator pair from the project's generator and file path, then casts it
            // so the overload below runs. The cast throws if the provider does not implement
            // IUniqueIdGeneratorsProvider.
            CleanupUniqueIds((IUniqueIdGeneratorsProvider)ProjectUtils.ProjectUtils.GetIdGeneratorsProvider(schematic, project.IdGenerator, project.ProjectFilePath), schematic);
        }

        public static void CleanupUniqueIds(this IUniqueIdGeneratorsProvider generatorsProvider, SchematicData schematic)
        {
            var schData = schematic.SchData;

            // Cleanup UniqueIds and their mappings
            generatorsProvider.ProjectScopeGenerator.ExcludeUniqueId(schData.GetUniqueId());

            // Materialized once with ToList because the children are enumerated twice below.
            var allChildDataObjects = Layer1Utils.GetAllHandledChildrenOfSchData(schData, false).ToList();

            var schematicScopeGenerator = generatorsProvider.SchematicScopeGenerator;
            // Non-parameter children release their ids by value, while parameters go to
            // ExcludeUnmanagedUniqueIds as whole objects. The two filters are complementary, so
            // each child lands in exactly one call.
            schematicScopeGenerator.ExcludeUniqueIds(allChildDataObjects
                .Where(childDataObject => childDataObject is not ISchDataParameter)
                .Select(childDataObject => childDataObject.GetUniqueId()));

            schematicScopeGenerator.ExcludeUnmanagedUniqueIds(allChildDataObjects
                .Where(childDataObject => childDataObject is ISchDataParameter));

            CleanupUniqueIdsMappingsIfRequired(schematicScopeGenerator, schematic);
        }

        private static void CleanupUniqueIdsMappingsIfRequired(IUniqueIdGenerator schematicScopeGenerator, SchematicData schematic)
        {
            var schematicMappingInfos = schematic.UniqueIdMappingInfos;
            // With no recorded replacements there is nothing to drop, so LockAndExecute is not
            // entered at all.
            if (schematicMappingInfos.Count == 0)
            {
                return;
            }

            schematicScopeGenerator.LockAndExecute(() =>
            {
                foreach (var mappingInfo in schematicMappingInfos)
                {
                    // Mappings are found by the new id. Entries whose new id has no handle in the
                    // generator are skipped without error.
                    if (schematicScopeGenerator.TryGetSchHandleByUniqueIdMapping(mappingInfo.NewUniqueId, out var schHandle))
                    {
                        schematicScopeGenerator.ExcludeUniqueIdMapping(schHandle);
                    }
                }
            });
        }

        public static bool HasAnyUniqueIdFixOccurred(this ISchematicsCollection schematics)
        {
            // True when at least one schematic still has replacement records; Any stops at the
            // first one found.
            return schematics.GetSchematicsWithUniqueIdMappingInfos().Any();
        }

        public static void RegisterAndClearAllUniqueIdMappingInfos(this ISchematicsCollection schematics, IProjectContainer projectContainer, int projectVersion)
        {
            // Each tuple is the project version, the schematic's file path and its list of
            // replacements.
            var mappingInfos = new List<(int, string, IReadOnlyList<UniqueIdMappingInfo>)>();
            foreach (var schematic in schematics.GetSchematicsWithUniqueIdMappingInfos())
            {
                mappingInfos.Add((projectVersion, schematic.GetFilePath(), schematic.UniqueIdMappingInfos));
                // The list reference is captured in the tuple before the reset, so the container
                // receives the old entries while the schematic gets the shared empty list.
                schematic.UniqueIdMappingInfos = UniqueIdConsistencyStrategyExt.EmptyMappingInfos;
            }

            // Called even when no schematic qualified, in which case the list passed is empty.
            projectContainer.RegisterUniqueIdMappings(mappingInfos);
        }

        public static IEnumerable<SchematicData> GetSchematicsWithUniqueIdMappingInfos(this ISchematicsCollection schematics)
        {
            foreach (var schematic in schematics.Values)
            {
                if (schematic.UniqueIdMappingInfos.Count != 0)
                {
                    yield return schematic;
                }
            }
        }

        public static void RegisterNotificationsRelatedToUniqueIdsFixes(
            this ProjectData project,
            IReadOnlyDictionary<string, IReadOnlyList<UniqueIdMappingInfo>> uniqueIdMappingsMap,
            IProjectContainer projectContainer)
        {
            var projectVersion = project.Version;
            foreach (var fileNameMapping in uniqueIdMappingsMap)
            {
                // Keys are schematic file paths. Paths that resolve to no schematic, or to one
                // that is not a device sheet, are skipped.
                var schematic = project.GetSchematicByPath(fileNameMapping.Key);
                if (schematic is not { IsDeviceSheet: true })
                {
                    continue;
                }

                foreach(var mappingInfo in fileNameMapping.Value)
                {
                    // Harness connector replacements get no notification.
                    if (mappingInfo.ObjectType == Rt_Schematic.TObjectId.eHarnessConnector)
                    {
                        continue;
                    }

                    var newUniqueId = mappingInfo.NewUniqueId;
                    // The handle is looked up now, but the mapping is written only when the
                    // pre-compile notification fires. If OriginalProject is null at that time,
                    // nothing is written.
                    if (schematic.IdGenerator.TryGetSchHandleByUniqueIdMapping(newUniqueId, out var schHandle))
                    {
                        // Add verify whether the mapping in IUniqueIdGenerator still exists or not
                        // since a mapping being <added> then <discarded> may exist in SharedProjectContext.
                        projectContainer.RegisterCompilationNotification(
                            () => projectContainer.OriginalProject?.DM_AddOrSetUniqueIdMapping(schHandle, newUniqueId),
                            projectVersion,
                            CompileNotificationType.ePreCompile,
                            ActionId.eCommonAction);
                        Logger.Info("Notification registered: Connect SchHandle = {0} from DeviceSheet {1} with its UniqueIdMapping = {2}", schHandle, schematic.GetFileName(), newUniqueId);
                    }
                    else
                    {
                        // A record with no matching mapping in the sheet's own generator breaks
                        // the rule that the two stay in step. Processing stops here, and
                        // notifications already registered stay registered.
                        throw new InvalidOperationException("UniqueIdMappingInfo can't exist in SchematicData without an equivalent in related IUniqueIdGenerator.");
                    }
                }
            }
        }
    }
}
