/*
 * Implements ISchDataModel as a single shared instance that passes most calls unchanged to the
 * Melnotro.Sch.DataModel.SchDataModel singleton, and adds a sheets cache keyed by file path and
 * project path around sheet and ESD document imports. Every import goes through
 * ImportDocumentWithCachingInternal. It locks a sync object for the file and project pair. It then
 * either returns a cached sheet, replaying the after-import event for it through
 * ProcessSheetUsingEventHandler, or loads the file into a new or owner-supplied data sheet and
 * stores the result in the cache. The project-level overloads then fix unique ids against the
 * project's generators. For freshly imported reuse-block sheets, they also fill in reuse-block
 * ids, remap linked sheet file names and save the file again. The PCB-facing overloads wait on the
 * project loading locks that project loading takes per file before they import.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Geometry.PrimitiveTypes;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Model.ConsistencyStrategy;
using Melnotro.Sch.Core.Settings;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.ImportExport;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Core.Debug;
using Melnotro.Sch.DataModel.Interfaces;
using DXP.Interfaces;
using RT_ClientServerInterface;
using Rt_GDBaseCommon;
using Rt_Schematic;
using RT_SchDataModel;
using RT_VarFormat;
using RT_Workspace;
using NLog;
using IObjectsFactory = RT_SchDataModel.IObjectsFactory;
using SchDataModel = Melnotro.Sch.DataModel.SchDataModel;
using Melnotro.Sch.Core.SheetsCache;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.DataModel.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.DataModel.EngineObjects.ElectronicsSystemDesign;
using Melnotro.Sch.Core.ServerDocument.ElectronicsSystemDesign;

namespace Melnotro.Sch.Core
{
    public class SchDataModel2 : ISchDataModel
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created on the first read of Instance. The constructor is protected, so this field holds
        /// the only instance this class creates itself.
        /// </summary>
        private static SchDataModel2 dataModel;

        public static SchDataModel2 Instance
        {
            get { return dataModel ??= new SchDataModel2(); }
        }

        /// <summary>
        /// Holds the cached data sheets, the per file and project sync objects, and the project
        /// loading locks. Every cache operation in this class goes through it.
        /// </summary>
        private readonly ISheetsCacheManager sheetsCacheManager = SheetsCacheManagerFactory.CreateManager();

        /// <summary>
        /// ESD document templates, handed to each ElectronicsSystemDesignServerDocument that
        /// CreateDocumentByKind builds.
        /// </summary>
        private readonly TemplatesHolder templatesEsd = new(TTemplateKind.tkElectronicsSystemDesignDocument);

        protected SchDataModel2()
        {
            // Reads the underlying data-model singleton so it exists before any forwarded call.
            // Only the side effect matters, so the result is discarded.
            _ = Melnotro.Sch.DataModel.SchDataModel.Instance;
        }

        #region SheetsCache methods

        /// <summary>
        /// Stores the sheet under the file and project pair. Successful imports use the same
        /// manager call to cache their result.
        /// </summary>
        public void AddOrUpdateSheetInCache(string filePath, string projectFilePath, SchDataSheet sheet)
        {
            sheetsCacheManager.AddOrUpdateSheet(filePath, projectFilePath, sheet);
        }

        public void RenameSheetInCache(string oldFilePath, string newFilePath, string projectFilePath)
        {
            sheetsCacheManager.RenameSheet(oldFilePath, newFilePath, projectFilePath);
        }

        /// <summary>
        /// Applies the project rename to each listed file's cache entry in turn. An empty sequence
        /// changes nothing.
        /// </summary>
        public void RenameProjectOfSheetsInCache(IEnumerable<string> filesPaths, string oldProjectFilePath, string newProjectFilePath)
        {
            foreach (var filePath in filesPaths)
            {
                sheetsCacheManager.RenameProjectOfSheet(filePath, oldProjectFilePath, newProjectFilePath);
            }
        }

        public void RemoveSheetFromCache(string filePath, string projectFilePath)
        {
            sheetsCacheManager.RemoveSheet(filePath, projectFilePath);
        }

        /// <summary>
        /// Takes the same per file and project sync object that imports lock. This keeps the
        /// after-import event from running at the same time as an import of that pair.
        /// </summary>
        public void ProcessSheetUsingEventHandler(SchDataSheet sheet, SchSheet ownerSheet, string filePath, string projectFilePath, IDataModelEventHandler eventHandler)
        {
            lock (sheetsCacheManager.GetOrAddSheetsCacheSyncObject(filePath, projectFilePath))
            {
                ProcessSheetUsingEventHandler(sheet, ownerSheet, eventHandler);
            }
        }

        /// <summary>
        /// Takes a loading lock for each listed file of the project. The PCB-facing ImportSheet and
        /// ImportEsdDocument block on these locks through WaitForProjectSheetLoadingToFinish. Each
        /// lock needs a matching ReleaseProjectSheetLoadingLock call.
        /// </summary>
        public void GetProjectSheetsLoadingLocks(IEnumerable<string> filesPaths, string projectFilePath)
        {
            foreach (var filePath in filesPaths)
            {
                sheetsCacheManager.GetProjectSheetLoadingLock(filePath, projectFilePath);
            }
        }

        // Has to be called after the sheet is finally loaded (after saving its unique ids!)
        public void ReleaseProjectSheetLoadingLock(string filePath, string projectFilePath)
        {
            sheetsCacheManager.ReleaseProjectSheetLoadingLock(filePath, projectFilePath);
        }

        public MultiMap<string, (string, SheetInfo)> GetSheetsCacheCopy()
        {
            return sheetsCacheManager.GetSheetsCacheCopy();
        }

        #endregion

        #region ISchDataModel impl

        /// <summary>
        /// The members of this region pass their arguments straight to the data-model singleton.
        /// Only the ImportSheet and ImportEsdDocument overloads add caching, unique-id fixing and
        /// reuse-block handling on top.
        /// </summary>
        public ISchDataObject CreateDataModelObject(ISch_BasicContainer owner, TObjectId objectId)
        {
            return Melnotro.Sch.DataModel.SchDataModel.Instance.CreateDataModelObject(owner, objectId);
        }

        public ISchDataIterator GetDataIterator()
        {
            return Melnotro.Sch.DataModel.SchDataModel.Instance.GetDataIterator();
        }

        public ISchDataLibraryIterator GetDataLibraryIterator()
        {
            return Melnotro.Sch.DataModel.SchDataModel.Instance.GetDataLibraryIterator();
        }

        public ISchDataSerializer GetSerializer(TSerializerType type, string filePath, int mode)
        {
            return Melnotro.Sch.DataModel.SchDataModel.Instance.GetSerializer(type, filePath, mode);
        }

        public ISchDataFontManager GetFontManager()
        {
            return Melnotro.Sch.DataModel.SchDataModel.Instance.GetFontManager();
        }

        /// <summary>
        /// Matches ImportObject of both this class and the data-model singleton. This lets one
        /// caching routine run the sheet importer or the ESD importer.
        /// </summary>
        delegate bool ImporterMethod(ISchDataObject obj, string filePath, TSerializerType serializerType, TFileFormatVersion version,
                             IDataModelEventHandler eventHandler, out string errorMessage);

        /// <summary>
        /// The owner must be a SchSheet; any other object returns false with a message. The import
        /// always allows the cache and uses the literal project path "&lt;undefined&gt;" as the
        /// cache key. So every PCB caller shares one entry per file, separate from the project
        /// entries.
        /// </summary>
        public bool ImportSheet(object ownerObj, string filePath, TSerializerType serializerType, TFileFormatVersion version,
                                IDataModelEventHandler eventHandler, out string errorMessage)
        {
            if (ownerObj is SchSheet ownerSheet) // Called from PCBs
            {
                // Blocks until project loading has released this file, so the cache lookup below
                // cannot run while a project is still loading the same sheet.
                sheetsCacheManager.WaitForProjectSheetLoadingToFinish(filePath);

                // we don't return false to the PCB, even if the wasImported is false, because we won't have sheet to fill 
                return ImportSheetInternal(ownerSheet, filePath, "<undefined>", serializerType, version, eventHandler,
                                           true, out _, out _, out errorMessage);
            }
            errorMessage = "OwnerObject of a different type than SchSheet.";
            return false;
        }

        /// <summary>
        /// The project path, and with it the cache key, comes from the project-scope unique id
        /// generator. The out mappings are always assigned: fixed ids on success, the empty list on
        /// failure.
        /// </summary>
        public bool ImportSheet(string filePath, TSerializerType serializerType, TFileFormatVersion version,
                                IDataModelEventHandler eventHandler, bool useCachedSheetIfPossible, IUniqueIdGeneratorsProvider uniqueIdGeneratorsProvider, string sheetUniqueIdFromProject, out SchDataSheet sheet, out IReadOnlyList<UniqueIdMappingInfo> uniqueIdMappingInfos, IReuseBlockData? reuseBlockData = null)
        {
            string projectFilePath = uniqueIdGeneratorsProvider.ProjectScopeGenerator.ProjectFilePath;
            var result = ImportSheetInternal(null, filePath, projectFilePath, serializerType, version, eventHandler,
                                             useCachedSheetIfPossible, out sheet, out bool wasImported, out _);

            if (result)
            {
                // wasImported is true only when the file was really read. A sheet taken from the
                // cache is therefore never processed as a reuse block a second time, and saved
                // again.
                if (wasImported && reuseBlockData != null) // <- sheet not in cache -> maybe is reuse block
                {
                    ProcessReuseBlockSheet(sheet, reuseBlockData, filePath, serializerType, version);
                }

                // Runs for cached and freshly imported sheets alike. The context carries the file
                // path and the sheet's unique id as the project knows it.
                uniqueIdMappingInfos = UniqueIdConsistencyStrategyExt.FixUniqueIdsIfRequired(sheet, uniqueIdGeneratorsProvider, new FixUniqueIdsContext(filePath, sheetUniqueIdFromProject));
            }
            else
            {
                uniqueIdMappingInfos = UniqueIdConsistencyStrategyExt.EmptyMappingInfos;
            }

            return result;
        }

        /// <summary>
        /// Sheet variant of the caching routine: eSheet kind and this class's ImportObject as the
        /// importer.
        /// </summary>
        private bool ImportSheetInternal(SchSheet? ownerSheet, string filePath, string projectFilePath,
                                                TSerializerType serializerType, TFileFormatVersion version,
                                                IDataModelEventHandler eventHandler, bool useCachedSheetIfPossible,
                                                out SchDataSheet sheet, out bool wasImported, out string errorMessage)
        {
            return ImportDocumentWithCachingInternal(TObjectId.eSheet, ImportObject,
                                                     ownerSheet, filePath, projectFilePath, serializerType, version, eventHandler,
                                                     useCachedSheetIfPossible, out sheet, out wasImported, out errorMessage);
        }

        /// <summary>
        /// ESD counterpart of the PCB sheet overload. It requires a
        /// SchElectronicsSystemDesignDocument owner, waits for project loading and keys the cache
        /// with "&lt;undefined&gt;".
        /// </summary>
        public bool ImportEsdDocument(object ownerObj, string filePath, TSerializerType serializerType,
                                      TFileFormatVersion version, IDataModelEventHandler eventHandler, out string errorMessage)
        {
            if (ownerObj is SchElectronicsSystemDesignDocument ownerEsd) // Called from PCBs
            {
                sheetsCacheManager.WaitForProjectSheetLoadingToFinish(filePath);

                // we don't return false to the PCB, even if the wasImported is false, because we won't have sheet to fill 
                return ImportEsdDocumentInternal(ownerEsd, filePath, "<undefined>", serializerType, version, eventHandler,
                                           true, out _, out errorMessage);
            }
            errorMessage = "OwnerObject of a different type than SchElectronicsSystemDesignDocument.";
            return false;
        }

        /// <summary>
        /// Same steps as the project-level ImportSheet, except that there is no reuse-block step,
        /// so whether the document came from the cache is not needed.
        /// </summary>
        public bool ImportEsdDocument(string filePath, TSerializerType serializerType, TFileFormatVersion version,
                                      IDataModelEventHandler eventHandler, bool useCachedSheetIfPossible, IUniqueIdGeneratorsProvider uniqueIdGeneratorsProvider, string sheetUniqueIdFromProject, out SchDataSheet sheet, out IReadOnlyList<UniqueIdMappingInfo> uniqueIdMappingInfos)
        {
            string projectFilePath = uniqueIdGeneratorsProvider.ProjectScopeGenerator.ProjectFilePath;
            var result = ImportEsdDocumentInternal(null, filePath, projectFilePath, serializerType, version, eventHandler,
                                             useCachedSheetIfPossible, out sheet, out _);

            uniqueIdMappingInfos = result
                ? UniqueIdConsistencyStrategyExt.FixUniqueIdsIfRequired(sheet, uniqueIdGeneratorsProvider, new FixUniqueIdsContext(filePath, sheetUniqueIdFromProject))
                : UniqueIdConsistencyStrategyExt.EmptyMappingInfos;

            return result;
        }

        /// <summary>
        /// ESD variant of the caching routine. A null owner makes it create a
        /// SchDataElectronicsSystemDesignDocument instead of a plain sheet.
        /// </summary>
        private bool ImportEsdDocumentInternal(SchElectronicsSystemDesignDocument? ownerEsd, string filePath, string projectFilePath,
                                             TSerializerType serializerType, TFileFormatVersion version,
                                             IDataModelEventHandler eventHandler, bool useCachedSheetIfPossible,
                                             out SchDataSheet sheet, out string errorMessage)
        {
            return ImportDocumentWithCachingInternal(TObjectId.eElectronicsSystemDesignDocument, Melnotro.Sch.DataModel.SchDataModel.Instance.ImportObject,
                                                     ownerEsd, filePath, projectFilePath, serializerType, version, eventHandler,
                                                     useCachedSheetIfPossible, out sheet, out _, out errorMessage);
        }

        /// <summary>
        /// The whole lookup-or-load runs under the lock for the file and project pair. Example: two
        /// threads import A.SchDoc for project P with the cache allowed. The first finds no entry,
        /// loads the file and stores it. The second waits on the lock, then finds the stored sheet
        /// and returns true with wasImported false.
        /// </summary>
        private bool ImportDocumentWithCachingInternal(TObjectId importedObject, ImporterMethod importerMethod,
                                SchSheet? ownerSheet, string filePath, string projectFilePath,
                                TSerializerType serializerType, TFileFormatVersion version,
                                IDataModelEventHandler eventHandler, bool useCachedSheetIfPossible,
                                out SchDataSheet sheet, out bool wasImported, out string errorMessage) // Called from ESD client and from PCB 
        {
            lock (sheetsCacheManager.GetOrAddSheetsCacheSyncObject(filePath, projectFilePath))
            {
                // On a hit, the cached sheet is attached to the owner and passed through the event
                // handler inside TryGetSheetFromCache. No file is read.
                if (useCachedSheetIfPossible && TryGetSheetFromCache(ownerSheet, filePath, projectFilePath, eventHandler, out sheet))
                {
                    Logger.Warn("Import Sheet {0} - sheet was taken from cache (objects:{1})", filePath, sheet.Count());
                    wasImported = false;
                    errorMessage = string.Empty;
                    return true;
                }

                // With an owner, the file is loaded into the owner's existing data object. Without
                // one, a fresh unowned object of the requested kind is created.
                if (ownerSheet != null)
                {
                    sheet = ((SchContainedObject)ownerSheet).DataObject as SchDataSheet;
                }
                else
                {
                    sheet = importedObject == TObjectId.eElectronicsSystemDesignDocument
                                ? new SchDataElectronicsSystemDesignDocument(null, TObjectId.eElectronicsSystemDesignDocument)
                                : new SchDataSheet(null, TObjectId.eSheet);
                }
                // The loading flag covers only the importer call. The finally clears it after
                // success, failure or an exception.
                sheet.SetIsLoading(true);
                try
                {
                    // Only a successful import reaches the cache. On failure nothing is stored,
                    // and the importer's error message is returned.
                    if (importerMethod(sheet, filePath, serializerType, version, eventHandler, out errorMessage))
                    {
                        Logger.Warn("Import Sheet {0} - sheet was imported (objects:{1})", filePath, sheet.Count());
                        sheetsCacheManager.AddOrUpdateSheet(filePath, projectFilePath, sheet);
                        wasImported = true;
                        return true;
                    }
                    else
                    {
                        wasImported = false;
                        return false;
                    }

                }
                finally
                {
                    sheet.SetIsLoading(false);
                }
            }
        }

        /// <summary>
        /// On a hit, the after-import event is fired for the cached sheet, so the handler processes
        /// it even though no file was read.
        /// </summary>
        private bool TryGetSheetFromCache(SchSheet? ownerSheet, string filePath, string projectFilePath,
                                  IDataModelEventHandler eventHandler,
                                  out SchDataSheet sheet) // Called from ESD client (document containing embedded sheets)
        {
            if (sheetsCacheManager.TryGetSheet(filePath, projectFilePath, out sheet!))
            {
                ProcessSheetUsingEventHandler(sheet, ownerSheet, eventHandler);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing unless a handler is given and it supports the after-import event.
        /// Otherwise, under write access, it sets the sheet's owner to ownerSheet (null for project
        /// imports), links the owner back, builds the warehouse lists and fires the event.
        /// </summary>
        private void ProcessSheetUsingEventHandler(SchDataSheet sheet, SchSheet? ownerSheet,
                                                   IDataModelEventHandler eventHandler)
        {
            if (eventHandler != null &&
                eventHandler.SupportsAfterImportDocumentEvent())
            {
                // This check only logs. The owner is still replaced below.
                if (ownerSheet != null && sheet.Owner != null) // Sheets in PCBs are in cache without owner
                {
                    Logger.Error("Trying to attach SchSheet to existing SchDataSheet with already attached SchSheet.");
                }
                using (new SchDataSheet.SchDataSheetAccess(sheet, isWriteAccess: true))
                {
                    // Sometimes, when we use Ctrl+Z and Ctrl+Y, the 'ImportSheetInternal' is fired again without 'UseCachedSheetIfPossible'.
                    // Debug adapter allows us to block/unblock logging to history manager in such case.
                    DebugAdapter.Instance.SchematicReloadingStarted();
                    try
                    {
                        sheet.SetOwner(ownerSheet);
                        ownerSheet?.SetDataObject(sheet);

                        // The owner's import-active state is set only for the duration of the
                        // event and is cleared in the finally.
                        if (ownerSheet != null) // In case of PCB unbounded mode
                        {
                            ownerSheet.SetState_Layer1EngineImportActive(true);
                        }

                        var baseWarehouse = new SchDataObjectList();
                        var additionalWarehouse = new SchDataObjectList();
                        var tempBaseWarehouse = new SchDataObjectList();
                        // The base and additional lists are filled from the sheet.
                        // ClearBaseWarehouseAfterImport then runs on the base list with the
                        // temporary list, and ClearBaseWarehouseAfterExport runs only on the
                        // temporary list. The event receives the base and additional lists as
                        // these steps leave them.
                        SchDataImporterExporterUtils.FillBaseAndAdditionalWarehouses(sheet, null, baseWarehouse, additionalWarehouse);
                        SchDataImporterExporterUtils.ClearBaseWarehouseAfterImport(baseWarehouse, tempBaseWarehouse);
                        SchDataImporterExporterUtils.ClearBaseWarehouseAfterExport(tempBaseWarehouse);

                        SchDataAfterImportDocumentEvent afterEvent = new SchDataAfterImportDocumentEvent(sheet, baseWarehouse, additionalWarehouse);
                        eventHandler.HandleEvent(RT_SchDataModel.Consts.cSchDataEventCodeAfterImportDocument, afterEvent);
                    }
                    finally
                    {
                        if (ownerSheet != null) // In case of PCB unbounded mode
                        {
                            ownerSheet.SetState_Layer1EngineImportActive(false);
                        }

                        // DebugAdapter unblocking
                        DebugAdapter.Instance.SchematicReloadingFinished();
                    }
                }
            }
        }

        /// <summary>
        /// Used as the importer for sheets by ImportSheetInternal.
        /// </summary>
        public bool ImportObject(ISchDataObject obj, string filePath, TSerializerType serializerType, TFileFormatVersion version,
                                 IDataModelEventHandler eventHandler, out string errorMessage)
        {
            return Melnotro.Sch.DataModel.SchDataModel.Instance.ImportObject(obj, filePath, serializerType, version,
                                              eventHandler, out errorMessage);
        }

        /// <summary>
        /// Also used by ProcessReuseBlockSheet to write a changed reuse-block sheet back to its
        /// file.
        /// </summary>
        public bool ExportObject(ISchDataObject obj, string filePath, TSerializerType serializerType, TFileFormatVersion version,
                                 IDataModelEventHandler eventHandler, out string errorMessage)
        {
            return Melnotro.Sch.DataModel.SchDataModel.Instance.ExportObject(obj, filePath, serializerType, version,
                                              eventHandler, out errorMessage);
        }

        public ILibCompInfoReader GetComponentInfoReader(string libraryFilePath, int multiPartNamingMethod)
        {
            return Melnotro.Sch.DataModel.SchDataModel.Instance.GetComponentInfoReader(libraryFilePath, multiPartNamingMethod);
        }

        public ILibCompFullInfoReader GetComponentFullInfoReader(string libraryFilePath, int multiPartNamingMethod)
        {
            return Melnotro.Sch.DataModel.SchDataModel.Instance.GetComponentFullInfoReader(libraryFilePath, multiPartNamingMethod);
        }

        public bool ImportComponent(string libraryFilePath, string libraryReference, TSerializerType serializerType,
                                    TFileFormatVersion version, IDataModelEventHandler eventHandler,
                                    out ISchDataComponent component, out string errorMessage)
        {
            return Melnotro.Sch.DataModel.SchDataModel.Instance.ImportComponent(libraryFilePath, libraryReference, serializerType, version,
                                                        eventHandler, out component, out errorMessage);
        }

        public void SetHelper(ISchDataModelHelper helper)
        {
            Melnotro.Sch.DataModel.SchDataModel.Instance.SetHelper(helper);
        }

        public void SetPrintedPageSize(int x, int y, int w, int h)
        {
            Melnotro.Sch.DataModel.SchDataModel.Instance.SetPrintedPageSize(x, y, w, h);
        }

        public bool GetImagePrintSizeAndPos(int orgW, int orgH, int printW, int printH, int printX, int printY,
                                            out int x, out int y, out int w, out int h)
        {
            return Melnotro.Sch.DataModel.SchDataModel.Instance.GetImagePrintSizeAndPos(orgW, orgH, printW, printH,
                                                printX, printY, out x, out y, out w, out h);
        }

        #endregion

        /// <summary>
        /// Only the kind "ESD", compared ignoring case, produces a document. For example, "esd"
        /// yields an ElectronicsSystemDesignServerDocument built with the ESD templates, while
        /// "SCH" yields null.
        /// </summary>
        public IServerDocument CreateDocumentByKind(IServerModule serverModule, string kind, string fileName)
        {
            return
                kind.EqualsIgnoreCase("ESD")
                ? new ElectronicsSystemDesignServerDocument(serverModule, templatesEsd, kind, fileName)
                : null;
        }

        /// <summary>
        /// Visits the sheet's first-level objects. It gives each object without a reuse-block
        /// unique id its own unique id, and renames sheet symbol file names through the reuse
        /// block's mapping. If anything changed, it exports the sheet back to filePath.
        /// </summary>
        private void ProcessReuseBlockSheet(SchDataSheet sheet, IReuseBlockData reuseBlockData,
                                            string filePath, TSerializerType serializerType,
                                            TFileFormatVersion version) // Called from ESD client
        {
            bool needSave = false;

            var iterator = new SchDataIterator(sheet);
            // Only first-level objects are visited, so objects nested inside them keep their
            // values.
            iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            var componentsInSheet = iterator.
                GetObjects<ISchDataObject>();

            foreach (var component in componentsInSheet)
            {
                // An existing reuse-block id is kept. Only an empty one is replaced, and that
                // replacement marks the sheet for saving.
                if (component.GetUniqueIdInReuseBlock().Length == 0)
                {
                    component.SetUniqueIdInReuseBlock(component.GetUniqueId()); // should be the same as unique id from project it was cloned from
                    needSave = true;
                }

                // only if any correspondent reuse blocks document - linked to reuse block sheet symbol
                if (component is SchDataSheetSymbol sheetSymbol)
                {
                    var fileName = sheetSymbol.GetSheetFileName();
                    var fileNameText = fileName.GetText();
                    // An exact match of the symbol's file name text is tried first.
                    if (reuseBlockData.DocsFileNamesMappings.TryGetValue(fileNameText, out string? fileNameTextInProject))
                    {
                        fileName.SetText(fileNameTextInProject);
                        needSave = true;
                    }
                    else if (PathHelper.GetExtension(fileNameText).Length == 0 &&
                        reuseBlockData.DocsFileNamesMappings.TryGetValue(fileNameText + ".SchDoc", out fileNameTextInProject))
                    {
                        fileName.SetText(PathHelper.GetFileNameWithoutExtension(fileNameTextInProject));
                        needSave = true;
                    }
                }
            }

            if (needSave)
            {
                // Setting IsReadOnly on the FileInfo changes the file attribute at once. The
                // finally marks the file read-only after the export, whether the export succeeded
                // or not.
                var file = new FileInfo(filePath) { IsReadOnly = false };
                try
                {
                    // The export result and its error message are discarded, so a failed save does
                    // not change the import's result.
                    var handler = SaveLoadUtilsBase.CreateSheetLoadEventHandlerByVersion(version, false);
                    ExportObject(sheet, filePath, serializerType, version, handler, out var _);
                }
                finally
                {
                    file.IsReadOnly = true;
                }
            }
        }
    }
}
