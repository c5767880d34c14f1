/*
 * Finds unique names, instances, implementations and power objects for schematic reuse blocks.
 * GetUsableReuseBlockName checks names against the reuse blocks of the focused project and uses
 * GetNextBlockName to raise a numeric suffix until the name is free. FindAllInstances widens a
 * selection to every non-dissolved block in the flattened project that shares a block item GUID.
 * GetReuseBlocksInstancesInfo builds on it, splitting instances at the latest revision from older
 * ones, whose sheets CollectSheetsForRevision lists from a folder under the project.
 * GetPowerObjectsBelongingTo walks sheet symbols recursively through
 * CollectPowerObjectsFromSheetSymbols, sharing one visited-sheet set across the whole walk.
 */
using Melnotro.Edp.Classes;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using RT_ClientServerInterface;
using RT_SchDataModel;
using RT_Workspace;
using SCHInterfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;


namespace Melnotro.Sch.Editor.ExternalDataAccess.ManagedContentUtils
{
    public static class ReuseBlocksProcessor
    {
        /// <summary>
        /// Object kinds read from the first level of a schematic block; a sheet symbol found here
        /// is queued for a deeper walk.
        /// </summary>
        private static readonly TObjectSet PowerObjectSet = new(TObjectId.ePort, TObjectId.eSheetSymbol, TObjectId.ePowerObject, TObjectId.eNetLabel);

        /// <summary>
        /// Object kinds read inside child sheets; it adds reuse sheet symbols, which pass the
        /// SchSheetSymbol pattern and so are walked as well.
        /// </summary>
        private static readonly TObjectSet PowerAndReuseObjectSet = new(TObjectId.ePort, TObjectId.eSheetSymbol, TObjectId.ePowerObject, TObjectId.eReuseSheetSymbol, TObjectId.eNetLabel);

        /// <summary>
        /// Returns blockName or the first free name after it and records the result in usedNames,
        /// so reusing one set across calls keeps a batch of new names distinct.
        /// </summary>
        public static string GetUsableReuseBlockName(string blockName, HashSet<string> usedNames = null)
        {
            // A set created here compares case-insensitively; a caller's set keeps its own
            // comparer.
            if (usedNames == null)
            {
                usedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            }

            // An empty set, whether new or passed in, is filled from the project's logical
            // designators; a non-empty set is trusted as already holding them.
            if (usedNames.Count == 0)
            {
                IWorkspace workspace = IoCProvider.Resolve<IWorkspace>();

                if (workspace == null)
                {
                    return blockName;
                }

                // The wrapper is disposed when the using block ends, including on the early return
                // below.
                using (ComWrapperExt<IProject> projectWrapper =
                       new ComWrapperExt<IProject>(workspace.DM_FocusedProject(), workspace))
                {

                    if (projectWrapper.Value == null)
                    {
                        return blockName;
                    }

                    IReuseBlocks reuseBlocks = projectWrapper.Value.DM_DocumentFlattened()?.DM_ReuseBlocks();

                    if (reuseBlocks != null)
                    {
                        int blocksCount = reuseBlocks.DM_GetReuseBlockCount();

                        usedNames.AddRange(
                            ListUtils.GetObjects(blocksCount, reuseBlocks.DM_GetReuseBlockByIndex)
                                .Select(reuseBlock => reuseBlock.DM_LogicalDesignator()));
                    }
                }
            }

            // Each pass advances the suffix by one, e.g. "Block" -> "Block_1" -> "Block_2", until
            // no used name matches.
            while (usedNames.Contains(blockName))
            {
                GetNextBlockName(ref blockName);
            }

            usedNames.Add(blockName);

            return blockName;
        }

