/*
 * Decides whether a named power object is local to a schematic, and caches each answer by name and
 * schematic id. The public IsLocal looks up the cache or computes the answer. Computing it gathers
 * the name's occurrences in that schematic through the project-scope collector. It then resolves
 * each occurrence's name under every hierarchy path of the schematic. The answer is true as soon
 * as a matching occurrence's connection reaches a pin owned by a Port.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Collectors;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Extensions;
using Melnotro.Sch.SignalCreator.Project;

namespace Melnotro.Sch.SignalCreator.Signals;

public class LocalPowerObjectsCollector(
    ISchematicsCollection schematics,
    ProjectHierarchies hierarchies,
    ProjectScopeObjectsCollector projectScopeObjectsCollector)
{
    private readonly ISchematicsCollection schematics = schematics;
    private readonly ProjectHierarchies hierarchies = hierarchies;
    private readonly ProjectScopeObjectsCollector projectScopeObjectsCollector = projectScopeObjectsCollector;
    private readonly ConcurrentDictionary<(string powerObjectName,Layer2Id id), bool> localPowerObjects = [];
    private readonly SchematicFiltersBuilder schematicFiltersBuilder = new();

    private bool IsLocal(string powerObjectNameToCheck, SchematicData schematic)
    {
        var powerObjectOccurrences = SchematicObjectPool.GetList<(Layer2Id powerId, Layer2Id schematicId)>();
        // Returns the pooled list when the method exits, including the early return of true.
        using var returnScope = ListReturnScope.For(powerObjectOccurrences);
        projectScopeObjectsCollector
            .CollectPowerObjectOccurrences(
                powerObjectNameToCheck,
                schematicFiltersBuilder.GetEqualTo(schematic.Id),
                powerObjectOccurrences);

        var schematicHierarchies = hierarchies.GetAllHierarchy(schematic.Id);
        foreach (var (powerId, schematicId) in powerObjectOccurrences)
        {
            var powerObject = schematic.GetObject<PowerObject>(powerId);
            var initName = powerObject.GetName();

            foreach (var hierPath in schematicHierarchies)
            {
                // A name mapping for this hierarchy path overrides the object's own name; the
                // initial name is compared only when no mapping exists. For example, an object
                // named VCC that is mapped to V3 on a path matches "v3" but not "VCC" on that
                // path.
                if (powerObject.TryGetNameMapping(schematic, hierPath, out var mappedName))
                {
                    if (!mappedName.EqualsIgnoreCase(powerObjectNameToCheck))
                        continue;
                }
                else if (!initName.EqualsIgnoreCase(powerObjectNameToCheck))
                    continue;

                // A single matching occurrence connected to a port makes the name local, so the
                // remaining occurrences and paths are skipped.
                if (ContainsConnectedPinWithPortOwnerObject(powerObject.GetPin().GetConnectionId(), schematic))
                    return true;
            }
        }

        return false;
    }

    private static bool ContainsConnectedPinWithPortOwnerObject(Layer2Id connectionId, SchematicData schematic)
    {
        // Tracks pooled objects rented while the connected pins are enumerated; disposing it in
        // finally returns them even on an early return.
        var s = new PooledObjectsReturnScope();
        try
        {
            foreach (var foundPin in schematic
                         .GetConnectionLink(connectionId)
                         .GetConnectedPinsActive(schematic,
                             ref s))
            {
                if (foundPin.OwnerObject is Port)
                    return true;
            }

            return false;
        }
        finally
        {
            s.Dispose();
        }
    }

    public bool IsLocal(string powerObjectName, Layer2Id schematicId)
    {
        var key = (powerObjectName, schematicId);
        if (!localPowerObjects.TryGetValue(key,
                out var res))
        {
            var schematic = schematics.Get(schematicId);
            res = IsLocal(powerObjectName,
                schematic);

            // TryAdd keeps the value already stored if another thread computed the same key first;
            // this call still returns its own result.
            localPowerObjects.TryAdd(key, res);
        }

        return res;
    }
}
