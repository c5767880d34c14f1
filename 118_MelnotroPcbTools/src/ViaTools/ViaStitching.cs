/*
 * Fills a PCB net with stitching vias on a grid, removes them again, or rebuilds an existing
 * stitching union. The static entry points either build a ViaStitchingManager or hand off to a
 * fencing manager, chosen by a product feature flag. For a flood, the manager creates a via
 * stitching smart union and gets its options from the stored settings and the user. It then hands
 * the board and union to ViaStitchingPlacer. The placer builds an overlap polygon and obstacle
 * tree for the net and registers a temporary clearance rule, then tries each grid point and keeps
 * vias that pass every check. The kept vias are added to the union, and the temporary rule is
 * withdrawn in a finally block.
 */
using System;
using PCB;
using PCBInterfaces;
using RT_PCB;
using RT_ParameterList;
using DXP;
using RT_ClientServerInterface;
using PolygonClipper_intf;
using Melnotro.Pcb.Tools.ViaTools.Fencing;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;
using Wrap = Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.Tools.Common;

using C = Melnotro.Pcb.DataModel.Common;
using static Melnotro.Pcb.Common.RT_Geometry;
using Melnotro.Pcb.Common;


namespace Melnotro.Pcb.Tools.ViaTools {
    /// <summary>
    /// Static entry points called by the tools; each builds a fresh manager for the given board and
    /// forwards to it.
    /// </summary>
    public static class ViaStitching {
        #region Main Entry Points

        /// <summary>
        /// Rebuilds the stitching union whose index is argUnionIndex using its stored settings.
        /// With AdvancedViaFencing on, the fencing manager does the rebuild instead of
        /// ViaStitchingManager.
        /// </summary>
        public static void Tools_ApplyViaStitchingChanges(Board aBoard, int argUnionIndex) {
            if (DataModel.ProductFeatures.PCB.AdvancedViaFencing) {
                var viaFencingMan = new ViaFencingManager(aBoard);

                // Rebuild fencing via stitching with existing settings.
                //
                viaFencingMan.ApplyViaStitchingChanges(argUnionIndex);
            } else {
                var viaStitchMan = new ViaStitchingManager(aBoard);

                // Rebuild standard via stitching with existing settings.
                //
                viaStitchMan.ApplyViaStitchingChanges(argUnionIndex);
            }
        }

        #endregion

        #region Entry points used by Tools
        /// <summary>
        /// The parameter list is passed on through an `as` cast, so a list that is not an
        /// IWideParameterList arrives as null.
        /// </summary>
        public static void Tools_ApplyViaStitching(Board aBoard, IServerDocumentView aView, IParameterList aParameters) {
            var viaStitchMan = new ViaStitchingManager(aBoard);
            viaStitchMan.Run(aView, aParameters as IWideParameterList);
        }
        public static void Tools_RunViaFencingStitching(Board aBoard, IServerDocumentView aView, IParameterList aParameters) {
            var viaFencingMan = new ViaFencingManager(aBoard);
            viaFencingMan.RunStitching(aView, aParameters as IWideParameterList);
        }
        public static void Tools_ApplyViaFencingStitching(Board aBoard, IServerDocumentView aView, IParameterList aParameters) {
            var viaFencingMan = new ViaFencingManager(aBoard);
            viaFencingMan.ApplyStitching(aView, aParameters as IWideParameterList);
        }
        public static void Tools_CancelViaFencingStitching(Board aBoard, IServerDocumentView aView, IParameterList aParameters) {
            var viaFencingMan = new ViaFencingManager(aBoard);
            viaFencingMan.CancelViaFencing(aView, aParameters as IWideParameterList);
        }
        #endregion

    }

    /// <summary>
    /// Drives a standard stitching run: it reads the mode from the tool parameters, runs the user
    /// dialog and passes the actual placement to ViaStitchingPlacer.
    /// </summary>
    public class ViaStitchingManager {
        public enum ViaStitchMode {
            Flood,
            Outline,
            Remove
        }

