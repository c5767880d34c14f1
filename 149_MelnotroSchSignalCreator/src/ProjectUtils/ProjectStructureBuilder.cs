/*
 * Builds a parent and child graph of the project's schematics, keyed by schematic id, with one
 * synthetic root entry that adopts every sheet left without a parent. Build reads each schematic's
 * sheet symbols to link it to the sheets they name, optionally cuts links that close a cycle,
 * attaches parentless sheets to the root, runs the chosen channel updater and sorts every entry's
 * links. It then snapshots the graph, picks a main sheet among the root's children and lists every
 * entry that the main sheet cannot reach. In hierarchical modes those entries are unlinked and
 * removed. The hierarchy mode and the channel updater are fixed once, in the constructor, from the
 * project options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Project;
using RT_Workspace;

namespace Melnotro.Sch.SignalCreator.ProjectUtils
{
    public class ProjectStructureBuilder
    {
        /// <summary>
        /// Key of the synthetic root entry. It equals Layer2Id.Empty, which Build also returns as
        /// the main sheet id when none is found, so no real schematic can use this id.
        /// </summary>
        private static readonly Layer2Id RootEntryId = Layer2Id.Empty;

        private readonly ISchematicsCollection schematics;

        /// <summary>
        /// When the options say eFlatten_Smart, this holds the mode DetectHierarchyMode derived
        /// from the sheets and never eFlatten_Smart itself.
        /// </summary>
        private readonly TFlattenMode hierarchyMode;

        private readonly IChannelsDetailsUpdater channelsDetailsUpdater;

        public ProjectStructureBuilder(ISchematicsCollection schematics, Melnotro.Sch.Data.Project.Project.ProjectOptions projectOptions)
        {
            this.schematics = schematics;
            // This must follow the schematics assignment, because DetectHierarchyMode scans
            // this.schematics to resolve the smart mode.
            this.hierarchyMode = DetectHierarchyMode(projectOptions.HierarchyMode);
            this.channelsDetailsUpdater = CreateChannelsDetailsUpdater(projectOptions);
        }
        
        /// <summary>
        /// Chooses the updater from the NewIndexingOfSheetSymbols option; Build runs it once per
        /// build over all entries.
        /// </summary>
        private static IChannelsDetailsUpdater CreateChannelsDetailsUpdater(Melnotro.Sch.Data.Project.Project.ProjectOptions projectOptions)
        {
            if(projectOptions.NewIndexingOfSheetSymbols)
                return new ChannelsDetailsUpdaterNewIndexing();

            return new ChannelsDetailsUpdaterOldIndexing();
        }

        /// <summary>
        /// Every build starts from a new dictionary that holds only the root entry, so a later
        /// Build does not add to the entries of an earlier one.
        /// </summary>
        private static Dictionary<Layer2Id, SchematicEntry> CreateEmptySchematicEntries()
        {
            return new()
            {
                { RootEntryId, new SchematicEntry(Layer2Id.Empty) }
            };
        }

        /// <summary>
        /// The steps run in a fixed order. Links are built and cycles are cut before parentless
        /// sheets are attached to the root, so a sheet whose only parent link closed a cycle
        /// becomes top-level. The copy is taken after sorting but before pruning. Passing false
        /// keeps cycles, so the sheets of a closed cycle keep parents, are never attached to the
        /// root and end up off the main path.
        /// </summary>
        public ProjectStructure Build(bool removeCircularDependencies = true)
        {
            Dictionary<Layer2Id, SchematicEntry> schematicEntries = CreateEmptySchematicEntries();

            // Dictionary.Add throws ArgumentException if two schematics share an id or if one of
            // them uses the root key.
            foreach(SchematicData schematic in schematics.Values)
                schematicEntries.Add(schematic.Id, new SchematicEntry(schematic.Id));

            // Going by name with the alphanumeric comparer makes the order in which links are
            // appended to each child's parent list independent of the collection's enumeration
            // order.
            foreach(SchematicData schematic in schematics.Values.OrderBy(sch => sch.GetName(), AlphaNumericComparatorFast.Instance))
                AnalyzeSchematicChildren(schematic, schematicEntries);

            if(removeCircularDependencies)
                RemoveCircularDependencies(schematicEntries);

            foreach(var kvp in schematicEntries)
            {
                // A sheet with no parent link left is top-level. Its root link carries an empty
                // sheet symbol id and uses the schematic name as the instance name. For example,
                // if A names B and B names A, cycle removal cuts the link from B to A, so only A
                // is attached here.
                if(kvp.Key != RootEntryId && kvp.Value.GetParentSchematicsInfos().Count == 0)
                {
                    string schematicName = schematics.Get(kvp.Key).GetName();
                    schematicEntries[RootEntryId].AddChildSchematicInfo(new SchematicEntryInfo(RootEntryId, kvp.Key, Layer2Id.Empty, schematicName));
                }
            }

            // This runs after the root links exist, so the updater sees the final parent and child
            // links of every entry, the root included.
            this.channelsDetailsUpdater.Run(schematicEntries.Values);

            foreach(SchematicEntry entry in schematicEntries.Values)
                entry.SortSchematicsInfos();
            
            // The snapshot goes into a separate dictionary before pruning, so it keeps the keys of
            // sheets that RemoveObsoleteHierarchyEntries later deletes;
            // ProjectStructuresComparator compares this snapshot.
            IReadOnlyDictionary<Layer2Id, SchematicEntry> schematicEntriesWithIgnores = GetSchematicEntriesCopy(schematicEntries);

            IReadOnlyList<Layer2Id> schematicsIdsNotOfMainPath;
            Layer2Id mainSheetId = GetTopSchematicId(schematicEntries);
            // An empty id means the root has no children. In that case no sheet is reported as off
            // the main path and nothing is pruned.
            if(mainSheetId != Layer2Id.Empty)
            {
                schematicsIdsNotOfMainPath = GetNoMainPathSchematicsIds(schematicEntries, mainSheetId);

                // Only hierarchical modes delete the unreachable entries. Other modes keep them
                // but still report their ids.
                if(hierarchyMode.IsOneOfHierarchicalScopes())
                    RemoveObsoleteHierarchyEntries(schematicsIdsNotOfMainPath, schematicEntries);                
            }
            else
                schematicsIdsNotOfMainPath = new List<Layer2Id>();

            return new ProjectStructure(hierarchyMode, schematicEntries, schematicEntriesWithIgnores, mainSheetId, schematicsIdsNotOfMainPath);
        }
        
        /// <summary>
        /// Any mode other than smart passes through unchanged. The smart checks run in sequence, so
        /// sheet symbols with entries take precedence over ports when both exist.
        /// </summary>
        private TFlattenMode DetectHierarchyMode(TFlattenMode rawHierarchyMode)
        {
            if(rawHierarchyMode != TFlattenMode.eFlatten_Smart)
                return rawHierarchyMode;

            //if any sheet symbols are existing, the hierarchy mode is set to "sheets"
            foreach(SchematicData schematic in schematics.Values)
            {
                if(schematic.GetSheetSymbols(true).Any(ss => ss.GetSheetEntries().Any()))
                    return TFlattenMode.eFlatten_Hierarchical_GlobalPorts;
            }

            //if there are no sheets with entries, we will look for ports. If any port is present, the hierarchy mode is set to "device sheets"
            foreach(SchematicData schematic in schematics.Values)
            {
                if(schematic.GetPortsCollector().Occurrences.Values.Any(list => list.Count > 0))
                    return TFlattenMode.eFlatten_Flat;
            }

            //if no sheet entries and ports are found, we fall back to "flattened"
            return TFlattenMode.eFlatten_Global;
        }

        /// <summary>
        /// For each sheet symbol, in symbol index order, adds one link for each sheet it names.
        /// Names that match no schematic, and a sheet that names itself, are skipped. A repeated
        /// designator yields RepeatsNames.Count links with channel indexes 0 to Count-1; a count of
        /// 3, for example, gives three links. Each link is stored on both the parent's child list
        /// and the child's parent list, and the removal methods rely on both sides holding it.
        /// </summary>
        private void AnalyzeSchematicChildren(SchematicData schematic, Dictionary<Layer2Id, SchematicEntry> schematicEntries)
        {
            foreach(SheetSymbol symbol in schematic.GetSheetSymbols(true).OrderBy(symbol => symbol.GetIndex()))
            {
                foreach(string schematicName in symbol.GetSymbolSchematicNames())
                {
                    if(!schematics.TryGetId(schematicName, out var childSchematicId))
                        continue;

                    if(childSchematicId.Equals(schematic.Id))
                        continue;

                    var multipleNames = RepeatsNames.Create(symbol.GetDesignator());

                    if(multipleNames.IsRepeat)
                    {
                        for(int i = 0; i < multipleNames.Count; i++)
                        {
                            var schInfo = new SchematicEntryInfo(
                                schematic.Id, childSchematicId, symbol.Id, multipleNames.Designator, i, multipleNames.GetValue(i));

                            schematicEntries[schematic.Id].AddChildSchematicInfo(schInfo);
                            schematicEntries[childSchematicId].AddParentSchematicInfo(schInfo);
                        }
                    }
                    else
                    {
                        var schInfo = new SchematicEntryInfo(
                            schematic.Id, childSchematicId, symbol.Id, symbol.GetDesignator());

                        schematicEntries[schematic.Id].AddChildSchematicInfo(schInfo);
                        schematicEntries[childSchematicId].AddParentSchematicInfo(schInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the entries from the top down and searches depth-first through each entry's
        /// children, cutting any link that leads back to that entry. Entries with the fewest
        /// parents come first, so the cut falls on the link that points up to the higher sheet.
        /// Example: if A names B and B names A, each has one parent and one child, so A goes first
        /// by name and the link from B to A is removed.
        /// </summary>
        private void RemoveCircularDependencies(Dictionary<Layer2Id, SchematicEntry> schematicEntries)
        {
            // Holds only the sheets on the current search path, because
            // CollectSchematicInfosToRemove removes each id on return; the set is empty again
            // after every outer call.
            var visitedSchematicEntriesIds = new HashSet<Layer2Id>();

            foreach(SchematicEntry schematicEntry in this.GetSchematicEntriesInTopToBottomOrder(schematicEntries))
            {
                foreach(Layer2Id childSchematicId in schematicEntry.GetChildSchematicsInfos().Select(childSchInfo => childSchInfo.ChildSchematicId))
                {
                    if(schematicEntries.TryGetValue(childSchematicId, out var childSchematicEntry))
                        CollectSchematicInfosToRemove(childSchematicEntry, schematicEntry, schematicEntries, visitedSchematicEntriesIds);
                }
            }
        }
        
        /// <summary>
        /// Sorts by ascending parent count, then descending child count, then name. A sheet with 0
        /// parents precedes one with 1 parent whatever their child counts. The root entry has no
        /// links yet at this point, so it adds nothing to the cycle search.
        /// </summary>
        private IReadOnlyList<SchematicEntry> GetSchematicEntriesInTopToBottomOrder(
            Dictionary<Layer2Id, SchematicEntry> schematicEntries
            )
        {
            return schematicEntries.Values
                                   .OrderBy(schEntry => schEntry.GetParentSchematicsInfos().Count)
                                   .ThenByDescending(schEntry => schEntry.GetChildSchematicsInfos().Count)
                                   .ThenBy(schEntry => schematics.Get(schEntry.SchematicId)?.GetName(), AlphaNumericComparatorFast.Instance)
                                   .ToList();
        }

        /// <summary>
        /// Depth-first search below rootSchematicEntry. A link from the current sheet to
        /// rootSchematicEntry is removed from both sides, and any other child is searched
        /// recursively. Returning early for a sheet already on the path keeps cycles that do not
        /// pass through rootSchematicEntry from recursing without end.
        /// </summary>
        private void CollectSchematicInfosToRemove(SchematicEntry schematicEntry, SchematicEntry rootSchematicEntry, Dictionary<Layer2Id, SchematicEntry> schematicEntries, HashSet<Layer2Id> visitedSchematicEntriesIds)
        {
            if(!visitedSchematicEntriesIds.Add(schematicEntry.SchematicId))
                return;

            Layer2Id rootSchematicEntryId = rootSchematicEntry.SchematicId;
            IReadOnlyList<SchematicEntryInfo> childSchematicInfos = schematicEntry.GetChildSchematicsInfos();

            // Going backwards keeps the indexes on unvisited links if the returned list shrinks
            // when a link is removed.
            for(int childSchematicInfoIndex = childSchematicInfos.Count - 1; childSchematicInfoIndex >= 0; childSchematicInfoIndex--)
            {
                SchematicEntryInfo childSchematicInfo = childSchematicInfos[childSchematicInfoIndex];
                Layer2Id childSchematicId = childSchematicInfo.ChildSchematicId;

                if(childSchematicId.Equals(rootSchematicEntryId))
                {
                    schematicEntry.RemoveChildSchematicInfo(childSchematicInfo);
                    rootSchematicEntry.RemoveParentSchematicInfo(childSchematicInfo);
                    continue;
                }

                if(schematicEntries.TryGetValue(childSchematicId, out var childSchematicEntry))
                    CollectSchematicInfosToRemove(childSchematicEntry, rootSchematicEntry, schematicEntries, visitedSchematicEntriesIds);
            }

            // Dropping the id on return lets the same sheet be searched again through another
            // path, so a sheet reached by two routes is checked on both.
            visitedSchematicEntriesIds.Remove(schematicEntry.SchematicId);
        }

        /// <summary>
        /// Each value is a new SchematicEntry built from the original, so removing keys from the
        /// working dictionary leaves them here.
        /// </summary>
        private IReadOnlyDictionary<Layer2Id, SchematicEntry> GetSchematicEntriesCopy(Dictionary<Layer2Id, SchematicEntry> schematicEntries)
        {
            var schematicEntriesWithIgnore = new Dictionary<Layer2Id, SchematicEntry>();

            foreach(var schematicEntry in schematicEntries)
                schematicEntriesWithIgnore.Add(schematicEntry.Key, new SchematicEntry(schematicEntry.Value));

            return schematicEntriesWithIgnore;
        }

        /// <summary>
        /// Picks the main sheet among the root's children: the one with the most child links, where
        /// each channel of a repeated symbol counts as one link. Ties go to the alphanumerically
        /// smaller name. Example: with children X with 3 links, Y with 5 and Z with 5, Y replaces
        /// X, and Z then replaces Y only if Y's name compares greater. With one child, that child
        /// is returned; with none, the empty id is returned.
        /// </summary>
        private Layer2Id GetTopSchematicId(Dictionary<Layer2Id, SchematicEntry> schematicEntries)
        {
            if(TryGetRootEntry(schematicEntries, out var rootEntry))
            {
                IReadOnlyList<SchematicEntryInfo> rootEntryChildSchematicsInfos = rootEntry.GetChildSchematicsInfos();

                if(rootEntryChildSchematicsInfos.Count > 1)
                {
                    var mainSchematicEntryInfo = rootEntryChildSchematicsInfos[0];
                    int childrenCountOfMainSchematic = schematicEntries[mainSchematicEntryInfo.ChildSchematicId].GetChildSchematicsInfos().Count;
                    // If the lookup fails, mainSchematicData stays null and the name comparison
                    // receives a null name through the null-conditional.
                    schematics.TryGet(mainSchematicEntryInfo.ChildSchematicId, out var mainSchematicData);

                    //pick the schematic that is directly referred in root namespace and has most descendants

                    for(int i = 1; i < rootEntryChildSchematicsInfos.Count; i++)
                    {
                        var schematicEntryInfo = rootEntryChildSchematicsInfos[i];
                        int childrenCount = schematicEntries[schematicEntryInfo.ChildSchematicId].GetChildSchematicsInfos().Count;

                        if(childrenCountOfMainSchematic < childrenCount)
                        {
                            mainSchematicEntryInfo = schematicEntryInfo;
                            childrenCountOfMainSchematic = childrenCount;
                            schematics.TryGet(schematicEntryInfo.ChildSchematicId, out mainSchematicData);
                        }
                        else
                            if(childrenCountOfMainSchematic == childrenCount)
                            {
                                schematics.TryGet(schematicEntryInfo.ChildSchematicId, out var mainSchematicDataCandidate);

                                if(AlphaNumericComparatorFast.CompareStr(mainSchematicData?.GetName(), mainSchematicDataCandidate?.GetName()) > 0)
                                {
                                    mainSchematicEntryInfo = schematicEntryInfo;
                                    mainSchematicData = mainSchematicDataCandidate;
                                }
                            }
                    }

                    return mainSchematicEntryInfo.ChildSchematicId;
                }

                // NOTE: When no hierarchical instances on the root, return empty id, so the project will have a Flattened mode.
                return rootEntryChildSchematicsInfos.FirstOrDefault()?.ChildSchematicId ?? Layer2Id.Empty;
            }

            return Layer2Id.Empty;
        }

        /// <summary>
        /// A breadth-first walk from the main sheet; every dictionary key the walk never visits is
        /// returned. The root id is marked visited from the start, so the root is never listed.
        /// Example: if the root has children Top and Spare and Top names A, then with Top as the
        /// main sheet only Spare is returned.
        /// </summary>
        private IReadOnlyList<Layer2Id> GetNoMainPathSchematicsIds(Dictionary<Layer2Id, SchematicEntry> schematicEntries, Layer2Id topSchematicId)
        {
            List<Layer2Id> schematicsIdsNotOfMainPath = new List<Layer2Id>();

            var visitedSchematicsIds = new HashSet<Layer2Id>() { RootEntryId };
            var queue = new Queue<SchematicEntry>();

            if(schematicEntries.TryGetValue(topSchematicId, out var rootEntry))
                queue.Enqueue(rootEntry);

            while(queue.Count != 0)
            {
                SchematicEntry entry = queue.Dequeue();

                //assuming there is no cyclical references between the schematics, at most one visit for each schematic
                if(visitedSchematicsIds.Add(entry.SchematicId))
                {
                    foreach(var childSchematicInfo in entry.GetChildSchematicsInfos())
                    {
                        if(schematicEntries.TryGetValue(childSchematicInfo.ChildSchematicId, out var schematicEntry))
                            queue.Enqueue(schematicEntry);
                    }
                }
            }

            foreach(Layer2Id schematicId in schematicEntries.Keys.ToList())
            {
                if(!visitedSchematicsIds.Contains(schematicId))
                    schematicsIdsNotOfMainPath.Add(schematicId);
            }

            return schematicsIdsNotOfMainPath;
        }

        private void RemoveObsoleteHierarchyEntries(IReadOnlyList<Layer2Id> noMainPathSchematicsIds, Dictionary<Layer2Id, SchematicEntry> schematicEntries)
        {
            foreach(Layer2Id noMainPathSchematicId in noMainPathSchematicsIds)
                RemoveSchematicEntry(noMainPathSchematicId, schematicEntries);
        }

        /// <summary>
        /// Unlinks the sheet from its children, its parents and the root before deleting its key. A
        /// child that a main-path sheet also names loses only the links from the removed sheet and
        /// stays. An id that is no longer present is skipped.
        /// </summary>
        private void RemoveSchematicEntry(Layer2Id schematicId, Dictionary<Layer2Id, SchematicEntry> schematicEntries)
        {
            if(!schematicEntries.TryGetValue(schematicId, out var schematicEntry))
                return;

            foreach(var childSchematicInfo in schematicEntry.GetChildSchematicsInfos())
            {
                if(schematicEntries.TryGetValue(childSchematicInfo.ChildSchematicId, out var childSchematicEntry))
                {
                    var parentInfos = childSchematicEntry.GetParentSchematicsInfos();

                    // The backwards loop keeps indexes valid if removal shrinks the returned list.
                    // Every link from this sheet is removed, including each channel of a repeated
                    // symbol.
                    for(int i = parentInfos.Count - 1; i >= 0; i--)
                    {
                        if(parentInfos[i].ParentSchematicId.Equals(schematicId))
                            childSchematicEntry.RemoveParentSchematicInfo(parentInfos[i]);
                    }
                }
            }

            foreach(var parentSchematicInfo in schematicEntry.GetParentSchematicsInfos())
            {
                if(schematicEntries.TryGetValue(parentSchematicInfo.ParentSchematicId, out var parentSchematicEntry))
                {
                    var childInfos = parentSchematicEntry.GetChildSchematicsInfos();

                    for(int i = childInfos.Count - 1; i >= 0; i--)
                    {
                        if(childInfos[i].ChildSchematicId.Equals(schematicId))
                            parentSchematicEntry.RemoveChildSchematicInfo(childInfos[i]);
                    }
                }
            }

            // The root's links are in no sheet's parent list, so they are removed here.
            if(TryGetRootEntry(schematicEntries, out var rootEntry))
            {
                var rootChildInfos = rootEntry.GetChildSchematicsInfos();

                for(int i = rootChildInfos.Count - 1; i >= 0; i--)
                {
                    if(rootChildInfos[i].ChildSchematicId.Equals(schematicId))
                        rootEntry.RemoveChildSchematicInfo(rootChildInfos[i]);
                }
            }

            schematicEntries.Remove(schematicId);
        }

        private bool TryGetRootEntry(IReadOnlyDictionary<Layer2Id, SchematicEntry> schematicEntries, out SchematicEntry rootEntry)
        {
            return schematicEntries.TryGetValue(RootEntryId, out rootEntry);
        }
    }
}
