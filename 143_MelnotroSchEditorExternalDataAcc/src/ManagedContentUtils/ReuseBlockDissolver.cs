/*
 * Turns reuse blocks placed on schematic sheets back into ordinary sheet content and moves their
 * sheet files into the project folder. Dissolve first swaps uncontained block copies for their
 * original containers and resolves the block implementations. For each block it then rewrites the
 * sheet: schematic block contents are re-registered as plain objects and snapped to the grid, or a
 * reuse sheet symbol is replaced by a plain sheet symbol. It records the dissolved block's info on
 * the sheet data and moves the revision's sheet files next to the project file. Process start and
 * end messages bracket this loop, and the moved sheets are added to the project only after it
 * completes.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Commands;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using RT_ClientServerInterface;
using RT_SchDataModel;
using RT_Workspace;
using SCHInterfaces;
using Rt_Schematic;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Melnotro.Sch.Editor.ExternalDataAccess.ManagedContentUtils
{
    public static class ReuseBlockDissolver
    {
        /// <summary>
        /// A null or empty list does nothing; otherwise at least one block must have an owner,
        /// because First throws when no element matches.
        /// </summary>
        public static void Dissolve(List<ISchDataObject> dataReuseBlocks)
        {
            if (dataReuseBlocks == null || dataReuseBlocks.Count == 0)
            {
                return;
            }

            // This runs before implementations are resolved, so the list already holds original
            // containers instead of loose copies.
            ReplaceReuseBlocksCopiesWithOriginals(dataReuseBlocks);

            SCHInterfaces.IRobotManager robotManager = IoCProvider.ResolveOptional<SCHInterfaces.IRobotManager>();
            RT_ClientServerInterface.IClient client = IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>();

            // The project comes from the first owned block, and reusePath is the folder holding
            // the project file; a missing project or folder ends the call after the list swap but
            // before any sheet is touched.
            IProject project = dataReuseBlocks.First(dataReuseBlock => dataReuseBlock.GetOwner() != null).GetOwner().GetProject();
            string reusePath = Path.GetDirectoryName(project?.DM_ProjectFullPath());
            if (reusePath == null)
            {
                return;
            }

            IEnumerable<ISchReuseBlockImplementation> reuseBlockImplementations
                = ReuseBlocksProcessor.GetReuseBlockImplementations(client, project, dataReuseBlocks);

            List<string> sheetsToAdd = new List<string>();
            robotManager.BroadcastProcessStartMessage();
            try
            {
                foreach (ISchReuseBlockImplementation reuseBlock in reuseBlockImplementations)
                {
                    DissolveReuseBlock(reuseBlock, robotManager, project);

                    // The sheets for this block's item revision are moved into reusePath
                    // (deleteSourceFiles is true), so they disappear from their source location.
                    IEnumerable<string> sheetsInRevision = ReuseBlocksProcessor.CollectSheetsForRevision(reuseBlock.GetState_BlockItemRevisionGUID(), reusePath);
                    if (sheetsInRevision?.Any() == true)
                    {
                        sheetsToAdd.AddRange(CopySheets(sheetsInRevision, reusePath, true));
                    }
                }
            }
            finally
            {
                robotManager?.BroadcastProcessEndMessage();
            }

            // This is reached only if the loop finished; an exception propagates after the end
            // message and nothing is added.
            AddSheetsToProject(project, sheetsToAdd);
        }

        /// <summary>
        /// The list is changed in place: entries already in a container stay, and others are
        /// replaced by their original container only when they are SchDataObject instances that
        /// report one.
        /// </summary>
        private static void ReplaceReuseBlocksCopiesWithOriginals(List<ISchDataObject> dataReuseBlocks)
        {
            for (int i = 0; i < dataReuseBlocks.Count; ++i)
            {
                var currentObject = dataReuseBlocks[i];
                if (currentObject.GetInContainer())
                {
                    continue;
                }

                var realParentObject = (currentObject as SchDataObject)?.GetOriginalContainer();
                if (realParentObject != null)
                {
                    dataReuseBlocks[i] = realParentObject;
                }
            }
        }

        /// <summary>
        /// If the block is not a SchBasicContainer or its owner document is not a sheet, the method
        /// returns before any broadcast, recording or analytics call.
        /// </summary>
        private static void DissolveReuseBlock(ISchReuseBlockImplementation reuseBlock, SCHInterfaces.IRobotManager robotManager, IProject project)
        {
            var reuseBlockContainer = reuseBlock as SchBasicContainer;
            if (reuseBlockContainer == null)
            {
                return;
            }

            ISheet sheet = reuseBlockContainer.GetOwnerDocumentExt() as ISheet;
            if (sheet == null)
            {
                return;
            }

            List<IGraphicalObject> dissolvedReuseBlockItems = null;

            var singleChannelInstance = reuseBlock as ISchSchematicBlock;
            if (singleChannelInstance != null)
            {
                dissolvedReuseBlockItems = DissolveSchematicBlock(sheet, singleChannelInstance);
                if (dissolvedReuseBlockItems != null && dissolvedReuseBlockItems.Any())
                {
                    // Only schematic block contents are snapped to the grid; the replacement sheet
                    // symbol keeps the position copied from the reuse symbol.
                    AlignObjectsToGrid(project, sheet, dissolvedReuseBlockItems);
                }
            }
            else
            {
                var reuseSheetSymbol = reuseBlock as ISchReuseSheetSymbol;
                if (reuseSheetSymbol != null)
                {
                    dissolvedReuseBlockItems = DissolveReuseSheetSymbol(sheet, reuseSheetSymbol);
                }
            }

            robotManager.BroadcastBeginModifyMessage(sheet);

            StoreInformationAboutDissolvedBlock(sheet, reuseBlock, dissolvedReuseBlockItems);

            robotManager.BroadcastEndModifyMessage(sheet);

            Analytics.TrackServerScopeFeature("ReuseBlock", "Dissolve.SCH");
        }

        /// <summary>
        /// The selection is set to exactly the dissolved items, because the aligner works on the
        /// sheet's selected objects; EndUpdate sits in finally so the selection is not left
        /// mid-update if adding fails.
        /// </summary>
        private static void AlignObjectsToGrid(IProject project, ISheet sheet, List<IGraphicalObject> itemsToAlign)
        {
            var selectedObjects = sheet.GetState_SelectedObjects();
            selectedObjects.BeginUpdate();
            try
            {
                selectedObjects.Clear();
                itemsToAlign.ForEach(item => selectedObjects.Add(item));
            }
            finally
            {
                selectedObjects.EndUpdate();
            }

            ISchCommandManagerExt commandManager = SchCommandManagerFactory.Instance.GetCommandManager(project.DM_ProjectFullPath(), sheet.GetState_DocumentName()) as ISchCommandManagerExt;
            new ObjectAligner(sheet, commandManager, IoCProvider.Resolve<IServerModule>() as ISCHServerInterface).AlignObjectsOnGrid();
        }

        private static List<IGraphicalObject> DissolveSchematicBlock(ISheet sheet, ISchSchematicBlock schematicBlock)
        {
            List<IGraphicalObject> dissolvedObjects = new List<IGraphicalObject>();

            // Spatial object kinds except parameters, pins and sheet entries are iterated within
            // the block's sheet scope.
            TObjectSet spatialObjectSet =
                new TObjectSet(RtSchematicExt.SpatialObjectsSet.
                    Where(objectId =>
                        objectId != TObjectId.eParameter &&
                        objectId != TObjectId.ePin &&
                        objectId != TObjectId.eSheetEntry
                    ).ToArray());

            SchIterator iterator = new SchIterator(schematicBlock, TLookupDepth.eLookupSheet, spatialObjectSet);
            // The iterator is built before the block is unregistered, and the block leaves the
            // sheet before its contents are registered individually.
            sheet.I_UnRegisterFromDocument(schematicBlock);

            foreach (IGraphicalObject item in iterator.GetObjects<IGraphicalObject>())
            {
                if (item.GetState_IsSchematicBlockObject())
                {
                    // Only objects flagged as block objects are moved out: each is replicated, its
                    // flag is cleared, and the replica is registered on the sheet and returned.
                    IGraphicalObject originalObject = (IGraphicalObject)item.I_Replicate_ForgetOriginal();
                    dissolvedObjects.Add(originalObject);
                    originalObject.SetState_IsSchematicBlockObject(false);
                    sheet.I_RegisterInDocument(originalObject);
                }
            }

            return dissolvedObjects;
        }

        private static List<IGraphicalObject> DissolveReuseSheetSymbol(ISheet sheet, ISchReuseSheetSymbol reuseSheetSymbol)
        {
            // A new sheet symbol is created in the unit system of the reuse symbol's document,
            // receives its contents, and takes over its unique id, so later lookups by that id
            // find the replacement.
            var sheetSymbol = ObjectsFactory.Instance.GetGlobalCopy<ISchSheetSymbol>(
                TObjectId.eSheetSymbol, reuseSheetSymbol.GetOwnerDocumentExt().GetState_UnitSystem());

            reuseSheetSymbol.I_CopyTo_KeepOriginal(sheetSymbol);
            sheetSymbol.SetState_UniqueId(reuseSheetSymbol.GetState_UniqueId());

            // This operations are needed for repaint only the region where the sheet symbol is located.
            sheet.I_UnRegisterFromDocument(reuseSheetSymbol);
            sheet.I_RegisterInDocument(sheetSymbol);

            return new List<IGraphicalObject>() { sheetSymbol };
        }

        private static void StoreInformationAboutDissolvedBlock(ISheet sheet, ISchReuseBlockImplementation reuseBlock, List<IGraphicalObject> reuseBlockItems)
        {
            // Without a reuse block info on the block's data object, nothing is recorded.
            ISchDataReuseBlockImplementationInfo reuseBlockInfo = (((IDataObjectOwner)reuseBlock).GetDataObject() as ISchDataReuseBlockImplementation)?.ReuseBlockInfo;
            if (reuseBlockInfo == null)
            {
                return;
            }

            // The stored id list is rebuilt from the dissolved items, then the info is registered
            // on the sheet data under its ReuseBlockId.
            reuseBlockInfo.Dissolve();
            reuseBlockInfo.ObjectsUniqueId.Clear();
            reuseBlockItems.ForEach(item => reuseBlockInfo.ObjectsUniqueId.Add(item.GetState_UniqueId()));

            ((SchDataSheet)sheet.GetSchDataObject()).AddDissolvedReuseBlockInfo(reuseBlockInfo.ReuseBlockId, reuseBlockInfo);
        }

        /// <summary>
        /// Each source is copied into destinationPath under its own file name: for example,
        /// x\Rev\Power.SchDoc with destination p gives p\Power.SchDoc. Sources with the same file
        /// name overwrite one another, but each is still listed.
        /// </summary>
        private static IReadOnlyList<string> CopySheets(IEnumerable<string> sheetsToCopy, string destinationPath, bool deleteSourceFiles)
        {
            List<string> copiedSheetsPath = new List<string>();
            HashSet<string> sourcesDirectories = deleteSourceFiles ? new HashSet<string>() : null;

            foreach (string sheetPath in sheetsToCopy)
            {
                var destinationFilePath = Path.Combine(destinationPath, Path.GetFileName(sheetPath));

                copiedSheetsPath.Add(destinationFilePath);

                // An existing target has its attributes reset to Normal before deletion, so a
                // read-only file can be removed.
                if (File.Exists(destinationFilePath))
                {
                    File.SetAttributes(destinationFilePath, FileAttributes.Normal);
                    File.Delete(destinationFilePath);
                }

                // For overwriting IO.File.Copy must have the third parameter true
                File.Copy(sheetPath, destinationFilePath, true);
                File.SetAttributes(destinationFilePath, FileAttributes.Normal);

                // The source folder is recorded before the source file is made writable and
                // deleted.
                if (deleteSourceFiles)
                {
                    sourcesDirectories.Add(Path.GetDirectoryName(sheetPath));
                    File.SetAttributes(sheetPath, FileAttributes.Normal);
                    File.Delete(sheetPath);
                }
            }

            if (deleteSourceFiles)
            {
                // Only the direct parent folders of deleted sources are removed, and only when
                // they are now completely empty.
                foreach (var directory in sourcesDirectories.Where(directory => !Directory.EnumerateFileSystemEntries(directory).Any()))
                {
                    Directory.Delete(directory);
                }
            }

            return copiedSheetsPath;
        }

        /// <summary>
        /// Paths are added in the order collected, including duplicates.
        /// </summary>
        private static void AddSheetsToProject(IProject project, IReadOnlyList<string> sheetsToAdd)
        {
            foreach (var sheet in sheetsToAdd)
            {
                project.DM_AddSourceDocument(sheet);
            }
        }

    }
}