        /// <summary>
        /// Board access is kept at two levels: the PCB server and IPCB_Board2 interface for smart
        /// union and UI calls, and the wrapped Board for union lookups.
        /// </summary>
        private readonly IPCB_ServerInterface pcbServerInterface;
        private readonly IPCB_Board2           iBoard2;
        private readonly Board board;

        /// <summary>
        /// Throws ArgumentNullException when the board is null, when no PCB server is available, or
        /// when the board cannot be turned into an IPCB_Board2.
        /// </summary>
        public ViaStitchingManager(Board board)
        {
            if (board == null) throw new ArgumentNullException(nameof(board));

            this.board = board;
            pcbServerInterface = global::PCB.GlobalVars.PCBServer;
            if (pcbServerInterface == null) throw new ArgumentNullException(nameof(pcbServerInterface));

            iBoard2 = Wrap.Common.Utils.GetIPCBBoard(board);
            if (iBoard2 == null) throw new ArgumentNullException(nameof(iBoard2));
        }


        #region Impl
        /// <summary>
        /// Reads the "Mode" parameter without regard to case, so "outline" gives Outline and
        /// "REMOVE" gives Remove. A missing parameter or any other text gives Flood.
        /// </summary>
        private static ViaStitchMode GetModeFromParameters(IWideParameterList aParameters) {
            var viaStitchMode = ViaStitchMode.Flood;
            // If mode is defined, use it, otherwise use default.
            if (aParameters.GetState_Parameter("Mode", out string paramFromDlg)) {
                if (string.Equals(paramFromDlg, "Outline", StringComparison.OrdinalIgnoreCase))
                {
                    viaStitchMode = ViaStitchMode.Outline;
                } else if (string.Equals(paramFromDlg, "Remove", StringComparison.OrdinalIgnoreCase)){
                    viaStitchMode = ViaStitchMode.Remove;
                }
            }

            return viaStitchMode;
        }
        private void DoFloodNet(IServerDocumentView aView)
        {
            // Creates a new, empty via stitching smart union and ties it to this board before any
            // options are read.
            IPCB_ViaStitchingSU iViaStitching = (IPCB_ViaStitchingSU)pcbServerInterface.PCBAdditionalObjectFactory()
                .CreateSmartUnion(TSmartUnionObjectType.eViaStitchingSmartUnion, null);
            iViaStitching.SetState_Board(iBoard2);
            // Seeds the union's options from the stored settings before the user dialog runs on
            // them.
            iViaStitching.GetState_Options().Import_FromOptionsReader();
            // Work continues only when the UI call returns true; otherwise the new union is left
            // unregistered and is not added to the board.
            if (iBoard2.GetState_UIManager()
                .ViaStitching_ImportInterfacedFloodOptionsFromUser(iViaStitching, aView)) {
                IPCB_ViaStitchingOptions iOptions = iViaStitching.GetState_Options();
                IPCB_Via iDesign = iOptions.GetState_TemplateVia();
                // Holds the template via's union index so it can be put back right after the
                // options are written out.
                int origUnionIndex = iDesign.GetState_UnionIndex();
                iDesign.SetState_UnionIndex(0); // Prevent the Design union from being registered in the manager, in ViaStitchingPlacer
                // Writes the chosen options back to storage while the template via's union index
                // is zero. The next line then restores the index.
                iOptions.Export_ToOptionsWriter();
                iDesign.SetState_UnionIndex(origUnionIndex);

                // The placer works on the wrapper forms of the board and of the smart union, both
                // obtained by converting the interface objects.
                var stitchingPlacer = new ViaStitchingPlacer(
                    C.Utils.ConvertPrimitive<Wrap.Primitive>((IPCB_Primitive)iBoard2) as Board,
                    C.Utils.ConvertPrimitive<Wrap.Primitive>((IPCB_Primitive)iViaStitching) as ViaStitchingSU);
                // Only a successful flood finalises the union. It is registered, takes the
                // template via's union index, is rebuilt, is added to the board if not yet there,
                // and becomes the only selected object before it is redrawn.
                if (stitchingPlacer.PerformFlood())
                {
                    iBoard2.UnionManager_RegisterUnion(iViaStitching);
                    iViaStitching.SetState_UnionIndex(iDesign.GetState_UnionIndex());
                    iViaStitching.RebuildAfterLoad();
                    if (!iViaStitching.GetState_InBoard())
                    {
                        iBoard2.AddPCBObject(iViaStitching);
                    }

                    iBoard2.SelectedObjects_Clear();
                    iBoard2.SelectedObjects_Add(iViaStitching);
                    iBoard2.ViewManager_GraphicallyInvalidatePrimitive(iViaStitching);
                }
            }
        }
        /// <summary>
        /// Removal is left entirely to the board's own via stitching remove call.
        /// </summary>
        private void DoRemove(IServerDocumentView aView)
        {
            iBoard2.ViaStitching_PerformRemove();
        }
        #endregion

