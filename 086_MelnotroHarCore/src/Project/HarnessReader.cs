/*
 * Loads every harness document listed in a project file that exists on disk. Files are read in
 * parallel, and the documents that loaded are added to the project. LoadDocuments drives the
 * process: it gets the paths, fans out to LoadDocumentContent through LoadDocumentsListParallel,
 * collects only loaded results, and then hands the builders to a completion callback.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Har.Base.DesignUtils;
using Melnotro.Har.Core.Design;
using Melnotro.Har.Core.Interfaces;
using Melnotro.Sch.Layer2Base.Interfaces;
using NLog;

namespace Melnotro.Har.Core.Project
{
    internal class HarnessReader
    {
        #region Fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Harness Load

        /// <summary>
        /// The documents are added to the project before actionOnComplete receives their builders.
        /// An exception anywhere in this sequence is logged and turns the outcome into
        /// actionOnCancel instead of completion. Such an exception can come from reading the
        /// project file, adding documents, or the completion callback itself.
        /// </summary>
        public void LoadDocuments(
            IHarnessProjectInfoProvider projectInfoProvider,
            HarnessProject harnessProject,
            IIdGenerator idGenerator,
            Action<IEnumerable<HarnessDocumentBuilder>> actionOnComplete = null,
            Action actionOnCancel = null)
        {
            try
            {
                var projectDocuments = projectInfoProvider.GetExistingDocumentInfoList();
                var stageDocuments = LoadDocumentsListParallel(projectDocuments, idGenerator);

                harnessProject.AddDocumentIfNotExists(stageDocuments.Select(d => d.HarnessDocument));
                actionOnComplete?.Invoke(stageDocuments.Select(d => d.HarnessDocumentBuilder));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                actionOnCancel?.Invoke();
            }
        }

        /// <summary>
        /// With NoBuffering, each worker takes one document at a time, which spreads files of
        /// uneven load time across threads. The bag returns the results in no particular order.
        /// </summary>
        private IReadOnlyCollection<HarnessDocumentContent> LoadDocumentsListParallel(List<HarnessDocumentInfo> documents, IIdGenerator idGenerator)
        {
            var documentStageList = new ConcurrentBag<HarnessDocumentContent>();

            var partitioner = Partitioner.Create(documents, EnumerablePartitionerOptions.NoBuffering);
            
            Parallel.ForEach(partitioner,
                documentInfo =>
                {
                    var stageDocument = LoadDocumentContent(documentInfo, idGenerator);

                    // Only adding documents that have been successfully read.
                    if (stageDocument.Loaded)
                    {
                        documentStageList.Add(stageDocument);
                    }
                });

            return documentStageList;
        }

        /// <summary>
        /// Every failure is caught here and marked by Loaded = false, so one unreadable file is
        /// skipped without stopping the others. A null builder counts as a failure.
        /// </summary>
        private HarnessDocumentContent LoadDocumentContent(HarnessDocumentInfo documentInfo, IIdGenerator idGenerator)
        {
            var documentContent = new HarnessDocumentContent()
            {
                Info = documentInfo
            };

            try
            {
                var harnessDocumentBuilder = HarnessDocumentUtils.BuildHarnessDocument(documentInfo.FullPath, idGenerator);

                if (harnessDocumentBuilder is not null)
                {
                    documentContent.HarnessDocumentBuilder = harnessDocumentBuilder;
                    documentContent.HarnessDocument = documentContent.HarnessDocumentBuilder.GetDocument();
                    documentContent.Loaded = true;
                }
                else
                {
                    Logger.Error($"Cannot create HarnessDocumentBuilder from file {documentInfo.FullPath}");
                    documentContent.Loaded = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Error($"Error during loading harness document data from file {documentInfo.FullPath}");

                Logger.Error(ex);

                documentContent.Loaded = false;
            }

            return documentContent;
        }
        #endregion
    }
}