        /// <summary>
        /// Strips trailing digits, increments them and rejoins with an underscore, e.g. "Block"
        /// -&gt; "Block_1", "Block_1" -&gt; "Block_2", "Block9" -&gt; "Block_10", "123" -&gt;
        /// "124". The name is expected to be non-empty, since its last character is read first.
        /// </summary>
        public static void GetNextBlockName(ref string blockName)
        {
            var stringBuilder = new System.Text.StringBuilder();

            if (char.IsDigit(blockName[^1]))
            {
                while (blockName.Length > 0 && char.IsDigit(blockName[^1]))
                {
                    // Digits are inserted at the front so the builder keeps their original order
                    // while the name is read from its end.
                    stringBuilder.Insert(0, blockName[^1]);
                    blockName = blockName.Remove(blockName.Length - 1);
                }
            }

            // TryParse fails on no digits or on a run too large for int; the digits are then put
            // back and "_1" follows, e.g. "X99999999999" -> "X99999999999_1".
            if (int.TryParse(stringBuilder.ToString(), out int num))
            {
                num++;
                stringBuilder = new System.Text.StringBuilder(num.ToString());
            }
            else
            {
                blockName += stringBuilder.ToString();
                stringBuilder.Clear();
            }

            // No underscore is added when the name is empty after stripping, or already ends with
            // one.
            if (blockName.Length > 0 && blockName[^1] != '_')
            {
                blockName += "_";
            }

            if (stringBuilder.Length == 0)
            {
                stringBuilder.Append('1');
            }

            blockName += stringBuilder.ToString();
        }

        /// <summary>
        /// Returns the given blocks' data objects first, then any other instances found in the
        /// project; notSelectedInstanceNames lists only those added instances.
        /// </summary>
        public static List<ISchDataObject> FindAllInstances(List<ISchReuseBlockImplementation> reuseBlocks, 
            out string notSelectedInstanceNames)
        {
            notSelectedInstanceNames = string.Empty;
            List<ISchDataObject> foundReuseBlocks = new();

            if (reuseBlocks == null || reuseBlocks.Count == 0)
            {
                return foundReuseBlocks;
            }

            // The project of the first block is used to look up instances for the whole list.
            IProject project = (reuseBlocks.First() as SchBasicContainer).GetProject();

            if (project == null)
            {
                return foundReuseBlocks;
            }

            foundReuseBlocks.AddRange(reuseBlocks.Select(obj => ((IBasicContainer)obj).GetSchDataObject()));

            // Instances are matched by block item GUID, case-insensitively.
            var blockItemGuids = reuseBlocks
                .Select(block => block.GetState_BlockItemGUID())
                .ToHashSet(StringComparer.OrdinalIgnoreCase);

            var allReusesNames = new HashSet<string>();
            IReuseBlocks allReuseBlocks = project.DM_DocumentFlattened()?.DM_ReuseBlocks();

            int count = allReuseBlocks?.DM_GetReuseBlockCount() ?? 0;

            for (int i = 0; i < count; i++)
            {
                IReuseBlock reuseBlock = allReuseBlocks.DM_GetReuseBlockByIndex(i);

                if (reuseBlock.DM_IsDissolved() || !blockItemGuids.Contains(reuseBlock.DM_BlockItemGUID()))
                {
                    continue;
                }

                ISchDataObject reusedSourceObject = (reuseBlock as IDDMObject)?.GetSourceObject();

                // A source object already in the list, by equality or by unique id below, is
                // skipped so each instance appears once.
                if (reusedSourceObject == null || foundReuseBlocks.Contains(reusedSourceObject))
                {
                    continue;
                }

                var reuseBlockUniqueId = reusedSourceObject.GetUniqueId();

                if (foundReuseBlocks.Any(resultRb => resultRb.GetUniqueId() == reuseBlockUniqueId))
                {
                    continue;
                }

                foundReuseBlocks.Add(reusedSourceObject);
                allReusesNames.Add(reuseBlock.DM_BlockName());
            }

            // Names are sorted with an alphanumeric comparer and joined with ", ", giving an empty
            // string when nothing was added.
            notSelectedInstanceNames = string.Join(", ",
                allReusesNames.OrderBy(name => name, AlphaNumericComparatorFast.Instance));

            return foundReuseBlocks;
        }

