/*
 * Loads a project's documents in parallel, one DocumentContent per document, and gathers those
 * that loaded into a ProjectDataStage for the subclasses. Each document's loading lock is released
 * after its attempt, whether it loaded, failed or was skipped. A SheetsCacheException stops the
 * remaining documents and is rethrown inside an AggregateException, while any other error only
 * marks that document as not loaded. SheetContentLoader offers the same one-document path for
 * device sheets loaded later.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using NLog;
using System.Diagnostics;
using System.Linq;
using Melnotro.Sch.Base.Interfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Performance;
using Melnotro.Sch.Core.Debug;
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Layer2Base.Interfaces;
using Melnotro.Sch.Base;

namespace Melnotro.Sch.Core.ProjectUtils.DataFile
{
    /// <summary>
    /// Result for one document; when Loaded is false, Schematic and SchematicBuilder are not added
    /// to the project.
    /// </summary>
    public class DocumentContent
    {
        public DocumentInfo Info { get; set; }
        public bool Loaded { get; set; }
        public SchematicData Schematic { get; set; }
        public SchematicBuilder SchematicBuilder { get; set; }
    }

    public abstract class SchematicReaderBase : ISchematicReader
    {
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

        public abstract Task LoadSchematics(IProjectInfoProvider projectInfoProvider, ProjectData projectData,
            Action<IEnumerable<SchematicBuilder>> actionOnComplete = null, Action actionOnCancel = null, Func<CancellationToken> cancellationToken = null);

        /// <summary>
        /// NoBuffering lets each worker take one document at a time, so a size-sorted list starts
        /// the biggest files first. Results arrive in completion order, not list order.
        /// </summary>
        private IEnumerable<DocumentContent> LoadSchematicDataListParallel(List<DocumentInfo> documents, IIdGenerator idGenerator, CancellationToken? token = null)
        {
            var documentStageList = new ConcurrentBag<DocumentContent>();
            var loadErrors = new ConcurrentQueue<Exception>();

            Parallel.ForEach(Partitioner.Create(documents, EnumerablePartitionerOptions.NoBuffering), documentInfo =>
            {
                try
                {
                    // A cancelled item, or any item after a failed load, is skipped, but its lock
                    // is still released by the finally block below.
                    if (token?.IsCancellationRequested == true || !loadErrors.IsEmpty)
                    {
                        return;
                    }

                    var documentContent = LoadDocumentContent(documentInfo, idGenerator);
                    documentStageList.Add(documentContent);
                }
                catch (SheetsCacheException ex)
                {
                    loadErrors.Enqueue(ex);
                }
                finally
                {
                    // Assumes idGenerator also implements IUniqueIdGenerator; the lock is released
                    // even for a skipped or failed document.
                    SchDataModel2.Instance.ReleaseProjectSheetLoadingLock(documentInfo.FullPath, ((IUniqueIdGenerator)idGenerator).ProjectFilePath);
                }
            });

            // When an error was recorded, the contents already loaded are discarded and only the
            // exceptions are thrown.
            if (!loadErrors.IsEmpty)
            {
                throw new AggregateException(loadErrors);
            }

            return documentStageList;
        }

        /// <summary>
        /// A null builder or any error other than SheetsCacheException gives a DocumentContent with
        /// Loaded false instead of throwing.
        /// </summary>
        protected static DocumentContent LoadDocumentContent(DocumentInfo documentInfo, IIdGenerator idGenerator, IReuseBlockData reuseBlockData = null)
        {
            var documentContent = new DocumentContent { Info = documentInfo };

            try
            {
                var schematicBuilder = SchematicUtils.BuildSchematic(documentInfo.FullPath, idGenerator, documentInfo.UniqueId,
                    documentInfo.PredefinedState, true, reuseBlockData);

                if (schematicBuilder != null)
                {
                    documentContent.SchematicBuilder = schematicBuilder;
                    documentContent.Schematic = documentContent.SchematicBuilder.GetSchematicData();

                    if (documentInfo.IsDeviceSheet)
                    {
                        documentContent.Schematic.IsDeviceSheet = true;
                        // The revision GUID falls back to an empty string when the document
                        // reports none.
                        documentContent.Schematic.RevisionGuid = ((ISchDataDocument)documentContent.Schematic.SchData).GetItemRevisionGUID() ?? string.Empty;
                    }

                    documentContent.Loaded = true;
                }
                else
                {
                    Logger.Error("Cannot create SchematicBuilder from file {0}", documentInfo.FullPath);
                    documentContent.Loaded = false;
                }
            }
            catch (SheetsCacheException ex)
            {
                // The exception is wrapped in a new SheetsCacheException, so it reaches the
                // parallel loader's handler instead of the general catch below, which would only
                // mark the document as not loaded.
                throw new SheetsCacheException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                Logger.Error("Error during loading schematic data from file {0}", documentInfo.FullPath);
                Logger.Error(ex);
                documentContent.Loaded = false;
            }

            return documentContent;
        }

        /// <summary>
        /// Keeps only loaded documents that have a schematic, adding each schematic and its builder
        /// at the same index of the two lists.
        /// </summary>
        protected ProjectDataStage LoadSchematicDataParallel(List<DocumentInfo> documents, IIdGenerator idGenerator, CancellationToken? token = null)
        {
            var schematics = new List<SchematicData>();
            var schematicBuilders = new List<SchematicBuilder>();

            foreach (var documentContent in LoadSchematicDataListParallel(documents, idGenerator, token))
            {
                if (!documentContent.Loaded)
                {
                    continue;
                }

                var schematic = documentContent.Schematic;
                if (schematic is not null)
                {
                    schematics.Add(schematic);
                    schematicBuilders.Add(documentContent.SchematicBuilder);
                }
                else
                {
                    Logger.Error("Schematic is null {0}", documentContent.Info.FullPath);
                }
            }

            return new ProjectDataStage { Schematics = schematics, SchematicBuilders = schematicBuilders };
        }

        /// <summary>
        /// Wraps the device path and id in a new DocumentInfo and runs the shared
        /// LoadDocumentContent on it, without taking or releasing any loading lock.
        /// </summary>
        protected class SheetContentLoader : ISheetContentLoader
        {
            public DocumentContent LoadSheet(string deviceFilePath, string deviceUniqueId, IIdGenerator idGenerator, IReuseBlockData reuseBlockData = null)
            {
                return LoadDocumentContent(new DocumentInfo(deviceFilePath, true, deviceUniqueId), idGenerator, reuseBlockData);
            }
        }
    }
}

namespace Melnotro.Sch.Core.ProjectUtils.DataFile
{
    /// <summary>
    /// SchematicReaderSync is for reading schematics in Synchronizing, should be used for tests
    /// </summary>
    public class SchematicReaderSimpleSync : SchematicReaderBase
    {
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

        public static void Init()
        {

        }

        /// <summary>
        /// Runs on the caller's thread, and the documents themselves still load in parallel. The
        /// token and the cancel callback are not used, and a sheets cache error reaches the caller
        /// as an AggregateException. The returned task is already completed.
        /// </summary>
        public override Task LoadSchematics(IProjectInfoProvider projectInfoProvider, ProjectData projectData,
            Action<IEnumerable<SchematicBuilder>> actionOnComplete = null, Action actionOnCancel = null, Func<CancellationToken> cancellationToken = null)
        {
            var stopWatch = Stopwatch.StartNew();

            Logger.Debug("SchematicReaderSync Load Project Sync");

            projectData.SheetContentLoader = new SheetContentLoader();

            var documents = projectInfoProvider.GetExistingDocumentInfoList();
            SchDataModel2.Instance.GetProjectSheetsLoadingLocks(documents.Select(document => document.FullPath),
                projectData.ProjectFilePath);


            var loadedProjectDataStage = LoadSchematicDataParallel(documents, projectData.IdGenerator);
            // Schematics are added before the completion callback runs, so the callback sees them
            // in the project.
            projectData.AddSchematicsIfNotExists(loadedProjectDataStage.Schematics);

            Logger.Info("({1:s\\.fff} s) Load Project Completed, {0} schematics", projectData.Schematics.Count,
                stopWatch.Elapsed);

            actionOnComplete?.Invoke(loadedProjectDataStage.SchematicBuilders);

            return Task.CompletedTask;
        }
    }
}
