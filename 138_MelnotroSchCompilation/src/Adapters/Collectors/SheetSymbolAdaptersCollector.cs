/*
 * Builds a sheet symbol adapter for every repeat of every sheet symbol, once per hierarchy path in
 * which the schematic holding it appears. Each adapter is indexed two ways: by channel id (sheet
 * symbol id, parent path and repeat index), and in a list for each schematic instance. Child
 * documents come from the documents provider for the repeat's own hierarchy path, and each child
 * is told about the new adapter as a parent. CollectSheetSymbolAdapters must run before the
 * getters return anything, and both dictionaries use Add, so running it again throws on keys
 * already present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.Compilation.AdaptersUtils;

namespace Melnotro.Sch.Compilation.Adapters.Collectors;

public class SheetSymbolAdaptersCollector
{
    private readonly IProjectAdapter              projectAdapter;
    private readonly CompiledData                 compiledData;
    private readonly ProjectHierarchies           hierarchies;
    private readonly Func<Layer2Id, HierarchyPath, DocumentAdapter> documentsProvider;

    /// <summary>
    /// Keyed by sheet symbol id and parent hierarchy path plus repeat index, so each repeat of one
    /// symbol gets its own entry.
    /// </summary>
    private readonly Dictionary<ChannelHierarchyObjId, SheetSymbolAdapter>                         sheetSymbolAdapters = new();
    /// <summary>
    /// Keyed by schematic id and hierarchy path; each list holds the sheet symbol adapters placed
    /// on that schematic instance, sorted once collection ends.
    /// </summary>
    private readonly Dictionary<HierarchyObjId,        List<SheetSymbolAdapter>>                   schematicHIdToSheetSymbolsList = new();

    public SheetSymbolAdaptersCollector(IProjectAdapter projectAdapter, CompiledData compiledData, Func<Layer2Id, HierarchyPath, DocumentAdapter> documentsProvider)
    {
        this.projectAdapter     = projectAdapter;
        this.compiledData       = compiledData;
        this.hierarchies        = compiledData.Hierarchies;
        this.documentsProvider  = documentsProvider;
    }

    public IReadOnlyDictionary<ChannelHierarchyObjId, SheetSymbolAdapter> GetSheetSymbolAdapters()
    {
        return sheetSymbolAdapters;
    }

    public IReadOnlyDictionary<HierarchyObjId, List<SheetSymbolAdapter>> GetSchematicHIdToSheetSymbolsList()
    {
        return schematicHIdToSheetSymbolsList;
    }

    public void CollectSheetSymbolAdapters()
    {
        var repeatExpressionEvaluator = new RepeatExpressionEvaluator(projectAdapter, compiledData);
        
        foreach (SchematicData schematic in compiledData.Project.Schematics.Values)
        {
            var sheetSymbols = schematic.GetSheetSymbols(true).ToList();

            // Schematics without sheet symbols get no list entry at all, so callers see a missing
            // key rather than an empty list.
            if (sheetSymbols.Count <= 0)
                continue;

            var paths = hierarchies.GetAllHierarchy(schematic.Id);
            foreach (var hierarchy in paths)
            {
                var hId = new HierarchyObjId(schematic.Id, hierarchy);
                var currentSheetSymbolsList = new List<SheetSymbolAdapter>();

                schematicHIdToSheetSymbolsList.Add(hId, currentSheetSymbolsList);
                
                foreach (var sheetSymbol in sheetSymbols)
                {
                    // currHierarchy is the path below this repeat and is used only to resolve
                    // child documents, while the adapter and its channel id keep the parent path.
                    foreach (var (sheetName, currHierarchy, repeatsNames, actualIndex) in repeatExpressionEvaluator.GetRepeats(sheetSymbol, hierarchy))
                    {
                        List<Layer2Id> schematicIds = projectAdapter.ProjectStructure.GetSchematicIdsOfSheetSymbol(sheetSymbol.Id).ToList();
                        
                        HierarchyObjId channelId = new HierarchyObjId(sheetSymbol.Id, hierarchy);

                        List<string> names = repeatsNames.GetNames().ToList();
                            
                        // The provider may return null; such entries stay in the list and are
                        // skipped when the parent is registered below.
                        List<DocumentAdapter?> subDocAdapters = schematicIds.Select(id => documentsProvider(id, currHierarchy)).ToList();
                        
                        // actualIndex selects this repeat's name from the expanded repeat names.
                        var sheetSymbolAdapter = new SheetSymbolAdapter(Layer3Id.Create(), sheetSymbol, hierarchy, names[actualIndex], sheetName, subDocAdapters, repeatsNames.IsRepeat, documentsProvider);

                        foreach (DocumentAdapter? subDoc in subDocAdapters)
                        {
                            subDoc?.AddParentSheetSymbol(sheetSymbolAdapter);
                        }

                        sheetSymbolAdapters.Add(new ChannelHierarchyObjId(channelId, actualIndex), sheetSymbolAdapter);
                        currentSheetSymbolsList.Add(sheetSymbolAdapter);
                    }
                }
            }
        }

        SortCollections();
    }

    private void SortCollections()
    {
        foreach (var sheetSymbolsAdapters in schematicHIdToSheetSymbolsList.Values)
        {
            sheetSymbolsAdapters.Sort(Comparisons.SheetSymbolAdapterComparison);
        }
    }
}
