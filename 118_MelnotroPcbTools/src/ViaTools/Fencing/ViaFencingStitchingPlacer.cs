/*
 * Fills a net's copper area with a grid of stitching vias. PerformFlood builds a unioned polygon
 * for the net, limited to the stitching shape when one is set, and a tree of obstacles. When the
 * board lacks one or both same-net clearance rules, it registers a temporary rule and removes it
 * again in a finally block. FloodGeometricPolygon then walks a stepped grid over the polygon's
 * bounds. It keeps each candidate via that lies inside the polygon, touches no obstacle and has no
 * clearance violation, and all placed vias share the union index stored on the ViaStitchingSU.
 */
using System;
using Melnotro.Pcb.Tools.Common;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.DataModel.Wrappers.Common;
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.Common;
using static Melnotro.Pcb.Common.RT_Geometry;
using Utils = Melnotro.Pcb.DataModel.Wrappers.Common.Utils;
using DataModelUtils = Melnotro.Pcb.DataModel.Common.Utils;
using ToolUtils = Melnotro.Pcb.Tools.Common.Utils;

namespace Melnotro.Pcb.Tools.ViaTools.Fencing
{
    public class ViaFencingStitchingPlacer
    {
		private readonly Board board;
		private readonly ViaStitchingSU viaStitching;
		private readonly ViaStitchFloodOptions options;
		private readonly HeadsUpInterface.IProcessStatusMessage processStatus;
		private readonly PolygonClipper_intf.IPolygonClipperService clipperService;
		private readonly PCBInterfaces.IPCB_PercentController percentController;
		private readonly int pullback;
		private RT_PCB.IPCB_GeometricPolygon viaStitchingPolygon;
		private RT_PCB.IPCB_GeometricPolygon overlappingPolygon;
		private Rule clearanceRule;
		private STreeContainer obstacles;

		public ViaFencingStitchingPlacer(Board aBoard, ViaStitchingSU aViaStitchingSu)
        {
            board = aBoard;
			viaStitching = aViaStitchingSu;
			options = aViaStitchingSu.Options;
			clipperService = NativeServices.Instance.CreatePolygonClipperService();
			obstacles = new STreeContainer();
			// Half the template via's largest signal-layer size plus the user pullback; for
			// example, a 600 via with pullback 100 gives 400.
			pullback = (options.TemplateVia.MaxSizeSignalLayers / 2) + options.Pullback;
			PCBInterfaces.IPCB_Board2 castBoard = Utils.ConvertPrimitive(board) as PCBInterfaces.IPCB_Board2;
			processStatus = castBoard.GetState_ProcessStatus();
			percentController = castBoard.GetState_PercentController();
        }

		/// <summary>
		/// Returns true only when at least one via was placed; with no net selected it shows a
		/// message and returns before the hourglass starts.
		/// </summary>
		public bool PerformFlood()
		{
			bool flooded = false;

			if (options.Net == null)
			{
				DXP.Utils.ShowInfo("No net selected. Please re-run the tool And choose a valid net", "");
				return false;
			}

			DXP.Utils.BeginHourGlass(DXP.CursorIndex.crHourGlass);
			
			processStatus.SetStatusMessage(Utils.ConvertPrimitive(board).I_ObjectAddress(), "Analyzing Polygons And Planes...");

			// The stitching shape only limits the flood when area constraint is on and the shape
			// has at least three points; otherwise the creator gets whatever viaStitchingPolygon
			// already holds.
			if ((viaStitching.PolyShape.PointCount > 2) && viaStitching.IsConstrainArea)
			{
				viaStitchingPolygon = viaStitching.GetState_GeometricPolygon();
			}

			OverlappingPolygonCreator overlappingPolygonCreator = new OverlappingPolygonCreator(options, viaStitchingPolygon);

			try
			{
				overlappingPolygonCreator.UnionedPolygonsForNetByLayer(options.Net);
				overlappingPolygon = overlappingPolygonCreator.CreateOverlappingPolygon();
				// Obstacles are built with the plain options pullback, not the via-size-based
				// pullback field.
				obstacles = overlappingPolygonCreator.BuildObstacles(options.Pullback);
				processStatus.ResetStatusMessage(Utils.ConvertPrimitive(board).I_ObjectAddress());

				// Assigned inside try so the finally block unregisters the temporary rule even
				// when the flood throws; a null result means nothing was registered.
				clearanceRule = SetClearanceRuleForStitching();
				flooded = FloodGeometricPolygon(overlappingPolygon, obstacles, pullback);
			}
			finally
			{
				if (clearanceRule != null)
				{
					board.CancelPrimaryWarehouseRegistration(clearanceRule);
				}
				
				DXP.Utils.EndHourGlass();
			}

			return flooded;
		}