        public void Run(IServerDocumentView aView, IWideParameterList aParameters)
        {
            var viaStitchMode = GetModeFromParameters(aParameters);

            switch (viaStitchMode) {
                case ViaStitchMode.Flood:
                    DoFloodNet(aView);
                    break;
                case ViaStitchMode.Remove:
                    DoRemove(aView);
                    break;
            }
        }

        /// <summary>
        /// Re-floods an existing union with its stored options. When the index finds nothing, or
        /// finds a union that is not a ViaStitchingSU, it returns and does nothing.
        /// </summary>
        public void ApplyViaStitchingChanges(int argUnionIndex)
        {
            if (board.UnionManager.GetSmartUnionByIndex(argUnionIndex) is not ViaStitchingSU iVSSU)
            {
                return;
            }

            var viaPlacer = new ViaStitchingPlacer(board, iVSSU);
            viaPlacer.PerformFlood();
        }
    }

    /// <summary>
    /// Places stitching vias for one smart union. It works from that union's flood options, and
    /// PerformFlood fills the polygon, obstacle and rule fields that the grid loop then reads.
    /// </summary>
    public class ViaStitchingPlacer {
        private readonly Board board;
        private readonly ViaStitchingSU viaStitching;
        private readonly ViaStitchFloodOptions options;
        private readonly PolygonClipper_intf.IPolygonClipperService clipperService;
        private readonly IPCB_PercentController percentController;
        private readonly HeadsUpInterface.IProcessStatusMessage processStatus;
        /// <summary>
        /// Half the template via's largest signal-layer size plus the pullback option, using
        /// integer division. For example, a size of 600 and a pullback of 100 give 300 + 100 = 400.
        /// </summary>
        private readonly int pullback;

        /// <summary>
        /// Stays null unless the union is area-constrained with a real outline, in which case it
        /// limits the overlap polygon.
        /// </summary>
        private IPCB_GeometricPolygon viaStitchingPolygon;
        private IPCB_GeometricPolygon overlappingPolygon;
        /// <summary>
        /// Holds the temporary clearance rule so the finally block in PerformFlood can take it out
        /// of the warehouse.
        /// </summary>
        private ClearanceConstraint clearanceRule;
        private STreeContainer obstacles;

        public ViaStitchingPlacer(Board aBoard, ViaStitchingSU aViaStitchingSu)
        {
            board = aBoard;
            viaStitching = aViaStitchingSu;
            options = aViaStitchingSu.Options;
            // The clipper service turns the flood polygon into an IPolygon, which is used for
            // point-in tests on the grid.
            clipperService = Melnotro.Pcb.Common.NativeServices.Instance.CreatePolygonClipperService();
                
            obstacles = new STreeContainer();
            pullback = options.TemplateVia.MaxSizeSignalLayers / 2 + options.Pullback;
            var iBoard2 = Wrap.Common.Utils.ConvertPrimitive(board) as IPCB_Board2;
            processStatus = iBoard2.GetState_ProcessStatus();
            percentController = iBoard2.GetState_PercentController();
        }