        /// <summary>
        /// Lists the top-level .SchDoc files in projectFolder\Managed\ReuseBlocks\&lt;revision&gt;,
        /// or nothing if that folder does not exist. The files are enumerated lazily.
        /// </summary>
        public static IEnumerable<string> CollectSheetsForRevision(string blockRevision, string projectFolder)
        {
            string previousRevisionFolder = Path.Combine(projectFolder, "Managed\\ReuseBlocks", blockRevision);

            if (Directory.Exists(previousRevisionFolder))
            {
                IEnumerable<string> previousSheetPaths = Directory.EnumerateFiles(previousRevisionFolder, "*.SchDoc");

                return previousSheetPaths;
            }

            return Enumerable.Empty<string>();
        }

        public static ISchReuseBlockImplementation GetReuseBlockImplementation(IClient client, IProject project,
            ISchDataObject dataReuseBlock)
        {
            // An attached data object answers directly; the cast yields null if the owner is
            // another type.
            if (dataReuseBlock.GetOwner() != null)
            {
                return dataReuseBlock.GetOwner() as ISchReuseBlockImplementation;
            }

            // Dissolved Reuse Block (DM content) does not have an actual owner
            var dataReuseBlockUniqueId = ((SchDataObject)dataReuseBlock).GetDocument().GetUniqueId();

            // The document is found through the project by the unique id of the data object's
            // document.
            IDocument dataReuseBlockDocument = project.DM_GetDocumentByDocumentId(dataReuseBlockUniqueId);
            var dataReuseBlockSchDocPath = dataReuseBlockDocument?.DM_FullPath();

            if (string.IsNullOrEmpty(dataReuseBlockSchDocPath))
            {
                return null;
            }

            // An already open document is used; otherwise it is opened by kind and path.
            var serverDoc = new ComWrapperExt<IServerDocument>(client.GetDocumentByPath(dataReuseBlockSchDocPath),
                client);

            if (serverDoc.Value == null)
            {
                serverDoc = new ComWrapperExt<IServerDocument>(
                    client.OpenDocument(dataReuseBlockDocument.DM_DocumentKind(), dataReuseBlockSchDocPath), client);
            }

            // Only the wrapper is released; the owner is then read again, so the result is
            // non-null only if the data object has an owner by now.
            serverDoc.Dispose();

            return dataReuseBlock.GetOwner() as ISchReuseBlockImplementation;
        }

        /// <summary>
        /// The sequence is deferred, so each enumeration resolves again and may open documents
        /// again; null results are dropped.
        /// </summary>
        public static IEnumerable<ISchReuseBlockImplementation> GetReuseBlockImplementations(IClient client, IProject project,
            List<ISchDataObject> dataReuseBlocks)
        {
            return dataReuseBlocks.Select(dataObject => GetReuseBlockImplementation(client, project,dataObject))
                .Where(reuseBlockImplementation => reuseBlockImplementation != null);
        }

        /// <summary>
        /// Returns Empty when the block has no project. Otherwise instances outside latestRevision
        /// go into the result with their revision's sheets, and the first latest-revision instance
        /// supplies the file mapping text.
        /// </summary>
        public static IReuseBlockInstancesInfo GetReuseBlocksInstancesInfo(ISchReuseBlockImplementation reuseBlock, string latestRevision)
        {
            IProject project = (reuseBlock as SchBasicContainer)?.GetProject();

            if (project == null)
            {
                return ReuseBlockInstancesInfo.Empty;
            }

            string projectFolder = Path.GetDirectoryName(project.DM_ProjectFullPath());

            List<string> previousRevisionDocumentPaths = new();

            string narrowedExparam = null;

            // The block itself is included, and every found instance must implement the info owner
            // interface for this cast.
            List<ISchDataReuseBlockImplementationInfoOwner> selectedReuseBlocksWithInfo = FindAllInstances(new List<ISchReuseBlockImplementation>{reuseBlock}, out _)
                .Cast<ISchDataReuseBlockImplementationInfoOwner>().ToList();

            foreach (ISchDataReuseBlockImplementationInfoOwner selectedReuseBlock in selectedReuseBlocksWithInfo)
            {
                if (selectedReuseBlock.ReuseBlockInfo.BlockItemRevisionGuid.Equals(latestRevision, StringComparison.OrdinalIgnoreCase))
                {
                    // Mappings become lines of "key=value" joined by "\n"; ??= keeps the text from
                    // the first latest-revision instance only.
                    narrowedExparam ??= string.Join("\n", selectedReuseBlock.ReuseBlockInfo.DocsFileNamesMappings.Select(item => item.Key + "=" + item.Value));
                    continue;
                }

                previousRevisionDocumentPaths.AddRange(CollectSheetsForRevision(selectedReuseBlock.ReuseBlockInfo.BlockItemRevisionGuid, projectFolder));
            }

            return new ReuseBlockInstancesInfo(project, 
                selectedReuseBlocksWithInfo.Where(item => !item.ReuseBlockInfo.BlockItemRevisionGuid.Equals(latestRevision, StringComparison.OrdinalIgnoreCase)), 
                previousRevisionDocumentPaths, narrowedExparam);
        }

