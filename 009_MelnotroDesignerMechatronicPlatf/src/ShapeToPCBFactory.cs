/*
 * Builds the edges of a PCB region from a ComplexShape. SetPCBRegionFromShape clears the region's
 * edges and sends each geometric shape, by its type, to an Add helper. The helper appends one or
 * more edges through IPCB_RegionShape2Helper.Add, with points converted by MakeCoordPoint. After
 * the loop, the region contour is rebuilt unless the caller opts out. A shape type with no case
 * aborts with an exception, and edges added before that point stay in the region. The class is
 * also exported through MEF as IDesignShapeService, whose PreprocessShape hands shapes back
 * unchanged.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using System;
using System.Linq;
using System.ComponentModel.Composition;

namespace Melnotro.Designer.Mechatronic.Platform
{
	/// <summary>
	/// MEF uses this attribute to supply this class wherever an IDesignShapeService import is
	/// requested.
	/// </summary>
	[Export(typeof(IDesignShapeService))]
    class ShapeToPCBFactory : IDesignShapeService
    {
        public static void SetPCBRegionFromShape(RT_PCB.IPCB_RegionShape2 region, ComplexShape shape, bool convertCircleInFourArcs = false, bool updateContourFromShape = true)
        {
            // Clearing first makes repeated calls replace the region's edges instead of appending
            // to them.
            region.ClearEdges();
            foreach (GeometricShape s in shape.Shapes)
            {
                bool added = false;
                switch (s.ShapeType)
                {
					case GeometricShapeType.Arc:
						added = AddArcToShape(s as ArcShape, region);
						break;
					case GeometricShapeType.BSpline:
						added = AddBSplineToShape(s as BSplineShape, region);
						break;
					case GeometricShapeType.Ellipse:
						added = AddEllipseToShape(s as EllipseShape, region);
						break;
					case GeometricShapeType.EllipticalArc:
						added = AddEllipticalArcToShape(s as EllipticalArcShape, region);
						break;
                    case GeometricShapeType.Circle:
                        added = AddCircleToShape(s as CircleShape, region, convertCircleInFourArcs);
                        break;
					case GeometricShapeType.Parabola:
						added = AddParabolaToShape(s as ParabolaShape, region);
						break;
					case GeometricShapeType.Polyline:
						added = AddPolyLineToShape(s as PolylineShape, region);
						break;
				}
                // Every helper returns true, so this throws only for a shape type with no case
                // above.
                if (!added)
                {
                    throw new Exception("Cannot create shape in AD");
                }
            }
            // Passing false skips the contour rebuild and leaves it to the caller.
            if (updateContourFromShape)
            {
                region.UpdateContourFromShape(false);
            }
        }
		static bool AddPolyLineToShape(PolylineShape polyline, RT_PCB.IPCB_RegionShape2 shape)
		{
			// N points give N-1 line edges from point i-1 to point i; three points make two edges.
			// Zero or one point adds nothing and still reports success.
			for (int i = 1; i < polyline.Points.Length; i++)
			{
				var line = PCB.IPCB_RegionShape2Helper.Add(shape, RT_PCB.TPCB_ShapeEdgeType.etLine) as RT_PCB.IPCB_ShapeEdge_Line;
				line.SetState_StartPt(MakeCoordPoint(polyline.Points[i - 1]));
				line.SetState_EndPt(MakeCoordPoint(polyline.Points[i]));
			}
			return true;
		}
		static bool AddCircleToShape(CircleShape circle, RT_PCB.IPCB_RegionShape2 shape, bool convertCircleInFourArcs)
        {
			// Integer division rounds half the diameter up: a diameter of 5 gives a radius of 3,
			// and 4 gives 2.
			int radius = (circle.Diameter + 1) / 2;
			// With four arcs, the edges run bottom to left to top to right and back to bottom. For
			// centre (0,0) and radius 3 the ends are (0,-3), (-3,0), (0,3) and (3,0). Otherwise
			// two half arcs run bottom to top and top to bottom. Every arc passes true in the
			// position where AddArcToShape passes arc.Clockwise.
			if (convertCircleInFourArcs)
            {
				BoardPoint end0 = new BoardPoint(circle.Center.X, circle.Center.Y - radius, 0);
				BoardPoint end1 = new BoardPoint(circle.Center.X - radius, circle.Center.Y, 0);
				BoardPoint end2 = new BoardPoint(circle.Center.X, circle.Center.Y + radius, 0);
				BoardPoint end3 = new BoardPoint(circle.Center.X + radius, circle.Center.Y, 0);
				var arc0 = PCB.IPCB_RegionShape2Helper.Add(shape, RT_PCB.TPCB_ShapeEdgeType.etCircle) as RT_PCB.IPCB_ShapeEdge_Circle;
				arc0.Fill(MakeCoordPoint(circle.Center), MakeCoordPoint(end0), MakeCoordPoint(end1), radius, true, 0, 0);
				var arc1 = PCB.IPCB_RegionShape2Helper.Add(shape, RT_PCB.TPCB_ShapeEdgeType.etCircle) as RT_PCB.IPCB_ShapeEdge_Circle;
				arc1.Fill(MakeCoordPoint(circle.Center), MakeCoordPoint(end1), MakeCoordPoint(end2), radius, true, 0, 0);
				var arc2 = PCB.IPCB_RegionShape2Helper.Add(shape, RT_PCB.TPCB_ShapeEdgeType.etCircle) as RT_PCB.IPCB_ShapeEdge_Circle;
				arc2.Fill(MakeCoordPoint(circle.Center), MakeCoordPoint(end2), MakeCoordPoint(end3), radius, true, 0, 0);
				var arc3 = PCB.IPCB_RegionShape2Helper.Add(shape, RT_PCB.TPCB_ShapeEdgeType.etCircle) as RT_PCB.IPCB_ShapeEdge_Circle;
				arc3.Fill(MakeCoordPoint(circle.Center), MakeCoordPoint(end3), MakeCoordPoint(end0), radius, true, 0, 0);
			}
			else
            {
				BoardPoint end0 = new BoardPoint(circle.Center.X, circle.Center.Y - radius, 0);
				BoardPoint end1 = new BoardPoint(circle.Center.X, circle.Center.Y + radius, 0);
				var arc0 = PCB.IPCB_RegionShape2Helper.Add(shape, RT_PCB.TPCB_ShapeEdgeType.etCircle) as RT_PCB.IPCB_ShapeEdge_Circle;
				arc0.Fill(MakeCoordPoint(circle.Center), MakeCoordPoint(end0), MakeCoordPoint(end1), radius, true, 0, 0);
				var arc1 = PCB.IPCB_RegionShape2Helper.Add(shape, RT_PCB.TPCB_ShapeEdgeType.etCircle) as RT_PCB.IPCB_ShapeEdge_Circle;
				arc1.Fill(MakeCoordPoint(circle.Center), MakeCoordPoint(end1), MakeCoordPoint(end0), radius, true, 0, 0);
			}
			return true;
        }
        static bool AddArcToShape(ArcShape arc, RT_PCB.IPCB_RegionShape2 shape)
        {
			// The arc's centre, start, end, radius and direction map directly onto one circle
			// edge.
			var pcbarc = PCB.IPCB_RegionShape2Helper.Add(shape, RT_PCB.TPCB_ShapeEdgeType.etCircle) as RT_PCB.IPCB_ShapeEdge_Circle;
			pcbarc.Fill(MakeCoordPoint(arc.Center), MakeCoordPoint(arc.StartPoint), MakeCoordPoint(arc.EndPoint), arc.Radius, arc.Clockwise, 0, 0);
			return true;
        }
		static bool AddEllipseToShape(EllipseShape ellipse, RT_PCB.IPCB_RegionShape2 shape)
		{
			// A full ellipse is defined by its centre plus one point on the minor axis and one on
			// the major axis.
			var pcbEllipse = PCB.IPCB_RegionShape2Helper.Add(shape, RT_PCB.TPCB_ShapeEdgeType.etEllipse) as RT_PCB.IPCB_ShapeEdge_Ellipse;
			pcbEllipse.FillClosed(MakeCoordPoint(ellipse.Center), 
				MakeCoordPoint(ellipse.MinorAxisPoint), MakeCoordPoint(ellipse.MajorAxisPoint));
			return true;
		}
		static bool AddEllipticalArcToShape(EllipticalArcShape arc, RT_PCB.IPCB_RegionShape2 shape)
		{
			// An elliptical arc uses the same axis points as a full ellipse, plus start and end
			// points and a direction.
			var pcbarc = PCB.IPCB_RegionShape2Helper.Add(shape, RT_PCB.TPCB_ShapeEdgeType.etEllipse) as RT_PCB.IPCB_ShapeEdge_Ellipse;
			pcbarc.Fill(MakeCoordPoint(arc.Center), MakeCoordPoint(arc.MinorAxisPoint), MakeCoordPoint(arc.MajorAxisPoint)
				, MakeCoordPoint(arc.StartPoint), MakeCoordPoint(arc.EndPoint), arc.Clockwise);
			return true;

		}
		static bool AddParabolaToShape(ParabolaShape parabola, RT_PCB.IPCB_RegionShape2 shape)
		{
			// A parabola edge is defined by its apex, focus and two end points.
			var pcbparabola = PCB.IPCB_RegionShape2Helper.Add(shape, RT_PCB.TPCB_ShapeEdgeType.etParabola) as RT_PCB.IPCB_ShapeEdge_Parabola;
			pcbparabola.Fill(MakeCoordPoint(parabola.Apex), MakeCoordPoint(parabola.Focus), MakeCoordPoint(parabola.StartPoint)
				, MakeCoordPoint(parabola.EndPoint));
			return true;
		}
		static bool AddBSplineToShape(BSplineShape spline, RT_PCB.IPCB_RegionShape2 shape)
        {
			var pcbspline = PCB.IPCB_RegionShape2Helper.Add(shape, RT_PCB.TPCB_ShapeEdgeType.etBSpline) as RT_PCB.IPCB_ShapeEdge_BSpline;
			pcbspline.SetState_IsClosed(spline.Closed);
			// The spline's order is one more than the degree the PCB edge expects; order 4 becomes
			// degree 3.
			pcbspline.SetState_Degree(spline.Order - 1);
			pcbspline.SetState_CPointsCount(spline.ControlPoints.Length);
			for (int i = 0; i < spline.ControlPoints.Length; i++)
            {
				pcbspline.SetState_CPoint(i, MakeCoordPoint(spline.ControlPoints[i]));
			}
			// Default knots are set first so the edge decides the knot count. The spline's knots
			// are then copied over as many slots as exist, and extra knots in the spline are
			// ignored. When the edge has more slots, the rest repeat the last knot: with 8 slots
			// and 6 knots, slots 6 and 7 get Knots[5].
			pcbspline.SetDefaultKnots();
			int cnt = pcbspline.GetState_KnotCount();
			for (int i = 0; i < cnt; i++)
			{
				if (i < spline.Knots.Length) pcbspline.SetState_Knot(i, spline.Knots[i]);
				else pcbspline.SetState_Knot(i, spline.Knots.Last());
			}
			return true;
        }
		/// <summary>
		/// Only X and Y are copied, so any Z of the board point is dropped.
		/// </summary>
		static PCB.CoordPoint MakeCoordPoint(BoardPoint p)
        {
			return new PCB.CoordPoint() { X = p.X, Y = p.Y };
        }
        /// <summary>
        /// Shapes pass through unchanged; no preprocessing is done for this platform.
        /// </summary>
        public GeometricShape PreprocessShape(GeometricShape shape)
        {
            return shape;
        }
    }
}