		private bool SameNetViaRuleExists()
		{
			// The copy gets union index 0, while SetClearanceRuleForStitching has given the
			// template a nonzero one, so the lookup pairs the template with an ordinary same-net
			// via.
			Via viaTarget = (Via)options.TemplateVia.Replicate(RT_PCB.TCopyMode.eCM_OnlyPoint);
			viaTarget.UnionIndex = 0;

			bool sameNetViaRuleExists = RuleUtils.GetBinaryRuleForPrimitive(options.TemplateVia, viaTarget, RT_PCB.TRuleKind.eRule_Clearance, false) != null;

			return sameNetViaRuleExists;
		}

		private bool SameNetPadRuleExists()
		{
			// A bare pad attached to the board and net stands in as the second primitive for the
			// rule lookup.
			Pad padTarget = new Pad();
			padTarget.OwnerBoard = options.Board;
			padTarget.vNet = options.Net;

			bool sameNetPadRuleExists = RuleUtils.GetBinaryRuleForPrimitive(options.TemplateVia, padTarget, RT_PCB.TRuleKind.eRule_Clearance, false) != null;

			return sameNetPadRuleExists;
		}

		/// <summary>
		/// Scope choice: if both same-net rules exist, nothing is created; if neither exists, the
		/// scope is non-stitching vias or pads; if only one is missing, the scope covers just that
		/// kind.
		/// </summary>
		private ClearanceConstraint SetClearanceRuleForStitching()
		{
			string scopeExpression = string.Empty;

			if ((options.Board == null) || (options.Net == null))
			{
				return null;
			}

			// The template is attached to the board and net only for the two rule lookups and
			// detached again before any rule is built.
			options.TemplateVia.OwnerBoard = options.Board;
			options.TemplateVia.vNet = options.Net;
			
			if (options.TemplateVia.UnionIndex == 0)
			{
				options.TemplateVia.UnionIndex = options.Board.TrivialUnionManager.GenerateUnionID(RT_PCB.TUnionTypeID.eUnionPad, false);
			}

			bool sameNetViaRuleExists = SameNetViaRuleExists();
			bool sameNetPadRuleExists = SameNetPadRuleExists();
			
			options.TemplateVia.OwnerBoard = null;
			options.TemplateVia.vNet = null;

			if (sameNetViaRuleExists && sameNetPadRuleExists)
			{
				return null;
			}

			if (!(sameNetViaRuleExists || sameNetPadRuleExists))
			{
				scopeExpression = "(IsVia And (Not IsStitchingVia)) Or IsPad";
			}
			else if (!sameNetViaRuleExists)
			{
				scopeExpression = "IsVia And (Not IsStitchingVia)";
			}
			else if (!sameNetPadRuleExists)
			{
				scopeExpression = "IsPad";
			}

			ClearanceConstraint stitchClearanceRule = (ClearanceConstraint)DataModelUtils.ConvertPrimitive<Primitive>((Utils.ConvertPrimitive(options.Board) as PCBInterfaces.IPCB_Board2).CreateRuleObject(RT_PCB.TRuleKind.eRule_Clearance));
			stitchClearanceRule.Name = "Via Stitching Default Constraint";
			stitchClearanceRule.Scope1Expression = "IsStitchingVia";
			stitchClearanceRule.Scope2Expression = scopeExpression;
			stitchClearanceRule.Gap = options.ViaPadClearance;
			stitchClearanceRule.NetScope = RT_PCB.TNetScope.eNetScope_SameNetOnly;
			// After registration the rule takes part in the violation checks FloodGeometricPolygon
			// runs for each candidate via.
			options.Board.RegisterWithPrimaryWarehouse(stitchClearanceRule);

			if (options.Board.SortedRules[RT_PCB.TRuleKind.eRule_Clearance].IndexOf(stitchClearanceRule) == 0)
			{
				options.Board.SortedRules[RT_PCB.TRuleKind.eRule_Clearance].Delete(stitchClearanceRule);
				options.Board.SortedRules[RT_PCB.TRuleKind.eRule_Clearance].Insert(stitchClearanceRule);
			}

			return stitchClearanceRule;
		}

