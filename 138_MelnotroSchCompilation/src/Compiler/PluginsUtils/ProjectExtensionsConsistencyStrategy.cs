/*
 * Works out which stored unique-ID paths must be rewritten after parts or sheet symbols received
 * regenerated unique IDs, and returns the rewritten paths. DoesUniqueIdPathHaveToBeReplaced walks
 * the project's schematics with parents ahead of children. For each schematic it applies that
 * schematic's old-to-new ID mappings through the part check or the sheet-symbol check, and each
 * mapping is tried on every path produced so far. Each accepted rewrite can register the caller's
 * fix action as a post-compile notification on Container. Results, including negative ones, are
 * cached per path and extension, and the schematic order is computed once per instance; subclasses
 * supply the extension and the direct-use, designator and file-name tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Design.ObjectFilters;
using Melnotro.Sch.Core.Model.ConsistencyStrategy;

namespace Melnotro.Sch.Compilation.Compiler.PluginsUtils
{
    public abstract class ProjectExtensionsConsistencyStrategy
    {
        /// <summary>
        /// Shared signature of the part and sheet-symbol checks, so the mapping loop can pass
        /// either one to the same processing routine. It returns true when the path is rewritten
        /// and reports through isOldOneRedundant whether the original path should be dropped.
        /// </summary>
        private delegate bool DoesUniqueIdOfObjectHaveToBeReplaced(string uniqueIdPath, UniqueIdMappingInfo uniqueIdMappingInfo,
            SchematicData schematic, bool containsPartUniqueId, Action<string, string, string, bool> fixAction, out string newUniqueIdPath,
            out bool isOldOneRedundant);

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly ProjectData project;
        private readonly SignalCreator.Project.ProjectStructure structure;
        private readonly SignalCreator.Project.ProjectHierarchies hierarchies;
        /// <summary>
        /// Old-to-new unique ID mappings keyed by schematic file path, looked up with
        /// SchematicData.GetFilePath() for each schematic in turn.
        /// </summary>
        private readonly IReadOnlyDictionary<string, IReadOnlyList<UniqueIdMappingInfo>> uniqueIdMappingsMap;
        /// <summary>
        /// Built lazily by GetSchematicsInTheHierarchicalDepthOrder and reused for every later
        /// query on this instance.
        /// </summary>
        private IReadOnlyList<SchematicData> orderedSchematics;
        /// <summary>
        /// Cache of results keyed by path plus extension, where a null value records that the path
        /// needs no replacement. Reach it through GetProcessedUniqueIdPathsExtended, because the
        /// field is created on first use.
        /// </summary>
        private Dictionary<string, IReadOnlyList<string>> processedUniqueIdPathsExtended;
        /// <summary>
        /// Receives the post-compile notifications that carry the fix actions.
        /// </summary>
        protected readonly ProjectContainer Container;

        protected ProjectExtensionsConsistencyStrategy(ProjectData project, SignalCreator.Project.ProjectStructure structure,
            SignalCreator.Project.ProjectHierarchies hierarchies, IReadOnlyDictionary<string, IReadOnlyList<UniqueIdMappingInfo>> uniqueIdMappingsMap, ProjectContainer container)
        {
            this.project = project;
            this.structure = structure;
            this.hierarchies = hierarchies;
            this.uniqueIdMappingsMap = uniqueIdMappingsMap;
            this.Container = container;
        }

        /// <summary>
        /// Returns true with the replacement paths when any mapping applies; the list keeps the
        /// original path next to the new ones unless the original is judged redundant. A null or
        /// empty path returns false with an empty sequence. Because results are cached, fixAction
        /// is registered only on the first call for a given path and extension; later calls return
        /// the cached list without reaching the checks.
        /// </summary>
        protected bool DoesUniqueIdPathHaveToBeReplaced(string uniqueIdPath, bool containsPartUniqueId, Action<string, string, string, bool> fixAction, out IEnumerable<string> fixedUniqueIdPaths)
        {
            fixedUniqueIdPaths = Enumerable.Empty<string>();

            if (string.IsNullOrEmpty(uniqueIdPath))
            {
                return false;
            }

            // Example: path "A\B" with extension "X" gives the key "A\B\X", so results are stored
            // per path and extension.
            string uniqueIdPathExtended = uniqueIdPath + "\\" + GetUniqueIdPathExtension();

            IReadOnlyList<string> boxedIdPaths;
            // A cached null means an earlier call found nothing to replace, so false is returned
            // without rescanning.
            if (GetProcessedUniqueIdPathsExtended().TryGetValue(uniqueIdPathExtended, out boxedIdPaths))
            {
                if (boxedIdPaths != null)
                {
                    fixedUniqueIdPaths = boxedIdPaths;
                    return true;
                }

                return false;
            }

            // Stays null until the first mapping rewrites the path; null at the end means no
            // replacement and is cached as such.
            List<string> fixedUniqueIdPathsTemp = null;
            // Later mappings are applied to every path already in the list, so a rewrite made for
            // a schematic earlier in this order is already present when a later schematic's
            // mappings are checked.
            foreach (SchematicData schematic in GetSchematicsInTheHierarchicalDepthOrder())
            {
                if (uniqueIdMappingsMap.TryGetValue(schematic.GetFilePath(), out var uniqueIdMappings))
                {
                    foreach (UniqueIdMappingInfo schUniqueIdMappingInfo in uniqueIdMappings)
                    {
                        void ProcessUniqueIdMappingInfo(DoesUniqueIdOfObjectHaveToBeReplaced functionToUse)
                        {
                            // First hit: only the incoming path is tested, and the new list holds
                            // the original (unless redundant) followed by the new path.
                            if (fixedUniqueIdPathsTemp == null)
                            {
                                if (functionToUse(uniqueIdPath, schUniqueIdMappingInfo, schematic, containsPartUniqueId,
                                    fixAction, out var newUniqueIdPath, out var removeOriginal))
                                {
                                    fixedUniqueIdPathsTemp = new List<string>();
                                    if (!removeOriginal)
                                    {
                                        fixedUniqueIdPathsTemp.Add(uniqueIdPath);
                                    }
                                    fixedUniqueIdPathsTemp.Add(newUniqueIdPath);
                                }
                            }
                            else
                            {
                                // Walks backwards from the count at loop start, so paths appended
                                // here are not retested by the same mapping and RemoveAt does not
                                // shift indices still to be visited. Example: [P, P'] with a
                                // mapping matching both gives [P, P', P'2, P2], or [P'2, P2] when
                                // both originals are redundant.
                                for (int j = fixedUniqueIdPathsTemp.Count - 1; j >= 0; j--)
                                {
                                    if (functionToUse(fixedUniqueIdPathsTemp[j], schUniqueIdMappingInfo, schematic, containsPartUniqueId,
                                        fixAction, out var newUniqueIdPath, out var removeOriginal))
                                    {
                                        if (removeOriginal)
                                        {
                                            fixedUniqueIdPathsTemp.RemoveAt(j);
                                        }
                                        fixedUniqueIdPathsTemp.Add(newUniqueIdPath);
                                    }
                                }
                            }
                        }

                        // Only component and sheet-symbol mappings are applied; mappings of any
                        // other object type are ignored.
                        switch (schUniqueIdMappingInfo.ObjectType)
                        {
                            case Rt_Schematic.TObjectId.eSchComponent:
                                ProcessUniqueIdMappingInfo(DoesUniqueIdOfPartHaveToBeReplaced);
                                break;
                            case Rt_Schematic.TObjectId.eSheetSymbol:
                                ProcessUniqueIdMappingInfo(DoesUniqueIdOfSheetSymbolHaveToBeReplaced);
                                break;
                        }
                    }
                }
            }
            // Both outcomes are cached, including null for no replacement; Add cannot collide
            // because an existing key already returned above.
            GetProcessedUniqueIdPathsExtended().Add(uniqueIdPathExtended, fixedUniqueIdPathsTemp);
            if (fixedUniqueIdPathsTemp != null)
            {
                fixedUniqueIdPaths = fixedUniqueIdPathsTemp;
                return true;
            }
            return false;
        }

        private Dictionary<string, IReadOnlyList<string>> GetProcessedUniqueIdPathsExtended()
        {
            // Keys compare case-insensitively, like the path-element comparisons in the checks
            // below.
            return processedUniqueIdPathsExtended ??
                   (processedUniqueIdPathsExtended =
                       new Dictionary<string, IReadOnlyList<string>>(StringComparer.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Breadth-first walk from the top schematic in which a child is enqueued only after every
        /// parent listed for it has been enqueued, so parents come earlier in the list. Example:
        /// top T has children A and B, B's parents are T and C, and C is a child of A. From T only
        /// A is enqueued, A enqueues C, and C then enqueues B, giving T, A, C, B. A child with a
        /// parent that is never enqueued is not reached by the walk.
        /// </summary>
        private IEnumerable<SchematicData> GetSchematicsInTheHierarchicalDepthOrder()
        {
            if (this.orderedSchematics == null)
            {
                var orderedSchematics = new List<SchematicData>();
                var topSchematic = project.GetSchematic(structure.TopSchematicId);

                if (topSchematic != null)
                {
                    var queue = new Queue<SchematicData>();
                    queue.Enqueue(topSchematic);

                    // Ids are marked when enqueued, not when dequeued, so the parent test counts a
                    // queued parent as done and no schematic is enqueued twice.
                    var processedSchematicIds = new HashSet<Layer2Base.Design.Layer2Id> { topSchematic.Id };

                    while (queue.Count != 0)
                    {
                        var schematic = queue.Dequeue();

                        orderedSchematics.Add(schematic);

                        var childSchematicsInfos =
                            structure.GetSchematicChildSchematicsInfos(schematic.Id);

                        foreach (var childSchematicInfo in childSchematicsInfos)
                        {
                            var childSchematic = project.GetSchematic(childSchematicInfo.ChildSchematicId);
                            if (childSchematic != null && !processedSchematicIds.Contains(childSchematic.Id))
                            {
                                bool allParentSchematicsProcessed = true;
                                var parentSchematicsInfos = structure.GetSchematicParentSchematicsInfos(childSchematic.Id);
                                foreach (var parentSchematicInfo in parentSchematicsInfos)
                                {
                                    if (!processedSchematicIds.Contains(parentSchematicInfo.ParentSchematicId))
                                    {
                                        allParentSchematicsProcessed = false;
                                        break;
                                    }
                                }

                                if (allParentSchematicsProcessed)
                                {
                                    queue.Enqueue(childSchematic);
                                    processedSchematicIds.Add(childSchematic.Id);
                                }
                            }
                        }
                    }
                }

                //Add schematics which are not connected via parent-child relationships from top schematic
                foreach (var schematic in structure.GetNoMainPathSchematics(project.Schematics))
                {
                    orderedSchematics.Add(schematic);
                }

                this.orderedSchematics = orderedSchematics;
            }

            return this.orderedSchematics;
        }

        /// <summary>
        /// Rewrites a path whose last element is the mapping's old part ID. The path prefix must
        /// place this schematic in the hierarchy, or the subclass must allow the ID to be used
        /// directly, and the regenerated part in this schematic must pass the designator test.
        /// Returns false at once when the caller says the path carries no part ID.
        /// </summary>
        private bool DoesUniqueIdOfPartHaveToBeReplaced(string uniqueIdPath, UniqueIdMappingInfo partMappingInfo, SchematicData schematic,
            bool containsPartUniqueId, Action<string, string, string, bool> fixAction, out string newUniqueIdPath, out bool isOldOneRedundant)
        {
            newUniqueIdPath = string.Empty;
            isOldOneRedundant = false;

            if (!containsPartUniqueId)
            {
                return false;
            }

            var originalPartUniqueId = partMappingInfo.OldUniqueId;
            var regeneratedPartUniqueId = partMappingInfo.NewUniqueId;

            // The substring test is a cheap filter; the real match below requires the old ID to be
            // the whole last element.
            if (uniqueIdPath.Contains(originalPartUniqueId, StringComparison.OrdinalIgnoreCase))
            {
                var uniqueIdPartElements = uniqueIdPath.Split("\\"[0]);
                // A single-element path has no prefix to keep, so it is never rewritten. Example:
                // "S1\S2\OLD" splits into three elements, the prefix is "S1\S2" and the result is
                // "S1\S2\NEW".
                if (uniqueIdPartElements.Length != 1 && uniqueIdPartElements.Last().Equals(originalPartUniqueId, StringComparison.OrdinalIgnoreCase))
                {
                    var newUniqueIdPathTemp = string.Join("\\", uniqueIdPartElements.Take(uniqueIdPartElements.Length - 1));

                    // When the schematic is not found at the prefix but direct use is allowed,
                    // matchedHierarchyPath is HierarchyPath.Empty, and that is what the designator
                    // test receives.
                    if (DoesSchematicExistInGivenUniqueIdPath(schematic.Id, newUniqueIdPathTemp, out var matchedHierarchyPath) ||
                        CanPartUniqueIdBeUsedDirectly(originalPartUniqueId))
                    {
                        var partToUse = schematic.GetObject<Part>(new Layer2Base.Design.Layer2Id(regeneratedPartUniqueId));
                        if (partToUse != null && MatchesCurrentPartDesignator(partToUse, matchedHierarchyPath, this.hierarchies, this.project))
                        {
                            newUniqueIdPath = newUniqueIdPathTemp + "\\" + regeneratedPartUniqueId;

                            var originalPart = this.project.GetObject(new Layer2Base.Design.Layer2Id(originalPartUniqueId)) as Part;
                            // The old path is redundant when the original part is gone, when it is
                            // neither placed at this prefix nor directly usable, or when its
                            // designator no longer matches; && binds tighter than || here. This
                            // second lookup overwrites matchedHierarchyPath with the original
                            // part's match.
                            if (originalPart == null || (!DoesSchematicExistInGivenUniqueIdPath(originalPart.GetSchematicId(), newUniqueIdPathTemp, out matchedHierarchyPath) &&
                                    !CanPartUniqueIdBeUsedDirectly(originalPartUniqueId) ||
                                    !MatchesCurrentPartDesignator(originalPart, matchedHierarchyPath, this.hierarchies, this.project)))
                            {
                                isOldOneRedundant = true;
                            }

                            if (fixAction != null)
                            {
                                // Out parameters cannot be captured by a lambda, so the values are
                                // copied into locals; the action is registered as a post-compile
                                // notification rather than run here.
                                string newUniqueIdPathToUse = newUniqueIdPath;
                                string uniqueIdPathExtension = GetUniqueIdPathExtension();
                                bool isOldOneRedundantToUse = isOldOneRedundant;
                                Container.RegisterCompilationNotification(() => fixAction(uniqueIdPath, newUniqueIdPathToUse, uniqueIdPathExtension, isOldOneRedundantToUse),
                                    project.Version, Core.Model.CompileNotificationType.ePostCompile, Core.Model.ActionId.eCommonAction);

                                Logger.Info(
                                    "Notification registered: Fix Variation/Annotation after Part's UniqueID regeneration " +
                                    "(OldUniqueIDPath = {0}, NewUniqueIDPath = {1}, RemoveOriginal = {2})",
                                    uniqueIdPath, newUniqueIdPathToUse, isOldOneRedundantToUse
                                );
                            }

                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Rewrites the first eligible path element after element 0 that either equals the
        /// mapping's old sheet-symbol ID or is an integer prefix followed by that ID. Unlike the
        /// part check, it runs whether or not the path carries a part ID.
        /// </summary>
        private bool DoesUniqueIdOfSheetSymbolHaveToBeReplaced(string uniqueIdPath, UniqueIdMappingInfo sheetSymbolMappingInfo,
            SchematicData schematic, bool containsPartUniqueId, Action<string, string, string, bool> fixAction, out string newUniqueIdPath,
            out bool isOldOneRedundant)
        {
            newUniqueIdPath = string.Empty;
            isOldOneRedundant = false;

            var sheetSymbolOriginalUniqueId = sheetSymbolMappingInfo.OldUniqueId;
            var sheetSymbolRegeneratedUniqueId = sheetSymbolMappingInfo.NewUniqueId;

            if (uniqueIdPath.Contains(sheetSymbolOriginalUniqueId, StringComparison.OrdinalIgnoreCase))
            {
                var uniqueIdPathElements = uniqueIdPath.Split("\\"[0]);
                if (uniqueIdPathElements.Length != 1)
                {
                    // When the path carries a part ID, the upper bound leaves out the trailing
                    // element. If a matching element fails the checks, scanning continues with
                    // later elements.
                    for (int i = 1; i < (containsPartUniqueId ? uniqueIdPathElements.Length - 1 : uniqueIdPathElements.Length); i++)
                    {
                        string uniqueIdPathElement = uniqueIdPathElements[i];
                        if (uniqueIdPathElement.Equals(sheetSymbolOriginalUniqueId, StringComparison.OrdinalIgnoreCase))
                        {
                            if (UpdateUniqueIdPathElements(isRepeatSheetSymbolCase: false, uniqueIdPathElements, i, uniqueIdPathElement, out newUniqueIdPath, out isOldOneRedundant))
                            {
                                return true;
                            }
                        }
                        else if (uniqueIdPathElement.EndsWith(sheetSymbolOriginalUniqueId, StringComparison.OrdinalIgnoreCase) &&
                            int.TryParse(uniqueIdPathElement.Substring(0, uniqueIdPathElement.Length - sheetSymbolOriginalUniqueId.Length), out _) &&
                            UpdateUniqueIdPathElements(isRepeatSheetSymbolCase: true, uniqueIdPathElements, i, uniqueIdPathElement, out newUniqueIdPath, out isOldOneRedundant))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;

            // Accepts the match only when three conditions hold. The regenerated symbol must exist
            // in this schematic, and its IsRepeat must agree with the element's form. When the
            // symbol ends a path without a part ID, it must also pass the file-name test. In
            // addition, the prefix before the element must place this schematic in the hierarchy.
            bool UpdateUniqueIdPathElements(bool isRepeatSheetSymbolCase, string[] uniqueIdPathElements, int i, string uniqueIdPathElement,
                out string newUniqueIdPathTemp, out bool isOldOneRedundantTemp)
            {
                newUniqueIdPathTemp = string.Empty;
                isOldOneRedundantTemp = false;

                bool isPartlessSheetSymbolCase = !containsPartUniqueId && i == uniqueIdPathElements.Length - 1;
                var sheetSymbolToUse = schematic.GetObject<SheetSymbol>(new Layer2Base.Design.Layer2Id(sheetSymbolRegeneratedUniqueId));
                if (sheetSymbolToUse != null && sheetSymbolToUse.IsRepeat() == isRepeatSheetSymbolCase && (!isPartlessSheetSymbolCase || MatchesCurrentSchematicFileName(sheetSymbolToUse)))
                {
                    var newUniqueIdPathElementsTemp = string.Join("\\", uniqueIdPathElements.Take(i));
                    if (DoesSchematicExistInGivenUniqueIdPath(schematic.Id, newUniqueIdPathElementsTemp, out var matchedHierarchyPath))
                    {
                        // Writes into the split array, which the caller stops using because it
                        // returns as soon as this succeeds. Example: repeat element "3OLD" becomes
                        // "3NEW", and a plain "OLD" becomes "NEW".
                        uniqueIdPathElements[i] = isRepeatSheetSymbolCase
                            ? uniqueIdPathElement[..^sheetSymbolOriginalUniqueId.Length] + sheetSymbolRegeneratedUniqueId
                            : sheetSymbolRegeneratedUniqueId;

                        newUniqueIdPathTemp = string.Join("\\", uniqueIdPathElements);

                        var originalSheetSymbol = this.project.GetObject(new Layer2Base.Design.Layer2Id(sheetSymbolOriginalUniqueId)) as SheetSymbol;
                        // The old path is redundant when the original symbol is gone, its repeat
                        // state differs, it fails the file-name test in the partless case, or its
                        // schematic is not at the same prefix.
                        if (originalSheetSymbol == null || originalSheetSymbol.IsRepeat() != isRepeatSheetSymbolCase ||
                            (isPartlessSheetSymbolCase && !MatchesCurrentSchematicFileName(originalSheetSymbol) || !DoesSchematicExistInGivenUniqueIdPath(originalSheetSymbol.GetSchematicId(), newUniqueIdPathElementsTemp, out matchedHierarchyPath)))

                        {
                            isOldOneRedundantTemp = true;
                        }

                        if (fixAction != null)
                        {
                            // Copied into locals because out parameters cannot be captured by the
                            // lambda.
                            string newUniqueIdPathToUse = newUniqueIdPathTemp;
                            string uniqueIdPathExtension = GetUniqueIdPathExtension();
                            bool isOldOneRedundantToUse = isOldOneRedundantTemp;
                            Container.RegisterCompilationNotification(() => fixAction(uniqueIdPath, newUniqueIdPathToUse, uniqueIdPathExtension, isOldOneRedundantToUse),
                                project.Version, Core.Model.CompileNotificationType.ePostCompile, Core.Model.ActionId.eCommonAction);
                            Logger.Info("Notification registered: Fix Variation/Annotation after SheetSymbol's UniqueID regeneration (OldUniqueIDPath = {0}, NewUniqueIDPath = {1}, RemoveOriginal = {2})",
                                uniqueIdPath, newUniqueIdPathToUse, isOldOneRedundantToUse);
                        }

                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns the first hierarchy path of the schematic whose unique-ID string equals the
        /// given prefix, ignoring case; otherwise it returns false with HierarchyPath.Empty.
        /// </summary>
        private bool DoesSchematicExistInGivenUniqueIdPath(Layer2Base.Design.Layer2Id schematicId, string uniqueIdPathToCheck,
            out SignalCreator.Project.HierarchyPath matchedHierarchyPath)
        {
            foreach (var hierarchyPath in this.hierarchies.GetAllHierarchy(schematicId))
            {
                if (hierarchyPath.GetUniqueIdsPathString().Equals(uniqueIdPathToCheck, StringComparison.OrdinalIgnoreCase))
                {
                    matchedHierarchyPath = hierarchyPath;
                    return true;
                }
            }

            matchedHierarchyPath = SignalCreator.Project.HierarchyPath.Empty;
            return false;
        }
        
        /// <summary>
        /// Appended to the cache key and passed to the fix action together with the old and new
        /// paths.
        /// </summary>
        protected abstract string GetUniqueIdPathExtension();

        /// <summary>
        /// Lets a part replacement go ahead even when the schematic is not found at the path
        /// prefix.
        /// </summary>
        protected abstract bool CanPartUniqueIdBeUsedDirectly(string partUniqueId);

        /// <summary>
        /// Receives HierarchyPath.Empty when the match came only from direct use of the part ID.
        /// </summary>
        protected abstract bool MatchesCurrentPartDesignator(Part part, SignalCreator.Project.HierarchyPath hierarchyPath,
            SignalCreator.Project.ProjectHierarchies hierarchies, ProjectData projectData);
        
        /// <summary>
        /// Consulted only for a sheet symbol that is the last element of a path without a part ID.
        /// </summary>
        protected abstract bool MatchesCurrentSchematicFileName(SheetSymbol sheetSymbol);
    }
}
