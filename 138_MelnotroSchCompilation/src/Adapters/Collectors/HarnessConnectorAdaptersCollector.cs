/*
 * Creates one harness connector adapter for every harness connector in every schematic, once for
 * each hierarchy path on which that schematic appears. Adapters are stored two ways: in a map
 * keyed by connector id plus path, and in lists grouped under schematic id plus path. The getters
 * return nothing until CollectHarnessConnectorAdapters has run, and the grouped lists are sorted
 * at the end of that call.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;

namespace Melnotro.Sch.Compilation.Adapters.Collectors;

public class HarnessConnectorAdaptersCollector
{
    private readonly CompiledData compiledData;
    private readonly ProjectHierarchies hierarchies;
    private readonly Func<Layer2Id, HierarchyPath, DocumentAdapter?> documentsProvider;

    /// <summary>
    /// Keys combine connector id and path, so a connector on a schematic used at two paths yields
    /// two adapters.
    /// </summary>
    private readonly Dictionary<HierarchyObjId, HarnessConnectorAdapter> harnessConnectorAdapters = new();
    private readonly Dictionary<HierarchyObjId, List<HarnessConnectorAdapter>> schematicHIdToHarnessConnectorsList = new();

    public HarnessConnectorAdaptersCollector(CompiledData compiledData,
        Func<Layer2Id, HierarchyPath, DocumentAdapter?> documentsProvider)
    {
        this.compiledData = compiledData;
        hierarchies = compiledData.Hierarchies;

        this.documentsProvider = documentsProvider;
    }

    /// <summary>
    /// This returns the internal dictionary itself, so it reflects any later collection by this
    /// instance.
    /// </summary>
    public IReadOnlyDictionary<HierarchyObjId, HarnessConnectorAdapter> GetHarnessConnectorAdapters()
    {
        return harnessConnectorAdapters;
    }

    public IReadOnlyDictionary<HierarchyObjId, List<HarnessConnectorAdapter>> GetSchematicHIdToHarnessConnectorsList()
    {
        return schematicHIdToHarnessConnectorsList;
    }

    /// <summary>
    /// Dictionary.Add throws on a repeated key, so this method can only complete once per instance.
    /// </summary>
    public void CollectHarnessConnectorAdapters()
    {
        foreach (SchematicData schematicData in compiledData.Project.Schematics.Values)
        {
            foreach (HierarchyPath schHierarchyPath in hierarchies.GetAllHierarchy(schematicData.Id))
            {
                // The list is created lazily, so a schematic path with no harness connectors gets
                // no entry in the grouped map.
                List<HarnessConnectorAdapter>? harnessConnectorAdapters = null;
                foreach (var harnessConnector in schematicData.GetObjectsByType<HarnessConnector>())
                {
                    if (harnessConnectorAdapters == null)
                    {
                        harnessConnectorAdapters = new List<HarnessConnectorAdapter>();
                        schematicHIdToHarnessConnectorsList.Add(
                            new HierarchyObjId(schematicData.Id, schHierarchyPath), harnessConnectorAdapters);
                    }

                    var objId = new HierarchyObjId(harnessConnector.Id, schHierarchyPath);

                    var harnessConnectorAdapter = new HarnessConnectorAdapter(Layer3Id.Create(),
                        harnessConnector,
                        schHierarchyPath,
                        documentsProvider);

                    this.harnessConnectorAdapters.Add(objId, harnessConnectorAdapter);
                    harnessConnectorAdapters.Add(harnessConnectorAdapter);
                }
            }
        }

        SortCollections();
    }

    private void SortCollections()
    {
        // Only the grouped lists are sorted; the keyed map has no defined order.
        foreach (List<HarnessConnectorAdapter> hA in schematicHIdToHarnessConnectorsList.Values)
        {
            hA.Sort(Comparisons.HarnessConnectorAdapterComparison);
        }
    }
}