		/// <summary>
		/// Narrows the obstacle tree to the via's bounding rectangle first, then runs the exact
		/// touch test, returning on the first hit.
		/// </summary>
		private bool InRestrictedArea(Via via, STreeContainer obstacles)
		{
			ContainerIterator iterator = obstacles.CreateIterator();
			RT_PCB.TCoordRectWrapper boundingRect = via.Get_BoundingRectangle();
			iterator.SetState_FilterArea(boundingRect.x1, boundingRect.y1, boundingRect.x2, boundingRect.y2);
			ContainedObject containedObject = iterator.First();

			while (containedObject != null)
			{
				if (PrimPrim.PrimitivesTouch((Primitive)containedObject, via))
				{
					return true;
				}

				containedObject = iterator.Next();
			}

			return false;
		}

		/// <summary>
		/// Copies only the first contour, as straight segments. A null shape is left alone, and an
		/// empty polygon leaves the shape with zero points.
		/// </summary>
		private void SetPolyShapeFromGeomPoly(ref PolygonalShape polyShape, RT_PCB.IPCB_GeometricPolygon polygon)
		{
			if (polyShape == null)
			{
				return;
			}

			polyShape.SetState_PointCount(0);

			if (polygon.GetState_Count() > 0)
			{
				RT_PCB.IPCB_Contour contour = polygon.GetState_Contour(0);

				for (int i = 0; i < contour.GetState_Count(); i++)
				{
					RT_PCB.TPolySegment seg = new RT_PCB.TPolySegment();
					seg.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
					seg.vx = contour.GetState_PointX(i);
					seg.vy = contour.GetState_PointY(i);
					polyShape.Segments[i] = seg;
					polyShape.IncrementPointCount();
				}

				// Closes the shape by repeating the first segment after the last: a four-point
				// contour fills slots 0 to 3 and copies slot 0 into slot 4.
				polyShape.Segments[polyShape.PointCount] = polyShape.Segments[0];
			}
		}

