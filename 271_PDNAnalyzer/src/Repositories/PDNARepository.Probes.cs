/*
 * Gathers usage analytics on a document's power networks, writes an image into a schematic
 * document, and runs interactive PCB probes. In the probe path, AddProbe waits for board clicks
 * and ConstructProbeDescription turns each click into a single probe or a two-point difference
 * probe. A click becomes a probe by hit-testing result meshes through GetMeshResultInfoByCoords,
 * after which CreateProbeMesh draws a numbered marker. The members share the board, the
 * waitingForClickInProgress flag, the per-kind mesh ID lists and visualizedMeshesMap. Probe marker
 * IDs live in visualizedProbesMeshesIDs, so DeleteProbeMeshes must run before new markers are
 * drawn or the old markers stay on the board.
 */
using Melnotro.Controls.Wpf;
using DXP;
using EDP;
using PCB;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Primitives;
using PDNAnalyzer.DataModel.Reporting;
using PDNAnalyzer.DataModel.Visualization.DTO;
using PDNAnalyzer.Extensions;
using PDNAnalyzer.Properties;
using SCH;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
    {
        /// <summary>
        /// Walks every network and its component pins once, keeping both a running total and a
        /// per-network count for each kind, then sends each pair to AnalyticsMonitor.
        /// </summary>
        private void ReportDocumentInfo(IPDNADocument document)
        {
            var maximumSourceCount = 0;
            var sourceCount = 0;
            var vrmCount = 0;
            var vrmAllVersionsCount = 0;
            var smpsCount = 0;
            var smpsAllVersionsCount = 0;
            var senseCount = 0;
            var senseAllVersionsCount = 0;
            var loadsCount = 0;
            var loadsAllVersionsCount = 0;
            var countOfExtendedNets = 0;
            var maxNumberOfCOmponentsInOneNet = 0;

            // Counts accumulate across networks, while each *ForCurrentVersion counter restarts
            // per network and only feeds the maximum tracked below.
            foreach (var net in document.Networks)
            {
                // A network made of more than one power net counts once as extended, however many
                // pins it has.
                if (net.PowerNets.Count() > 1)
                {
                    countOfExtendedNets++;
                }

                var sourceCountForCurrentVersion = 0;
                var vrmCountForCurrentVersion = 0;
                var smpsCountForCurrentVersion = 0;
                var senseCountForCurrentVersion = 0;
                var loadsCountForCurrentVersion = 0;
                var maxNumberOfCOmponentsInOneNetForCurrentVersion = 0;
                foreach (var pin in net.ComponentPins)
                {
                    if (pin.DeviceType == DeviceType.VoltageSource)
                    {
                        sourceCountForCurrentVersion++;
                        sourceCount++;
                    }

                    // SMPS and sense pins are counted only when IsVrm is true, so they are subsets
                    // of the VRM count, while voltage-source pins are counted independently of it.
                    if (pin.IsVrm())
                    {
                        vrmCount++;
                        vrmCountForCurrentVersion++;

                        if (pin.DeviceType == DeviceType.SMPSVoltageRegulator)
                        {
                            smpsCount++;
                            smpsCountForCurrentVersion++;
                        }

                        if (pin.DeviceType == DeviceType.SMPSSenseVoltageRegulator)
                        {
                            senseCount++;
                            senseCountForCurrentVersion++;
                        }
                    }

                    // VRM pins are excluded so a pin that is both a VRM and a load on this network
                    // is counted only as a VRM.
                    if (pin.IsLoad(net) && !pin.IsVrm())
                    {
                        loadsCount++;
                        loadsCountForCurrentVersion++;
                    }

                    // Only series-element pins feed the "components in one net" figure.
                    if (pin.DeviceType == DeviceType.SeriesElement)
                    {
                        maxNumberOfCOmponentsInOneNetForCurrentVersion++;
                    }
                }

                // Each per-network count raises the matching maximum only when larger; with no
                // networks every value stays 0.
                if (sourceCountForCurrentVersion > maximumSourceCount)
                {
                    maximumSourceCount = sourceCountForCurrentVersion;
                }

                if (vrmCountForCurrentVersion > vrmAllVersionsCount)
                {
                    vrmAllVersionsCount = vrmCountForCurrentVersion;
                }

                if (smpsCountForCurrentVersion > smpsAllVersionsCount)
                {
                    smpsAllVersionsCount = smpsCountForCurrentVersion;
                }

                if (senseCountForCurrentVersion > senseAllVersionsCount)
                {
                    senseAllVersionsCount = senseCountForCurrentVersion;
                }

                if (loadsCountForCurrentVersion > loadsAllVersionsCount)
                {
                    loadsAllVersionsCount = loadsCountForCurrentVersion;
                }

                if (maxNumberOfCOmponentsInOneNetForCurrentVersion > maxNumberOfCOmponentsInOneNet)
                {
                    maxNumberOfCOmponentsInOneNet = maxNumberOfCOmponentsInOneNetForCurrentVersion;
                }
            }

            // The pairs are not filled the same way. For sources and loads the plain name gets the
            // per-network maximum and ".All" gets the total, while VRM, SMPS and sense do the
            // opposite. For example, networks with 2 and 3 VRM pins send VRMCount = 5 and
            // VRMCount.All = 3.
            AnalyticsMonitor.TrackValue("SourceCount", maximumSourceCount);
            AnalyticsMonitor.TrackValue("SourceCount.All", sourceCount);

            AnalyticsMonitor.TrackValue("VRMCount", vrmCount);
            AnalyticsMonitor.TrackValue("VRMCount.All", vrmAllVersionsCount);

            AnalyticsMonitor.TrackValue("SMPSCount", smpsCount);
            AnalyticsMonitor.TrackValue("SMPSCount.All", smpsAllVersionsCount);

            AnalyticsMonitor.TrackValue("SenseCount", senseCount);
            AnalyticsMonitor.TrackValue("SenseCount.All", senseAllVersionsCount);

            AnalyticsMonitor.TrackValue("LoadsCount", loadsAllVersionsCount);
            AnalyticsMonitor.TrackValue("LoadsCount.All", loadsCount);

            AnalyticsMonitor.TrackValue("CountOfExtendedNets", countOfExtendedNets);
            AnalyticsMonitor.TrackValue("CountOfExtendedComponentsInOnePowerNet", maxNumberOfCOmponentsInOneNet);
        }

        /// <summary>
        /// Resolves the schematic path, opens or creates that document, replaces earlier content
        /// with a new embedded image fitted to the sheet, and finally shows the document.
        /// </summary>
        public void CreateOrUpdateSchDocumentWithImage(string documentName, string imageFilename, int width, int height)
        {
            ISch_ServerInterface server = SCH.GlobalVars.SchServer;

            IProject project = GetProjectByBoard();

            // If the project path gives no directory, the path stays the caller's documentName
            // with its own extension.
            var schDocumentNameWithPath = documentName;
            // The schematic extension comes from the client, so only the name part of documentName
            // survives once a project directory is used.
            var schDocumentName = Path.ChangeExtension(documentName, DXP.GlobalVars.Client.GetDefaultExtensionForDocumentKind("SCH"));
            if (project != null)
            {
                var projectDirectory = Path.GetDirectoryName(project.DM_ProjectFullPath());
                if (!string.IsNullOrEmpty(projectDirectory))
                {
                    schDocumentNameWithPath = Path.Combine(projectDirectory, schDocumentName);
                }
            }
            else
            {
                schDocumentNameWithPath = schDocumentName;
            }

            // An existing document at the resolved path is reused; otherwise CreateDocument opens
            // a new one and adds it to the project.
            ISch_Document document = IClientHelper.GetDocumentByPath(DXP.GlobalVars.Client, schDocumentNameWithPath) == null
                ? CreateDocument(server, project, schDocumentNameWithPath, schDocumentName)
                : ISch_ServerInterfaceHelper.LoadSchDocumentByPath(server, schDocumentNameWithPath);

            IProcessControl processControl = IClientHelper.GetProcessControl(DXP.GlobalVars.Client);
            ISch_RobotManager robotManager = ISch_ServerInterfaceHelper.GetState_RobotManager(server);

            try
            {
                // BeginModify and PreProcess are paired with EndModify and PostProcess in the
                // finally block, so the modify session is always closed even if placing the image
                // throws.
                robotManager.SendMessage(ISch_BasicContainerHelper.GetState_SchBasicContainer(document), SCHConstant.BroadCast, SCHMessageID.SCHM_BeginModify, ISch_BasicContainerHelper.GetState_SchBasicContainer(document));
                processControl.PreProcess(document, String.Empty);

                // Collects the labels, wires, shapes and other primitives, plus images that use
                // the same file name, so that repeated exports replace the old content instead of
                // piling up.
                var objectsToRemove = GetExistsObjects(document, imageFilename);

                if (objectsToRemove.Count > 0)
                {
                    RemoveAll(document, robotManager, objectsToRemove);
                }

                // Sets A4 for new and reused documents alike, replacing the A3 style chosen in
                // CreateDocument.
                ISch_DocumentHelper.SetState_SheetStyle(document, TSheetStyle.eSheet_A4);
                document.UpdateDocumentProperties();

                ISch_Image image = (ISch_Image)ISch_ServerInterfaceHelper.SchObjectFactory(server, Rt_Schematic.TObjectId.eImage, Rt_Schematic.TObjectCreationMode.eCreate_Default);
                document.AddSchObject(image);
                // The file is embedded before it is deleted below, so the document keeps its own
                // copy of the image data.
                image.SetState_FileName(imageFilename);
                image.SetState_EmbedImage(true);
                PlaceAndResizeImage(image, document, width, height);

                File.Delete(imageFilename);

                // Registers the new primitive with the robot manager in the same way RemoveAll
                // registers each removed one.
                robotManager.SendMessage(document, null, SCHMessageID.SCHM_PrimitiveRegistration, image);
                document.GraphicallyInvalidate();
            }
            finally
            {
                robotManager.SendMessage(ISch_BasicContainerHelper.GetState_SchBasicContainer(document), SCHConstant.BroadCast, SCHMessageID.SCHM_EndModify, ISch_BasicContainerHelper.GetState_SchBasicContainer(document));
                processControl.PostProcess(document, String.Empty);
            }

            // The document is looked up again by path and shown only when the client can find it.
            var documentOrNull = DxpHelper.GetDocumentByPath(schDocumentNameWithPath);

            if (documentOrNull != null)
            {
                DxpHelper.Client.ShowDocument(documentOrNull);
            }
        }

        /// <summary>
        /// Export is offered only when the client exists, the beta-features option reads true, and
        /// a plugin with the BetaUserProgram identifier is registered.
        /// </summary>
        public bool CanExportDataToSch()
        {
            IClient client = DXP.GlobalVars.Client;
            IInternalOptions options = client?.GetInternalOptions();

            return options != null && options.ReadBoolean("System.AllowBetaFeatures") && IsBetaExtensionInstalled();
        }

        private bool IsBetaExtensionInstalled()
        {
            IPluginsRegistryItem registryItem = DXP.GlobalVars.Client?.GetPluginsRegistry().FindItemByHRID("BetaUserProgram");

            return registryItem != null;
        }

        /// <summary>
        /// Returns null when there is no board; otherwise finds the project from the board's file
        /// name.
        /// </summary>
        private IProject GetProjectByBoard()
        {
            if (board == null)
                return null;
            return DxpHelper.GetProjectByFilePath(board.GetState_FileName());
        }

        /// <summary>
        /// Opens a new schematic under fileName, then renames it to the full path before adding it
        /// to the project and fetching it by that path. The later calls depend on the path set
        /// here.
        /// </summary>
        private ISch_Document CreateDocument(ISch_ServerInterface server, IProject project, string path, string fileName)
        {
            IServerDocument serverDocument = DXP.IClientHelper.OpenNewDocument(DXP.GlobalVars.Client, "SCH", fileName, fileName, false);
            DXP.GlobalVars.Client.ShowDocument(serverDocument);

            serverDocument.SetFileName(path);
            project?.DM_AddSourceDocument(path);

            ISch_Document document = ISch_ServerInterfaceHelper.GetSchDocumentByPath(server, path);

            // Units, grid sizes and the sheet style are set once, only on newly created documents.
            ISch_DocumentHelper.SetState_Unit(document, Rt_Schematic.TUnit.eUnitMM);

            document.SetState_SnapGridSize(1000000);
            document.SetState_SnapGridOn(true);

            document.SetState_VisibleGridSize(100000);
            document.SetState_VisibleGridOn(true);
            document.SetState_HotspotGridOn(true);
            document.SetState_HotspotGridSize(40000);

            ISch_DocumentHelper.SetState_SheetStyle(document, TSheetStyle.eSheet_A3);

            document.UpdateDocumentProperties();
            return document;
        }

        /// <summary>
        /// Returns the primitives of the listed kinds that AddExistingItemAction chooses for
        /// removal.
        /// </summary>
        private List<ISch_GraphicalObject> GetExistsObjects(ISch_Document schDocument, string imageFilename)
        {
            var set = new SCH.TObjectSet
            {
                Rt_Schematic.TObjectId.eLabel,
                Rt_Schematic.TObjectId.eDesignator,
                Rt_Schematic.TObjectId.eParameter,
                Rt_Schematic.TObjectId.eParameterSet,
                Rt_Schematic.TObjectId.eJunction,
                Rt_Schematic.TObjectId.eWire,
                Rt_Schematic.TObjectId.eLine,
                Rt_Schematic.TObjectId.ePolygon,
                Rt_Schematic.TObjectId.ePolyline,
                Rt_Schematic.TObjectId.eBezier,
                Rt_Schematic.TObjectId.eImage
            };

            var objectList = new List<ISch_GraphicalObject>();
            schDocument.ItemsAction<ISch_GraphicalObject>(set, (graphical) => AddExistingItemAction(graphical, imageFilename, objectList));
            return objectList;
        }

        /// <summary>
        /// Every non-image primitive of the chosen kinds is added. An image is added only when its
        /// file name matches imageFilename, compared case-insensitively on file name alone, so
        /// images from other files stay.
        /// </summary>
        private void AddExistingItemAction(ISch_GraphicalObject graphical, string imageFilename, List<ISch_GraphicalObject> objectList)
        {
            if (graphical.GetState_ObjectId() == Rt_Schematic.TObjectId.eImage)
            {
                if (graphical is ISch_Image image)
                {
                    try
                    {
                        var filePath = Path.GetFileName(image.FullPath());
                        var imageFilePath = Path.GetFileName(imageFilename);
                        if (String.Equals(filePath, imageFilePath, StringComparison.OrdinalIgnoreCase))
                        {
                            // For example, an image at a different folder but with the same file
                            // name as imageFilename still matches, because only names are
                            // compared.
                            objectList.Add(image);
                        }
                    }
                    catch (Exception)
                    {
                        // If reading the image path throws, the image is removed anyway rather
                        // than left behind.
                        objectList.Add(graphical);
                    }
                    return;
                }
            }
            // Also reached by an object whose ID says image but which does not cast to ISch_Image;
            // such an object is always removed.
            objectList.Add(graphical);
        }

        /// <summary>
        /// Removes each object and sends a registration message for it, then empties the caller's
        /// list.
        /// </summary>
        private void RemoveAll(ISch_Document schDocument, ISch_RobotManager robotManager, List<ISch_GraphicalObject> existsObjects)
        {
            existsObjects.ForEach(o =>
            {
                schDocument.RemoveSchObject(o);
                robotManager.SendMessage(schDocument, null, SCHMessageID.SCHM_PrimitiveRegistration, o);
            });
            existsObjects.Clear();
        }

        /// <summary>
        /// Scales the image by one factor so it fits inside the sheet minus the margin on each
        /// side, keeps its aspect ratio, places it at the left margin and centres it vertically.
        /// </summary>
        private void PlaceAndResizeImage(ISch_Image image, ISch_Document document, int width, int height)
        {
            var activeWidth = document.GetState_SheetSizeX() - 2 * document.GetState_SheetMarginWidth();
            // The vertical active area also subtracts the margin width; no separate vertical
            // margin is read.
            var activeHeight = document.GetState_SheetSizeY() - 2 * document.GetState_SheetMarginWidth();
            // For example, an active area of 1000 × 800 with a 200 × 100 image gives factors 5 and
            // 8, so 5 is used and the image becomes 1000 × 500.
            var resizeFactor = Math.Min(activeWidth / width, activeHeight / height);

            var imageWidth = width * resizeFactor;
            var imageHeight = height * resizeFactor;

            var imageX = document.GetState_SheetMarginWidth();
            // Continuing the example, Y is the margin plus 400 − 250, so 150 units of space are
            // left above and below the image inside the active area.
            var imageY = document.GetState_SheetMarginWidth() + activeHeight / 2 - imageHeight / 2;

            image.SetState_Location(new rt_basic.TLocation { X = imageX, Y = imageY });
            image.SetState_Corner(new rt_basic.TLocation { X = imageX + imageWidth, Y = imageY + imageHeight });
        }

        /// <summary>
        /// A null network gives an empty array rather than null, so callers can enumerate the
        /// result directly.
        /// </summary>
        public IProbeDescription[] GetAvailableProbes(INetworkDataModel network)
        {
            if (network != null)
            {
                return ReportProbeCacheService.GetProbes(network);
            }
            return new IProbeDescription[0];
        }

        /// <summary>
        /// Only the network and probe reach the cache service; the document argument is not used
        /// here.
        /// </summary>
        public void RemoveProbe(IPDNADocument document, INetworkDataModel network, IProbeDescription probe)
        {
            ReportProbeCacheService.RemoveProbe(network, probe);
        }

        /// <summary>
        /// When invokeViewUpdate is false, the caller must bracket the call with
        /// PrepareToUpdateMeshes and FinalisateAfterMeshesUpdating itself. Markers are always
        /// cleared first, so a null probe just clears the view.
        /// </summary>
        public void ShowProbe(IPDNADocument document, IProbeDescription probe, bool invokeViewUpdate = true)
        {
            if (invokeViewUpdate)
            {
                PrepareToUpdateMeshes();
            }

            try
            {
                DeleteProbeMeshes();
                if (probe == null)
                {
                    return;
                }

                var minX = 0;
                var maxX = 0;
                var minY = 0;
                var maxY = 0;
                string activLayerName = null;

                // Probe types other than these two leave the bounds at 0 and no layer chosen, so
                // the zoom below targets the converted origin.
                switch (probe)
                {
                    // A single probe gives a zero-size rectangle at its point.
                    case SingleProbeDescription single:
                        minX = probe.X;
                        maxX = minX;
                        minY = probe.Y;
                        maxY = minY;
                        CreateProbeMesh(document, probe, "1");
                        activLayerName = probe.Layer.Name;
                        break;
                    case DifferenceProbeDescription diff:
                        // Expects at least two children and uses the first two, labelled "1" and
                        // "2" in the same order as in ConstructProbeDescription.
                        var childItems = diff.GetChildItems();
                        var child1 = childItems[0];
                        var child2 = childItems[1];
                        CreateProbeMesh(document, child1, "1");
                        CreateProbeMesh(document, child2, "2");
                        // For example, children at (100, 500) and (300, 200) give the bounds (100,
                        // 200)–(300, 500) before conversion to local coordinates.
                        minX = Math.Min(child1.X, child2.X);
                        maxX = Math.Max(child1.X, child2.X);
                        minY = Math.Min(child1.Y, child2.Y);
                        maxY = Math.Max(child1.Y, child2.Y);

                        // The layer is switched only when both points lie on the same layer,
                        // compared ordinally by name.
                        if (child1.Layer.Name.Equals(child2.Layer.Name, StringComparison.Ordinal))
                        {
                            activLayerName = child1.Layer.Name;
                        }
                        break;
                }

                var startPoint = ConvertToLocalCoordinate(minX, minY);
                var endPoint = ConvertToLocalCoordinate(maxX, maxY);
                var probeRect = new IntPointBoundRect(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);
                ZoomViewPort(document, probeRect);

                if (activLayerName != null)
                {
                    SelectElectricLayer(activLayerName);
                }
            }
            finally
            {
                if (invokeViewUpdate)
                {
                    FinalisateAfterMeshesUpdating();
                }
            }
        }

        /// <summary>
        /// Stops violation flashing and removes probe markers, with the same optional view-update
        /// bracket as ShowProbe.
        /// </summary>
        public void HideProbes(bool invokeViewUpdate = true)
        {
            if (invokeViewUpdate)
            {
                PrepareToUpdateMeshes();
            }

            try
            {
                TurnOffViolationFlashing();
                DeleteProbeMeshes();
            }
            finally
            {
                if (invokeViewUpdate)
                {
                    FinalisateAfterMeshesUpdating();
                }
            }
        }

        /// <summary>
        /// Returns null at once if a pick is already in progress, so a second call cannot start a
        /// nested ChooseLocation loop.
        /// </summary>
        public IProbeDescription AddProbe(IPDNADocument document, INetworkDataModel network)
        {
            if (waitingForClickInProgress)
            {
                return null;
            }

            board.ViewManager_GraphicallyInvalidatePrimitive(board);
            DeleteProbeMeshes();
            board.ViewManager_FullUpdate();
            waitingForClickInProgress = true;

            IProbeDescription probeDescription = null;
            try
            {
                int x = 0;
                int y = 0;
                // The loop runs until ChooseLocation returns false. A click whose point yields no
                // probe leaves probeDescription null, so the next click is treated as a first
                // click again.
                while (board.ChooseLocation(ref x, ref y, Resources.Violation_ProbeInProgressMessage))
                {
                    // The flag can be reset while ChooseLocation is waiting; the pick is then
                    // dropped and nothing is cached.
                    if (!waitingForClickInProgress)
                    {
                        return null;
                    }

                    if (probeDescription == null)
                    {
                        probeDescription = ConstructProbeDescription(document);
                    }
                    else
                    {
                        // A failed second point, such as a via mismatch or a miss, returns null
                        // here and the loop waits for another click. The first probe is kept.
                        var multipleProbe = ConstructProbeDescription(document, probeDescription);
                        if (multipleProbe != null)
                        {
                            ReportProbeCacheService.AddProbe(network, multipleProbe);
                            return multipleProbe;
                        }
                    }
                }
            }
            finally
            {
                // Cleared in finally so that an exception or an early return does not block later
                // AddProbe calls.
                waitingForClickInProgress = false;
            }

            // Reached when the user ends the pick after one valid point; that single probe is
            // cached and returned.
            if (probeDescription != null)
            {
                ReportProbeCacheService.AddProbe(network, probeDescription);
            }
            return probeDescription;
        }

        /// <summary>
        /// Reads the board cursor rather than the coordinates that ChooseLocation filled in.
        /// </summary>
        private IProbeDescription ConstructProbeDescription(IPDNADocument document, IProbeDescription description = null)
        {
            var locationX = board.GetState_XCursor();
            var locationY = board.GetState_YCursor();

            if (description == null)
            {
                board.ViewManager_GraphicallyInvalidatePrimitive(board);

                // A first point always searches for a via, so a click on a via becomes a via probe
                // carrying the via current.
                var single = GetSingleProbeDescription(document, locationX, locationY, true);
                if (single != null)
                {
                    CreateProbeMesh(document, single, "1");
                    board.Update_PCBGraphicalView(false, true);
                    board.ViewManager_FullUpdate();
                }
                return single;
            }

            board.ViewManager_GraphicallyInvalidatePrimitive(board);

            var diff = new DifferenceProbeDescription();
            diff.AddChild(description);
            // The second point searches for a via only if the first was a via probe. A mismatch is
            // therefore possible only when the first point hit a via and the second did not.
            var searchVia = description.IsViaProbe;
            var singleDescription = GetSingleProbeDescription(document, locationX, locationY, searchVia);
            if (singleDescription != null)
            {
                if (description.IsViaProbe != singleDescription.IsViaProbe)
                {
                    MessageBox.ShowError(Resources.ProbeSelectViaErrorMessage, Resources.ErrorDialogTitle);
                    return null;
                }
                // The second marker is drawn only after both checks pass, so a rejected point adds
                // no mesh.
                CreateProbeMesh(document, singleDescription, "2");
                diff.AddChild(singleDescription);
            }
            else
            {
                return null;
            }

            board.Update_PCBGraphicalView(false, true);
            board.ViewManager_FullUpdate();
            return diff;
        }

        /// <summary>
        /// Removes probe meshes.
        /// </summary>
        private void DeleteProbeMeshes()
        {
            // The IDs are cleared here, so later calls do not delete the same IDs again.
            foreach (int id in visualizedProbesMeshesIDs)
            {
                // Each ID was returned by AddMeshToLayer in CreateProbeMesh.
                board.DeleteMesh(id);
            }
            visualizedProbesMeshesIDs.Clear();
        }

        /// <summary>
        /// Adds probe mesh to the board.
        /// </summary>
        /// <param name="document">The PDN document.</param>
        /// <param name="probeDescription">The probe Description.</param>
        /// <param name="name">The probe name.</param>
        private void CreateProbeMesh(IPDNADocument document, IProbeDescription probeDescription, string name)
        {
            // Starts from the legend template mesh, shifts it to the probe point, labels it and
            // adds it to the board.
            ColorLegendDto probeMesh = GetProbeMeshPoint();

            var location = ConvertToLocalCoordinate(probeDescription.X, probeDescription.Y);
            // The probe point is converted to local coordinates, and the visualisation offsets are
            // converted from mils before being added.
            var dx = MathHelper.ConvertMilToCoord(document.VisualisationSettings.XOffsetMils) + (int)location.X;
            var dy = MathHelper.ConvertMilToCoord(document.VisualisationSettings.YOffsetMils) + (int)location.Y;
            var dz = 0;
            // Top Z of the first result mesh on the probe's layer, or 0 when that layer has none.
            var maxZValue = document.SimulationResults.MeshResults.GetAllChildrenByLayer(probeDescription.Layer).FirstOrDefault()?.BoundingBox.DimensionZ.Max ?? 0;
            switch (document.VisualisationSettings.VisualDisplayMode)
            {
                case VisualDisplayMode.PDN2D:
                    // In 2D mode the layer's Z2D is used, falling back to maxZValue only when the
                    // layer is null.
                    dz = MathHelper.ConvertMsToCoord(Consts.Graphic.ZCorrectionFor2DOverlayMode + (probeDescription.Layer?.Z2D ?? maxZValue));
                    break;
                case VisualDisplayMode.PDN3D:
                    var boardThickness = document.VisualisationSettings.CalculateBoardZCorrection(document.SimulationResults.Layers);
                    // In 3D mode the marker sits at the board correction minus the layer's top Z,
                    // plus the overlay correction. Any other display mode leaves dz at 0.
                    dz = MathHelper.ConvertMilToCoord(Consts.Graphic.ZCorrectionFor3DOverlayMode + boardThickness - maxZValue);
                    break;
            }

            TranslateColorLegend(probeMesh, dx, dy, dz);

            // The template must hold at least two text blocks; both show the probe's label.
            probeMesh.Texts[0].Text = name;
            probeMesh.Texts[1].Text = name;

            // Markers are added only when the board implements IPCB_BoardEx. One mesh is added per
            // layer matched by name, and each ID is recorded so DeleteProbeMeshes and
            // SetSyntheticMeshesTouchable can reach it.
            if (board is IPCB_BoardEx xPCBExtBoard)
            {
                foreach (var layer in GetV7LayersByNames(new[] { probeDescription.Layer?.Name }))
                {
                    visualizedProbesMeshesIDs.Add(xPCBExtBoard.AddMeshToLayer(probeMesh.ToJsonString(), layer));
                }
            }
        }

        /// <summary>
        /// Shifts the legend in place: the first three entries of each vertex and the X, Y and Z of
        /// each text block move by the same offset.
        /// </summary>
        private void TranslateColorLegend(ColorLegendDto colorLegend, int dx, int dy, int dz)
        {
            foreach (var vertsCouple in colorLegend.Vertices)
            {
                vertsCouple[0] += dx;
                vertsCouple[1] += dy;
                vertsCouple[2] += dz;
            }
            foreach (var textblock in colorLegend.Texts)
            {
                textblock.X += dx;
                textblock.Y += dy;
                textblock.Z += dz;
            }
        }

        /// <summary>
        /// Creates probe description for said location
        /// </summary>
        /// <param name="document">The PDN document.</param>
        /// <param name="x">The location x point.</param>
        /// <param name="y">The location y point.</param>
        /// <returns>The probe Description.</returns>
        private SingleProbeDescription GetSingleProbeDescription(IPDNADocument document, int x, int y, bool tryToFindVia)
        {
            // Returns null when nothing is hit, or when the hit mesh's layer ID differs from the
            // board's current layer. GetMeshResultInfoByCoords selects the hit mesh's electric
            // layer before this comparison.
            SingleProbeDescription probeDescription = new SingleProbeDescription();

            var probeInfo = GetMeshResultInfoByCoords(document, x, y, tryToFindVia);

            if (probeInfo == null)
            {
                return null;
            }

            var activeLayer = board.GetState_CurrentLayerV7();
            if (activeLayer.ID == probeInfo.LayerInfo.Id)
            {
                // X and Y keep the clicked board coordinates, while Z comes from the mesh
                // intersection.
                probeDescription.X = x;
                probeDescription.Y = y;
                probeDescription.Z = probeInfo.IntersectZ;
                probeDescription.Net = probeInfo.NetName;
                probeDescription.Value = probeInfo.Value;
                probeDescription.ObjectKind = document.VisualisationSettings.MeshKind;
                probeDescription.Layer = probeInfo.LayerInfo;
                probeDescription.IsViaProbe = probeInfo.Via != null;
                return probeDescription;
            }
            return null;
        }

        /// <summary>
        /// Gets mesh result info.
        /// </summary>
        /// <param name="document">The PDN document.</param>
        /// <param name="x">The mesh point X coordinate.</param>
        /// <param name="y">The mesh point Y coordinate.</param>
        /// <returns>The result mesh state.</returns>
        private MeshInfo GetMeshResultInfoByCoords(IPDNADocument document, int x, int y, bool tryToFindVia)
        {
            // These are out values for the pick calls; meshId stays -1 when nothing is picked.
            int meshId = -1;
            int patchIndex0 = 0;
            int patchIndex1 = 0;
            int patchIndex2 = 0;
            int intersectX = 0;
            int intersectY = 0;
            int intersectZ = 0;
            bool patchFound = false;

            try
            {
                // Contour, bound-rect, arrow and probe meshes are hidden so the pick can only land
                // on result meshes. The finally block shows them again even if a pick call throws.
                SetSyntheticMeshesTouchable(false);

                // On boards that support it, the pick is first limited to the current layer; the
                // unrestricted pick is the fallback.
                if (board is IPCB_BoardEx2 iboart)
                {
                    var layer = board.GetState_CurrentLayer();
                    patchFound = iboart.GetMeshPatchFromPointWithLayer(x, y, ref meshId, ref patchIndex0, ref patchIndex1, ref patchIndex2, ref intersectX, ref intersectY, ref intersectZ, new V7_Layer(layer));
                }

                if (!patchFound)
                {
                    patchFound = board.GetMeshPatchFromPoint(x, y, ref meshId, ref patchIndex0, ref patchIndex1, ref patchIndex2, ref intersectX, ref intersectY, ref intersectZ);
                }
            }
            finally
            {
                SetSyntheticMeshesTouchable(true);
            }

            // The intersection is converted to local coordinates before the found check, and
            // CalculatePatchValue receives it in that form.
            var intersectPoint = ConvertToLocalCoordinate(intersectX, intersectY);
            intersectX = (int)intersectPoint.X;
            intersectY = (int)intersectPoint.Y;

            if (patchFound == false)
            {
                return null;
            }

            // The picked mesh ID is mapped back to its result item; a mesh not in
            // visualizedMeshesMap gives null.
            var mesh = FindMeshItemResultById(meshId);
            if (mesh == null)
            {
                return null;
            }

            SelectElectricLayer(mesh.LayerInfo.Name);

            var result = new MeshInfo
            {
                IntersectX = intersectX,
                IntersectY = intersectY,
                IntersectZ = intersectZ,
                MeshName = mesh.Name,
                LayerInfo = mesh.LayerInfo,
                NetName = mesh.Net
            };

            // A via at the exact clicked point takes priority, and its current becomes the probe
            // value. Otherwise the value comes from the mesh patch, and the result is null if that
            // calculation fails.
            if (tryToFindVia && mesh.LayerInfo != null)
            {
                result.Via = FindViaResultInfoByCoords(document, x, y);

                if (result.Via != null)
                {
                    result.Value = result.Via.Current;
                    return result;
                }
            }

            if (CalculatePatchValue(document, mesh, patchIndex0, patchIndex1, patchIndex2, intersectX, intersectY, out double meshResult))
            {
                result.Value = meshResult;
                return result;
            }

            return null;
        }

        /// <summary>
        /// Finds via info by coords.
        /// </summary>
        /// <param name="document">The PDN document.</param>
        /// <param name="x">The point X coordinate.</param>
        /// <param name="y">The point Y coordinate.</param>
        /// <returns>The via info.</returns>
        private IViaResultDataModel FindViaResultInfoByCoords(IPDNADocument document, int x, int y)
        {
            // Coordinates in document are based at the board origin
            x -= board.GetState_XOrigin();
            y -= board.GetState_YOrigin();
            // Only a via whose stored location equals the offset point matches. For example, with
            // origin (1000, 2000) a click at (1500, 2600) matches a via at (500, 600) and no
            // other.
            return document.SimulationResults.ViasResult.FirstOrDefault(via => (via.LocationX == x) && (via.LocationY == y));
        }

        /// <summary>
        /// Enables or disables all synthetic meshes touch control
        /// </summary>
        /// <param name="enabled">The mesh touch flag.</param>
        private void SetSyntheticMeshesTouchable(bool enabled)
        {
            foreach (int id in visualizedContourMeshesIDs)
            {
                // Each synthetic mesh either shows both sides or hides both; there is no partial
                // state.
                board.SetState_MeshViewMode(id, enabled ? TPCBMeshViewMode.eShowBoth : TPCBMeshViewMode.eHideBoth);
            }

            foreach (int id in visualizedboundRectMeshesIDs)
            {
                board.SetState_MeshViewMode(id, enabled ? TPCBMeshViewMode.eShowBoth : TPCBMeshViewMode.eHideBoth);
            }

            foreach (int id in visualizedDirectionArrorMeshesIDs)
            {
                board.SetState_MeshViewMode(id, enabled ? TPCBMeshViewMode.eShowBoth : TPCBMeshViewMode.eHideBoth);
            }

            foreach (int id in visualizedProbesMeshesIDs)
            {
                board.SetState_MeshViewMode(id, enabled ? TPCBMeshViewMode.eShowBoth : TPCBMeshViewMode.eHideBoth);
            }
        }

        /// <summary>
        /// Finds via result info by layer.
        /// </summary>
        /// <param name="document">The PDN document.</param>
        /// <param name="x">The via point X coordinate.</param>
        /// <param name="y">The via point Y coordinate.</param>
        /// <param name="layerInfo">The layer info.</param>
        /// <returns>The via result info.</returns>
        private IViaResultDataModel FindViaItemResultByLayerInfo(IPDNADocument document, int x, int y, ILayerDataModel layerInfo)
        {
            // Needs the concrete SimulationResultsDataModel and its via geometry cache; a null
            // layer or cache gives null.
            var simulationResult = document?.SimulationResults as SimulationResultsDataModel;
            if (layerInfo == null || simulationResult?.ViasGeometryCache == null)
            {
                return null;
            }

            var xMils = MathHelper.ConvertCoordToMil(x);
            var yMils = MathHelper.ConvertCoordToMil(y);
            // Z is in mils from the layer's Z scaled by 1000, so the via must span the layer's
            // height to match.
            var zMils = MathHelper.ConvertMMsToMil(layerInfo.Z * 1000);

            // The spatial cache query and the bounding-box check both use a tolerance of 1.0 mil.
            // A candidate must also have a squared XY distance from its box centre no greater than
            // ViaLocationToleranceXYMils, and the first such candidate wins.
            foreach (var item in simulationResult.ViasGeometryCache.GetObjectsForPoint(xMils, yMils, 1.0))
            {
                var position = item.Position;
                if (position != null)
                {
                    var boundingBox = position.BoundingBox;
                    if (boundingBox.IsPointInRange(xMils, yMils, zMils, 1.0) &&
                        (boundingBox.DistanceSqrFromCenter(xMils, yMils) <= ViaLocationToleranceXYMils))
                    {
                        return item;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds mesh result by id.
        /// </summary>
        /// <param name="meshId">The mesh id.</param>
        /// <returns>The mesh result.</returns>
        private IMeshItemResultDataModel FindMeshItemResultById(int meshId)
        {
            // Reverse lookup by value with a linear scan over the keys; if two keys share an ID,
            // the first one enumerated is returned.
            foreach (var key in visualizedMeshesMap.Keys)
            {
                if (visualizedMeshesMap[key] == meshId)
                {
                    return key;
                }
            }
            return null;
        }

        /// <summary>
        /// Calculates mesh patch value.
        /// </summary>
        /// <param name="document">The PDN document.</param>
        /// <param name="mesh">The mesh.</param>
        /// <param name="patchIndex0">The patch vertex first index.</param>
        /// <param name="patchIndex1">The patch vertex second index.</param>
        /// <param name="patchIndex2">The patch vertex third index.</param>
        /// <param name="intersectX">The intersect point X coordinate.</param>
        /// <param name="intersectY">The intersect point Y coordinate.</param>
        /// <param name="value">The calculated value.</param>
        /// <returns>The operation result.</returns>
        private bool CalculatePatchValue(IPDNADocument document, IMeshItemResultDataModel mesh, int patchIndex0, int patchIndex1, int patchIndex2, int intersectX, int intersectY, out double value)
        {
            // value is 0.0 whenever false is returned.
            value = 0.0;

            if (mesh == null)
            {
                return false;
            }

            // Coordinates are converted from board units to mils before the item-level
            // calculation.
            return CalculateItemPatchValue(document, mesh, patchIndex0, patchIndex1, patchIndex2, MathHelper.ConvertCoordToMil(intersectX), MathHelper.ConvertCoordToMil(intersectY), out value);
        }
    }
}
