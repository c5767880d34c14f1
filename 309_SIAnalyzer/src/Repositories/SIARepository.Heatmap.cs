/*
 * Draws simulation results onto the open PCB board as meshes: impedance or delay heatmaps,
 * per-layer colour legends and numbered probe markers. It also captures the board view into bitmap
 * screenshots attached to tree elements or probes, and resolves nets, pin pairs and connectivity
 * paths. Each heatmap redraw starts with BeginShowHeatMap, which invalidates the view and deletes
 * the previous meshes, then adds new meshes and records their ids, and ends with
 * FinalizeStateAfterMeshesUpdating. The shared fields heatmapMeshLookup, netsHeatmapDisplayed and
 * displayedHeatMapType are filled by ShowHeatmap, so AddProbeOnHeatmap only proceeds after a
 * heatmap has been shown. Calls that change probes or images finish with
 * MarkDocumentAsModifiedIfRequired.
 */
namespace SIAnalyzer.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using ClipperLib;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Media.Imaging;
    using SIAnalyzer.Contracts.DataModel.HeatMap;
    using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
    using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
    using SIAnalyzer.DataModel.Objects;
    using SIAnalyzer.DataModel.Objects.NetItemIds;
    using SIAnalyzer.DataModel.SimulationResultsProcessing;
    using SIAnalyzer.DataModel.SimulationResultsProcessing.Interfaces;
    using SIAnalyzer.Helpers;
    using SIAnalyzer.UI.Helpers;
    using IDrawingPrimitive = SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed.IDrawingPrimitive;

    /// <summary>
    ///     Provides access to <see cref="RT_PCB.IPCB_Board" />.
    /// </summary>
    public partial class SIARepository : SIAnalyzer.Contracts.Repositories.ISIARepository, IDisposable
    {
        /// <summary>
        /// Maps the shortest connectivity path between two primitives to the net's data-model
        /// items, in path order. Because this is an iterator, the path search runs only when
        /// enumeration starts. Primitive kinds other than pad, via, track and arc are skipped. A
        /// primitive missing from the matching dictionary of netInternal makes the indexer throw
        /// KeyNotFoundException during enumeration.
        /// </summary>
        internal IEnumerable<INetItemDataModel> GetTransmissionLineBetween(RT_PCB.IPCB_ConnectivityGraph connectivityGraph, RT_PCB.IPCB_Primitive startingPrim, RT_PCB.IPCB_Primitive endingPrim, NetDataModel netInternal)
        {
            var primList = PCB.IPCB_ConnectivityGraphHelper.FindShortestPath(connectivityGraph, startingPrim, endingPrim);
            // When no path is found the caller gets an empty sequence rather than null.
            if (primList == null)
            {
                yield break;
            }

            for (var i = 0; i < primList.GetCount(); ++i)
            {
                var prim = PCB.IPCB_PrimitiveListHelper.Get(primList, i);
                switch (PCB.IPCB_PrimitiveHelper.GetState_ObjectID(prim))
                {
                    case RT_PCB.TObjectId.ePadObject:
                        var pad = (RT_PCB.IPCB_Pad)prim;
                        // The lookup key is built from the live pad object, so the key types must
                        // identify the same primitive that was used when the dictionaries were
                        // filled.
                        var netPad = netInternal.PadsDictionary[new PadId(pad)];
                        yield return netPad;
                        break;
                    case RT_PCB.TObjectId.eViaObject:
                        var via = (RT_PCB.IPCB_Via)prim;
                        var netVia = netInternal.ViasDictionary[new ViaId(via)];
                        yield return netVia;
                        break;
                    case RT_PCB.TObjectId.eTrackObject:
                        var track = (RT_PCB.IPCB_Track)prim;
                        var netLine = netInternal.TracksDictionary[new TrackId(track)];
                        yield return netLine;
                        break;
                    case RT_PCB.TObjectId.eArcObject:
                        var arc = (RT_PCB.IPCB_Arc)prim;
                        var netArc = netInternal.ArcsDictionary[new ArcId(arc)];
                        yield return netArc;
                        break;
                }
            }
        }

        /// <summary>
        /// Does a linear scan of the board's pin pairs and returns the first whose name equals
        /// signalName by ordinal, case-sensitive comparison, or null when none matches.
        /// </summary>
        private RT_PCB.IPCB_PinPair GetPinPair(string signalName)
        {
            var pairsManager = PCB.IPCB_BoardHelper.GetState_PinPairsManager(board);

            for (var i = 0; i < pairsManager.GetState_PinPairsCount(); i++)
            {
                var pair = PCB.IPCB_PinPairsManagerHelper.GetState_PinPairs(pairsManager, i);
                if (pair.GetState_Name() == signalName)
                {
                    return pair;
                }
            }

            return null;
        }

        /// <summary>Get a net by name</summary>
        /// <param name="netId">Name of the net to find. E.g. "+3.3V"</param>
        /// <returns>The found net</returns>
        /// <seealso cref="GetNet"/>
        public RT_PCB.IPCB_Net GetNet(string netId) {
            var iterator = PCB.IPCB_BoardHelper.BoardIterator_Create(board);
            try
            {
                // Restricts the iterator to net objects across all layers, so every object it
                // returns is a candidate net.
                PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(iterator, new PCB.TObjectSet(RT_PCB.TObjectId.eNetObject));
                iterator.AddFilter_AllLayers();
                PCB.IPCB_BoardIteratorHelper.AddFilter_Method(iterator, RT_PCB.TIterationMethod.eProcessAll);

                var prim = PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(iterator);
                while (prim != null)
                {
                    // Net names are matched case-insensitively with the invariant culture, so
                    // "+3.3v" finds "+3.3V". The first match wins.
                    if (prim is RT_PCB.IPCB_Net net && net.GetState_Identifier().Equals(netId, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return net;
                    }
                    
                    prim = PCB.IPCB_AbstractIteratorHelper.NextPCBObject(iterator);
                }
            }
            finally
            {
                // Runs on the early return inside the loop as well, so the iterator is destroyed
                // on every path out of the method.
                PCB.IPCB_BoardHelper.BoardIterator_Destroy(board, ref iterator);
            }

            return null;
        }

        /// <summary>
        /// Returns null when no screenshot could be taken, for example when the view's owner is not
        /// a PCB document. Otherwise the image is attached to the net wrapper. The casts to
        /// concrete types throw InvalidCastException for other implementations of the interfaces.
        /// </summary>
        public IPcbScreenshotImage MakePcbScreenshotAttachedToProbe(INetConstraintsWrapperDataModel net, IProbe probe)
        {
            var bitmapSource = GetPcbScreenshot();
            if (bitmapSource == null)
            {
                return null;
            }

            var screenshot = new PcbScreenshotImage(bitmapSource, (IProbeInternal)probe);
            ((NetConstraintsWrapperDataModel)net).AddImage(screenshot);
            MarkDocumentAsModifiedIfRequired();
            return screenshot;
        }

        /// <summary>
        /// Same capture as MakePcbScreenshotAttachedToProbe, but the image carries no probe and is
        /// added to the tree element.
        /// </summary>
        public IPcbScreenshotImage AddScreenshot(ITreeElement treeElement)
        {
            var bitmapSource = GetPcbScreenshot();
            if (bitmapSource == null)
            {
                return null;
            }

            var screenshot = new PcbScreenshotImage(bitmapSource);
            ((ITreeElementInternal)treeElement).AddImage(screenshot);
            MarkDocumentAsModifiedIfRequired();
            return screenshot;
        }

        public void RemovePcbScreenshot(ITreeElement treeElement, IPcbScreenshotImage screenshot)
        {
            ((ITreeElementInternal)treeElement).RemoveImage(screenshot);
            MarkDocumentAsModifiedIfRequired();
        }

        /// <summary>
        /// Only probe-attached images have a description. Other images yield null.
        /// </summary>
        public string GetScreenshotDescription(IPcbScreenshotImage image)
        {
            if (!image.IsAttachedToProbe)
            {
                return null;
            }

            var probe = ((PcbScreenshotImage)image).Probe;
            var description = GetProbeDescription(probe);

            return description;
        }

        public void LoadImages(ITreeElement treeElement)
        {
            DocumentInternal.LoadImages(treeElement);
        }

        private string GetProbeDescription(IProbeInternal probe)
        {
            // Uses the board's display unit and falls back to imperial units when no board is
            // loaded.
            var coordUnit = board?.GetState_DisplayUnit() ?? RT_PCB.TUnit.eImperial;
            return probe.GetDescription(coordUnit);
        }

        /// <summary>
        /// Renders the board's main graphical view into a GDI+ bitmap sized right by bottom from
        /// the snippet view bounds and converts it to a WPF image. It returns null when the view's
        /// owner document is missing or is not a PCB.
        /// </summary>
        private BitmapImage GetPcbScreenshot()
        {
            var fileName = board.GetState_FileName();
            var serverView = DXP.IServerDocumentHelper.GetSnippetView(DXP.GlobalVars.Client.GetDocumentByPath(fileName));
            BitmapImage bitmapSource = null;

            if (serverView.GetOwnerDocument() != null && serverView.GetOwnerDocument().GetKind() == "PCB")
            {
                var top = 0;
                var left = 0;
                var right = 0;
                var bottom = 0;
                DXP.ServerFileExtensions.GetBounds(serverView, ref left, ref top, ref right, ref bottom);

                using (var bitmap = new Bitmap(right, bottom))
                {
                    // Only Bottom and Right are set, so the rectangle keeps a zero origin and
                    // covers the same area as the bitmap.
                    var rect = new rt_basic.TRect
                    {
                        Bottom = bottom,
                        Right = right
                    };

                    var graphic = Graphics.FromImage(bitmap);
                    var hDc = graphic.GetHdc();
                    // Repacks the device-context handle through its 64-bit bytes into a UIntPtr,
                    // the form the render call accepts.
                    var context = BitConverter.GetBytes(hDc.ToInt64());
                    var uIntPtr = new UIntPtr(BitConverter.ToUInt64(context, 0));
                    
                    // Reassigns the repository's board field to the board found at the owner
                    // document's path, so later calls work on that board.
                    board = PCB.GlobalVars.PCBServer.GetPCBBoardByPath(
                        serverView.GetOwnerDocument().GetFileName());
                    board.GetState_MainGraphicalView().RenderToDC(PDNAnalyzer.Helpers.UIntPtrHelper.ToObject(uIntPtr), right, bottom, rect, rect);

                    // The device context must be released before the bitmap is used again, because
                    // GDI+ cannot work with the image while its HDC is held.
                    graphic.ReleaseHdc(hDc);

                    bitmapSource = BitmapToImageSource(bitmap);
                }
            }

            return bitmapSource;
        }

        /// <summary>
        /// Encodes the bitmap as BMP into a memory stream and decodes it into a BitmapImage.
        /// </summary>
        private BitmapImage BitmapToImageSource(Bitmap bitmap)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                bitmap.Save(memoryStream, ImageFormat.Bmp);
                // Saving leaves the stream at its end, so it is rewound before the decoder reads
                // it.
                memoryStream.Position = 0;

                BitmapImage bitmapimage = new BitmapImage();
                bitmapimage.BeginInit();
                bitmapimage.StreamSource = memoryStream;
                // OnLoad makes EndInit read all pixels immediately, so the returned image still
                // works after the using block disposes the stream.
                bitmapimage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapimage.EndInit();

                return bitmapimage;
            }
        }

        public void ClearHeatMap()
        {
            // Clearing the type first makes AddProbeOnHeatmap return early. BeginShowHeatMap then
            // deletes every heatmap, legend and section mesh without adding new ones.
            displayedHeatMapType = null;

            BeginShowHeatMap();

            FinalizeStateAfterMeshesUpdating();
        }

        /// <summary>
        /// Lets the user click one or two points on the displayed heatmap and turns them into a
        /// probe stored on the clicked net. It returns (null, null) when no heatmap is shown,
        /// another pick is in progress, or the first pick is cancelled.
        /// </summary>
        public async Task<(IProbe probe, INetConstraintsWrapperDataModel netWrapper)> AddProbeOnHeatmap()
        {
            if (!netsHeatmapDisplayed.Any() || displayedHeatMapType == null || addingProbeInProgerss || heatmapClickProcessor == null)
            {
                return (null, null);
            }

            // Any earlier probe markers are removed before the new pick so only the current
            // probe's markers stay visible.
            board.ViewManager_GraphicallyInvalidatePrimitive(board);
            DeleteProbeMeshes();
            board.ViewManager_FullUpdate();

            // Guards against a second call starting while this one is suspended at the await. The
            // finally block clears the flag on every exit.
            addingProbeInProgerss = true;
            try
            {
                INetConstraintsWrapperDataModel netWrapper;
                // The first pick also decides which net the probe belongs to.
                if (!heatmapClickProcessor.TrySpecifyProbePoint(out var confirmedPoint0, out netWrapper, displayedHeatMapType.Value, netsHeatmapDisplayed, heatmapMeshLookup))
                {
                    return (null, null);
                }

                var layerMap = PcbHelper.GetOdbLayerNameMap(board);
                var layer0 = SelectLayer(confirmedPoint0.probeResultRecord.LayerName, layerMap);
                // Hit coordinates are truncated to integer board coordinates before they are drawn
                // and stored.
                var (x0, y0) = ((int)confirmedPoint0.hitPoint.X, (int)confirmedPoint0.hitPoint.Y);
                DisplayProbePoint(x0, y0, "1", layer0);
                var isVia0 = confirmedPoint0.probeResultRecord.ResultSectionKey.IsVia();

                // Yields to the UI so marker "1" is painted before the second pick begins.
                await ProcessingHelper.AllowUiUpdate();

                IProbe probe;

                // The second pick is limited to the net chosen first. If it fails or is cancelled,
                // a single-point probe is made from the first point.
                if (heatmapClickProcessor.TrySpecifyProbePoint(out var confirmedPoint1, out var _, displayedHeatMapType.Value, netsHeatmapDisplayed, heatmapMeshLookup, netWrapper))
                {
                    var layer1 = SelectLayer(confirmedPoint1.probeResultRecord.LayerName, layerMap);
                    var (x1, y1) = ((int)confirmedPoint1.hitPoint.X, (int)confirmedPoint1.hitPoint.Y);
                    DisplayProbePoint(x1, y1, "2", layer1);
                    // The length between the points is the difference of their accumulated lengths
                    // along the line. For example, 3500 at point 1 and 1200 at point 0 give 2300.
                    // The value is negative when the second point lies earlier on the line.
                    var totalLength = confirmedPoint1.accumulatedLength - confirmedPoint0.accumulatedLength;
                    var isVia1 = confirmedPoint1.probeResultRecord.ResultSectionKey.IsVia();
                    probe = new DiffProbe(displayedHeatMapType.Value, totalLength, x0, y0, x1, y1, layer0.ID, layer1.ID, isVia0, isVia1);
                }
                else
                {
                    probe = new SingleProbe(displayedHeatMapType.Value, confirmedPoint0.accumulatedLength, x0, y0, layer0.ID, isVia0);
                }

                ((NetConstraintsWrapperDataModel)netWrapper).AddProbe(probe);
                MarkDocumentAsModifiedIfRequired();
                return (probe, netWrapper);
            }
            finally
            {
                addingProbeInProgerss = false;
            }
        }

        /// <summary>
        /// Replaces the probe markers on the board with those of the given probe, or just clears
        /// them when probe is null. Optionally it zooms to the probe's points with a 0.25 factor
        /// and a 700 mil margin on each axis.
        /// </summary>
        public void DisplayProbe(IProbe probe, bool zoom)
        {
            board.ViewManager_GraphicallyInvalidatePrimitive(board);
            DeleteProbeMeshes();

            if (probe != null)
            {
                int minX, minY, maxX, maxY;

                switch (probe)
                {
                    case DiffProbe diffProbe:
                        // Stored layer ids are converted back to board layers through the V6 layer
                        // enumeration.
                        DisplayProbePointCore(diffProbe.X0, diffProbe.Y0, "1", new PCB.V7_Layer((RT_PCB.TV6_Layer)diffProbe.Layer0));
                        DisplayProbePointCore(diffProbe.X1, diffProbe.Y1, "2", new PCB.V7_Layer((RT_PCB.TV6_Layer)diffProbe.Layer1));
                        minX = Math.Min(diffProbe.X0, diffProbe.X1);
                        minY = Math.Min(diffProbe.Y0, diffProbe.Y1);
                        maxX = Math.Max(diffProbe.X0, diffProbe.X1);
                        maxY = Math.Max(diffProbe.Y0, diffProbe.Y1);
                        break;
                    default:
                        // Any probe that is not a DiffProbe is cast to SingleProbe, so other probe
                        // types throw here.
                        var singleProbe = (SingleProbe)probe;
                        DisplayProbePointCore(singleProbe.X, singleProbe.Y, null, new PCB.V7_Layer((RT_PCB.TV6_Layer)singleProbe.Layer));
                        minX = singleProbe.X;
                        minY = singleProbe.Y;
                        maxX = singleProbe.X;
                        maxY = singleProbe.Y;
                        break;
                }

                if (zoom)
                {
                    ZoomRectangleWithOffset(minX, maxX, minY, maxY, 0.25, EDP.Utils.MilsToCoord(700), EDP.Utils.MilsToCoord(700));
                }
            }

            FinalizeStateAfterMeshesUpdating();
        }

        public void RemoveProbe(INetConstraintsWrapperDataModel parentNet, IProbe probe)
        {
            ((NetConstraintsWrapperDataModel)parentNet).RemoveProbe(probe);
            MarkDocumentAsModifiedIfRequired();
        }

        /// <summary>
        /// Shows one heatmap for every wrapper of the class with a single min–max colour scale and
        /// one shared legend.
        /// </summary>
        public void ShowHeatmap(INetworkClassDataModel netClass, HeatMapType heatMapType, double min, double max, bool isColorFocus, bool zoom)
        {
            BeginShowHeatMap();
            try
            {
                var layerMap = PcbHelper.GetOdbLayerNameMap(board);
                foreach (var netConstraintsWrapper in netClass.NetConstraintsWrappers)
                {
                    ShowHeatMapForClassItem(netConstraintsWrapper, heatMapType, min, max, layerMap);
                }

                ShowLegend(heatMapType, min, max, layerMap);
                // The displayed type is recorded only when drawing completed without an exception,
                // and it enables probe picking.
                displayedHeatMapType = heatMapType;
            }
            finally
            {
                // In finally so that dimming, zoom and view finalisation still run when drawing
                // throws part-way.
                SetBoardDimmedForHeatmapDisplay(isColorFocus, zoom, netClass.NetConstraintsWrappers.ToArray());
                FinalizeStateAfterMeshesUpdating();
            }
        }

        /// <summary>
        /// Single-wrapper variant of the class overload, with the same order of steps and the same
        /// finally handling.
        /// </summary>
        public void ShowHeatmap(INetConstraintsWrapperDataModel wrapper, HeatMapType heatMapType, double min, double max, bool isColorFocus, bool zoom)
        {
            BeginShowHeatMap();
            try
            {
                var layerMap = PcbHelper.GetOdbLayerNameMap(board);
                ShowHeatMapForClassItem(wrapper, heatMapType, min, max, layerMap);

                ShowLegend(heatMapType, min, max, layerMap);
                displayedHeatMapType = heatMapType;
            }
            finally
            {
                SetBoardDimmedForHeatmapDisplay(isColorFocus, zoom, wrapper);
                FinalizeStateAfterMeshesUpdating();
            }
        }

        /// <summary>
        /// Clears any heatmap and draws only the sections of one processed line element, coloured
        /// against the wrapper's impedance constraint, then zooms to their points with a 200 mil
        /// margin. These meshes go into displayedSectionMeshIds, not heatmapMeshLookup, so they
        /// cannot be clicked for probes. Because BeginShowHeatMap empties netsHeatmapDisplayed,
        /// AddProbeOnHeatmap returns early afterwards.
        /// </summary>
        internal void HighlightProcessedTransmissionLineElement(INetConstraintsWrapperDataModel wrapper, ProcessedTransmissionLineElement processedLineItem)
        {
            // The bounds start at the opposite extremes so the first point sets both the min and
            // the max.
            var minX = int.MaxValue;
            var maxX = int.MinValue;
            var minY = int.MaxValue;
            var maxY = int.MinValue;

            BeginShowHeatMap();
            try
            {
                foreach (var processedResultSection in ((IProcessedResultInternal)wrapper.ProcessedResult).GetProcessedResultSection(processedLineItem))
                {
                    var impedanceConstraint = wrapper.GetActualImpedanceConstraint();
                    var layerMap = PcbHelper.GetOdbLayerNameMap(board);

                    // Enumerating the iterator is what adds the meshes to the board, so the loop
                    // must run in full.
                    foreach (var meshId in ShowProcessedResultSectionImpedance(impedanceConstraint.LowerBoundary, impedanceConstraint.UpperBoundary, layerMap, processedResultSection, wrapper.WrappedObject.Name))
                    {
                        displayedSectionMeshIds.Add(meshId);
                    }

                    foreach (var point in processedResultSection.PointsInt)
                    {
                        minX = Math.Min(minX, (int)point.X);
                        maxX = Math.Max(maxX, (int)point.X);
                        minY = Math.Min(minY, (int)point.Y);
                        maxY = Math.Max(maxY, (int)point.Y);
                    }
                }
            }
            finally
            {
                ZoomRectangleWithOffset(minX, maxX, minY, maxY, 0.25, EDP.Utils.MilsToCoord(200), EDP.Utils.MilsToCoord(200));
                // Passing false keeps the existing highlight while the dimming is applied.
                FilterHeatmap(false);
                FinalizeStateAfterMeshesUpdating();
            }
        }

        /// <summary>
        /// Adds a marker mesh without refreshing the view. The recorded id lets DeleteProbeMeshes
        /// remove it later.
        /// </summary>
        private void DisplayProbePointCore(int x, int y, string name, PCB.V7_Layer layer)
        {
            var pointMesh = heatmapMeshFactory.CreateProbePointMesh(x, y, name);
            var meshId = PcbHelper.AsBoardEx(board).AddMeshToLayer(pointMesh, layer);
            displayedProbeMeshIds.Add(meshId);
        }

        /// <summary>
        /// Wraps the core call with invalidation and finalisation so the marker appears at once
        /// during the interactive pick.
        /// </summary>
        private void DisplayProbePoint(int x, int y, string name, PCB.V7_Layer layer)
        {
            board.ViewManager_GraphicallyInvalidatePrimitive(board);

            DisplayProbePointCore(x, y, name, layer);

            FinalizeStateAfterMeshesUpdating();
        }

        private void DeleteProbeMeshes()
        {
            foreach (var meshId in displayedProbeMeshIds)
            {
                board.DeleteMesh(meshId);
            }

            displayedProbeMeshIds.Clear();
        }

        /// <summary>
        /// Builds one legend mesh from the board outline's bounding rectangle and adds that same
        /// mesh to every layer in the map, recording each returned id. Only the impedance legend
        /// has green at the bottom.
        /// </summary>
        private void ShowLegend(HeatMapType heatMapType, double min, double max, IDictionary<string, PCB.V7_Layer> layerMap)
        {
            var rectangle = board.GetState_BoardOutline().BoundingRectangle();
            var isGreenBottom = heatMapType == HeatMapType.Impedance;
            var legendMesh = heatmapMeshFactory.CreateColorLegendMesh(heatMapType, min, max, isGreenBottom, BoardXOrigin, BoardYOrigin, rectangle);
            foreach (var layer in layerMap.Values)
            {
                displayedLegendMeshIds.Add(PcbHelper.AsBoardEx(board).AddMeshToLayer(legendMesh, layer));
            }
        }

        private void BeginShowHeatMap()
        {
            board.ViewManager_GraphicallyInvalidatePrimitive(board);
            DeleteHeatmap();
        }

        /// <summary>
        /// Removes heatmap, legend and section meshes from the board and forgets their ids. Probe
        /// markers are left alone.
        /// </summary>
        private void DeleteHeatmap()
        {
            foreach (var meshId in heatmapMeshLookup.Keys)
            {
                board.DeleteMesh(meshId);
            }

            heatmapMeshLookup.Clear();
            // Emptying this list also blocks AddProbeOnHeatmap until another heatmap is shown.
            netsHeatmapDisplayed.Clear();

            foreach (var meshId in displayedLegendMeshIds)
            {
                board.DeleteMesh(meshId);
            }

            displayedLegendMeshIds.Clear();

            foreach (var meshId in displayedSectionMeshIds)
            {
                board.DeleteMesh(meshId);
            }

            displayedSectionMeshIds.Clear();
        }

        /// <summary>
        /// Zooms to the wrappers' nets first when requested. With colour focus, the board is
        /// dimmed, and the existing highlight is cleared only when no zoom was done.
        /// </summary>
        private void SetBoardDimmedForHeatmapDisplay(bool isColorFocus, bool zoom, params INetConstraintsWrapperDataModel[] netConstraintsWrappers)
        {
            if (zoom)
            {
                ZoomNets(netConstraintsWrappers);
            }

            if (isColorFocus)
            {
                FilterHeatmap(!zoom);
            }
        }

        /// <summary>
        /// Dims every board object through the DimmAllExpression query when an expression manager
        /// is available, then applies the highlight list with the board itself added.
        /// </summary>
        private void FilterHeatmap(bool clearingExistingHighlight)
        {
            RT_PCB.IPCB_ExpressionManager pcbExpressionManager = PcbHelper.AsBoardEx(board).GetExpressionManager();
            if (pcbExpressionManager != null)
            {
                pcbExpressionManager.HighlightByExpression(DimmAllExpression, board, new RT_Workspace.THighlightMethodSet(new[] { default(RT_Workspace.THighlightMethod) }));
            }

            board.AddObjectToHighlightObjectList(board);

            PCB.IPCB_BoardExHelper.SetState_Navigate_HighlightObjectListEx(PcbHelper.AsBoardEx(board), new EDP.THighlightMethodSet(new[] { default(RT_Workspace.THighlightMethod) }), clearingExistingHighlight, true, false, true);
        }

        /// <summary>
        /// Draws one wrapper's sections for the chosen heatmap type. Each mesh id is mapped to its
        /// section and wrapper so a click on a mesh can be resolved to a net.
        /// </summary>
        private void ShowHeatMapForClassItem(INetConstraintsWrapperDataModel wrapper, HeatMapType heatMapType, double min, double max, IDictionary<string, PCB.V7_Layer> layerMap)
        {
            var item = wrapper.WrappedObject;
            if (item.ProcessedResult == null)
            {
                // Wrappers with no processed result are skipped and are not added to
                // netsHeatmapDisplayed, so probes cannot be placed on them.
                return;
            }

            // The wrapper is added before the type switch, so a type other than impedance or delay
            // marks it as displayed while drawing nothing.
            netsHeatmapDisplayed.Add(wrapper);

            var processedResultNet = (IProcessedResultInternal)item.ProcessedResult;
            var meshName = item.Name;

            switch (heatMapType)
            {
                case HeatMapType.Impedance:
                    foreach (var processedResultSection in processedResultNet.ProcessedResultSections)
                    {
                        foreach (var meshId in ShowProcessedResultSectionImpedance(min, max, layerMap, processedResultSection, meshName))
                        {
                            // Dictionary.Add throws if the board returns a mesh id already present
                            // in the lookup.
                            heatmapMeshLookup.Add(meshId, (processedResultSection, wrapper));
                        }
                    }

                    break;
                case HeatMapType.Delay:
                    foreach (var processedResultSection in processedResultNet.ProcessedResultSections)
                    {
                        foreach (var meshId in ShowProcessedResultSectionDelay(min, max, layerMap, processedResultSection, meshName, processedResultNet))
                        {
                            heatmapMeshLookup.Add(meshId, (processedResultSection, wrapper));
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Lazily adds impedance-coloured meshes for one section and yields their ids. Nothing is
        /// added to the board until the sequence is enumerated.
        /// </summary>
        private IEnumerable<int> ShowProcessedResultSectionImpedance(double min, double max, IDictionary<string, PCB.V7_Layer> layerMap,
            ProcessedResultSection processedResultSection, string meshName)
        {
            IImpedanceResultInternal impedanceResult = processedResultSection.ImpedanceResult;

            // Sections without an impedance result or with zero length produce no mesh.
            if (impedanceResult == null || impedanceResult.Length == 0)
            {
                yield break;
            }

            var impedance = impedanceResult.Impedance;
            var simValues = new SimulationValues(impedance, min, max);
            // Colours on a two-sided gradient between min and max.
            var color = simValues.GenerateColor(isTwoSidedGradient: true);

            // Half the section width becomes the mesh offset. Convert.ToInt32 rounds halves to
            // even, so a width of 5 gives 2 and a width of 7 gives 4.
            var offsetFactor = Convert.ToInt32(processedResultSection.Width / 2.0);

            if (!processedResultSection.ResultSectionKey.IsVia())
            {
                var layerName = processedResultSection.LayerName;

                // Trace points are thinned by FilterOutInsignificantPoints before the mesh is
                // built, and the mesh goes on the section's single layer.
                var mesh = heatmapMeshFactory.CreateOneColorMeshObject(
                    meshName,
                    FilterOutInsignificantPoints(processedResultSection.PointsInt).ToList(),
                    offsetFactor,
                    layerName,
                    color);
                yield return PutMeshOnLayer(mesh, layerName, layerMap);
            }
            else
            {
                // Via sections get the same mesh drawn twice, on the bottom layer and then the top
                // layer, so two ids are yielded. Their points are not thinned.
                var processedResultSectionVia = (ProcessedResultSectionVia)processedResultSection;
                var layerName = processedResultSectionVia.LayerNameBottom;

                var mesh = heatmapMeshFactory.CreateOneColorMeshObject(
                    meshName,
                    processedResultSection.PointsInt.ToList(),
                    offsetFactor,
                    layerName,
                    color);
                yield return PutMeshOnLayer(mesh, layerName, layerMap);

                string layerNameTop = processedResultSectionVia.LayerNameTop;

                var mesh2 = heatmapMeshFactory.CreateOneColorMeshObject(
                    meshName,
                    processedResultSection.PointsInt.ToList(),
                    offsetFactor,
                    layerNameTop,
                    color);
                yield return PutMeshOnLayer(mesh2, layerNameTop, layerMap);
            }
        }
    }
}