        /// <summary>
        /// Returns false with a message when no net is selected. Otherwise it shows the hourglass
        /// and builds the overlap polygon and obstacles. It then sets up the clearance rule and
        /// floods. The finally block withdraws the rule and ends the hourglass even if a step
        /// throws.
        /// </summary>
        public bool PerformFlood()
        {
            bool wasSuccessful = false;

            if (options.Net == null) {
                DXP.Utils.ShowInfo("No net selected. Please re-run the tool And choose a valid net", "");
                return false;
            }

            DXP.Utils.BeginHourGlass(DXP.CursorIndex.crHourGlass);
            // Initialize display
            processStatus.SetStatusMessage(Wrap.Common.Utils.ConvertPrimitive(board).I_ObjectAddress(),"Analyzing Polygons And Planes...");
            // The union's outline counts as a constraint only when it has at least three points
            // and IsConstrainArea is set.
            if (viaStitching.PolyShape.PointCount > 2 && viaStitching.IsConstrainArea) {
                viaStitchingPolygon = viaStitching.GetState_GeometricPolygon();
            }
            var overlapPoly = new OverlappingPolygonCreator(options, viaStitchingPolygon);
            try {
                // The net's polygons are unioned per layer first; the overlapping polygon and the
                // obstacles below are built from that result.
                overlapPoly.UnionedPolygonsForNetByLayer(options.Net);
                overlappingPolygon = overlapPoly.CreateOverlappingPolygon();

                // Obstacles are built with the plain Pullback option, not with the pullback field
                // that also adds half the via size.
                obstacles = overlapPoly.BuildObstacles(options.Pullback);
                processStatus.ResetStatusMessage(Wrap.Common.Utils.ConvertPrimitive(board).I_ObjectAddress());

                // Must run before the flood, because each candidate via is checked against
                // clearance rules that include this temporary one.
                clearanceRule = SetClearanceRuleForStitching();
                wasSuccessful = FloodGeometricPolygon(overlappingPolygon, obstacles, pullback);
            }
            finally {
                // The rule is null when both same-net rules already exist or when the board or net
                // is missing, and then there is nothing to withdraw.
                if (clearanceRule != null)
                    board.CancelPrimaryWarehouseRegistration(clearanceRule);
                DXP.Utils.EndHourGlass();
            }

            return wasSuccessful;

        }

