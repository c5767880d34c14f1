using System.Diagnostics;
using SCHInterfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using ProcessAction = Melnotro.Sch.Layer2Base.DesignUtils.ProcessAction;
using Melnotro.Har.Base.Design;
using RT_SchDataModel;
using NLog;


namespace Melnotro.Har.Core.SpatialAnalysis
{
    using RT_Workspace;
    using Melnotro.Sch.Layer2Base.Utils;
    using Melnotro.Har.Base.DesignUtils;
    using Melnotro.Har.Core.Design;
    using Melnotro.Har.LayoutDrawing.Design;
    using Melnotro.Har.LayoutDrawing.DesignUtils;
    using Melnotro.Har.WiringDiagram.Design;
    using Melnotro.Har.WiringDiagram.DesignUtils;

    /// <summary>
    /// Context for the spatial analysis, created and initialized when a harness document has been opened.
    /// </summary>
    public class SpatialAnalysisContext : ISpatialAnalysisContext
    {
        #region Properties

        /// <summary>
        /// Path the context was created for; it is used to look up the document in the project and
        /// appears in every log line.
        /// </summary>
        public string DocumentFilePath { get; }
        public string ProjectFilePath => Project.ProjectFilePath;

        /// <summary>
        /// Collects the objects registered for update; it is never replaced, and spatial analysis
        /// may run on a separate copy of it.
        /// </summary>
        private ProcessAction ProcessAction { get; } = new ProcessAction(null, null);
        private HarnessProject Project { get; }
        /// <summary>
        /// Stays null when the document is not found, is not a harness document, or is neither a
        /// wiring diagram nor a layout drawing; spatial analysis is then refused.
        /// </summary>
        private HarnessDocumentBuilder DocumentCopyBuilder { get; set; }

        #endregion

        #region Initialization

        public SpatialAnalysisContext(string documentFilePath, HarnessProject project)
        {
            DocumentFilePath = documentFilePath;
            Project = project;
        }
        public void Init()
        {
            HandleInit();
        }
        /// <summary>
        /// Builds a builder over a copy of the opened document in the DeviceModel state, so spatial
        /// analysis works on the copy rather than on the opened document.
        /// </summary>
        private void HandleInit()
        {
            var stopwatch = Stopwatch.StartNew();
            var designDocument = Project.GetDocumentByFilePath(DocumentFilePath);

            // A document whose data object is not owned by an ISchHarnessDocument leaves the
            // builder null, and the log line below reports a failure.
            if (designDocument?.DataObject.GetOwner() is ISchHarnessDocument)
            {
                switch (designDocument)
                {
                    case HarnessWiringDiagram wiringDiagram:
                        var copyWiringDiagram = new HarnessWiringDiagram(wiringDiagram,
                            Melnotro.Sch.Interfaces.Design.HarnessDocumentState.DeviceModel);
                        DocumentCopyBuilder = HarnessWiringDiagramBuilder.Create(copyWiringDiagram);
                        break;

                    case HarnessLayoutDrawing layoutDrawing:
                        var copyLayoutDrawing = new HarnessLayoutDrawing(layoutDrawing,
                            Melnotro.Sch.Interfaces.Design.HarnessDocumentState.DeviceModel);
                        DocumentCopyBuilder = HarnessLayoutDrawingBuilder.Create(copyLayoutDrawing);
                        break;
                }
            }

            Logger.Info($"(V{Project.Version}) ({stopwatch.Elapsed:s\\.fff} s) Initialization of the SpatialAnalysisContext for the {DocumentFilePath} document finished with a {(DocumentCopyBuilder is not null ? "success" : "failure")}.");
        }

        #endregion

        #region Spatial-Analysis

        /// <summary>
        /// Objects that are not data-object owners, or whose data object is not an ISchDataObject,
        /// are ignored without any logging.
        /// </summary>
        public void RegisterObjectToBeUpdated(IGraphicalObject objectToBeUpdated)
        {
            if (((objectToBeUpdated as IDataObjectOwner)?.GetDataObject()) is not ISchDataObject dataObjectToBeUpdated)
                return;

            if (!IsDataObjectToBeUpdatedValid(dataObjectToBeUpdated))
                return;

            ProcessAction.UpdateObject(dataObjectToBeUpdated);

            Logger.Debug($"(V{Project.Version}) {dataObjectToBeUpdated.GetObjectID()} with UniqueID = {dataObjectToBeUpdated.GetUniqueId()} registered in the SpatialAnalysisContext of the {DocumentFilePath} document.");
        }

