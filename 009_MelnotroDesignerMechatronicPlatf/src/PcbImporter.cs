/*
 * Applies mechanical design changes back onto a PCB board. ApplyBoardChanges flattens the change
 * groups and dispatches each item by change type to an Apply method, which adds, removes, moves,
 * reshapes, locks or edits board primitives. Existing primitives are found through a
 * caller-supplied index keyed by unique ID or designator. New ones come from the PCB server object
 * factory and are added between BeginModify and EndModify calls. Shapes become polygon segments
 * through GetPolySegmentsFromShape, or go to ShapeToPCBFactory when the target implements
 * IPCB_RegionShape2. A board reload rebuilds the outline, either as named rigid-flex board regions
 * or as one outline cut by split lines, and each change runs in its own try block so a failure is
 * logged and the rest still run.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.PCB;
using Melnotro.Designer.Mechatronic.Contracts.Composition;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using static Melnotro.Designer.Mechatronic.Contracts.LogEntry;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.Platform.Properties;
using PCB;
using TObjectSet = PCB.TObjectSet;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace Melnotro.Designer.Mechatronic.Platform
{
    /// <summary>
    /// This class encapsulates all the data and operations needed to reverse import changes back to PCB.
    /// </summary>
    internal class PcbImporter
    {
        /// <summary>
        /// The board that every change is written to. It is set once in the constructor, and every
        /// Apply, Add and Remove method reads and modifies it.
        /// </summary>
        private IPCB_Board board;
        private readonly IComponentCompositionService compositionService;
        private readonly IBoardGeometryService boardGeometryService;
        private readonly IErrorHandlingService errorHandlingService;
        /// <summary>
        /// Built in the constructor from the resolved settings, connection and error services. It
        /// is read for EnableComponentsRecognition when choosing how to add a component, and it is
        /// passed to SetComponentIds when stamping new components.
        /// </summary>
        private readonly ServerSettingsLazyCache serverSettingsCache;
        private readonly IDesignChangesPolicy designChangesPolicy;
        private readonly IServerConnectionService serverConnectionService;
        /// <summary>
        /// Read once per instance. When false, keepouts are still created and updated, but the
        /// per-object restriction flags (via, track, copper, SMD pad, TH pad) are not written.
        /// </summary>
        private readonly bool keepoutRestrictionsSupported = DXP.IClientHelper.ProductInfo(DXP.GlobalVars.Client).SupportsUIFeature("PCB_KeepoutRestrictions", true);
        /// <summary>
        /// Read once per instance. When false, a non-restriction keepout area cannot become a
        /// confinement rule, and AddKeepout logs a warning and skips it.
        /// </summary>
        private readonly bool pcbRoomsSupported = DXP.IClientHelper.ProductInfo(DXP.GlobalVars.Client).SupportsUIFeature("PCB_Rooms", true);

        /// <summary>
        /// Resolves every service it needs from the composition service before checking the vault,
        /// so all fields are set when the check runs. If the enterprise vault is disabled or has no
        /// GUID, the constructor throws InformationMessageException and the caller gets no
        /// importer.
        /// </summary>
        public PcbImporter(IPCB_Board board, IComponentCompositionService compositionService)
        {
            this.compositionService = compositionService;
            boardGeometryService = compositionService.Resolve<IBoardGeometryService>();
            errorHandlingService = compositionService.Resolve<IErrorHandlingService>();
            serverConnectionService = compositionService.Resolve<Contracts.IServerConnectionService>();
            serverSettingsCache = new ServerSettingsLazyCache(compositionService.Resolve<IServerSettingsService>(), serverConnectionService, errorHandlingService);
            designChangesPolicy = compositionService.Resolve<IDesignChangesPolicy>();
            this.board = board;
            if (!FindProjectVault())
                throw new InformationMessageException(LocalizedStrings.MessageNotLoggedToLinkedValt);
        }
        /// <summary>
        /// Tries the unique ID first and falls back to the designator when the ID is null, empty or
        /// not in the index. For example, if the ID is missing from the index but the designator is
        /// present, the designator's primitive is returned. The result is null only when neither
        /// key is found.
        /// </summary>
        private static IPCB_Primitive GetBoardPrimitive(Dictionary<string, IPCB_Primitive> index, string designator, string uniqueID = null)
        {
            IPCB_Primitive boardPrimitive;
            if (string.IsNullOrEmpty(uniqueID) || !index.TryGetValue(uniqueID, out boardPrimitive))
                index.TryGetValue(designator, out boardPrimitive);

            return boardPrimitive;
        }

        /// <summary>
        /// Sets the polygon's point count to the number of segments, writes segments in order to
        /// indexes 0 through n−1, and then calls Rebuild. An empty array sets the count to zero and
        /// still rebuilds.
        /// </summary>
        private static void SetPolygonFromSegments(IPCB_Polygon polygon, PolySegment[] segments)
        {
            polygon.SetState_PointCount(segments.Length);
            int index = 0;
            foreach (PolySegment segment in segments)
            {
                polygon.SetState_Segments(index, segment);
                index++;
            }
            polygon.Rebuild();
        }

        /// <summary>
        /// Flattens a shape into PCB polygon segments. A non-complex shape is first wrapped in a
        /// one-element ComplexShape, so a single loop handles both cases. Each polyline vertex
        /// becomes a line segment, each arc becomes an arc segment joined to the running end point,
        /// and each circle becomes a full 0–360 arc. Shape types with no case add nothing.
        /// </summary>
        private static PolySegment[] GetPolySegmentsFromShape(GeometricShape shape)
        {
            ComplexShape complexShape;
            if (shape.ShapeType == GeometricShapeType.Complex)
            {
                complexShape = (ComplexShape)shape;
            }
            else
            {
                complexShape = new ComplexShape { Shapes = new GeometricShape[] { shape } };
            }

            List<PolySegment> segments = new List<PolySegment>();
            
            int shapesCount = complexShape.Shapes.Length;
            // The last point the path reached. Arcs use it to decide which of their two ends joins
            // the previous shape. It starts as null and is reset to null after a circle.
            BoardPoint? previosPoint = null;
            for (int shapeIndex = 0; shapeIndex < shapesCount; shapeIndex++)
            {
                GeometricShape currentShape = complexShape.Shapes[shapeIndex];
                GeometricShape nextShape;
                if (shapeIndex < (shapesCount - 1))
                {
                    nextShape = complexShape.Shapes[shapeIndex + 1];
                }

                switch (currentShape.ShapeType)
                {
                    case GeometricShapeType.Polyline:
                        {
                            PolylineShape polylineShape = (PolylineShape)currentShape;
                            int pointsCount = polylineShape.Points.Length;
                            // Each vertex becomes one line segment at that point. The running
                            // point moves to each vertex in turn, so after the loop it holds the
                            // polyline's last point.
                            for (int pointIndex = 0; pointIndex < pointsCount; pointIndex++)
                            {
                                BoardPoint point = polylineShape.Points[pointIndex];
                                previosPoint = point;
                                segments.Add(new PolySegment
                                {
                                    Kind = TPolySegmentType.ePolySegmentLine,
                                    Vx = point.X,
                                    Vy = point.Y
                                });
                            }
                        }
                        break;
                    case GeometricShapeType.Arc:
                        {
                            ArcShape arcShape = (ArcShape)currentShape;

                            double arcStartX, arcStartY, arcEndX, arcEndY, arcCenterX, arcCenterY;
                            // Converts the arc's center, radius and two angles into start and end
                            // coordinates. The included-angle output is discarded. The false
                            // argument is passed as given.
                            MathUtilities.ArcFromCenterRadiusTwoAnglesToStartEndIncludedAngle
                                (arcShape.Center.X, arcShape.Center.Y, arcShape.Radius, arcShape.StartAngle, arcShape.EndAngle, false,
                                 out arcStartX, out arcStartY, out arcEndX, out arcEndY, out _);

                            // The segment vertex defaults to the arc's start. If a previous point
                            // exists and the start is not within the 20-unit tolerance of it, the
                            // arc is taken as meeting the path at its end instead. The vertex then
                            // becomes the end and the start is recorded as the new running point.
                            // Coordinates are truncated by the int casts, so 10.9 becomes 10.
                            BoardPoint segmentEndPoint = new BoardPoint((int)arcStartX, (int)arcStartY);
                            if (previosPoint != null && !segmentEndPoint.IsCloseTo(previosPoint.Value, 20))
                            {
                                segmentEndPoint = new BoardPoint((int)arcEndX, (int)arcEndY);
                                previosPoint = new BoardPoint((int)arcStartX, (int)arcStartY);
                            }
                            else
                            {
                                // The start joined the previous point, or there was no previous
                                // point, so the path continues from the arc's end.
                                previosPoint = new BoardPoint((int)arcEndX, (int)arcEndY);
                            }

                            // For a clockwise arc the two angles are swapped before they are
                            // stored. For example, a clockwise arc from 90 to 0 is written with
                            // Angle1 0 and Angle2 90.
                            double startAngle = arcShape.StartAngle;
                            double endAngle = arcShape.EndAngle;
                            if (arcShape.Clockwise)
                            {
                                double a = startAngle;
                                startAngle = endAngle;
                                endAngle = a;
                            }

                            segments.Add(new PolySegment
                            {
                                Kind = TPolySegmentType.ePolySegmentArc,
                                Cx = arcShape.Center.X,
                                Cy = arcShape.Center.Y,
                                Vx = segmentEndPoint.X,
                                Vy = segmentEndPoint.Y, 
                                Angle1 = startAngle,
                                Angle2 = endAngle,
                                Radius = arcShape.Radius
                            });
                        }
                        break;
                    // A circle becomes one arc segment that sweeps 0 to 360 degrees about its
                    // center with half the diameter as its radius. No vertex is set. The running
                    // point is cleared, so an arc that follows is not matched against the circle.
                    case GeometricShapeType.Circle:
                        {
                            CircleShape circleShape = (CircleShape)currentShape;
                            segments.Add(new PolySegment
                            {
                                Kind = TPolySegmentType.ePolySegmentArc,
                                Cx = circleShape.Center.X,
                                Cy = circleShape.Center.Y,
                                Angle1 = 0,
                                Angle2 = 360,
                                Radius = circleShape.Diameter / 2
                            });
                            previosPoint = null;
                        }
                        break;
                    default:
                        break;
                }
            }

            return segments.ToArray();
        }
        /// <summary>
        /// Places a freshly loaded component from its MCAD data and returns whether it was placed.
        /// If MCAD placement fails, the component still goes ahead in two cases: it has exactly one
        /// body, or it has no bodies and at least one through-hole pad. More than one body, or no
        /// bodies and no through-hole pad, logs a warning and returns false. The caller then
        /// destroys the component.
        /// </summary>
        private static bool SetComponentLocation(IPCB_Board board, IPCB_Component pcbComponent, BoardComponent boardComponent, IBoardGeometryService boardGeometryService, IErrorHandlingService errorHandlingService)
        {
            BoardZRange boardZRange = board.GetComponentBoardZRange();
            BoardComponentPlacementData placement;
            
            if (!pcbComponent.GetComponentPlacementFromMcadData(boardComponent, boardZRange, boardGeometryService, errorHandlingService, out placement))
            {
                bool needOrientationFlag = false;

                List<IPCB_ComponentBody> componentBodies = pcbComponent.GetChildComponentBodies();
                if(componentBodies.Count > 1)
                    needOrientationFlag = true; // More than 1 body -> orientation can be defined only from MCAD data
                else
                {
                    if(componentBodies.Count == 0)
                    {
                        if(!pcbComponent.GetChildPads().Where(pad => pad.IsThroughHole()).Any())
                            needOrientationFlag = true; // There are not SMD pads -> orientation can be defined only from MCAD data
                    }

                }

                if(needOrientationFlag)
                {
                    errorHandlingService.LogWarning(string.Format(LocalizedStrings.Unable_define_proper_orientation_of_component__0_, boardComponent.Designator));
                    return false;
                }
            }

            // On the fallback path the out placement is still used as filled by
            // GetComponentPlacementFromMcadData.
            BoardComponentPlacement boardComponentSide = placement.Placement;
            int x = Convert.ToInt32(placement.Location.X);
            int y = Convert.ToInt32(placement.Location.Y);
            double rotation = placement.Rotation;
            // Only Bottom maps to the bottom layer. Top and any other placement value map to the
            // top layer.
            var layer = boardComponentSide == BoardComponentPlacement.Bottom ? TV6_Layer.eBottomLayer : TV6_Layer.eTopLayer;

            // The layer and rotation are set before MoveToXY. The rotation first goes through
            // NormalizeAngle with a 360 period.
            pcbComponent.SetState_Layer(layer);
            pcbComponent.SetState_Rotation(MathUtilities.NormalizeAngle(rotation, 360));
            pcbComponent.MoveToXY(x, y);
            return true;
        }
        /// <summary>
        /// Walks all board primitives with the filter narrowed to region objects. It returns the
        /// first board region that is not a simple region and is not part of a component, or null
        /// if there is none. BuildBoardByBoardShape uses it to keep the region name across a
        /// split-region rebuild.
        /// </summary>
        private IPCB_Region GetFirstBoardRegion()
        {
            var boardRegionIterator = board.BoardIterator_Create();
            boardRegionIterator.SetState_FilterAll();
            boardRegionIterator.AddFilter_ObjectSet(new TObjectSet(new TObjectId[] { TObjectId.eRegionObject}));

            IPCB_Primitive primitive = boardRegionIterator.FirstPCBObject();
            while (primitive != null)
            {
                var region = primitive as IPCB_BoardRegion;
                if (region != null && !region.IsSimpleRegion() && !region.GetState_InComponent())
                    return region;

                primitive = boardRegionIterator.NextPCBObject();
            }
            return null;
        }

        /// <summary>
        /// True only when the enterprise vault from the DXP server manager is enabled and has a
        /// non-empty GUID. The constructor refuses to build an importer otherwise.
        /// </summary>
        private bool FindProjectVault()
        {
            Rt_EDMS.IEDMS_Vault vault = DXP.IEDMS_DXPServerManagerHelper.GetEnterpriseVault(EDP.Utils.GetDXPServerManager());
            return vault.GetEnabled() && !String.IsNullOrEmpty(vault.GetVaultGUID());
        }

        /// <summary>
        /// Handles a ReloadBoard change. It does nothing if the board has no outline, and it wraps
        /// all rebuilding in BeginModify/EndModify on the outline, with EndModify in finally. Named
        /// regions with bending lines are used only when four things hold: the board is in
        /// rigid-flex 2 mode, the setting is on, the data has several regions, and every region has
        /// a shape. Otherwise the outline is rebuilt from the single board shape.
        /// </summary>
        private void ApplyBoardOutlineChange(IDesignData data, Dictionary<string, IPCB_LayerStack> boardRegionLayerStackMapping)
        {
            using (var logger = new ScopesLogger(errorHandlingService))
            {

                IPCB_BoardOutline pcbBoardOutline = board.GetState_BoardOutline();
                if (pcbBoardOutline == null)
                    return;

                pcbBoardOutline.BeginModify();
                try
                {
                    logger.Trace("Building board outline");

                    if (board.IsRigidFlex2Mode() && AdBoardUtil.IsRigidFlex2ModeSettingOn() && data.IsMultiRegion() &&
                        data.BoardRegions.All(x => x.Value.HasShape()))
                    {
                        ApplyBoardRegionsAndBendingChanges(data, boardRegionLayerStackMapping, data.BoardSplitLines);
                    }
                    else
                    {
                        BuildBoardByBoardShape(data, boardRegionLayerStackMapping);
                    }
                    // Runs after either rebuild path and before EndModify, but it is skipped if a
                    // rebuild throws.
                    board.EnableAllPrimitives(true);
                }
                finally
                {
                    pcbBoardOutline.EndModify();
                }
            }
        }
        /// <summary>
        /// Turns the data's named regions into board regions by name. Internal points are repaired
        /// first. The regions are then split into add, delete and update sets. Existing bending
        /// lines are deleted before any region changes. New ones are created last, after regions
        /// are deleted, added and updated, because each new line is attached to regions by name.
        /// </summary>
        private void ApplyBoardRegionsAndBendingChanges(IDesignData data, Dictionary<string, IPCB_LayerStack> boardRegionLayerStackMapping, List<SplitLine> splitLines)
        {
            using (new ScopesLogger(errorHandlingService, true))
            {
                EnsureBoardRegionInternalPoints(data);

                if (data.BoardRegions != null)
                {
                    Dictionary<string, BoardRegion> regionsToAdd;
                    Dictionary<string, IPCB_BoardRegion> regionsToDelete;
                    Dictionary<string, IPCB_BoardRegion> regionsToUpdate;
                    GetRegionsChanges(data.BoardRegions, out regionsToAdd, out regionsToDelete, out regionsToUpdate);
                    DeleteBendingLines();
                    DeleteBoardRegions(regionsToDelete);
                    AddBoardRegions(regionsToAdd, boardRegionLayerStackMapping, splitLines);
                    UpdateBoardRegions(regionsToUpdate, data.BoardRegions);
                    CreateBendingLines(data.BoardBendingLines);
                }
            }
        }
        /// <summary>
        /// Every name here came from GetRegionsChanges, which only puts names that exist in the
        /// data dictionary into the update set, so the indexer lookup finds an entry. Each region
        /// is given the data shape's segments and 3D lock and is then redrawn.
        /// </summary>
        private void UpdateBoardRegions(Dictionary<string, IPCB_BoardRegion> regionsToUpdate, Dictionary<string, BoardRegion> boardRegions)
        {
            using (var logger = new ScopesLogger(errorHandlingService))
            {
                foreach (KeyValuePair<string, IPCB_BoardRegion> kvp in regionsToUpdate)
                {
                    var boardRegionName = kvp.Key;
                    logger.Debug("Updating board region '" + boardRegionName + "'");

                    IPCB_BoardRegion pcbBoardRegion = kvp.Value;
                    BoardRegion boardRegion = boardRegions[boardRegionName];
                    PolySegment[] segments = GetPolySegmentsFromShape(boardRegion.Shape);
                    AdBoardGeometryUtility.SetRegionSegments(pcbBoardRegion as IPCB_RegionShape, segments, true);
                    pcbBoardRegion.SetState_Locked3D(boardRegion.IsLocked3d);
                    pcbBoardRegion.GraphicallyInvalidate();
                }
            }
        }

        /// <summary>
        /// Removes each region in the delete set from the board. The dictionary key is used only
        /// for the debug message.
        /// </summary>
        private void DeleteBoardRegions(Dictionary<string, IPCB_BoardRegion> regionsToDelete)
        {
            using (var logger = new ScopesLogger(errorHandlingService))
            {
                foreach (KeyValuePair<string, IPCB_BoardRegion> kvp in regionsToDelete)
                {
                    logger.Debug("Deleting board region '" + kvp.Key + "'");
                    board.RemovePCBObject(kvp.Value);
                }
            }
        }

        /// <summary>
        /// Creates each missing region through the board region manager, gives it the data shape
        /// and adds it to the board before setting its layer stack, name and 3D lock. The layer
        /// stack list is read once for all regions. If no stack is found, a warning is logged and
        /// the region is still added and named, with no stack assigned.
        /// </summary>
        private void AddBoardRegions(
            Dictionary<string, BoardRegion> regionsToAdd,
            Dictionary<string, IPCB_LayerStack> boardRegionLayerStackMapping,
            List<SplitLine> splitLines)
        {
            using (var logger = new ScopesLogger(errorHandlingService))
            {
                IPCB_BoardRegionsManager boardRegionManager = ((IPCB_BoardEx)board).GetState_BoardRegionManager();
                var layerStacks = GetLayerStacks();
                foreach (var regionToAdd in regionsToAdd.Values)
                {
                    logger.Debug("Adding board region '" + regionToAdd.Name + "'");

                    IPCB_BoardRegion pcbBoardRegion = boardRegionManager.CreateBoardRegion();
                    PolySegment[] segments = GetPolySegmentsFromShape(regionToAdd.Shape);
                    AdBoardGeometryUtility.SetRegionSegments(pcbBoardRegion as IPCB_RegionShape, segments, true);
                    board.AddPCBObject(pcbBoardRegion);

                    IPCB_LayerStack layerStack = FindRegionLayerStack(regionToAdd, boardRegionLayerStackMapping, layerStacks, splitLines);
                    if (layerStack != null)
                        pcbBoardRegion.SetState_LayerStack(layerStack);
                    else
                        errorHandlingService.LogWarning(LocalizedStrings.MessageCannotFindLayerStackForRegion + regionToAdd.Name, LogType.General, "Board");

                    pcbBoardRegion.SetState_Name(regionToAdd.Name);
                    pcbBoardRegion.SetState_Locked3D(regionToAdd.IsLocked3d);
                }
            }
        }
        /// <summary>
        /// Compares board regions with data regions by name. For example, if the board has A and B
        /// and the data has B and C, then B is updated, A is deleted and C is added. Two board
        /// regions with the same name make Dictionary.Add throw, because the first loop adds names
        /// without checking for duplicates.
        /// </summary>
        private void GetRegionsChanges(Dictionary<string, BoardRegion> boardRegions,
            out Dictionary<string, BoardRegion> regionsToAdd, out Dictionary<string, IPCB_BoardRegion> regionsToDelete, out Dictionary<string, IPCB_BoardRegion> regionsToUpdate)
        {
            regionsToAdd = new Dictionary<string, BoardRegion>();
            regionsToDelete = new Dictionary<string, IPCB_BoardRegion>();
            regionsToUpdate = new Dictionary<string, IPCB_BoardRegion>();

            IPCB_BoardRegionsManager boardRegionManager = ((IPCB_BoardEx)board).GetState_BoardRegionManager();
            for (int i = 0; i < boardRegionManager.GetProperty_BoardRegionCount(); i++)
            {
                IPCB_BoardRegion pcbBoardRegion = boardRegionManager.GetProperty_BoardRegion(i);
                string name = pcbBoardRegion.GetState_Name();

                if (boardRegions.ContainsKey(name))
                    regionsToUpdate.Add(name, pcbBoardRegion);
                else
                    regionsToDelete.Add(name, pcbBoardRegion);
            }

            foreach (BoardRegion region in boardRegions.Values)
            {
                string name = region.Name;
                if (!regionsToUpdate.ContainsKey(name) && !regionsToDelete.ContainsKey(name))
                    regionsToAdd.Add(name, region);
            }
        }

        /// <summary>
        /// Deletes every bending line on the outline, starting from the last index. Going backwards
        /// means each deletion only shifts the indexes of lines already visited.
        /// </summary>
        private void DeleteBendingLines()
        {
            using (var logger = new ScopesLogger(errorHandlingService, true))
            {
                IPCB_BoardOutline pcbBoardOutline = board.GetState_BoardOutline();
                for (int i = pcbBoardOutline.GetState_BendingLinesCount() - 1; i >= 0; i--)
                {
                    IPCB_BendingLine bendingLine = pcbBoardOutline.GetState_BendingLine(i);
                    pcbBoardOutline.DeleteBendingLine(bendingLine);
                }
            }

        }

        /// <summary>
        /// A null list does nothing. Each line is created on the outline. If any creation returns
        /// null, an error is logged and the method returns, so later lines in the list are not
        /// created. Named affected regions are attached, and empty names are skipped. A line with
        /// no affected regions gets a warning and is attached to whatever region lies under its
        /// midpoint, if any.
        /// </summary>
        private void CreateBendingLines(List<BendingLine> bendingLines)
        {
            if (bendingLines != null)
            {
                using (var logger = new ScopesLogger(errorHandlingService))
                {
                    IPCB_BoardEx2 is_boardEx = board as IPCB_BoardEx2;
                    IPCB_BoardOutline pcbBoardOutline = board.GetState_BoardOutline();

                    foreach (BendingLine bendingLine in bendingLines)
                    {
                        logger.Debug(bendingLine.FormatBoardLine("Adding bending line {0} - {1}"));
                        IPCB_BendingLine pcbBendingLine = CreateBendingLine(pcbBoardOutline, bendingLine);
                        if (pcbBendingLine == null)
                        {
                            errorHandlingService.LogError(bendingLine.FormatBoardLine(LocalizedStrings.MessageCannotCreateBend));
                            return;
                        }
                        if (bendingLine.HasAffectedRegions())
                        {
                            foreach (string regionName in bendingLine.AffectedRegions)
                                if (!string.IsNullOrEmpty(regionName))
                                    pcbBendingLine.AddRegion(regionName);
                        }
                        else
                        {
                            errorHandlingService.LogWarning(bendingLine.FormatBoardLine(LocalizedStrings.MessageBendingLineHasNoAffectedReions));
                            // The midpoint uses integer division, so ends at (0,0) and (1001,401)
                            // give (500,200).
                            BoardPoint p = new BoardPoint((bendingLine.StartPoint.X + bendingLine.EndPoint.X) / 2,
                                                          (bendingLine.StartPoint.Y + bendingLine.EndPoint.Y) / 2);
                            IPCB_BoardRegion pcbBoardRegion = is_boardEx.GetBoardRegionAtPoint(p.X, p.Y);
                            if (pcbBoardRegion != null)
                                pcbBendingLine.AddRegion(pcbBoardRegion.GetState_Name());
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the board from the single outline shape. After the outline is reshaped and
        /// resized, the board is either kept as one region, with its old name restored, or cut with
        /// split lines. In the split case, each data region is matched to a new board region by its
        /// internal point and given its layer stack, name and 3D lock. Bending lines are then
        /// created on the region under their midpoints.
        /// </summary>
        private void BuildBoardByBoardShape(IDesignData data, Dictionary<string, IPCB_LayerStack> boardRegionLayerStackMapping)
        {
            using (var logger = new ScopesLogger(errorHandlingService, true))
            {
                IPCB_BoardOutline pcbBoardOutline = board.GetState_BoardOutline();
                ComplexShape boardOutline = data.BoardOutline;

                // Outlines that implement IPCB_RegionShape2 take the complex shape directly and
                // are rebuilt. Other outlines get flattened segments through
                // SetPolygonFromSegments.
                if (pcbBoardOutline is IPCB_RegionShape2)
                {
                    ShapeToPCBFactory.SetPCBRegionFromShape(pcbBoardOutline as IPCB_RegionShape2, boardOutline, false);
                    pcbBoardOutline.Rebuild();
                }
                else
                {
                    PolySegment[] segments = GetPolySegmentsFromShape(boardOutline);
                    SetPolygonFromSegments(pcbBoardOutline, segments);
                }
                


                // Re-calculates Board Outline bounding box which has to be done manually at this point
                ((IPCB_Group)pcbBoardOutline).SetState_XSizeYSize();

                var is_boardEx = board as IPCB_BoardEx2;
                // The single-region path is taken when there are no split lines, or when the board
                // does not implement IPCB_BoardEx2, which the multi-region path needs for point
                // lookups.
                if (data.BoardSplitLines == null || data.BoardSplitLines.Count == 0 || is_boardEx == null)
                {
                    logger.Debug("Building single region board");
                    // The first region's name is read before the rebuild. The region is then
                    // looked up again afterwards rather than reused, and the saved name is written
                    // back only if it was not empty.
                    string currentName = GetFirstBoardRegion()?.GetState_Name();
                    board.RebuildSplitBoardRegions(true);
                    if (!string.IsNullOrEmpty(currentName))
                        GetFirstBoardRegion()?.SetState_Name(currentName);
                }
                else
                {
                    logger.Debug("Building multiregion board");
                    // Internal points must be valid before the loop below, because it finds each
                    // board region by its data region's internal point.
                    EnsureBoardRegionInternalPoints(data);

                    logger.Trace("Removing split and bending lines");
                    // The rebuild is called with true before any split line is added. It is called
                    // with false only after every split line is in place, and the new regions are
                    // looked up only after that second call.
                    board.RebuildSplitBoardRegions(true);

                    foreach (SplitLine splitLine in data.BoardSplitLines)
                    {
                        logger.Trace($"Adding split line between region '{splitLine.LeftRegionName}' and '{splitLine.RightRegionName}'");
                        CoordPoint startPoint = new CoordPoint { X = splitLine.StartPoint.X, Y = splitLine.StartPoint.Y };
                        CoordPoint endPoint = new CoordPoint { X = splitLine.EndPoint.X, Y = splitLine.EndPoint.Y };
                        IPCB_BoardOutlineHelper.CreateSplitLine(pcbBoardOutline, startPoint, endPoint);
                    }

                    logger.Debug("Creating new regions");
                    board.RebuildSplitBoardRegions(false);

                    if (data.BoardRegions != null && is_boardEx != null)
                    {
                        var layerStacks = GetLayerStacks();

                        logger.Trace("Updating board region properties");
                        foreach (BoardRegion boardRegion in data.BoardRegions.Values)
                        {
                            // A data region with no board region at its internal point is skipped
                            // without a warning.
                            IPCB_BoardRegion pcbBoardRegion = is_boardEx.GetBoardRegionAtPoint(boardRegion.InternalPoint.X, boardRegion.InternalPoint.Y);
                            if (pcbBoardRegion != null)
                            {
                                IPCB_LayerStack layerStack = FindRegionLayerStack(boardRegion, boardRegionLayerStackMapping, layerStacks, data.BoardSplitLines);
                                if (layerStack != null)
                                    pcbBoardRegion.SetState_LayerStack(layerStack);
                                else
                                    errorHandlingService.LogWarning(LocalizedStrings.MessageCannotFindLayerStackForRegion + boardRegion.Name, LogType.General, "Board");

                                pcbBoardRegion.SetState_Name(boardRegion.Name);
                                pcbBoardRegion.SetState_Locked3D(boardRegion.IsLocked3d);
                            }
                        }
                    }

                    if (data.BoardBendingLines != null)
                    {
                        foreach (BendingLine bendingLine in data.BoardBendingLines)
                        {
                            logger.Debug(bendingLine.FormatBoardLine("Adding bending line {0} - {1}"));
                            IPCB_BendingLine pcbBendingLine = null;
                            // The region that receives the bending line is the one under the
                            // line's midpoint, computed with integer division. If no region is
                            // there, or creation fails, an error is logged and the loop moves to
                            // the next line.
                            BoardPoint lowerPoint = new BoardPoint((bendingLine.StartPoint.X + bendingLine.EndPoint.X) / 2,
                                                                   (bendingLine.StartPoint.Y + bendingLine.EndPoint.Y) / 2);
                            IPCB_BoardRegion pcbBoardRegion = is_boardEx.GetBoardRegionAtPoint(lowerPoint.X, lowerPoint.Y);
                            if (pcbBoardRegion != null)
                                pcbBendingLine = CreateBendingLine(pcbBoardRegion, bendingLine);
                            if (pcbBendingLine == null)
                            {
                                errorHandlingService.LogError(bendingLine.FormatBoardLine(LocalizedStrings.MessageCannotCreateBend));
                            }
                            else
                            {
                                // Verify that StartPoint and EndPoint are actually start and end ends of bending line
                                CoordPoint startPoint = pcbBendingLine.GetState_FromPoint();
                                CoordPoint endPoint = pcbBendingLine.GetState_ToPoint();

                                // The line is accepted silently if each requested end lies within
                                // the 2000-unit tolerance of the matching created end. Otherwise
                                // the line is kept, and the requested start and end and the
                                // created start and end are logged as coordinate warnings.
                                if (bendingLine.StartPoint.IsCloseTo(new BoardPoint(startPoint.X, startPoint.Y), 2000) && 
                                    bendingLine.EndPoint.IsCloseTo(new BoardPoint(endPoint.X, endPoint.Y), 2000))
                                    continue;

                                BoardPoint currentBendingLineStart = new BoardPoint(startPoint.X, startPoint.Y);
                                BoardPoint currentBendingLineEnd = new BoardPoint(endPoint.X, endPoint.Y);

                                List<BoardPoint> points = new List<BoardPoint>();
                                points.Add(bendingLine.StartPoint);
                                points.Add(bendingLine.EndPoint);
                                points.Add(currentBendingLineStart);
                                points.Add(currentBendingLineEnd);

                                List<Contracts.Issues.IssueDescriptor> coordinatesMessage = new List<Contracts.Issues.IssueDescriptor>();
                                points.MakeFormatingTypeMessage(MessageFormatingType.Coordinates, coordinatesMessage);
                                foreach (Contracts.Issues.IssueDescriptor item in coordinatesMessage)
                                    errorHandlingService.LogWarning(item.Message, LogType.General, "Board");
                            }
                        }
                    }
                }    
            }
        }

        /// <summary>
        /// A line whose start and end are equal returns null without calling the helper. Otherwise
        /// the outline helper creates the line with the data's fold index, radius and angle.
        /// </summary>
        private IPCB_BendingLine CreateBendingLine(IPCB_BoardOutline pcbBoardOutline, BendingLine bendingLine)
        {
            using (new ScopesLogger(errorHandlingService))
            {
                if (bendingLine.StartPoint == bendingLine.EndPoint)
                    return null;
                CoordPoint startPoint = new CoordPoint { X = bendingLine.StartPoint.X, Y = bendingLine.StartPoint.Y };
                CoordPoint endPoint = new CoordPoint { X = bendingLine.EndPoint.X, Y = bendingLine.EndPoint.Y };
                return IPCB_BoardOutlineHelper.CreateBendingLine(pcbBoardOutline, startPoint, endPoint, bendingLine.FoldIndex, bendingLine.Radius, bendingLine.Angle);
            }
        }
        /// <summary>
        /// Creates a bending line on one region. A zero-length request returns null. If the created
        /// line comes back with equal from and to points, the method retries up to 20 times. Each
        /// retry deletes the collapsed line and pushes one requested end outward by a growing
        /// multiple of a 1000-unit step along the line's direction. It returns the first
        /// non-degenerate line, or null when the attempts run out or a retry returns no line.
        /// </summary>
        private IPCB_BendingLine CreateBendingLine(IPCB_BoardRegion pcbBoardRegion, BendingLine bendingLine)
        {
            using (var logger = new ScopesLogger(errorHandlingService))
            {
                if (bendingLine.StartPoint == bendingLine.EndPoint)
                    return null;
                CoordPoint startPoint = new CoordPoint { X = bendingLine.StartPoint.X, Y = bendingLine.StartPoint.Y };
                CoordPoint endPoint = new CoordPoint { X = bendingLine.EndPoint.X, Y = bendingLine.EndPoint.Y };
                IPCB_BendingLine pcbBendingLine = pcbBoardRegion.CreateBendingLine(startPoint, endPoint, bendingLine.FoldIndex, bendingLine.Radius, bendingLine.Angle);
                if (pcbBendingLine != null)
                {
                    CoordPoint startPoint2 = pcbBendingLine.GetState_FromPoint();
                    CoordPoint endPoint2 = pcbBendingLine.GetState_ToPoint();
                    if (startPoint2.X == endPoint2.X && startPoint2.Y == endPoint2.Y)
                    {
                        // If the bending line was not created (bug? or just because of intersection with another bending line),
                        // try to create one from Start with higher length:
                        logger.Debug("Recreating bending line with higher length");
                        int dx = 0;
                        int dy = 0;
                        int length = 1000; // Magic number
                        int startEndX = endPoint.X - startPoint.X;
                        int startEndY = endPoint.Y - startPoint.Y;
                        // The step keeps the line's direction. A vertical line steps only in Y and
                        // a horizontal line only in X.
                        if (startEndX == 0)
                            dy = length;
                        else if (startEndY == 0)
                            dx = length;
                        else
                        {
                            // Otherwise k is |Δx|/|Δy|, and the step is scaled to a length of
                            // about 1000 with that slope. For example, for a line from (0,0) to
                            // (3000,4000), k is 0.75, dy is √(1000000/1.5625) = 800 and dx is 600.
                            // The signs are then copied from the line's own Δx and Δy.
                            double k = ((double)Math.Abs(startEndX)) / ((double)Math.Abs(endPoint.Y - startPoint.Y));
                            dy = (int)(Math.Sqrt(((double)length * (double)length) / (k * k + 1)) + 0.5);
                            dx = (int)(k * dy + 0.5);
                        }
                        if (startEndX < 0)
                            dx *= -1;
                        if (startEndY < 0)
                            dy *= -1;
                        
                        int counter = 0;
                        // The counter check runs before the next attempt, so attempts use
                        // multiples 1 through 20, up to 20000 units. On the next pass the last
                        // collapsed line is deleted and the loop breaks with null.
                        while (startPoint2.X == endPoint2.X && startPoint2.Y == endPoint2.Y)
                        {
                            pcbBoardRegion.DeleteBendingLine(pcbBendingLine);
                            pcbBendingLine = null;
                            if (counter++ == 20)
                                break;
                            // If the collapsed point is nearer the requested start, the end is
                            // pushed past the original end. Otherwise the start is pulled back
                            // before the original start. Each new end is computed from the
                            // original data point, not from the previous attempt.
                            if (MathUtilities.GetDistanceBetweenPoints(startPoint.X, startPoint.Y, startPoint2.X, startPoint2.Y)
                                < MathUtilities.GetDistanceBetweenPoints(endPoint.X, endPoint.Y, startPoint2.X, startPoint2.Y))
                                endPoint = new CoordPoint { X = bendingLine.EndPoint.X + dx * counter, Y = bendingLine.EndPoint.Y + dy * counter };
                            else
                                startPoint = new CoordPoint { X = bendingLine.StartPoint.X - dx * counter, Y = bendingLine.StartPoint.Y - dy * counter };
                            pcbBendingLine = pcbBoardRegion.CreateBendingLine(startPoint, endPoint, bendingLine.FoldIndex, bendingLine.Radius, bendingLine.Angle);
                            // A retry that returns no line ends the attempts, and null is
                            // returned.
                            if (pcbBendingLine == null)
                                break;
                            startPoint2 = pcbBendingLine.GetState_FromPoint();
                            endPoint2 = pcbBendingLine.GetState_ToPoint();
                        }
                        if (pcbBendingLine == null)
                            logger.Debug("Failed to recreate bending line");
                    }
                }
                return pcbBendingLine;
            }
        }

        /// <summary>
        /// An explicit mapping by region name wins and is returned without a warning. Otherwise, if
        /// the board already has a region with that name, the first stack with the same flex flag
        /// and a matching thickness is taken. If that finds nothing, the first stack with the same
        /// flex flag is taken. Any stack chosen by these fallbacks logs a warning naming the stack
        /// and the region. The result is null when no stack has the same flex flag.
        /// </summary>
        private IPCB_LayerStack FindRegionLayerStack(BoardRegion boardRegion,
            Dictionary<string, IPCB_LayerStack> boardRegionLayerStackMapping,
            List<IPCB_LayerStack> allLayerStacks,
            List<SplitLine> splitLines)
        {
            IPCB_LayerStack resultLayerStack;
            if (boardRegionLayerStackMapping.TryGetValue(boardRegion.Name, out resultLayerStack))
                return resultLayerStack;

            IPCB_BoardRegion pcbBoardRegion = board.GetPcbBoardRegionByName(boardRegion.Name);
            if (pcbBoardRegion != null)
            {
                foreach (IPCB_LayerStack layerStack in allLayerStacks)
                {
                    if (layerStack.GetState_IsFlex() == boardRegion.IsFlex)
                    {
                        IPCB_LayerObject stackTop = layerStack.First(TLayerClassID.eLayerClass_Physical);
                        IPCB_LayerObject stackBottom = layerStack.Last(TLayerClassID.eLayerClass_Physical);
                        // The candidate stack's thickness, from the top of its first physical layer
                        // to the bottom of its last. For example, a stack from 100 to 1700 is 1600
                        // thick, and a region with Z from 200 to 1805 matches because
                        // |1605 − 1600| ≤ 10.
                        int stackThinkness = stackTop == null || stackBottom == null ? 0 : layerStack.Get_ZBottom(stackBottom) - layerStack.Get_ZTop(stackTop);
                        // The region's thickness is its Z top minus its Z bottom. A stack with no
                        // first or last physical layer counts as 0 thick, so it matches only
                        // regions within 10 units of zero thickness.
                        if (Math.Abs(boardRegion.RegionLayerZTop - boardRegion.RegionLayerZBottom - stackThinkness) <= 10)
                        {
                            resultLayerStack = layerStack;
                            break;
                        }
                    }
                }
            }

            if (resultLayerStack == null)
            {
                foreach (IPCB_LayerStack layerStack in allLayerStacks)
                {
                    if (layerStack.GetState_IsFlex() == boardRegion.IsFlex)
                    {
                        resultLayerStack = layerStack;
                        break;
                    }
                }
            }

            if (resultLayerStack != null)
            {
                errorHandlingService.LogWarning(string.Format(LocalizedStrings.MessageLayerStackWasAssignedForRegion,
                    resultLayerStack.GetState_Name(),
                    boardRegion.Name));
            }

            return resultLayerStack;
        }
        /// <summary>
        /// Returns every substack of the board's master stack in index order. That order decides
        /// which stack wins the first-match searches in FindRegionLayerStack.
        /// </summary>
        private List<IPCB_LayerStack> GetLayerStacks()
        {
            List<IPCB_LayerStack> layerStacks = new List<IPCB_LayerStack>();
            IPCB_MasterLayerStack masterLayerStack = IPCB_BoardHelper.GetState_MasterStack(board);
            for (int i = 0; i < masterLayerStack.SubstackCount(); i++)
            {
                IPCB_LayerStack layerStack = masterLayerStack.GetState_Substacks(i);
                layerStacks.Add(layerStack);
            }
            return layerStacks;
        }
        /// <summary>
        /// A region whose internal point equals the board coordinate translation is treated as
        /// having no internal point. It gets one computed from the first split line that names it
        /// on either side. The inner point is used when the region is the line's left region, and
        /// the outer point otherwise. Regions that no split line names keep their value.
        /// </summary>
        private void EnsureBoardRegionInternalPoints(IDesignData designData)
        {
            BoardPoint boardTranslation = AdBoardUtil.BoardCoordinateTranslation(board);
            foreach (BoardRegion boardRegion in designData.BoardRegions.Values)
            {
                if (boardRegion.InternalPoint == boardTranslation)
                {
                    SplitLine splitLine = designData.BoardSplitLines.Where(x => x.LeftRegionName == boardRegion.Name || x.RightRegionName == boardRegion.Name).FirstOrDefault();
                    if (splitLine != null)
                    {
                        BoardPoint? innerInternalPoint;
                        BoardPoint? outerInternalPoint;
                        TopologyHelper.ComputeLeftRightRegionInnerPoint(splitLine, out innerInternalPoint, out outerInternalPoint);
                        boardRegion.InternalPoint = splitLine.LeftRegionName == boardRegion.Name ? innerInternalPoint.Value : outerInternalPoint.Value;
                    }
                }
            }
        }
        /// <summary>
        /// The unique ID is tried on its own as an index key, and the designator is tried only if
        /// that finds nothing. The matched primitive is removed through RemoveBoardPrimitive. If
        /// neither key matches, only a debug message is written.
        /// </summary>
        private void ApplyObjectRemovalChange(Dictionary<string, IPCB_Primitive> boardPrimitivesIndex, DesignChangeItem change)
        {
            using (var logger = new ScopesLogger(errorHandlingService))
            {
                IPCB_Primitive primitive = null;
                if (!string.IsNullOrEmpty(change.UniqueID))
                    primitive = GetBoardPrimitive(boardPrimitivesIndex, change.UniqueID);
                if (primitive == null)
                    primitive = GetBoardPrimitive(boardPrimitivesIndex, change.ObjectDesignator);
                if (primitive != null)
                    RemoveBoardPrimitive(primitive);
                else
                    logger.Debug($"Cannot find {change.ObjectType} to remove");
            }
        }

        /// <summary>
        /// Refreshes the model of every placed body of a component type. If no type matches the
        /// change, nothing happens. An instance whose designator is not on the board is skipped,
        /// and the instances after it are still updated. Primitives that are not component
        /// bodies are skipped.
        /// </summary>
        private void ApplyFreeBodyComponentTypeShapeChange(IDesignData newBoardData, DesignChangeItem change, Dictionary<string, IPCB_Primitive> boardPrimitivesIndex)
        {
            using (var logger = new ScopesLogger(errorHandlingService))
            {
                var newType = newBoardData.ComponentTypes.FirstOrDefault(t => t.Id == change.ComponentId);
                if (newType == null) return;

                foreach(var component in newType.Components)
                {
                    // Bodies are looked up by designator alone, without a unique ID. Each matching
                    // component body is replaced by UpdateFree3dBodyModel rather than edited in
                    // place.
                    IPCB_Primitive body = GetBoardPrimitive(boardPrimitivesIndex, component.Designator);
                    if (body == null) continue;

                    logger.Debug("Apply FreeBodyComponent ShapeChange for " + component.Designator);

                    if(body.GetState_ObjectID() == TObjectId.eComponentBodyObject)
                    {
                        IPCB_ComponentBody cb = body as IPCB_ComponentBody;
                        UpdateFree3dBodyModel(component, cb);
                    }
                }
            }
        }
        /// <summary>
        /// Keepouts are built straight from change.NewObject. Every other added object is looked up
        /// in the new design data by designator and unique ID and then dispatched on its object
        /// type. All additions pass true for allowUndo, so each one is wrapped in its own board
        /// modification.
        /// </summary>
        private void ApplyObjectAdditionChange(IDesignData boardData, DesignChangeItem change)
        {
            if(change.ObjectType == DataChangeObjectType.Keepout)
            {
                AddKeepout((BoardArea)change.NewObject, true);
                return;
            }

            BoardObject boardDataObject = boardData.GetBoardObjectByDesignator(change.ObjectDesignator, change.UniqueID);
            switch (boardDataObject.ObjectType)
            {
                case BoardObjectType.Hole:
                    AddHole((BoardHole)boardDataObject, true);
                    break;
                case BoardObjectType.Cutout:
                    AddCutout((BoardCutout)boardDataObject, true);
                    break;
                case BoardObjectType.Component:
                    bool placeAsFree3DBody;
                    {
                        if (boardDataObject is BoardComponent boardComponent2)
                        {
                            // A component defaults to a free 3D body. It is loaded as a real
                            // library component only when three things hold: the policy treats
                            // unrecognized models as free bodies, the server has component
                            // recognition on, and the component has a non-empty pattern. If either
                            // flag is off, every added component becomes a free body.
                            placeAsFree3DBody = true;
                            // For unrecognized components, MDA return "Component" because of guessing logic is on CoreAD side. So, value of "HandleUnrecognizedModelAsFree3dBody"
                            // setting have to be checked first.
                            if (designChangesPolicy.HandleUnrecognizedModelAsFree3dBody && serverSettingsCache.EnableComponentsRecognition)
                            {
                                if (!string.IsNullOrEmpty(boardComponent2.Pattern)) placeAsFree3DBody = false;
                            }
                        }
                        else
                            placeAsFree3DBody = true;
                    }
                    if (placeAsFree3DBody)
                        AddFree3DBody(boardDataObject);
                    else
                        AddBoardComponent(boardDataObject);
                    break;
                default:
                    errorHandlingService.LogError("Try add unsupported object type: " + boardDataObject.ObjectType.ToString());
                    break;
            }
        }

        /// <summary>
        /// Builds the body outside the modification and adds it inside BeginModify/EndModify, with
        /// EndModify in finally. Non-components are ignored.
        /// </summary>
        private void AddFree3DBody(BoardObject addedObject)
        {
            using (var logger = new ScopesLogger(errorHandlingService))
            {
                BoardComponent boardComponent = addedObject as BoardComponent;
                if (boardComponent == null)
                    return;

                var cb = CreateStandaloneComponentBody(boardComponent);

                board.BeginModify();
                try
                {
                    board.AddPCBObject(cb);
                }
                finally
                {
                    board.EndModify();
                }
            }
        }

        /// <summary>
        /// The model is downloaded only when the component type has no model file path yet. The
        /// body's transformation comes from the component's inner body transform on the board's Z
        /// range. Rotations and the Z offset go into the model, and X and Y are applied with
        /// MoveByXY. The body is named by designator, tagged with the component's identifier
        /// string, rebuilt from its model and made immovable. It is returned without being added to
        /// the board.
        /// </summary>
        private IPCB_ComponentBody CreateStandaloneComponentBody(BoardComponent boardComponent)
        {
            if (string.IsNullOrEmpty(boardComponent.ComponentType.BodyShape.ModelData.ModelFilePath))
                ModelsImporter.DownloadStandaloneComponentModel(boardComponent.ComponentType, board, false);

            IPCB_ComponentBody cb = (IPCB_ComponentBody)PCB.GlobalVars.PCBServer.PCBObjectFactory(TObjectId.eComponentBodyObject,
                                                                                                   TDimensionKind.eDimensionAny,
                                                                                                   TObjectCreationMode.eNoGUIObjectCreation);
            IPCB_Model model = ModelsImporter.Update3dModelForComponentBody(board, cb, boardComponent.ComponentType.BodyShape.ModelData.ModelFilePath);
            BoardZRange bzr = board.GetComponentBoardZRange();
            BodyTransformation componentBodyTransformation = BodyTransformation.FromTransformationMatrix(
                boardComponent.GetInnerBodyTransformationOnBoard(bzr, errorHandlingService));
            int componentModelDelta = Convert.ToInt32(componentBodyTransformation.TranslationZ);
            model.SetState(componentBodyTransformation.RotationX, componentBodyTransformation.RotationY, componentBodyTransformation.RotationZ, componentModelDelta);
            cb.SetModel(model);
            cb.SetBodyProjection(TBoardSide.eBoardSide_Top);
            
            var identifierString = boardComponent.ToIdentifierString();
            cb.SetState_Identifier(identifierString);

            cb.SetState_Name(boardComponent.Designator);
            cb.MoveByXY(Convert.ToInt32(componentBodyTransformation.TranslationX), Convert.ToInt32(componentBodyTransformation.TranslationY));
            cb.SetState_FromModel();
            cb.GraphicallyInvalidate();

            cb.SetState_Moveable(false);

            return cb;
        }

        /// <summary>
        /// Replaces a placed free body with a copy that carries the freshly downloaded model. The
        /// old model's origin is read first. The copy gets the new model and transform, the old
        /// body is removed and the copy is added. The copy is then shifted by the difference
        /// between the old and new origins, so the model stays where it was. For example, an old
        /// origin of (1000,500) and a new one of (200,100) give MoveByXY(800,400).
        /// </summary>
        private void UpdateFree3dBodyModel(BoardComponent boardComponent, IPCB_ComponentBody componentBody)
        {
            using(var logger = new ScopesLogger(errorHandlingService))
            {
                ModelsImporter.DownloadStandaloneComponentModel(boardComponent.ComponentType, board, true);

                var oldOriginCoordinate = componentBody.GetModel()?.GetOrigin();

                IPCB_ComponentBody cb = (IPCB_ComponentBody)componentBody.Replicate(); // Replicate keeps only body in other way we lost 3d body models collection after SetModel

                logger.Debug("Updating model '" + boardComponent.ComponentType.BodyShape.ModelData.ModelDisplayName + "' for 3d Body");
                IPCB_Model model = ModelsImporter.Update3dModelForComponentBody(board, cb, boardComponent.ComponentType.BodyShape.ModelData.ModelFilePath);

                BoardZRange bzr = board.GetComponentBoardZRange();
                BodyTransformation componentBodyTransformation = BodyTransformation.FromTransformationMatrix(
                    boardComponent.GetInnerBodyTransformationOnBoard(bzr, errorHandlingService));
                model.SetState(componentBodyTransformation.RotationX, componentBodyTransformation.RotationY, componentBodyTransformation.RotationZ, Convert.ToInt32(componentBodyTransformation.TranslationZ));

                board.RemovePCBObject(componentBody); 
                board.AddPCBObject(cb); // To update 3d model we have to re-create cb . Because it is not possible to set IPCB_3DModel to existing IPCB_ComponentBody
                cb.BeginModify();
                try
                {
                    // The body is made movable only for the update and locked again before
                    // EndModify. The shift is skipped if either model has no origin.
                    cb.SetState_Moveable(true);
                    cb.SetModel(model);
                    cb.SetBodyProjection(TBoardSide.eBoardSide_Top);
                    var identifierString = boardComponent.ToIdentifierString();
                    cb.SetState_Identifier(identifierString);
                    cb.SetState_Name(boardComponent.Designator);

                    var cbOriginCoordinate = cb.GetModel()?.GetOrigin();

                    if(oldOriginCoordinate != null && cbOriginCoordinate != null)
                        cb.MoveByXY(oldOriginCoordinate.Value.x - cbOriginCoordinate.Value.x, oldOriginCoordinate.Value.y - cbOriginCoordinate.Value.y);

                    cb.SetState_FromModel();
                    cb.GraphicallyInvalidate();
                    cb.SetState_Moveable(false);
                }
                finally
                {
                    cb.EndModify();
                }

                board.ViewManager_GraphicallyInvalidatePrimitive(cb);
            }
        }

        /// <summary>
        /// Returns without touching the board when the object is not a component, or when creation
        /// fails. A failed creation has already been logged as a warning by SetComponentLocation
        /// when orientation was the cause. Only the AddPCBObject call is wrapped in a board
        /// modification.
        /// </summary>
        private void AddBoardComponent(BoardObject addedObject)
        {
            using (var logger = new ScopesLogger(errorHandlingService))
            {
                BoardComponent boardComponent = addedObject as BoardComponent;
                if (boardComponent == null)
                    return;

                IPCB_Primitive component = CreateComponent(boardComponent);
                if (component == null)
                    return;

                board.BeginModify();
                try
                {
                    board.AddPCBObject(component);
                }
                finally
                {
                    board.EndModify();
                }

            }
        }


        /// <summary>
        /// Loads and places the component, then stamps its IDs and sets it movable exactly when the
        /// data component is not locked.
        /// </summary>
        private IPCB_Component CreateComponent(BoardComponent boardComponent)
        {
            IPCB_Component pcbComponent = CreateAndLoadComponent(boardComponent, board, boardGeometryService, errorHandlingService);
            if (pcbComponent == null)
                return null;

            SetComponentIds(pcbComponent, boardComponent);
            pcbComponent.SetState_Moveable(!boardComponent.IsLocked);

            return pcbComponent;
        }

        /// <summary>
        /// Creates a component from the factory, binds it to the board, sets its pattern and loads
        /// its footprint from the library before placing it. The component is not yet on the board.
        /// If placement fails, it is destroyed through the PCB server and null is returned, so
        /// callers must check for null.
        /// </summary>
        public static IPCB_Component CreateAndLoadComponent(BoardComponent boardComponent, IPCB_Board board, IBoardGeometryService boardGeometryService, IErrorHandlingService errorHandlingService)
        {
            IPCB_Component pcbComponent = (IPCB_Component)GlobalVars.PCBServer.PCBObjectFactory(TObjectId.eComponentObject,
                                                                                                TDimensionKind.eDimensionAny,
                                                                                                TObjectCreationMode.eNoGUIObjectCreation);
            pcbComponent.SetState_Board(board);
            pcbComponent.SetState_Pattern(boardComponent.Pattern);
            pcbComponent.LoadCompFromLibrary();
            

            if (!SetComponentLocation(board, pcbComponent, boardComponent, boardGeometryService, errorHandlingService))
            {
                var primitive = (IPCB_Primitive)pcbComponent;
                GlobalVars.PCBServer.DestroyPCBObject(ref primitive);
                return null;
            }
            

            return pcbComponent;
        }

        /// <summary>
        /// Passes the settings cache to the component's SetComponentIds extension, which stamps the
        /// data component's IDs onto the PCB component.
        /// </summary>
        private void SetComponentIds(IPCB_Component pcbComponent, BoardComponent boardComponent)
        {
            pcbComponent.SetComponentIds(boardComponent, serverSettingsCache);
        }


        /// <summary>
        /// Reads the side a component is on. A component on the bottom layer, or flipped on its
        /// layer, counts as Bottom, and everything else counts as Top. For example, a component on
        /// the top layer that is flipped counts as Bottom.
        /// </summary>
        private BoardComponentPlacement PcbComponentPlacement(IPCB_Component component)
        {
            BoardComponentPlacement p = BoardComponentPlacement.Top;
            if (component.GetState_Layer() == TV6_Layer.eBottomLayer)
                p = BoardComponentPlacement.Bottom;
            else if (component.GetState_FlippedOnLayer())
                p = BoardComponentPlacement.Bottom;
            return p;
        }

        /// <summary>
        /// Moves an existing primitive to where the new data puts it. The data object is looked up
        /// first, and change.NewObject is the fallback. Components are re-placed from MCAD data,
        /// free bodies are re-transformed and pads are moved directly. Other primitive types are
        /// left as they are. Exceptions inside the modification are logged with the designator, and
        /// EndModify always runs.
        /// </summary>
        private void ApplyObjectPlacementChange(IDesignData boardData, Dictionary<string, IPCB_Primitive> boardPrimitivesIndex, DesignChangeItem change)
        {
            using (new ScopesLogger(errorHandlingService))
            {
                BoardObject boardObject = boardData.GetBoardObjectByDesignator(change.ObjectDesignator, change.UniqueID);
                if (boardObject == null)
                    boardObject = change.NewObject as BoardObject;
                if (boardObject == null)
                    return;
                IPCB_Primitive pcbPrimitive = GetBoardPrimitive(boardPrimitivesIndex, change.ObjectDesignator, change.UniqueID);
                if (pcbPrimitive == null)
                    return;

                BoardPoint location = boardObject.Location;
                BoardZRange bzr = board.GetComponentBoardZRange();

                pcbPrimitive.BeginModify();
                try
                {
                    TObjectId primitiveId = pcbPrimitive.GetState_ObjectID();
                    if (primitiveId == TObjectId.eComponentObject)
                    {
                        IPCB_Component pcbComponent = pcbPrimitive as IPCB_Component;
                        BoardComponent boardComponent = boardObject as BoardComponent;
                        BoardComponentPlacementData placement;
                        // The success flag from GetComponentPlacementFromMcadData is not checked
                        // here, and the out placement is used as returned.
                        pcbComponent.GetComponentPlacementFromMcadData(boardComponent, bzr, boardGeometryService, errorHandlingService, out placement);
                        int x = Convert.ToInt32(placement.Location.X);
                        int y = Convert.ToInt32(placement.Location.Y);
                        double rotation = placement.Rotation;
                        BoardComponentPlacement boardComponentSide = placement.Placement;

                        // The side is changed only for components on the top or bottom layer, and
                        // only when their current side differs from the target. For a component
                        // flipped on its layer, the opposite layer is chosen. For example, a
                        // target of Top on a flipped component sets the bottom layer.
                        if(pcbComponent.GetState_Layer() == TV6_Layer.eTopLayer || pcbComponent.GetState_Layer() == TV6_Layer.eBottomLayer)
                        {
                            var currentPlacement = PcbComponentPlacement(pcbComponent);
                            if (currentPlacement != boardComponentSide)
                            {
                                TV6_Layer layer = pcbComponent.GetState_FlippedOnLayer() ? boardComponentSide == BoardComponentPlacement.Top ? TV6_Layer.eBottomLayer : TV6_Layer.eTopLayer :
                                                                                       boardComponentSide == BoardComponentPlacement.Top ? TV6_Layer.eTopLayer : TV6_Layer.eBottomLayer;
                                pcbComponent.SetState_Layer(layer);
                            }
                        }
                        
                        // The location is set through the X and Y setters, not MoveToXY. The
                        // rotation goes through NormalizeAngle with a 360 period.
                        pcbComponent.SetState_XLocation(x);
                        pcbComponent.SetState_YLocation(y);
                        pcbComponent.SetState_Rotation(MathUtilities.NormalizeAngle(rotation, 360));

                    }
                    else if (primitiveId == TObjectId.eComponentBodyObject)
                    {
                        BoardComponent component = (BoardComponent)boardObject;
                        // A body is moved only when the data marks it as a free 3D body, or when
                        // the policy treats unrecognized models as free bodies. Otherwise an error
                        // is logged. The early return still runs EndModify in finally, but it
                        // skips the redraw after the try.
                        if (!component.IsFree3DBody && !designChangesPolicy.HandleUnrecognizedModelAsFree3dBody)
                        {
                            errorHandlingService.LogError("Try change placement of component body object");
                            return;
                        }
                        // We can use component placement functions for component body due to is it is possible only for Free-standing 3D bodies, 
                        // so we can conclude, that as boardComponent we are going to use component with body we can use component placement functions
                        IPCB_ComponentBody componentBody = pcbPrimitive as IPCB_ComponentBody;

                        // Need to check if it is possible to move a body
                        IPCB_Model model = componentBody?.GetModel();
                        // A body without a model is left unchanged.
                        if (model == null)
                            return;
                        componentBody.SetState_Moveable(true);


                        var modelOrigin = model.GetOrigin();

                        BodyTransformation componentBodyTransformation = BodyTransformation.FromTransformationMatrix(
                            component.GetInnerBodyTransformationOnBoard(bzr, errorHandlingService));
                        // The move is the target translation minus the current model origin, so
                        // the origin lands on the target. For example, an origin of (100,50) and a
                        // target of (400,300) move the body by (300,250).
                        componentBody.MoveByXY(Convert.ToInt32(componentBodyTransformation.TranslationX) - modelOrigin.x, 
                            Convert.ToInt32(componentBodyTransformation.TranslationY) - modelOrigin.y);

                        
                        model.SetState(componentBodyTransformation.RotationX, componentBodyTransformation.RotationY, componentBodyTransformation.RotationZ,
                                                            Convert.ToInt32(componentBodyTransformation.TranslationZ));
                        
                        componentBody.SetModel(model);
                        componentBody.SetState_FromModel();
                        componentBody.GraphicallyInvalidate();

                        componentBody.SetState_Moveable(false);
                    }
                    else if (primitiveId == TObjectId.ePadObject)
                    {
                        // The pad takes the data location as is. Its rotation is rewritten only
                        // for non-round holes, as the object's rotation minus the hole's rotation.
                        // For example, 90 minus 30 gives 60.
                        IPCB_Pad pad = pcbPrimitive as IPCB_Pad;
                        pad.SetState_XLocation(location.X);
                        pad.SetState_YLocation(location.Y);
                        // To force update of Pad nets:
                        if (pad.GetState_HoleType() != TExtendedHoleType.eRoundHole)
                            pad.SetState_Rotation(boardObject.Rotation - pad.GetState_HoleRotation());
                    }
                }
                catch (Exception exception)
                {
                    errorHandlingService.LogError(string.Format(LocalizedStrings.Unable_change_placement_of_board_object, boardObject.Designator, exception.Message), exception);
                }
                finally
                {
                    pcbPrimitive.EndModify();
                }
                pcbPrimitive.GraphicallyInvalidate();
            }
        }
        
        /// <summary>
        /// Reshapes an existing primitive. Keepouts take their geometry from change.NewObject, and
        /// other objects come from the new design data. Pads get a new hole type and size.
        /// Polygons, regions and rules get a new outline. Other primitive types and misses in the
        /// index are ignored.
        /// </summary>
        private void ApplyObjectShapeChange(IDesignData boardData, Dictionary<string, IPCB_Primitive> boardPrimitivesIndex, DesignChangeItem change)
        {
            using (var logger = new ScopesLogger(errorHandlingService))
            {
                BoardObject boardObject = change.ObjectType == DataChangeObjectType.Keepout ? (BoardObject)change.NewObject : boardData.GetBoardObjectByDesignator(change.ObjectDesignator, change.UniqueID);
                if (boardObject == null)
                    return;
                IPCB_Primitive pcbPrimitive = GetBoardPrimitive(boardPrimitivesIndex, change.ObjectDesignator, change.UniqueID);
                if (pcbPrimitive == null)
                    return;

                TObjectId objectType = pcbPrimitive.GetState_ObjectID();
                if (objectType == TObjectId.ePadObject)
                {
                    pcbPrimitive.BeginModify();
                    try
                    {
                        IPCB_Pad pad = pcbPrimitive as IPCB_Pad;
                        BoardHole boardHole = (BoardHole)boardObject;
                        TExtendedHoleType padHoleType;
                        switch (boardHole.HoleType)
                        {
                            // A circular hole sets only the hole size, from its diameter. Square
                            // and slot holes set the width from Size.X and the size from Size.Y.
                            // An unsupported type logs an error and returns before the hole type
                            // is set, and EndModify still runs.
                            case HoleType.Circular:
                                {
                                    padHoleType = TExtendedHoleType.eRoundHole;
                                    pad.SetState_HoleSize(boardHole.Diameter);
                                }
                                break;
                            case HoleType.Square:
                                {
                                    padHoleType = TExtendedHoleType.eSquareHole;
                                    pad.SetState_HoleWidth(boardHole.Size.X);
                                    pad.SetState_HoleSize(boardHole.Size.Y);
                                }
                                break;
                            case HoleType.Slot:
                                {
                                    padHoleType = TExtendedHoleType.eSlotHole;
                                    pad.SetState_HoleWidth(boardHole.Size.X);
                                    pad.SetState_HoleSize(boardHole.Size.Y);
                                }
                                break;
                            default:
                                {
                                    errorHandlingService.LogError("Try change shape of unsupported hole type: " + boardHole.HoleType.ToString());
                                    return;
                                }
                        }
                        pad.SetState_HoleType(padHoleType);
                    }
                    finally
                    {
                        pcbPrimitive.EndModify();
                    }
                }
                else if (objectType == TObjectId.ePolyObject || objectType == TObjectId.eRegionObject || objectType == TObjectId.eRuleObject)
                {
                    pcbPrimitive.BeginModify();
                    try
                    {
                        // The geometry service supplies the shape, and a simple shape is wrapped
                        // in a one-element ComplexShape so both setter paths take the same input.
                        GeometricShape shape = boardGeometryService.GetBoardObjectShape(boardObject, boardData);
                        if(shape.ShapeType != GeometricShapeType.Complex)
                            shape = new ComplexShape { Shapes = new GeometricShape[] { shape } }; 

                        IPCB_Region pcbRegion = pcbPrimitive as IPCB_Region;
                        if (pcbRegion is IPCB_RegionShape2)
                        {
                            BoardArea area = boardObject as BoardArea;
                            // Clipping to the board is on only for a BoardArea that is not a
                            // restriction. For example, a room area is clipped, while a
                            // restriction keepout or any non-area object is not. The last argument
                            // is false only for rule objects.
                            bool isClipToBoard = (area != null && !area.IsRestriction);

                            ShapeToPCBFactory.SetPCBRegionFromShape(pcbRegion as IPCB_RegionShape2, (ComplexShape)shape, isClipToBoard, objectType != TObjectId.eRuleObject);
                        }
                        else
                        {
                            PolySegment[] segments = GetPolySegmentsFromShape(shape);
                            AdBoardGeometryUtility.SetRegionSegments(pcbRegion as IPCB_RegionShape, segments, objectType != TObjectId.eRuleObject);
                        }
                    }
                    finally
                    {
                        // In finally, after EndModify, the outline is rebuilt when the board is
                        // not in rigid-flex 2 mode, and both the primitive and the whole board are
                        // redrawn.
                        pcbPrimitive.EndModify();
                        if (!board.IsRigidFlex2Mode())
                            IPCB_BoardHelper.GetState_BoardOutline(board).Rebuild();

                        pcbPrimitive.GraphicallyInvalidate();
                        board.ViewManager_GraphicallyInvalidatePrimitive(pcbPrimitive);
                        board.ViewManager_GraphicallyInvalidatePrimitive(board);
                    }
                }
            }
        }
        /// <summary>
        /// When allowUndo is true, the addition is wrapped in one board modification. The pad gets
        /// the hole designator minus its leading "Free-" as its name. The unique ID is copied only
        /// when it is not empty, so the pad keeps whatever ID the factory gave it otherwise.
        /// </summary>
        private void AddHole(BoardHole hole, bool allowUndo)
        {
            using (new ScopesLogger(errorHandlingService))
            {
                if (allowUndo)
                    board.BeginModify();
                try
                {
                    IPCB_Pad pad = hole.CreatePcbPadForHole();

                    // For pad name we have to cut 'Free-' phrase  from Designator
                    string name = hole.Designator.CutStart("Free-");
                    pad.SetState_Name(name);

                    if (!String.IsNullOrEmpty(hole.UniqueID))
                        pad.SetState_UniqueID(hole.UniqueID);
                    
                    board.AddPCBObject(pad);
                }
                finally
                {
                    if (allowUndo)
                        board.EndModify();
                }
            }
        }
        
        /// <summary>
        /// Creates a multilayer region of the board-cutout kind, named by the designator, with the
        /// cutout's shape unclipped. The outline is rebuilt in finally when the board is not in
        /// rigid-flex 2 mode, even if creating the region threw.
        /// </summary>
        private void AddCutout(BoardCutout cutout, bool allowUndo)
        {
            using (new ScopesLogger(errorHandlingService))
            {
                if (allowUndo)
                    board.BeginModify();
                try
                {
                    IPCB_Region pcbRegion = (IPCB_Region)PCB.GlobalVars.PCBServer.PCBObjectFactory(TObjectId.eRegionObject,
                                                                                                    TDimensionKind.eDimensionAny,
                                                                                                    TObjectCreationMode.eNoGUIObjectCreation);
                    pcbRegion.SetState_Kind(TRegionKind.eRegionKind_BoardCutout);
                    pcbRegion.SetState_Layer(TV6_Layer.eMultiLayer);
                    pcbRegion.SetState_Name(cutout.Designator);

                    GeometricShape shape = cutout.Shape;
                    if(shape.ShapeType != GeometricShapeType.Complex)
                        shape = new ComplexShape { Shapes = new GeometricShape[] { cutout.Shape } };
                    if (pcbRegion is IPCB_RegionShape2)
                    {
                        ShapeToPCBFactory.SetPCBRegionFromShape(pcbRegion as IPCB_RegionShape2, (ComplexShape)shape, false);
                    }
                    else
                    {
                        PolySegment[] segments = GetPolySegmentsFromShape(shape);
                        AdBoardGeometryUtility.SetRegionSegments(pcbRegion as IPCB_RegionShape, segments, true);
                    }

                    board.AddPCBObject(pcbRegion);
                    pcbRegion.GraphicallyInvalidate();
                    board.ViewManager_GraphicallyInvalidatePrimitive(pcbRegion);
                    board.ViewManager_GraphicallyInvalidatePrimitive(board);
                }
                finally
                {
                    if (allowUndo)
                        board.EndModify();

                    if (!board.IsRigidFlex2Mode())
                        IPCB_BoardHelper.GetState_BoardOutline(board).Rebuild();
                }
            }
        }
        
        /// <summary>
        /// A restriction area becomes a copper-kind region flagged as a keepout. A non-restriction
        /// area becomes a confinement-constraint rule when rooms are supported. Otherwise it is
        /// skipped with a warning. When allowUndo is true, the whole addition is one board
        /// modification.
        /// </summary>
        private void AddKeepout(BoardArea keepOut, bool allowUndo)
        {
            using (new ScopesLogger(errorHandlingService))
            {
                if (allowUndo)
                    board.BeginModify();
                try
                {
                    if (keepOut.IsRestriction)
                    {
                        IPCB_Region pcbRegion = (IPCB_Region)PCB.GlobalVars.PCBServer.PCBObjectFactory(TObjectId.eRegionObject,
                                                                                                        TDimensionKind.eDimensionAny,
                                                                                                        TObjectCreationMode.eNoGUIObjectCreation);
                        pcbRegion.SetState_Kind(TRegionKind.eRegionKind_Copper);
                        // Both maps to the keepout layer. A placement value with no case leaves
                        // the factory's default layer.
                        switch (keepOut.Placement)
                        {
                            case BoardComponentPlacement.Bottom: pcbRegion.SetState_Layer(TV6_Layer.eBottomLayer); break;
                            case BoardComponentPlacement.Top: pcbRegion.SetState_Layer(TV6_Layer.eTopLayer); break;
                            case BoardComponentPlacement.Both: pcbRegion.SetState_Layer(TV6_Layer.eKeepOutLayer); break;
                        }
                        pcbRegion.SetState_Name(keepOut.Designator);
                        pcbRegion.SetState_IsKeepout(true);
                        if (keepoutRestrictionsSupported)
                        {
                            (pcbRegion as IPCB_KeepoutRestrictions).SetState_IsKeepoutForVia(keepOut.RestrictsVia);
                            (pcbRegion as IPCB_KeepoutRestrictions).SetState_IsKeepoutForTrack(keepOut.RestrictsTrack);
                            (pcbRegion as IPCB_KeepoutRestrictions).SetState_IsKeepoutForCopper(keepOut.RestrictsCopper);
                            (pcbRegion as IPCB_KeepoutRestrictions).SetState_IsKeepoutForSMDPad(keepOut.RestrictsSMDPad);
                            (pcbRegion as IPCB_KeepoutRestrictions).SetState_IsKeepoutForTHPad(keepOut.RestrictsTHPad);
                        }

                        GeometricShape shape = keepOut.Shape;
                        if(shape.ShapeType != GeometricShapeType.Complex)
                            shape = new ComplexShape { Shapes = new GeometricShape[] { keepOut.Shape } };

                        if (pcbRegion is IPCB_RegionShape2)
                        {
                            ShapeToPCBFactory.SetPCBRegionFromShape(pcbRegion as IPCB_RegionShape2, (ComplexShape)shape, false);
                        }
                        else
                        {
                            PolySegment[] segments = GetPolySegmentsFromShape(shape);
                            AdBoardGeometryUtility.SetRegionSegments(pcbRegion as IPCB_RegionShape, segments, true);
                        }

                        
                        board.AddPCBObject(pcbRegion);
                        pcbRegion.GraphicallyInvalidate();
                        board.ViewManager_GraphicallyInvalidatePrimitive(pcbRegion);
                    }
                    else if (pcbRoomsSupported)
                    {
                        IPCB_Rule pcbRule = (IPCB_Rule)PCB.GlobalVars.PCBServer.PCBRuleFactory(TRuleKind.eRule_ConfinementConstraint);
                        // A rule gets a layer only for Top or Bottom. Any other placement,
                        // including Both, keeps the factory default.
                        switch (keepOut.Placement)
                        {
                            case BoardComponentPlacement.Bottom: pcbRule.SetState_Layer(TV6_Layer.eBottomLayer); break;
                            case BoardComponentPlacement.Top: pcbRule.SetState_Layer(TV6_Layer.eTopLayer); break;
                        }
                        pcbRule.SetState_Name(keepOut.Designator);

                        
                        pcbRule.SetState_Comment(keepOut.Comment);
                        if (!String.IsNullOrEmpty(keepOut.UniqueID))
                            pcbRule.SetState_UniqueID(keepOut.UniqueID);


                        // The rule's shape is clipped to the board (true), and false is passed as
                        // the last argument, as for rule objects in ApplyObjectShapeChange.
                        GeometricShape shape = keepOut.Shape;
                        if(shape.ShapeType != GeometricShapeType.Complex)
                            shape = new ComplexShape { Shapes = new GeometricShape[] { keepOut.Shape } };
                        if (pcbRule is IPCB_RegionShape2)
                            ShapeToPCBFactory.SetPCBRegionFromShape(pcbRule as IPCB_RegionShape2, (ComplexShape)shape, true, false);
                        else
                        {
                            PolySegment[] segments = GetPolySegmentsFromShape(shape);
                            AdBoardGeometryUtility.SetRegionSegments(pcbRule as IPCB_RegionShape, segments, false);
                        }

                        board.AddPCBObject(pcbRule);
                        pcbRule.GraphicallyInvalidate();
                        board.ViewManager_GraphicallyInvalidatePrimitive(pcbRule);
                    }
                    else
                    {
                        errorHandlingService.LogWarning($"PCB Rooms are not supported by {DXP.GlobalVars.Client.GetProductName()}. { keepOut.Designator } will be ignored.");
                    }
                }
                finally
                {
                    if (allowUndo)
                        board.EndModify();
                }
            }
        }

        /// <summary>
        /// Removes the primitive inside its own modification. For a component, its pads are then
        /// collected from the component's group and removed one by one. Removing a region or a pad
        /// rebuilds the outline when the board is not in rigid-flex 2 mode, and redraws the board.
        /// </summary>
        private void RemoveBoardPrimitive(IPCB_Primitive primitiveToRemove)
        {
            using (new ScopesLogger(errorHandlingService))
            {
                primitiveToRemove.BeginModify();
                try
                {
                    board.RemovePCBObject(primitiveToRemove);
                }
                finally
                {
                    primitiveToRemove.EndModify();
                }
                if (primitiveToRemove.GetState_ObjectID() == TObjectId.eComponentObject)
                {
                    IPCB_Pad[] pads = GetComponentPads((IPCB_Component)primitiveToRemove);
                    foreach (IPCB_Pad pad in pads)
                    {
                        pad.BeginModify();
                        try
                        {
                            board.RemovePCBObject(pad);
                        }
                        finally
                        {
                            pad.EndModify();
                        }
                    }
                }
                else if (primitiveToRemove.GetState_ObjectID() == TObjectId.eRegionObject ||
                         primitiveToRemove.GetState_ObjectID() == TObjectId.ePadObject)
                {
                    if (!board.IsRigidFlex2Mode())
                        IPCB_BoardHelper.GetState_BoardOutline(board).Rebuild();

                    board.ViewManager_GraphicallyInvalidatePrimitive(board);
                }
            }
        }
        /// <summary>
        /// Iterates only the pad objects in the component's group. The iterator is destroyed in
        /// finally even if a cast or the iteration throws.
        /// </summary>
        private IPCB_Pad[] GetComponentPads(IPCB_Component component)
        {
            List<IPCB_Pad> result = new List<IPCB_Pad>();
            IPCB_GroupIterator groupIt = component.GroupIterator_Create();
            try
            {
                TObjectSet setObjects = new TObjectSet();
                setObjects.Add(TObjectId.ePadObject);
                groupIt.AddFilter_ObjectSet(setObjects);

                IPCB_Pad pad = (IPCB_Pad)groupIt.FirstPCBObject();
                while (pad != null)
                {
                    result.Add(pad);
                    pad = (IPCB_Pad)groupIt.NextPCBObject();
                }
            }
            finally
            {
                component.GroupIterator_Destroy(ref groupIt);
            }

            return result.ToArray();
        }
        /// <summary>
        /// Looks up the data object and the primitive by designator only. It changes nothing unless
        /// the primitive is a component, which is then made movable exactly when the data component
        /// is not locked.
        /// </summary>
        private void ApplyComponentLockedStateChange(IDesignData boardData, Dictionary<string, IPCB_Primitive> boardPrimitivesIndex, DesignChangeItem change)
        {
            BoardComponent component = boardData.GetBoardObjectByDesignator(change.ObjectDesignator) as BoardComponent;
            if (component == null)
                return;
            IPCB_Primitive pcbPrimitive = GetBoardPrimitive(boardPrimitivesIndex, change.ObjectDesignator);
            if (pcbPrimitive == null)
                return;
            if (pcbPrimitive.GetState_ObjectID() != TObjectId.eComponentObject)
                return;
            (pcbPrimitive as IPCB_Component).SetState_Moveable(!component.IsLocked);
        }
        /// <summary>
        /// Only keepout changes are handled, and other object types fall through unchanged. A
        /// restriction area updates its layer, keepout flag and, when supported, its restriction
        /// flags. A non-restriction area updates only a Top or Bottom layer and its rule comment.
        /// </summary>
        private void ApplyPropertiesChange(IDesignData boardData, Dictionary<string, IPCB_Primitive> boardPrimitivesIndex, DesignChangeItem change)
        {
            if(change.ObjectType == DataChangeObjectType.Keepout)
            {
                IPCB_Primitive pcbPrimitive = GetBoardPrimitive(boardPrimitivesIndex, change.ObjectDesignator, change.UniqueID);
                if (pcbPrimitive == null)
                    return;
                BoardArea area = (BoardArea)change.NewObject;
                if (area.IsRestriction)
                {
                    switch (area.Placement)
                    {
                        case BoardComponentPlacement.Bottom: pcbPrimitive.SetState_Layer(TV6_Layer.eBottomLayer); break;
                        case BoardComponentPlacement.Top: pcbPrimitive.SetState_Layer(TV6_Layer.eTopLayer); break;
                        case BoardComponentPlacement.Both: pcbPrimitive.SetState_Layer(TV6_Layer.eKeepOutLayer); break;
                    }
                    pcbPrimitive.SetState_IsKeepout(true);
                    if (keepoutRestrictionsSupported)
                    {
                        (pcbPrimitive as IPCB_KeepoutRestrictions).SetState_IsKeepoutForVia(area.RestrictsVia);
                        (pcbPrimitive as IPCB_KeepoutRestrictions).SetState_IsKeepoutForTrack(area.RestrictsTrack);
                        (pcbPrimitive as IPCB_KeepoutRestrictions).SetState_IsKeepoutForCopper(area.RestrictsCopper);
                        (pcbPrimitive as IPCB_KeepoutRestrictions).SetState_IsKeepoutForSMDPad(area.RestrictsSMDPad);
                        (pcbPrimitive as IPCB_KeepoutRestrictions).SetState_IsKeepoutForTHPad(area.RestrictsTHPad);
                    }
                }
                else
                {
                    switch (area.Placement)
                    {
                        case BoardComponentPlacement.Bottom: pcbPrimitive.SetState_Layer(TV6_Layer.eBottomLayer); break;
                        case BoardComponentPlacement.Top: pcbPrimitive.SetState_Layer(TV6_Layer.eTopLayer); break;
                    }
                    (pcbPrimitive as IPCB_Rule).SetState_Comment(area.Comment.Replace("\\n", " "));
                }
            }
        }
        /// <summary>
        /// The entry point that applies all change groups in list order. The flattened sequence is
        /// scanned once for a ReloadBoard change and then walked again to apply each item. Each
        /// item runs in its own try block, so a failure is logged with its type, object type, ID
        /// and designator and does not stop the remaining changes.
        /// </summary>
        public void ApplyBoardChanges(IList<DesignChangeItemsViewModel> changes, IDesignData newBoardDesignClone,
                                      Dictionary<string, IPCB_Primitive> boardPrimitivesIndex, Dictionary<string, IPCB_LayerStack> boardRegionLayerStackMapping)
        {
            using (var logger = new ScopesLogger(errorHandlingService, true))
            {
                IEnumerable<DesignChangeItem> allChanges = changes.SelectMany(c => c.Changes);
                bool reloadRequered = allChanges.Any(x => x.ChangeType == DataChangeType.ReloadBoard);
                foreach (DesignChangeItem change in allChanges)
                {
                    // When any change reloads the board, every hole, cutout and board-region
                    // change is skipped, wherever it sits in the list relative to the reload.
                    if (reloadRequered && (change.ObjectType == DataChangeObjectType.Hole || change.ObjectType == DataChangeObjectType.Cutout || change.ObjectType == DataChangeObjectType.BoardRegion))
                        continue;
                    try
                    {
                        logger.Debug($"Applying change {change}");
                        switch (change.ChangeType)
                        {
                            case DataChangeType.Added:
                                ApplyObjectAdditionChange(newBoardDesignClone, change);
                                break;
                            case DataChangeType.Removed:
                                ApplyObjectRemovalChange(boardPrimitivesIndex, change);
                                break;
                            case DataChangeType.PlacementChanged:
                                ApplyObjectPlacementChange(newBoardDesignClone, boardPrimitivesIndex, change);
                                break;
                            case DataChangeType.ShapeChanged:
                                if (change.ObjectType == DataChangeObjectType.ComponentType)
                                    ApplyFreeBodyComponentTypeShapeChange(newBoardDesignClone, change, boardPrimitivesIndex);
                                else
                                    ApplyObjectShapeChange(newBoardDesignClone, boardPrimitivesIndex, change);
                                break;
                            case DataChangeType.ReloadBoard:
                                ApplyBoardOutlineChange(newBoardDesignClone, boardRegionLayerStackMapping);
                                break;
                            case DataChangeType.LockedStateChange:
                                ApplyComponentLockedStateChange(newBoardDesignClone, boardPrimitivesIndex, change);
                                break;
                            case DataChangeType.PropertiesChanged:
                                ApplyPropertiesChange(newBoardDesignClone, boardPrimitivesIndex, change);
                                break;
                            case DataChangeType.LayoutCircuitsChange:
                                // As of 1864 PCB does not need circuits, because PCB works only with harnesses
                                // but for backward compatibility with CoreAD version prior 1864 we keep this change type
                                // but we do not have to apply anything here 
                                break;
                            default:
                                errorHandlingService.LogError("Unsupported change type: " + change.ChangeType.ToString());
                                break;
                        }
                    }
                    catch (Exception exception)
                    {
                        // The message lists the change type and object type, then the component ID
                        // and designator when they are not empty, then the exception text. It is
                        // logged together with the exception.
                        var message = new StringBuilder();
                        message.AppendLine(string.Format(LocalizedStrings.Unable_apply_change, change.ChangeType, change.ObjectType));
                        if (!string.IsNullOrEmpty(change.ComponentId))
                            message.AppendLine(string.Format(LocalizedStrings.Unable_apply_change_object_id, change.ComponentId));
                        if (!string.IsNullOrEmpty(change.ObjectDesignator))
                            message.AppendLine(string.Format(LocalizedStrings.Unable_apply_change_object_designator, change.ObjectDesignator));
                        message.AppendLine(exception.Message);

                        errorHandlingService.LogError(message.ToString(), exception);
                    }
                }
            }
        }
    }
}
