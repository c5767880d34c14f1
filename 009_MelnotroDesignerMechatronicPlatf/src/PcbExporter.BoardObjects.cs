/*
 * Converts PCB board primitives into export model objects: cutouts, keepouts, rooms, copper layer
 * models, copper regions, tracks, vias and component types. It also gives duplicate pads unique
 * IDs and gives clashing cutouts new designators, writing both back to the board. Most collectors
 * convert each primitive inside its own try/catch. A failure becomes a warning IssueDescriptor in
 * the caller's list and is logged, and the loop goes on with the next primitive. The methods share
 * the board, the designators map, progressUtil and errorHandlingService.
 * CreateSortedPrimitivesDictionary builds the per-type buckets that CollectCopperRegions indexes
 * by object type.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Melnotro.Designer.Mechatronic.Base.Extensions;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Issues;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.Platform.Properties;

using PCB;

namespace Melnotro.Designer.Mechatronic.Platform
{
    partial class PcbExporter
    {
        /// <summary>
        /// Gives each pad in duplicatePadUniqueID an ID that is not yet a key in designators,
        /// writes it to the pad and registers the pad model under it. Entries whose Pad is not an
        /// IPCB_Pad are skipped and left out of designators.
        /// </summary>
        private void UpdateUniqueID(Dictionary<string, BoardObject> designators, Dictionary<BoardHole, bool> duplicatePadUniqueID)
        {
            foreach (var selectedDuplicatePad in duplicatePadUniqueID)
            {
                var pad = selectedDuplicatePad.Key.Pad as IPCB_Pad;
                if (pad != null)
                {
                    // The test reads the model's UniqueID, not the pad's. An empty model ID makes
                    // the pad take a temporary ID built from its hash code, so the next read gets
                    // a non-empty value.
                    if (String.IsNullOrEmpty(selectedDuplicatePad.Key.UniqueID))
                    {
                        pad.SetState_UniqueID("pad_temp_id_"+pad.GetHashCode());
                    }
                    selectedDuplicatePad.Key.UniqueID = pad.GetState_UniqueId();
                    // The loop ends only once the ID read back from the pad is not already a key.
                    // Each pass clears the pad's ID and reads back whatever ID the pad then
                    // reports.
                    while (designators.ContainsKey(selectedDuplicatePad.Key.UniqueID))
                    {
                        pad.SetState_UniqueID("");
                        selectedDuplicatePad.Key.UniqueID = pad.GetState_UniqueId();
                    }
                    // A true value also makes the designator distinct by appending the ID. For
                    // example, designator "1" with ID "X7" becomes "1_X7".
                    if (selectedDuplicatePad.Value)
                    {
                        selectedDuplicatePad.Key.Designator += string.Format("_{0}", selectedDuplicatePad.Key.UniqueID);
                    }
                    // The while loop above has just made sure this key is absent, so Add does not
                    // hit a duplicate key.
                    designators.Add(selectedDuplicatePad.Key.UniqueID, selectedDuplicatePad.Key);
                }
            }
            // Pad IDs were written back, so the board document is flagged as changed.
            board.SetState_DocumentHasChanged();
        }

        /// <summary>
        /// Appends the smallest positive suffix whose result is not among existedDesignators. For
        /// example, "Cut" with "Cut_1" and "Cut_2" already taken becomes "Cut_3". Each Contains
        /// check walks the whole sequence again, and a lazy sequence is re-evaluated each time.
        /// </summary>
        private void RepairCutoutDesignator(BoardCutout cutout, IEnumerable<string> existedDesignators)
        {
            var designatorBase = cutout.Designator + "_";
            int suffix = 1;
            while (existedDesignators.Contains(designatorBase + suffix))
            {
                suffix++;
            }

            cutout.Designator = designatorBase + suffix;
        }

        private IEnumerable<BoardCutout> CollectCutouts(IEnumerable<IPCB_Primitive> regions, List<IssueDescriptor> issues)
        {
            using (var log = new ScopesLogger(errorHandlingService))
            {
                var utiles = PCB.GlobalVars.PCBServer.PCBContourUtilities();
                var contourMaker = PCB.GlobalVars.PCBServer.PCBContourMaker();
                // The board outline is turned into a contour once, so each region can be tested
                // against it.
                var globalBoardContour = contourMaker.MakeContour((RT_PCB.IPCB_Polygon)board.GetState_BoardOutline(), 0, TV6_Layer.eMultiLayer);

                var boardCutouts = new List<BoardCutout>();
                var cutoutToRegion = new Dictionary<IPCB_Region, BoardCutout>();
                var existedCutoutDesignators = new HashSet<string>();

                // This is a lazy query. Each enumeration reads region names afresh, so it also
                // sees names changed at the rename step below.
                var existedDesignators = regions.Cast<IPCB_Region>().Select(d => d.GetState_Name());
                foreach (IPCB_Region region in regions)
                {
                    try
                    {
                        var contour = contourMaker.MakeContour(region, 0, TV6_Layer.eMultiLayer);
                        // Regions that do not touch the board outline are not cutouts of this
                        // board, so they are skipped silently.
                        if (!utiles.GeometricPolygonsTouch(globalBoardContour, contour))
                        {
                            continue;
                        }

                        // GetCutout receives existedCutoutDesignators. The duplicate check below
                        // depends on that set holding the designators already handed out.
                        var cutout = GetCutout(region, designators, existedCutoutDesignators);
                        if (cutout != null)
                        {
                            if (existedCutoutDesignators.Contains(cutout.Designator))
                            {
                                // The candidate set is every region name, plus the designators of
                                // cutouts collected so far that are not region names. The new
                                // suffix therefore clashes with neither.
                                RepairCutoutDesignator(
                                cutout, 
                                existedDesignators.Concat(
                                    boardCutouts
                                    .Where(c => !existedDesignators.Contains(c.Designator))
                                    .Select(d => d.Designator)
                                )
                                );
                                // The repaired name is written to the region so the board and the
                                // exported cutout carry the same designator.
                                region.SetState_Name(cutout.Designator);
                            }

                            log.Debug("Found cutout " + cutout.Designator);

                            // Add throws if the same region appears twice. That exception falls
                            // into the catch, so the cutout is reported as a warning and is not
                            // added to boardCutouts.
                            cutoutToRegion.Add(region, cutout);
                            boardCutouts.Add(cutout);
                        }
                    }
                    catch (Exception exception)
                    {
                        // Any failure on one region becomes a Precheck warning of type Cutout, and
                        // the remaining regions are still processed.
                        var message = string.Format(LocalizedStrings.Unable_export_region_as_cutout, region.GetState_Identifier(), exception.Message);
                        issues.Add(new IssueDescriptor {Level = LogEntry.Status.Warning, Message = message, LogType = LogEntry.LogType.Precheck, ObjectType = BoardObjectType.Cutout});
                        errorHandlingService.LogError(message, exception, status: LogEntry.Status.Warning);
                    }
                }

                // Runs after the loop, using the region-to-cutout map built above together with
                // the shared designators.
                WriteMissingCutoutRegionNamesToBoard(cutoutToRegion, designators);

                return boardCutouts;
            }
        }

        /// <summary>
        /// Converts each keepout primitive with GetKeepout. Null results are dropped, and
        /// exceptions become BoardArea warnings, so the result holds only keepouts that converted.
        /// </summary>
        private List<BoardArea> CollectKeepouts(IEnumerable<IPCB_Primitive> keepoutsPrimitives, List<IssueDescriptor> issues)
        {
            using (var log = new ScopesLogger(errorHandlingService))
            {
                var result = new List<BoardArea>();
                foreach (IPCB_Primitive keepout in keepoutsPrimitives)
                {
                    try
                    {
                        var keepOut = GetKeepout(keepout);
                        if (keepOut != null)
                        {
                            result.Add(keepOut);

                            log.Debug("Found keepout: " + keepOut.Designator);
                        }
                    }
                    catch (Exception exception)
                    {
                        var message = string.Format(LocalizedStrings.Unable_export_keepout, keepout.GetState_Identifier(), exception.Message);
                        issues.Add(new IssueDescriptor {Level = LogEntry.Status.Warning, Message = message, LogType = LogEntry.LogType.Precheck, ObjectType = BoardObjectType.BoardArea});
                        errorHandlingService.LogError(message, exception, status: LogEntry.Status.Warning);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Same pattern as CollectKeepouts, but each rule primitive goes through
        /// GetRoomWithComment. Failures are reported with the keepout message text and the
        /// BoardArea type.
        /// </summary>
        private List<BoardArea> CollectRoomsWithComment(IEnumerable<IPCB_Primitive> rulePrimitives, List<IssueDescriptor> issues)
        {
            using (var log = new ScopesLogger(errorHandlingService))
            {
                var result = new List<BoardArea>();
                foreach (IPCB_Primitive rule in rulePrimitives)
                {
                    try
                    {
                        var room = GetRoomWithComment(rule);
                        if (room != null )
                        {
                            result.Add(room);

                            log.Debug("Found room: " + room.Designator);
                        }
                    }
                    catch (Exception exception)
                    {
                        var message = string.Format(LocalizedStrings.Unable_export_keepout, rule.GetState_Identifier(), exception.Message);
                        issues.Add(new IssueDescriptor { Level = LogEntry.Status.Warning, Message = message, LogType = LogEntry.LogType.Precheck, ObjectType = BoardObjectType.BoardArea });
                        errorHandlingService.LogError(message, exception, status: LogEntry.Status.Warning);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// This is a lazy iterator. A null list yields nothing, and GetCount is read again on each
        /// step.
        /// </summary>
        private IEnumerable<IPCB_CopperBody> GetLayerBodies(IPCB_CopperBodyList bodyList)
        {
            if (bodyList == null) yield break;
            for (int i = 0; i < bodyList.GetCount(); i++)
            {
                yield return bodyList.GetCopperBody(i);
            }
        }

        private IEnumerable<BoardCopperLayer> CollectLayerModels(IPCB_Board pcbBoard, List<BoardLayer> layers, List<IPCB_CopperBody> bodies, string exportPath, int decalDPI = -1)
        {
            using (var log = new ScopesLogger(errorHandlingService))
            {
                var layersWithModel = new ConcurrentBag<BoardCopperLayer>();
                // Only layers of these physical categories get a model built; all other layers are
                // ignored.
                var layerTypes = new HashSet<BoardLayerPhysicalCategory>
                {
                    BoardLayerPhysicalCategory.ComponentLayer,
                    BoardLayerPhysicalCategory.Electrical_SignalLayer,
                    BoardLayerPhysicalCategory.Electrical_InternalPlane,
                    BoardLayerPhysicalCategory.BikiniCoverlayLayer,
                    BoardLayerPhysicalCategory.Dielectrical_SolderMask
                };

                // Layer models are built in parallel, so they go into a ConcurrentBag. Its order
                // is not defined, which is why every later use sorts by PlatformLayerID.
                Parallel.ForEach(layers.Where(x => layerTypes.Contains(x.LayerPhysicalCategory)), layer =>
                {
                    var planeModel = this.GetBoardLayerModel(layer);
                    if (planeModel != null)
                    {
                        layersWithModel.Add(planeModel as BoardCopperLayer);
                    }
                });

                int decalsCount = 0;
                // Sorting makes the order in which SVG files are written the same on every run.
                foreach (var layer in layersWithModel.OrderBy(x => x.PlatformLayerID))
                {
                    // With an empty exportPath nothing is written to disk and progress is not
                    // advanced. The layer models are still returned.
                    if (!string.IsNullOrEmpty(exportPath))
                    {
                        var modelExportPath = Path.Combine(exportPath, "CL");

                        foreach (var copperBody in bodies.Where(x => IsMatchCopperBodyAndLayer((IPCB_CopperBody)x, layer)))
                        {
                            // modelExportPath is passed by ref, so any change SaveModelToDisk
                            // makes carries over to the next body on the same layer. It is reset
                            // to the "CL" subfolder for each layer.
                            SaveModelToDisk(copperBody, ".svg", "G_", copperBody.SaveToSVGFile, out var _, ref modelExportPath);
                        }
                        // The post-increment allows at most ten progress updates, one for each of
                        // the first ten layers that reach this point.
                        if (decalsCount++ < 10)
                        {
                            progressUtil.Update(true);
                        }
                    }
                }

                // The returned sequence is lazy, so the bag is sorted again each time the caller
                // enumerates it.
                return layersWithModel.OrderBy(x => x.PlatformLayerID);
            }
        }

        /// <summary>
        /// A body on the top or bottom solder mask layer matches the bikini coverlay layer of the
        /// same side. Otherwise the body matches a layer only when the layer IDs are equal.
        /// </summary>
        private bool IsMatchCopperBodyAndLayer(IPCB_CopperBody copperBody, BoardCopperLayer layer)
        {
            var bodyLayerId = copperBody.GetState_Layer().ID;
            var layerId = layer.PlatformLayerID;
            if (bodyLayerId == BoardCopperLayer.TopSolderLayerId && layerId == BoardCopperLayer.TopBikiniCoverlayId)
            {
                return true;
            }
            if (bodyLayerId == BoardCopperLayer.BottomSolderLayerId && layerId == BoardCopperLayer.BottomBikiniCoverlayId)
            {
                return true;
            }
            return bodyLayerId == layerId;
        }

        /// <summary>
        /// This is an iterator, so nothing runs until it is enumerated. The ScopesLogger is
        /// disposed when enumeration finishes or the enumerator is disposed. Pads, regions and
        /// fills are yielded in that order, each tagged with its region type.
        /// </summary>
        private IEnumerable<BoardCopperRegion> CollectCopperRegions(Dictionary<TObjectId, List<IPCB_Primitive>> sortedPrimitives, bool includePads, bool includeRegions)
        {
            using (new ScopesLogger(errorHandlingService, true))
            {
                if (!includePads && !includeRegions)
                {
                    yield break;
                }

                // One counter is shared by all three loops, so the progress budget covers pads,
                // regions and fills together.
                var regionCounter = 0;
                if (includePads)
                {
                    // The indexer throws if the key is missing. The dictionary from
                    // CreateSortedPrimitivesDictionary holds every key used here.
                    foreach (IPCB_Primitive pad in sortedPrimitives[TObjectId.ePadObject])
                    {
                        var copperRegionFromPad = GetCopperRegion(pad);
                        if (copperRegionFromPad != null)
                        {
                            copperRegionFromPad.RegionType = BoardCopperRegionType.Pad;
                            yield return copperRegionFromPad;
                        }
                        
                        // The counter grows only while it is below 1000 and triggers an update
                        // when its value before the increment is a multiple of 100. That gives
                        // updates at 0, 100, …, 900: ten in all, after which the counter stays at
                        // 1000.
                        if (regionCounter < 1000 && regionCounter++ % 100 == 0)
                        {
                            progressUtil.Update(true);
                        }
                    }
                }

                if (includeRegions)
                {
                    foreach (IPCB_Primitive region in sortedPrimitives[TObjectId.eRegionObject])
                    {
                        var copper = GetCopperRegion(region);
                        if (copper != null)
                        {
                            copper.RegionType = BoardCopperRegionType.Region;
                            yield return copper;
                        }

                        if (regionCounter < 1000 && regionCounter++ % 100 == 0)
                        {
                            progressUtil.Update(true);
                        }
                    }

                    // Fills are exported with the same Region type as region primitives.
                    foreach (IPCB_Primitive region in sortedPrimitives[TObjectId.eFillObject])
                    {
                        var copper = GetCopperRegion(region);
                        if (copper != null)
                        {
                            copper.RegionType = BoardCopperRegionType.Region;
                            yield return copper;
                        }

                        if (regionCounter < 1000 && regionCounter++ % 100 == 0)
                        {
                            progressUtil.Update(true);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns true at the first polygon on an electrical layer whose hatch style is not solid.
        /// An empty sequence returns false. The foreach cast throws for any item that is not an
        /// IPCB_Polygon.
        /// </summary>
        private bool IsHasHatchedCopperPolygons(IEnumerable<IPCB_Primitive> polyObjects)
        {
            foreach (IPCB_Polygon polygon in polyObjects)
            {
                if (new V7_Layer(polygon.GetState_Layer()).IsElectricalLayer() && polygon.GetState_PolyHatchStyle() != TPolyHatchStyle.ePolySolid)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Tracks on internal plane layers are dropped, and the rest are packed into polylines. A
        /// track whose cast or layer lookup throws is reported as a Connection warning and left
        /// out.
        /// </summary>
        private IEnumerable<BoardTrack> CollectTracks(IEnumerable<IPCB_Primitive> tracks, List<IssueDescriptor> issues)
        {
            using (new ScopesLogger(errorHandlingService, true))
            {
                var result = new List<IPCB_Track>();
                IPCB_LayerStack layerStack = board.GetState_LayerStack();
                foreach (IPCB_Primitive prim in tracks)
                {
                    try
                    {
                        IPCB_Track track = (IPCB_Track)prim;
                        TV6_Layer trackLayerId = track.GetState_Layer();
                        // The layer is looked up in the board's layer stack so its V7 ID can be
                        // checked for the internal plane category.
                        if (!new V7_Layer(layerStack.LayerObject(trackLayerId).V7_LayerID()).IsInternalPlaneLayer())
                        {
                            result.Add(track);
                        }
                    }
                    catch (Exception exception)
                    {
                        var message = string.Format(LocalizedStrings.Unable_export_track, prim.GetState_Identifier(), exception.Message);
                        issues.Add(new IssueDescriptor {Level = LogEntry.Status.Warning, Message = message, LogType = LogEntry.LogType.Precheck, ObjectType = BoardObjectType.Connection});
                        errorHandlingService.LogError(message, exception, status: LogEntry.Status.Warning);
                    }
                }

                return AdBoardUtil.PackTrackSegmentsIntoPolylines(board, result);
            }
        }

        /// <summary>
        /// Casts each primitive to a via and converts it with GetVia. Null results are skipped, and
        /// failures are reported as PlatedHole warnings.
        /// </summary>
        private IEnumerable<BoardVia> CollectVias(IEnumerable<IPCB_Primitive> viaPrimitives, List<IssueDescriptor> issues)
        {
            using (new ScopesLogger(errorHandlingService, true))
            {
                var viaObjs = new List<BoardVia>();
                foreach (IPCB_Primitive primitive in viaPrimitives)
                {
                    try
                    {
                        IPCB_Via via = (IPCB_Via)primitive;
                        BoardVia boardVia = GetVia(via);
                        if (boardVia != null)
                        {
                            viaObjs.Add(boardVia);
                        }
                    }
                    catch (Exception exception)
                    {
                        var message = String.Format(LocalizedStrings.Unable_export_via, primitive.GetState_Identifier(), exception.Message);
                        issues.Add(new IssueDescriptor {Level = LogEntry.Status.Warning, Message = message, LogType = LogEntry.LogType.Precheck, ObjectType = BoardObjectType.PlatedHole});
                        errorHandlingService.LogError(message, exception, status: LogEntry.Status.Warning);
                    }
                }

                return viaObjs;
            }
        }

        /// <summary>
        /// Collects the designators of components that have a non-empty variant name. The HashSet
        /// collapses repeated designators into one entry.
        /// </summary>
        private HashSet<string> GetComponentDesignatorsWithAlternations(IEnumerable<IPCB_Primitive> componentObjs)
        {
            var variedDesignators = new HashSet<string>();
            foreach (IPCB_Component component in componentObjs.Cast<IPCB_Component>())
            {
                var variant = AdBoardUtil.GetComponentVariantName(component);
                var designator = AdBoardUtil.GetComponentDesignator(component);
                if (!string.IsNullOrEmpty( variant ))
                {
                    variedDesignators.Add(designator);
                }
            }

            return variedDesignators;
        }

        /// <summary>
        /// Converts components first and then free 3D bodies into component types, both sharing
        /// compTypes and allDesignators. Once both loops finish, the gathered designators are
        /// checked for the reserved symbol, and any issues go into the same list.
        /// </summary>
        private List<BoardComponentType> CollectComponentTypes(IEnumerable<IPCB_Primitive> componentObjs, IEnumerable<IPCB_Primitive> componentBodyObjs, ComponentVariationsCollector componentVariations, List<SplitLine> splitLines, Dictionary<string, BoardRegion> boardRegions, List<BoardHole> boardHoles, List<string>deinedComponentDesignators, List<IssueDescriptor> issues)
        {
            using (new ScopesLogger(errorHandlingService, true))
            {
                // Keys are compared ignoring case, so type keys that differ only in case map to
                // one BoardComponentType.
                var compTypes = new Dictionary<string, BoardComponentType>(StringComparer.InvariantCultureIgnoreCase);
                var allDesignators = new HashSet<string>();
                // The region polylines are computed once here and reused for every component,
                // instead of once per component.
                var regionPolylineMap = GetRegionToPolylineDict(boardRegions);

                foreach (IPCB_Primitive primitive in componentObjs)
                {
                    try
                    {
                        IPCB_Component component = (IPCB_Component)primitive;
                        GetComponent(component, compTypes, this.designators, allDesignators, componentVariations, true, deinedComponentDesignators, splitLines, regionPolylineMap, boardHoles, issues);
                    }
                    catch (Exception exception)
                    {
                        var message = String.Format(LocalizedStrings.Unable_export_component, primitive.GetState_Identifier(), exception.Message);
                        issues.Add(new IssueDescriptor {Level = LogEntry.Status.Warning, Message = message, LogType = LogEntry.LogType.Precheck, ObjectType = BoardObjectType.Component});
                        errorHandlingService.LogError(message, exception, status: LogEntry.Status.Warning);
                    }
                }

                foreach (IPCB_Primitive primitive in componentBodyObjs)
                {
                    try
                    {
                        // Free bodies are converted into the same compTypes and allDesignators as
                        // the components, so clashes between the two groups are seen by the same
                        // collections.
                        GetStandaloneComponentBody((IPCB_ComponentBody)primitive, compTypes, this.designators, allDesignators);
                    }
                    catch (Exception exception)
                    {
                        var message = String.Format(LocalizedStrings.Unable_export_free_3d_body, primitive.GetState_Identifier(), exception.Message);
                        issues.Add(new IssueDescriptor {Level = LogEntry.Status.Warning, Message = message, LogType = LogEntry.LogType.Precheck, ObjectType = BoardObjectType.Component});
                        errorHandlingService.LogError(message, exception, status: LogEntry.Status.Warning);
                    }
                }

                AdBoardUtil.EnsureNoDesignatorsWithReservedSymbol(allDesignators, errorHandlingService, issues);

                return compTypes.Values.ToList();
            }
        }

        /// <summary>
        /// Maps each board region to its polyline shape. A null or empty input gives an empty
        /// dictionary, and entries are keyed by region object, not by name.
        /// </summary>
        private Dictionary<BoardRegion, PolylineShape> GetRegionToPolylineDict(Dictionary<string, BoardRegion> boardRegions)
        {
            var dict = new Dictionary<BoardRegion, PolylineShape>();
            if (boardRegions == null || !boardRegions.Any())
            {
                return dict;
            }

            foreach (var boardRegion in boardRegions.Values)
            {
                var polyline = TopologyHelper.ToPolyline(boardRegion.Shape, true);
                dict[boardRegion] = polyline;
            }

            return dict;
        }

        /// <summary>
        /// Builds new empty lists on every call, one per object type. Every key that
        /// CollectCopperRegions indexes is present.
        /// </summary>
        private Dictionary<TObjectId, List<IPCB_Primitive>> CreateSortedPrimitivesDictionary()
        {
            return new Dictionary<TObjectId, List<IPCB_Primitive>>
            {
                {TObjectId.eComponentObject, new List<IPCB_Primitive>()},
                {TObjectId.eComponentBodyObject, new List<IPCB_Primitive>()},
                {TObjectId.ePadObject, new List<IPCB_Primitive>()},
                {TObjectId.eViaObject, new List<IPCB_Primitive>()},
                {TObjectId.eRegionObject, new List<IPCB_Primitive>()},
                {TObjectId.eTrackObject, new List<IPCB_Primitive>()},
                {TObjectId.eFillObject, new List<IPCB_Primitive>()},
                {TObjectId.ePolyObject, new List<IPCB_Primitive>()}
            };
        }
    }
}
