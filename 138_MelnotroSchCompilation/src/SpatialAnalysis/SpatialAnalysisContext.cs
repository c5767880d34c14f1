/*
 * Keeps a background-built copy of one schematic sheet, applies registered object updates to that
 * copy and sends the resulting changed containers to the dynamic compilator. Init starts the copy
 * build on a worker thread and signals an event when it ends. RegisterObjectToBeUpdated collects
 * objects into a shared process action, and PerformSpatialAnalysis or GenerateDMDocument then wait
 * briefly on that event and work only if a builder exists. Finish puts back the original unique
 * ids that were swapped out for pasted clipboard children.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.DesignUtils;
using Melnotro.Sch.Layer2Base.Utils;
using NLog;
using RT_SchDataModel;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.Compilation.SpatialAnalysis
{
    public class SpatialAnalysisContext : ISpatialAnalysisContext
    {
        private const string Tag = "SpatialAnalysisContext";
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Static, so it is resolved lazily on first use and then shared by every instance.
        /// </summary>
        private static ISchDynamicCompilatorExt dynamicCompilator;
        private static ISchDynamicCompilatorExt DynamicCompilator => dynamicCompilator ??= IoCProvider.Resolve<ISchDynamicCompilatorExt>();

        public string SchematicFilePath { get; }
        public string ProjectFilePath => projectData.ProjectFilePath;

        private readonly ProjectData projectData;
        /// <summary>
        /// Accumulates every valid object registered on this instance; PerformSpatialAnalysis reads
        /// it, possibly through an adjusted copy.
        /// </summary>
        private readonly SchProcessAction processAction = new SchProcessAction(null, null);
        /// <summary>
        /// Set once when the background initialization ends, whether it succeeded or failed, so
        /// waiters never block longer than their own timeout.
        /// </summary>
        private readonly System.Threading.ManualResetEventSlim schematicCopyBuilderInitEvent = new();

        private SchematicBuilder schematicCopyBuilder;

        private List<ClipBoardObjectInfo> clipBoardObjectsInfos;

        public SpatialAnalysisContext(string schematicFilePath, ProjectData projectData)
        {
            SchematicFilePath = schematicFilePath;
            this.projectData = projectData;
        }

        public void Init()
        {
            // Runs on the thread pool; any exception goes to the unhandled-exception consumer and
            // leaves schematicCopyBuilder null, which the log line reports as failure.
            Task.Run(() =>
            {
                var stopwatch = Stopwatch.StartNew();
                try
                {
                    InitInternal();
                }
                catch (Exception ex)
                {
                    IoCProvider.Resolve<IUnhandledExceptionConsumer>().Process(ex);
                }
                Logger.Info("(V{0}) ({1:s\\.fff} s) Initialization of the SpatialAnalysisContext for the {2} schematic finished with a {3}."
                    , projectData.Version
                    , stopwatch.Elapsed
                    , SchematicFilePath
                    , schematicCopyBuilder != null ? "success" : "failure");
                // Signalled after logging on both paths, so callers can tell "finished" from
                // "still running" only by whether the builder is set.
                schematicCopyBuilderInitEvent.Set();
            });
        }

        private void InitInternal()
        {
            var projectSynchronization = projectData.Synchronization;
            // Waits at most one minute for the document to load, then continues regardless.
            projectSynchronization.WaitForDocumentLoading(SchematicFilePath, TimeSpan.FromMinutes(1));

            var schemData = projectData.GetSchDocumentByPath(SchematicFilePath);
            // Only a document owned by a sheet gets a builder; any other owner, or no document,
            // leaves the builder null.
            if (schemData?.SchData.GetOwner() is ISheet)
            {
                // The reader lock covers only taking the frozen snapshot; building the copy
                // afterwards works on that snapshot without the lock.
                projectSynchronization.GetDataAccessReaderLock(Tag + ".InitInternal()");
                SchematicData schematicData;
                try
                {
                    schematicData = new SchematicData(schemData, SchematicDataState.LockFreeze);
                }
                finally
                {
                    projectSynchronization.ReleaseDataAccessReaderLock();
                }

                schematicCopyBuilder = SchematicBuilder.Create(schematicData, true);
            }
        }

        public void RegisterObjectToBeUpdated(IGraphicalObject objectToBeUpdated)
        {
            // Objects that do not expose a data object are ignored silently.
            var dataObject = (objectToBeUpdated as Melnotro.Sch.DataModel.EngineObjects.Interfaces.IDataObjectOwner)?.GetDataObject();
            if (dataObject != null && IsDataObjectToBeUpdatedValid(dataObject))
            {
                processAction.UpdateObject(dataObject);
                Logger.Debug("(V{0}) {1} with UniqueID = {2} registered in the SpatialAnalysisContext of the {3} schematic."
                    , projectData.Version
                    , dataObject.GetObjectID()
                    , dataObject.GetUniqueId()
                    , SchematicFilePath);
            }
        }

        private bool IsDataObjectToBeUpdatedValid(ISchDataObject dataObjectToBeUpdated)
        {
            // A clipboard container is never registered itself: each child with a unique id gets a
            // fresh GUID as its temporary id, and the original id is recorded so Finish can
            // restore it.
            if (dataObjectToBeUpdated is ISchDataClipBoardContainer schDataClipBoardContainer)
            {
                clipBoardObjectsInfos ??= new List<ClipBoardObjectInfo>();
                foreach (var child in Layer1Utils.GetAllHandledChildrenOfSchData(schDataClipBoardContainer, false))
                {
                    if (child is Melnotro.Sch.DataModel.Interfaces.IUniqueIdOwner uniqueIdOwner)
                    {
                        // We are updating the TemporaryUniqueID so that we can find the appropriate sch objects
                        // in the dedicated SchematicParsingContexts that are associated with the paste parts.
                        var clipBoardObjectInfo = new ClipBoardObjectInfo(child, child.GetUniqueId(), Guid.NewGuid().ToString());
                        uniqueIdOwner.UpdateUniqueId(clipBoardObjectInfo.TemporaryUniqueId);
                        clipBoardObjectsInfos.Add(clipBoardObjectInfo);
                    }
                }
                return false;
            }

            // An object with no unique id is rejected, and a container is rejected as a whole if
            // even one handled child lacks one.
            if (dataObjectToBeUpdated.GetUniqueId().Length == 0)
            {
                return false;
            }

            if (dataObjectToBeUpdated is ISchDataContainer dataObjectContainerToBeUpdated)
            {
                foreach (var child in Layer1Utils.GetAllHandledChildrenOfSchData(dataObjectContainerToBeUpdated, false))
                {
                    if (child.GetUniqueId().Length == 0)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public void PerformSpatialAnalysis()
        {
            var stopwatch = Stopwatch.StartNew();

            // Add a timeout in case the instance is no longer valid.
            schematicCopyBuilderInitEvent.Wait(TimeSpan.FromSeconds(1));

            if (schematicCopyBuilder != null)
            {
                // Each container reported as updated is passed on, together with the project and
                // schematic paths.
                schematicCopyBuilder.ProcessObjectsSynchronized(GetProcessActionToUse(), out var updatedContainers);

                if (updatedContainers.Count > 0)
                {
                    string projectFilePath = projectData.ProjectFilePath;
                    foreach (var container in updatedContainers)
                    {
                        DynamicCompilator.UpdateObject(container, projectFilePath, SchematicFilePath);
                    }
                }

                Logger.Info("(V{0}) ({1:s\\.fff} s) Spatial-analysis successfully performed on the {2} schematic."
                    , projectData.Version
                    , stopwatch.Elapsed
                    , SchematicFilePath);
            }
            else
            {
                Logger.Error("(V{0}) ({1:s\\.fff} s) Can't perform spatial-analysis on the {2} schematic - there is no SchematicBuilder ready to be used."
                    , projectData.Version
                    , stopwatch.Elapsed
                    , SchematicFilePath);
            }
        }

        /// <summary>
        /// For every registered wire not inside a container, builds an adjusted action that
        /// excludes that wire and adds the copy sheet's object with the same unique id instead. For
        /// example, registered [loose wire W, part P] gives a new action with W excluded, P kept
        /// and the copy's W added. If the copy has no such id, W is only excluded. With no loose
        /// wires, the shared processAction is returned unchanged.
        /// </summary>
        private SchProcessAction GetProcessActionToUse()
        {
            ISchDataSheet dataSheet = null;
            // The sheet is fetched from the copy only on first need and then cached.
            ISchDataSheet DataDocument() => dataSheet ??= schematicCopyBuilder.GetSchematicData().SchData;
            SchProcessAction processActionToUse = null;
            SchProcessAction ProcessActionToUse()
            {
                if (processActionToUse == null)
                {
                    // The adjusted action starts from all registered objects, so exclusions never
                    // touch the shared processAction.
                    processActionToUse = new SchProcessAction(null, null);
                    processAction.Updated.ForEach(dataObjectToBeUpdated => processActionToUse.UpdateObject(dataObjectToBeUpdated));
                }
                return processActionToUse;
            }

            foreach (var schDataObjectToBeUpdated in processAction.Updated)
            {
                if (schDataObjectToBeUpdated is ISchDataWire && !schDataObjectToBeUpdated.GetInContainer())
                {
                    ProcessActionToUse().ExcludeObjectFromUpdate(schDataObjectToBeUpdated);

                    var sheetDataObjectToBeUpdated = DataDocument().GetObjectByUniqueId(schDataObjectToBeUpdated.GetUniqueId());
                    if (sheetDataObjectToBeUpdated != null)
                    {
                        ProcessActionToUse().UpdateObject(sheetDataObjectToBeUpdated);
                    }
                }
            }

            return processActionToUse ?? processAction;
        }

        public IDocument GenerateDMDocument()
        {
            // Uses the same one-second wait; returns null when no copy was built.
            schematicCopyBuilderInitEvent.Wait(TimeSpan.FromSeconds(1));
            if (schematicCopyBuilder == null) return null;

            var projectSynchronization = projectData.Synchronization;
            // The adapter is created from the copy while the project reader lock is held, and the
            // lock is released even if creation throws.
            projectSynchronization.GetDataAccessReaderLock(Tag + ".GenerateDMDocument()");
            try
            {
                return UDMUtils.CreateFreeDocumentLogicalAdapter(schematicCopyBuilder.GetSchematicData(), projectData, projectData.Owner);
            }
            finally
            {
                projectSynchronization.ReleaseDataAccessReaderLock();
            }
        }

        public void Finish()
        {
            // Without any recorded clipboard children there is nothing to restore.
            if (clipBoardObjectsInfos == null) return;

            foreach (var clipBoardObjectInfo in clipBoardObjectsInfos)
            {
                var dataObject = clipBoardObjectInfo.DataObject;
                // Only an object that still carries its temporary id is reset, so an id changed in
                // the meantime is left as it is.
                if (dataObject.GetUniqueId().Equals(clipBoardObjectInfo.TemporaryUniqueId))
                {
                    if (dataObject is Melnotro.Sch.DataModel.Interfaces.IUniqueIdOwner uniqueIdOwner)
                    {
                        uniqueIdOwner.UpdateUniqueId(clipBoardObjectInfo.OriginalUniqueId);
                    }
                }
            }

            // Cleared so that a later clipboard registration starts a new list instead of
            // restoring stale entries.
            clipBoardObjectsInfos = null;
        }
    }
}
