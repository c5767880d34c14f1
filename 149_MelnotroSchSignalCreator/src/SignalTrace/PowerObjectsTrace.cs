/*
 * Links a source to every power object with a given name. The project collector lists the named
 * occurrences that the filter accepts. These are resolved into objects along with their schematic
 * data and hierarchy path. Each unmasked power object becomes a PowerObjectInfo appended to
 * dstOutLinks. The source's bus index and harness path are copied as they are, with none of the
 * compatibility checks that ports go through. Both pooled lists are returned after the loop.
 */
#nullable enable

using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Core.Collectors;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Signals;
using Rt_Schematic;

namespace Melnotro.Sch.SignalCreator.SignalTrace;

public static class PowerObjectsTrace {
    public static void GetOutLinks(
        string srcPowerObjectName,
        SignalsCreator signalsCreator,
        ISchematicFilter filterToGetPowerObjects,
        OutLinkInfo srcOutLink,
        SchematicData schematicData,
        List<OutLinkInfo> dstOutLinks) {
        VisitedObjectsManager visited_objects_manager = signalsCreator.GetVisitedObjectsManager();

        var project_scope_objects_collector = signalsCreator.ProjectScopeObjectsCollector;

        var power_object_occurrences_buffer = SchematicObjectPool.GetList<(Layer2Id SchematicId, Layer2Id PartBaseId)>();

        project_scope_objects_collector.CollectPowerObjectOccurrences(srcPowerObjectName, filterToGetPowerObjects, power_object_occurrences_buffer);

        var objects_to_process = SchematicObjectPool.GetList<(CoreObject Object, SchematicData SchematicData, HierarchyPath HierarchyPath)>();

        signalsCreator.GetUtils().CollectObjectsToProcess(srcPowerObjectName, TObjectId.ePowerObject, power_object_occurrences_buffer, schematicData, srcOutLink.HierarchyPath, false, false, objects_to_process);

        foreach (var (power_object_base, schematic_data, path) in objects_to_process) {
            if (power_object_base is not PowerObject power_object) {
                continue;
            }

            if (schematic_data.IsMasked(power_object)) {
                continue;
            }

            var power_object_info = new PowerObjectInfo(Layer3Id.Create(), power_object, schematic_data, path, srcOutLink.BusSignalIndex, srcOutLink.HarnessEntriesPath);

            // In local mode a power object is dropped when Visit returns false, so the same object
            // is not linked twice.
            if (signalsCreator.IsLocal() && !visited_objects_manager.Visit(power_object_info)) {
                continue;
            }

            dstOutLinks.Add(power_object_info);
        }

        SchematicObjectPool.Return(power_object_occurrences_buffer);
        SchematicObjectPool.Return(objects_to_process);
    }
}
