/*
 * Builds one BlanketAdapter for every blanket in every hierarchy path where its schematic is used.
 * Each adapter is filled from maps built elsewhere that are keyed by object id plus hierarchy
 * path: sheet symbol adapters, connection line adapters, pins and other net items.
 * CollectBlanketAdapters fills both result collections and sorts them at the end, so the getters
 * return empty collections before it runs. It expects one run per instance, because a second run
 * re-adds the same schematic keys and Dictionary.Add throws.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.Collectors
{
    public class BlanketAdaptersCollector
    {
        private readonly CompiledData compiledData;
        private readonly ProjectHierarchies hierarchies;
        /// <summary>
        /// Passed unchanged into every BlanketAdapter so it can resolve documents by id and
        /// hierarchy path.
        /// </summary>
        private readonly Func<Layer2Id, HierarchyPath, DocumentAdapter> documentsProvider;

        private readonly List<BlanketAdapter> blanketAdapters = new();
        /// <summary>
        /// Only schematic instances with at least one blanket get an entry, and each list holds
        /// that instance's blankets.
        /// </summary>
        private readonly Dictionary<HierarchyObjId, List<BlanketAdapter>> schematicHIdToBlanketsList = new();


        public BlanketAdaptersCollector(CompiledData compiledData, Func<Layer2Id, HierarchyPath, DocumentAdapter> documentsProvider)
        {
            this.compiledData = compiledData;
            hierarchies = compiledData.Hierarchies;
            this.documentsProvider = documentsProvider;
        }


        public IReadOnlyList<BlanketAdapter> GetBlanketAdapters()
        {
            return blanketAdapters;
        }


        public IReadOnlyDictionary<HierarchyObjId, List<BlanketAdapter>> GetSchematicHIdToBlanketsList()
        {
            return schematicHIdToBlanketsList;
        }


        public void CollectBlanketAdapters(
            IReadOnlyDictionary<ChannelHierarchyObjId, SheetSymbolAdapter> sheetSymbolAdapters,
            IReadOnlyDictionary<HierarchyObjId, List<LineAdapter>> connectionHIdToLines,
            IReadOnlyDictionary<HierarchyObjId, List<NetItemAdapter>> blanketHIdToPins,
            IReadOnlyDictionary<HierarchyObjId, List<NetItemAdapter>> blanketHIdToNetItems)
        {
            foreach (var schematicData in compiledData.Project.Schematics.Values)
            {
                foreach (var hierarchyPath in hierarchies.GetAllHierarchy(schematicData.Id))
                {
                    // Created only when the first blanket is met, so schematic instances without
                    // blankets add no key to schematicHIdToBlanketsList.
                    List<BlanketAdapter> schematicBlanketAdapters = null;

                    foreach (var blanket in schematicData.GetBlankets())
                    {
                        if (schematicBlanketAdapters == null)
                        {
                            schematicBlanketAdapters = new List<BlanketAdapter>();
                            schematicHIdToBlanketsList.Add(new HierarchyObjId(schematicData.Id, hierarchyPath), schematicBlanketAdapters);
                        }

                        // Every blanket-in-hierarchy pair gets a fresh Layer3Id. The same blanket
                        // reached through two hierarchy paths yields two adapters with different
                        // ids.
                        var blanketAdapter = new BlanketAdapter(Layer3Id.Create(), blanket, hierarchyPath, documentsProvider);
                        blanketAdapters.Add(blanketAdapter);
                        schematicBlanketAdapters.Add(blanketAdapter);

                        // The three fills only read the lookup maps, and each sorts its own
                        // collection inside the adapter before returning.
                        CollectSheetSymbols(blanketAdapter, blanket, schematicData, hierarchyPath, sheetSymbolAdapters);

                        CollectLines(blanketAdapter, blanket, hierarchyPath, connectionHIdToLines);

                        CollectNetItems(blanketAdapter, blanket, hierarchyPath, blanketHIdToPins, blanketHIdToNetItems);
                    }
                }
            }

            // Sorting runs once after all schematics are processed, so both the flat list and
            // every per-schematic list end up in BlanketAdapterComparison order.
            SortCollections();
        }
        
        /// <summary>
        /// A repeated sheet symbol designator has one adapter per channel, keyed by repeat index.
        /// If RepeatsNames reports IsRepeat with Count 3, indexes 0, 1 and 2 are looked up. A
        /// non-repeated designator uses index 0 only. Indexes with no adapter in the map are
        /// skipped.
        /// </summary>
        private static void CollectSheetSymbols(
            BlanketAdapter blanketAdapter,
            Blanket blanket,
            SchematicData schematicData,
            HierarchyPath hierarchyPath,
            IReadOnlyDictionary<ChannelHierarchyObjId, SheetSymbolAdapter> sheetSymbolAdapters)
        {
            foreach (var sheetSymbolId in blanket.GetSheetSymbolsIds())
            {
                var sheetSymbol = schematicData.GetObject<SheetSymbol>(sheetSymbolId);
                var sheetSymbolHId = new HierarchyObjId(sheetSymbolId, hierarchyPath);
                var desDesignatorsNames = RepeatsNames.Create(sheetSymbol.GetDesignator());
                for (var repeatIndex = 0; repeatIndex < (desDesignatorsNames.IsRepeat ? desDesignatorsNames.Count : 1); repeatIndex++)
                {
                    if (sheetSymbolAdapters.TryGetValue(new ChannelHierarchyObjId(sheetSymbolHId, repeatIndex), out var sheetSymbolAdapter))
                    {
                        blanketAdapter.AddSheetSymbol(sheetSymbolAdapter);
                    }
                }
            }

            blanketAdapter.SortSheetSymbols();
        }

        
        /// <summary>
        /// One connection id can map to several line adapters, and all of them are added.
        /// Connections with no entry for this hierarchy path are skipped.
        /// </summary>
        private static void CollectLines(
            BlanketAdapter blanketAdapter,
            Blanket blanket,
            HierarchyPath hierarchyPath,
            IReadOnlyDictionary<HierarchyObjId, List<LineAdapter>> connectionHIdToLines)
        {
            foreach (var lineId in blanket.GetConnectionsIds())
            {
                if (connectionHIdToLines.TryGetValue(new HierarchyObjId(lineId, hierarchyPath), out var lineAdapters))
                {
                    blanketAdapter.AddLines(lineAdapters);
                }
            }

            blanketAdapter.SortLines();
        }
        
        /// <summary>
        /// Pins are added before other net items, but the final order comes from SortNetItems. A
        /// blanket found in neither map ends with no net items.
        /// </summary>
        private static void CollectNetItems(
            BlanketAdapter blanketAdapter,
            Blanket blanket,
            HierarchyPath hierarchyPath,
            IReadOnlyDictionary<HierarchyObjId, List<NetItemAdapter>> blanketHIdToPins,
            IReadOnlyDictionary<HierarchyObjId, List<NetItemAdapter>> blanketHIdToNetItems)
        {
            if (blanketHIdToPins.TryGetValue(new HierarchyObjId(blanket.Id, hierarchyPath), out var pins))
            {
                blanketAdapter.AddNetItems(pins);
            }

            if (blanketHIdToNetItems.TryGetValue(new HierarchyObjId(blanket.Id, hierarchyPath), out var netItems))
            {
                blanketAdapter.AddNetItems(netItems);
            }
            
            blanketAdapter.SortNetItems();
        }
        
        
        private void SortCollections()
        {
            blanketAdapters.Sort(Comparisons.BlanketAdapterComparison);

            foreach (var blanketList in schematicHIdToBlanketsList.Values)
            {
                blanketList.Sort(Comparisons.BlanketAdapterComparison);
            }
        }
    }
}