        /// <summary>
        /// Asks for a clearance rule between the template via and its replica, whose union index is
        /// set to zero. A non-null answer means such a rule already applies.
        /// </summary>
        private bool SameNetViaRuleExists()
        {
            var aVia = (Via)options.TemplateVia.Replicate(TCopyMode.eCopy_Storage);
            aVia.UnionIndex = 0;
            if (RuleUtils.GetBinaryRuleForPrimitive(options.TemplateVia, aVia, TRuleKind.eClearanceRule, false) != null) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A temporary pad with only the board and net set is used as the other primitive in the
        /// clearance rule lookup.
        /// </summary>
        private bool SameNetPadRuleExists()
        {
            var aPad = new Pad
            {
                OwnerBoard = options.Board,
                vNet = options.Net
            };
            if (RuleUtils.GetBinaryRuleForPrimitive(options.TemplateVia, aPad, TRuleKind.eClearanceRule, false) != null) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds and registers a same-net clearance rule from stitching vias to the kinds of
        /// object not yet covered. With neither rule present it covers non-stitching vias and pads,
        /// and with only one present it covers the other kind. With both present, or with no board
        /// or net, it returns null.
        /// </summary>
        private ClearanceConstraint SetClearanceRuleForStitching()
        {
            string scope2Expression = string.Empty;

            if (options.Board == null || options.Net == null) {
                return null;
            }
            //Via stitching should only play a role in the pad and via to via clearances
            options.TemplateVia.OwnerBoard = options.Board;
            // The template via gets the board and net only for the duration of the two rule
            // lookups.
            options.TemplateVia.vNet = options.Net;
            if (options.TemplateVia.UnionIndex == 0) {
                // When the template has no union index, this gives it one that stays on it after
                // the method returns.
                options.TemplateVia.UnionIndex = options.Board.TrivialUnionManager.GenerateUnionID(TUnionTypeID.eUnionTypeID_ViaStitching, false);
            }
            //check whether a rule already exists for same net via to via and pad to via
            //if same net via and pad rule already exist for the design then we need not continue
            bool viaRuleExists = SameNetViaRuleExists();
            bool padRuleExists = SameNetPadRuleExists();
            //need to clear the owner board and net
            options.TemplateVia.OwnerBoard = null;
            options.TemplateVia.vNet = null;
            if (viaRuleExists && padRuleExists) {
                return null;
            }
            if (!(viaRuleExists || padRuleExists)) {
                // Scope2 is chosen from the two checks: with neither rule present it covers both
                // kinds, and otherwise it covers only the missing kind.
                scope2Expression = "(IsVia And (Not IsStitchingVia)) Or IsPad";
            } else if (!viaRuleExists) {
                scope2Expression = "IsVia And (Not IsStitchingVia)";
            } else if (!padRuleExists) {
                scope2Expression = "IsPad";
            }
            var stitchingRule = (ClearanceConstraint)C.Utils.ConvertPrimitive<Wrap.Primitive>(
                (IPCB_Primitive)(Wrap.Common.Utils.ConvertPrimitive(options.Board) as IPCB_Board2).CreateRuleObject(TRuleKind.eClearanceRule));

            stitchingRule.Name = "Via Stitching Default Constraint";
            stitchingRule.Scope1Expression = "IsStitchingVia";
            stitchingRule.Scope2Expression = scope2Expression;
            // The gap is the via-to-pad clearance option, and the rule applies only between
            // objects on the same net.
            stitchingRule.Gap = options.ViaPadClearance;
            stitchingRule.NetScope = TNetScope.eScope_SameNet;
            options.Board.RegisterWithPrimaryWarehouse(stitchingRule);

            // When the new rule sorts first among clearance rules, it is deleted and inserted
            // again.
            if (options.Board.SortedRules[TRuleKind.eClearanceRule].IndexOf(stitchingRule) == 0)
            {
                options.Board.SortedRules[TRuleKind.eClearanceRule].Delete(stitchingRule);
                options.Board.SortedRules[TRuleKind.eClearanceRule].Insert(stitchingRule);
            }
            return stitchingRule;
        }

        /// <summary>
        /// The iterator first narrows the obstacles to those in the via's bounding box, then an
        /// exact touch test is run on each. The first touch returns true.
        /// </summary>
        private bool InRestrictedArea(Via via, STreeContainer obstacles)
        {

            var iterator = obstacles.CreateIterator();
            var mBB = via.Get_BoundingRectangle();
            iterator.SetState_FilterArea(mBB.x1, mBB.y1, mBB.x2, mBB.y2);
            var item = iterator.First();
            while (item != null) {
                if (C.PrimPrim.PrimitivesTouch((Wrap.Primitive)item, via)) {
                    return true;
                }
                item = iterator.Next();
            }
            return false;
        }

        /// <summary>
        /// Replaces the shape's points with the first contour of the polygon as straight segments,
        /// and does nothing when the shape is null. A four-point contour fills segments 0 to 3,
        /// segment 4 is a copy of segment 0, and PointCount stays at 4. An empty polygon leaves the
        /// shape with no points.
        /// </summary>
        private void SetPolyShapeFromGeomPoly(ref PolygonalShape polyShape, IPCB_GeometricPolygon polygon)
        {
            if (polyShape == null)
            {
                return;
            }

            polyShape.SetState_PointCount(0);
            if (polygon.GetState_Count() > 0) {
                IPCB_Contour contour = polygon.GetState_Contour(0);
                for (int i = 0; i < contour.GetState_Count(); i++) {
                    var polySegment = default(TPolySegment);


                    polySegment.Kind = TPolySegmentType.ePolySegmentLine;
                    polySegment.vx = contour.GetState_PointX(i);
                    polySegment.vy = contour.GetState_PointY(i);
                    polyShape.Segments[i] = polySegment;
                    polyShape.IncrementPointCount();
                }

                //Make sure the polyline is closed - this is not true with some polygons, so we correct it
                polyShape.Segments[polyShape.PointCount] = polyShape.Segments[0];
            }
        }

        /// <summary>
        /// Fails with a message when the polygon is null or empty. It then sets up the union, works
        /// out the grid from the bounding box, and tests every grid point. Vias that pass are
        /// collected and added to the union, and true is returned only if at least one was placed.
        /// </summary>
        private bool FloodGeometricPolygon(IPCB_GeometricPolygon poly, STreeContainer obstacles, int pullback)
        {
            bool wasSuccessful = false;

            if (poly == null || poly.GetState_Count() == 0) {
                DXP.Utils.ShowInfo("Unable to locate any suitable locations on net " + options.Net.Name, "");
                return false;
            }

            int unionIndex = 0;
            // A new union ID is shared by the template via and the smart union, so every
            // replicated via carries the same index.
            if (viaStitching.UnionIndex == 0) {
                unionIndex = options.Board.TrivialUnionManager.GenerateUnionID(TUnionTypeID.eUnionTypeID_ViaStitching, true);
                options.TemplateVia.UnionIndex = unionIndex;
                viaStitching.UnionIndex = unionIndex;
            } else {
                unionIndex = viaStitching.UnionIndex;
            }

            options.Board.UnionManager.RegisterUnion(viaStitching);
            // A constrained union without an outline of its own takes the first contour of the
            // flood polygon as its outline.
            if (viaStitching.IsConstrainArea && viaStitching.PolyShape.PointCount < 3) {
                var constrainShape = viaStitching.PolyShape;
                SetPolyShapeFromGeomPoly(ref constrainShape, poly);
                viaStitching.PolyShape = constrainShape;
            }
            var place = new ListContainer();
            IPolygon shape = clipperService.CreatePolygon(poly.GetState_Polygon());

            // Get drawing area.  Drawing area Coordinates
            // Are grid-aligned by Step.
            TRectangle boundaryBB = shape.GetBoundingRectangle();
            // With a real constraint outline, that outline's bounding box replaces the flood
            // polygon's box as the grid area.
            if (viaStitching.IsConstrainArea && viaStitching.PolyShape.PointCount > 2) {
                Basic.TCoordRect coordRect;
                bool success = Common.Utils.BoundingRectanglePolyshape(viaStitching.PolyShape, out coordRect);
                if (success) {
                    boundaryBB.p1.x = coordRect.lx;
                    boundaryBB.p1.y = coordRect.ly;
                    boundaryBB.p2.x = coordRect.hx;
                    boundaryBB.p2.y = coordRect.hy;
                }
            }

            // The start corner moves in by half the via size and then goes through GridUp with
            // Step. For example, p1.x of 1000 with size 200 gives 1100 before snapping.
            boundaryBB.p1.x = Common.Utils.GridUp((int)Math.Round(boundaryBB.p1.x + options.TemplateVia.Size / 2), options.Step);
            boundaryBB.p1.y = Common.Utils.GridUp((int)Math.Round(boundaryBB.p1.y + options.TemplateVia.Size / 2), options.Step);
            // Only the start corner is moved in, so the far edge keeps its original bound. Every
            // grid point up to it is counted: p1.x = 1100, p2.x = 2000 and step 100 give 10 columns.
            int xStepCount = (int)Math.Floor((boundaryBB.p2.x - boundaryBB.p1.x) / options.Step) + 1;
            int yStepCount =  (int)Math.Floor((boundaryBB.p2.y - boundaryBB.p1.y) / options.Step) + 1;

            // Initialize display
            percentController.InitPercent("Via stitching", false);
            // The total is columns times rows, because UpdatePercent runs once for every grid
            // point, whether or not a via is placed there.
            percentController.SetTotalPercentCount(xStepCount * yStepCount);
            processStatus.SetStatusMessage(Wrap.Common.Utils.ConvertPrimitive(board).I_ObjectAddress(),"Placing Vias...");

            for (int j = 0; j < xStepCount; j++) {
                for (int k = 0; k < yStepCount; k++) {
                    percentController.UpdatePercent();

                    int stagger = 0;
                    // Odd rows move right by half a step when staggering is on. With a step of
                    // 100, rows 1, 3 and 5 shift by 50.
                    if (options.Stagger && k %2 != 0) {
                        stagger = options.Step / 2;
                    }

                    // The offsets are added after the grid and stagger, so they move the whole
                    // pattern.
                    int viaX = (int)Math.Round(boundaryBB.p1.x + j * options.Step) + stagger + options.OffsetX;
                    int viaY = (int)Math.Round(boundaryBB.p1.y + k * options.Step) + options.OffsetY;

                    // Only the via's centre is tested against the shape; the obstacle and rule
                    // checks below handle its extent.
                    if (shape.PointIn(viaX, viaY)) {

                        // Net, union index, layer and position are set before the checks, because
                        // the touch test and the rule report both depend on them.
                        var pStitchVia = (Via)options.TemplateVia.Replicate(TCopyMode.eCopy_Storage);
                        pStitchVia.OwnerBoard = options.Board;
                        pStitchVia.vNet = options.Net;
                        pStitchVia.UnionIndex = unionIndex;
                        pStitchVia.Layer = TV7_LayerWrapper.MultiLayer();
                        pStitchVia.x = viaX;
                        pStitchVia.y = viaY;
                        if (InRestrictedArea(pStitchVia, obstacles)) {
                            continue;
                        }
                        // The report covers clearance rules only, without display, and stops after
                        // one violation, since any violation at all skips the point.
                        var viaStitchReport = new ViolationReport(new RT_PCB.TRuleSet(TRuleKind.eClearanceRule), 0, false, true, false) {
                            MaxViolationCount = 1
                        };
                        viaStitchReport.ReportViolationsForPrimitive(pStitchVia, true, new ViolationReportDefs.TReportOptionSet(ViolationReportDefs.TReportOption.eReportOption_NoDisplay));
                        if (viaStitchReport.TotalViolationCount > 0) {
                            continue;
                        }

                        place.Insert(pStitchVia);
                        // Accepted vias are registered as they are found, so they are already in
                        // the warehouse while later grid points are checked.
                        options.Board.RegisterWithPrimaryWarehouse(pStitchVia);
                    }
                }
            }

            viaStitching.UsedImprovedRebuild = false;
            percentController.ResetPercent();
            processStatus.ResetStatusMessage(Wrap.Common.Utils.ConvertPrimitive(options.Board).I_ObjectAddress());
            // Success requires at least one placed via. The count is shown, and all placed vias
            // are added to the union in one call.
            if (place.Count() > 0) {
                DXP.Utils.ShowInfo(place.Count() + " stitching vias added to net " + options.Net.Name, "");
                options.Board.TrivialUnionManager.AddObjectsToUnion(unionIndex, place, true,
                    TUnionTypeID.eUnionTypeID_ViaStitching);
                wasSuccessful = true;
            } else {
                DXP.Utils.ShowInfo("Unable to add any stitching vias to net " + options.Net.Name, "");
                wasSuccessful = false;
            }

            // The union type is updated whether or not any via was placed.
            options.Board.TrivialUnionManager.UpdateUnionType(viaStitching.UnionIndex, Common.Utils.SmartUnionObjectTypeToUnionTypeId(viaStitching.UnionType),
                true);
            return wasSuccessful;
        }

    }

}