        /// <summary>
        /// A container counts as valid only if it and every handled child have a non-empty
        /// UniqueID; a single child without one rejects the whole container.
        /// </summary>
        private bool IsDataObjectToBeUpdatedValid(ISchDataObject dataObjectToBeUpdated)
        {
            // If an object does not have an UniqueID (e.g. an object created by the Spatial Analysis plugin when a
            // ProcessAction is performed on a document), it is not registered in the process-action used for the
            // spatial-analysis.
            if (dataObjectToBeUpdated.GetUniqueId().Length == 0)
                return false;

            if (dataObjectToBeUpdated is ISchDataContainer container)
            {
                var children = Layer1Utils.GetAllHandledChildrenOfSchData(container, false);
                foreach (var child in children)
                {
                    if (child.GetUniqueId().Length == 0)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Logs an error and does nothing if Init did not produce a builder.
        /// </summary>
        public void PerformSpatialAnalysis()
        {
            var stopwatch = Stopwatch.StartNew();

            if (DocumentCopyBuilder is not null)
            {
                // In case there are unconnected Wires that were registered as being moved (or resized) then we need
                // to mark them as being moved (or resized) and also to mark them as being updated.
                var processActionToUse = GetProcessActionToUse();
                DocumentCopyBuilder.ProcessObjects(processActionToUse);
                Logger.Info($"(V{Project.Version}) ({stopwatch.Elapsed:s\\.fff} s) Spatial-analysis successfully performed on the {DocumentFilePath} document.");
            }
            else
            {
                Logger.Error($"(V{Project.Version}) ({stopwatch.Elapsed:s\\.fff} s) Can't perform spatial-analysis on the {DocumentFilePath} document - there is no HarnessDocumentBuilder ready to be used.");
            }
        }


        /// <summary>
        /// Returns the shared process-action unchanged unless it holds an updated wire that is not
        /// in a container; only then is a separate copy built, so the shared one is never modified.
        /// </summary>
        private ProcessAction GetProcessActionToUse()
        {
            // In case this process-action contains some unconnected Wires (which were registered as being moved or
            // resized) then we need to update the process-action by including these moved or resized Wires as being
            // moved or resized but also as being updated.
            ISchDataHarnessDocument dataDocument = null;
            ProcessAction processActionToUse = null;
            foreach (var dataObjectToBeUpdated in ProcessAction.Updated)
            {
                // Only updated wires outside any container are swapped; all other updated objects
                // pass through as they are.
                if (dataObjectToBeUpdated is ISchDataWire dataWire && !dataObjectToBeUpdated.GetInContainer())
                {
                    // The Wire is excluded from the update and replaced by the object with the same UniqueID found
                    // in the document copy, so that any modification made to the Wire during spatial-analysis won't
                    // be included in the Wires to be updated.
                    GetProcessActionToBeUpdated().ExcludeObjectFromUpdate(dataObjectToBeUpdated);
                    var wireClone = GetDataDocument().GetObjectByUniqueId(dataObjectToBeUpdated.GetUniqueId());
                    // If the copy has no object with that UniqueID, the wire is simply dropped
                    // from the update.
                    if (wireClone is not null)
                        GetProcessActionToBeUpdated().UpdateObject(wireClone);
                }
            }

            return processActionToUse ?? ProcessAction;
            // Created lazily from all updated objects of the shared process-action, so the
            // exclusions above only affect the copy.
            ProcessAction GetProcessActionToBeUpdated()
            {
                if (processActionToUse is null)
                {
                    processActionToUse = new ProcessAction(null, null);
                    ProcessAction.Updated.ForEach(dataObjectToBeUpdated => { processActionToUse.UpdateObject(dataObjectToBeUpdated); });
                }
                return processActionToUse;
            }
            // The copy's data document is fetched once and then reused for every later lookup.
            ISchDataHarnessDocument GetDataDocument() => dataDocument ?? (dataDocument = DocumentCopyBuilder.GetDocument().DataObject);
        }
        #endregion

        public IDocument GenerateDMDocument()
        {
            return null;
        }

        #region Private members

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion
    }
}