        /// <summary>
        /// Returns an empty list for other block types, and null if any sheet symbol on the walk
        /// has no document it can resolve.
        /// </summary>
        public static IReadOnlyList<ISch_PowerObject> GetPowerObjectsBelongingTo(ISchReuseBlockImplementation reuseBlock)
        {
            List<SchSheetSymbol> sheetSymbols = new();
            List<ISch_PowerObject> powerObjects = new();

            switch (reuseBlock)
            {
                case SchSchematicBlock schSchematicBlock:
                    // First level only, so sheet symbols are gathered for the recursive walk
                    // rather than searched here.
                    foreach (IGraphicalObject obj in SchIterator.GetObjects<IGraphicalObject>(schSchematicBlock, TLookupDepth.eLookupFirstLevel, PowerObjectSet))
                    {
                        switch (obj)
                        {
                            case SchSheetSymbol schSheetSymbol:
                                sheetSymbols.Add(schSheetSymbol);
                                break;

                            case ISch_PowerObject powerObject:
                                powerObjects.Add(powerObject);
                                break;
                        }
                    }
                    break;

                case SchReuseSheetSymbol schReuseSheetSymbol:
                    sheetSymbols.Add(schReuseSheetSymbol);
                    break;
            }

            if (sheetSymbols.Count > 0)
            {
                HashSet<string> alreadyVisitedSheets = new(StringComparer.OrdinalIgnoreCase);

                foreach (SchSheetSymbol sheetSymbol in sheetSymbols)
                {
                    // One visited set serves all symbols, so a sheet reached from two symbols is
                    // read once.
                    if (!CollectPowerObjectsFromSheetSymbols(sheetSymbol, powerObjects, alreadyVisitedSheets))
                    {
                        return null;
                    }
                }
            }

            return powerObjects;
        }

        /// <summary>
        /// Returns false as soon as a sheet symbol, at any depth, has no resolvable document; power
        /// objects added before that stay in the list.
        /// </summary>
        private static bool CollectPowerObjectsFromSheetSymbols(SchSheetSymbol parentSheetSymbol,
            List<ISch_PowerObject> powerObjects, HashSet<string> alreadyVisitedSheets)
        {
            string childSheetFileNames = parentSheetSymbol.GetState_SheetFileNamesAsText();

            // Visits are keyed by the sheet file names text, case-insensitively; a repeat returns
            // true without reading again, which also ends cycles.
            if (!alreadyVisitedSheets.Add(childSheetFileNames))
            {
                return true;
            }

            ISchDocument childSheet = Melnotro.Sch.DataModel.Utils.SheetSymbolUtils.GetDocumentAssignedToSheetSymbol(parentSheetSymbol);

            if (childSheet == null)
            {
                return false;
            }

            // Unlike the first level, the whole child sheet is searched.
            foreach (IGraphicalObject obj in SchIterator.GetObjects<IGraphicalObject>(childSheet, TLookupDepth.eLookupSheet, PowerAndReuseObjectSet))
            {
                switch (obj)
                {
                    case SchSheetSymbol schSheetSymbol:

                        if (!CollectPowerObjectsFromSheetSymbols(schSheetSymbol, powerObjects, alreadyVisitedSheets))
                        {
                            return false;
                        }
                    
                        break;

                    case ISch_PowerObject powerObject:
                        powerObjects.Add(powerObject);
                        break;
                }
            }

            return true;
        }
    }
}