		private bool FloodGeometricPolygon(RT_PCB.IPCB_GeometricPolygon poly, STreeContainer obstacles, int pullback)
		{
			bool flooded = false;

			if ((poly == null) || (poly.GetState_Count() == 0))
			{
				DXP.Utils.ShowInfo("Unable to locate any suitable locations on net " + options.Net.Name, "");
				return false;
			}

			int unionIndex = 0;

			// Reusing an existing union index groups new vias with those of earlier runs; a new
			// index is written to both the template and the stitching object.
			if (viaStitching.UnionIndex == 0)
			{
				unionIndex = options.Board.TrivialUnionManager.GenerateUnionID(RT_PCB.TUnionTypeID.eUnionPad, true);
				options.TemplateVia.UnionIndex = unionIndex;
				viaStitching.UnionIndex = unionIndex;
			}
			else
			{
				unionIndex = viaStitching.UnionIndex;
			}

			// When the constraint is on but no usable shape exists yet, the first contour of the
			// flood polygon becomes the stored stitching shape.
			if (viaStitching.IsConstrainArea && viaStitching.PolyShape.PointCount < 3)
			{
				PolygonalShape polyShape = viaStitching.PolyShape;
				SetPolyShapeFromGeomPoly(ref polyShape, poly);
				viaStitching.PolyShape = polyShape;
			}

			ListContainer viaContainer = new ListContainer();
			PolygonClipper_intf.IPolygon polygon = clipperService.CreatePolygon(poly.GetState_Polygon());
			TRectangle bounds = polygon.GetBoundingRectangle();

			if ((viaStitching.IsConstrainArea) && (viaStitching.PolyShape.PointCount > 2))
			{
				Basic.TCoordRect newRect;

				// The grid spans the stitching shape's bounds instead of the polygon's when that
				// rectangle can be computed.
				if (ToolUtils.BoundingRectanglePolyshape(viaStitching.PolyShape, out newRect))
				{
					bounds.p1.x = newRect.lx;
					bounds.p1.y = newRect.ly;
					bounds.p2.x = newRect.hx;
					bounds.p2.y = newRect.hy;
				}
			}

			// The start corner moves inward by half the via size before GridUp aligns it to the
			// step; the far corner is left unchanged.
			bounds.p1.x = ToolUtils.GridUp((int)Math.Round(bounds.p1.x + (options.TemplateVia.Size / 2)), options.Step);
			bounds.p1.y = ToolUtils.GridUp((int)Math.Round(bounds.p1.y + (options.TemplateVia.Size / 2)), options.Step);
			// Counts include every grid point up to the far edge: a 1000 span with step 300 gives
			// 4 points, at 0, 300, 600 and 900.
			int iterationsX = (int)Math.Floor((double)(bounds.p2.x - bounds.p1.x) / options.Step) + 1;
			int iterationsY = (int)Math.Floor((double)(bounds.p2.y - bounds.p1.y) / options.Step) + 1;

			// One percent tick per grid point, so the total is the product of both counts.
			percentController.InitPercent("Via stitching", false);
			percentController.SetTotalPercentCount(iterationsX * iterationsY);

			processStatus.SetStatusMessage(Utils.ConvertPrimitive(board).I_ObjectAddress(), "Placing Vias...");

			for (int i = 0; i < iterationsX; i++)
			{
				for (int j = 0; j < iterationsY; j++)
				{
					percentController.UpdatePercent();
					int offset = 0;

					// Odd rows shift by half a step in X when staggering; with step 300 that shift
					// is 150.
					if ((options.Stagger) && (j % 2 != 0))
					{
						offset = options.Step / 2;
					}

					// User offsets are added after grid alignment, and the inside test uses these
					// final coordinates.
					int xTarget = (int)Math.Round(bounds.p1.x + (i * options.Step)) + offset + options.OffsetX;
					int yTarget = (int)Math.Round(bounds.p1.y + (j * options.Step)) + options.OffsetY;

					if (polygon.PointIn(xTarget, yTarget))
					{
						Via target = (Via)options.TemplateVia.Replicate(RT_PCB.TCopyMode.eCM_OnlyPoint);
						target.OwnerBoard = options.Board;
						target.vNet = options.Net;
						target.UnionIndex = unionIndex;
						target.Layer = RT_PCB.TV7_LayerWrapper.MultiLayer();
						target.x = xTarget;
						target.y = yTarget;

						// The cheap obstacle test runs before the full clearance check. The report
						// stops at one violation, because a single violation is enough to reject
						// the candidate.
						if (!InRestrictedArea(target, obstacles))
						{
							ViolationReport report = new ViolationReport(new RT_PCB.TRuleSet(new RT_PCB.TRuleKind[] { RT_PCB.TRuleKind.eRule_Clearance }), 0, false, true, false);
							report.MaxViolationCount = 1;
							report.ReportViolationsForPrimitive(target, true, new ViolationReportDefs.TReportOptionSet(new ViolationReportDefs.TReportOption[1]));

							if (report.TotalViolationCount <= 0)
							{
								viaContainer.Insert(target);
								// Registering each accepted via at once puts it on the board that
								// later candidates' clearance checks run against.
								options.Board.RegisterWithPrimaryWarehouse(target);
							}
						}
					}
				}
			}

			// Set even when no via was placed.
			viaStitching.UsedImprovedRebuild = true;
			percentController.ResetPercent();
			processStatus.ResetStatusMessage(Utils.ConvertPrimitive(options.Board).I_ObjectAddress());

			if (viaContainer.Count() > 0)
			{
				DXP.Utils.ShowInfo(viaContainer.Count().ToString() + " stitching vias added to net " + options.Net.Name, "");
				flooded = true;
			}
			else
			{
				DXP.Utils.ShowInfo("Unable to add any stitching vias to net " + options.Net.Name, "");
				flooded = false;
			}

			return flooded;
		}
    }
}
