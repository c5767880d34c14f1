/*
 * Models one edge of a shape outline as a chord from Pt1 to Pt2 plus a signed bulge H. When H is
 * zero the edge is straight; otherwise H is the offset of the arc midpoint from the chord
 * midpoint, positive to the right of the Pt1→Pt2 direction. Constructors derive H from a centre, a
 * through point, a tangent or a polygon segment record. AsCircle recovers centre and radius from
 * H, and the conversion, tangent, normal and hit-test methods build on AsCircle or on the chord
 * alone. The setters move one endpoint while keeping either the H-to-chord ratio or the centre.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Pcb.Common;
using static Melnotro.Pcb.Common.RT_Geometry;
using static Melnotro.Pcb.Common.BaseGeometry;
using PolySegmentAsRecord = RT_PCB.TPolySegment;

namespace ShapeEdge
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TShapeEdge
	{
		public TVector2D Pt1;
		public TVector2D Pt2;
		public double H;

		/// <summary>
		/// Example: Pt1 (0,0), Pt2 (2,0), H 1 gives ortho (0,2), len 2 and midpoint (1,0) − (0,1) =
		/// (1,−1). A zero-length chord returns the chord midpoint unchanged.
		/// </summary>
		public TVector2D MidPoint()
		{
			TVector2D ortho = new TVector2D
			{
				x = Pt1.y - Pt2.y,
				y = Pt2.x - Pt1.x
			};
			TVector2D midpt = RT_Geometry.Scale(RT_Geometry.Add(Pt1, Pt2), 0.5);
			double len = ortho.Length();
			if (len > 0)
				midpt = RT_Geometry.Sub(midpt, RT_Geometry.Scale(ortho, H / len));
			return midpt;
		}

		public double Length()
		{
			if (IsArc())
			{
				PolySegmentAsRecord polySegment = AsPolySegment();
				// The sweep is normalized before converting to radians, and the result is radius
				// times sweep; the radius is the integer-truncated value from AsPolySegment.
				double dAngle = DelphiMath.DegToRad(BaseGeometry.fnNormalizeAngle(polySegment.Angle2 - polySegment.Angle1));
				return polySegment.Radius * dAngle;
			}
			else
				return RT_Geometry.Sub(Pt2, Pt1).Length();
		}

		/// <summary>
		/// For an arc only the side of the chord is checked: cross(pt − Pt1, Pt2 − Pt1) times H is
		/// positive when pt lies on the bulge side, so any point on that side passes.
		/// </summary>
		public bool IntersectionPointOnEdge(TVector2D pt, double tolerance = 1)
		{
			bool result;
			// Points within tolerance of either endpoint count as on the edge before any other
			// test.
			if (RT_Geometry.Sub(Pt1, pt).Length() < tolerance || RT_Geometry.Sub(Pt2, pt).Length() < tolerance)
				result = true;
			else if (H == 0)
			{
				// Both shifted dot products are non-negative when the projection of pt falls
				// between Pt1 and Pt2; the distance of pt from the chord is not tested.
				result = (RT_Geometry.DotProduct(RT_Geometry.Sub(Pt2, Pt1), RT_Geometry.Sub(pt, Pt1)) + 0.5)
				         * (RT_Geometry.DotProduct(RT_Geometry.Sub(Pt1, Pt2), RT_Geometry.Sub(pt, Pt2)) + 0.5)
				         >= -1e-08;
			}
			else				
				result = RT_Geometry.CrossProduct(RT_Geometry.Sub(pt, Pt1), RT_Geometry.Sub(Pt2, Pt1)) * H > -1e-08;
			return result;
		}

		public bool IsArc()
		{
			return H != 0;
		}

		/// <summary>
		/// For an arc, the radius vector is rotated a quarter turn in a direction set by the sign
		/// of H. Neither branch normalizes, so the length equals the chord length or the radius.
		/// </summary>
		public TVector2D TangentAtPoint(TVector2D point)
		{
			TVector2D tangent = new TVector2D();
			if (H == 0)
				tangent = RT_Geometry.Sub(Pt2, Pt1);
			else
			{
				TVector2D t = RT_Geometry.Sub(point, AsCircle().centre);
				tangent.x = -t.y * Math.Sign(H);
				tangent.y = t.x * Math.Sign(H);
			}

			return tangent;
		}

		/// <summary>
		/// A straight edge gives the chord rotated a quarter turn counter-clockwise, and an arc
		/// gives the outward radius vector. The result is not normalized.
		/// </summary>
		public TVector2D NormalAtPoint(TVector2D point)
		{
			TVector2D normal = new TVector2D();
			if (H == 0)
			{
				TVector2D t = RT_Geometry.Sub(Pt2, Pt1);
				normal.x = -t.y;
				normal.y = t.x;
			}
			else
				normal = RT_Geometry.Sub(point, AsCircle().centre);
			return normal;
		}

		public TLine2d_NormalForm AsLine(bool normalized = false)
		{
			TLine2d_NormalForm result = new TLine2d_NormalForm
			{
				a = Pt1.y - Pt2.y,
				b = Pt2.x - Pt1.x
			};
			if (normalized)
				result.n = RT_Geometry.Normalize(result.n);
			// c is computed after the optional normalization so it matches the n actually stored.
			result.c = -RT_Geometry.DotProduct(result.n, Pt1);
			return result;
		}

		public ThinArcType AsThinArc()
		{
			PolySegmentAsRecord polySegment = AsPolySegment();
			ThinArcType arc = new ThinArcType
			{
				Cx = polySegment.cx,
				Cy = polySegment.cy,
				Radius = polySegment.Radius,
				Angle1 = polySegment.Angle1,
				Angle2 = polySegment.Angle2
			};
			// ArcPnts takes the arc by reference and completes it from the centre, radius and
			// angles copied above.
			BaseGeometry.ArcPnts(ref arc);
			return arc;
		}

		public LineType AsLineType()
		{
			LineType result = new LineType { x1 = Pt1.x, y1 = Pt1.y, x2 = Pt2.x, y2 = Pt2.y };
			return result;
		}

		public TCircle AsCircle()
		{
			TCircle result = new();

			double half = RT_Geometry.Sub(Pt2, Pt1).Length() * .5;
			// Sagitta formula r = (half² + H²)/(2H). The radius keeps H's sign until the Math.Abs
			// below, because k needs it. It requires H ≠ 0.
			result.radius = ((half * half) / H + H) * .5;
			double k = (H - result.radius) / half;
			// Example: chord (0,0)–(2,0) with H 1 gives half 1, radius 1, k 0 and centre (1,0). In
			// general the centre sits H − r from the chord midpoint toward the bulge side.
			result.centre.x = (Pt2.x + Pt1.x + (Pt2.y - Pt1.y) * k) * .5;
			result.centre.y = (Pt2.y + Pt1.y + (Pt1.x - Pt2.x) * k) * .5;
			result.radius = Math.Abs(result.radius);
			return result;
		}

		public PolySegmentAsRecord AsPolySegment()
		{
			PolySegmentAsRecord polySegment = new PolySegmentAsRecord();
			// Vertex, centre and radius are truncated to int to fit the record.
			polySegment.vx = (int)Math.Truncate(Pt1.x);
			polySegment.vy = (int)Math.Truncate(Pt1.y);
			if (H == 0)
			{
				polySegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
				polySegment.cx = 0;
				polySegment.cy = 0;
				polySegment.Radius = 0;
				polySegment.Angle1 = 0;
				polySegment.Angle2 = 0;
			}
			else
			{
				TCircle circle = AsCircle();
				// A radius above int.MaxValue cannot be stored, so a near-flat arc falls back to a
				// line record.
				if (circle.radius <= 2147483647)
				{
					polySegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;					
					polySegment.cx = (int)Math.Truncate(circle.centre.x);
					polySegment.cy = (int)Math.Truncate(circle.centre.y);
					polySegment.Radius = (int)Math.Truncate(circle.radius);
					double Angle1 = BaseGeometry.GetAngleFromPoints(Pt1.x, Pt1.y, circle.centre.x, circle.centre.y);
					double Angle2 = BaseGeometry.GetAngleFromPoints(Pt2.x, Pt2.y, circle.centre.x, circle.centre.y);

					// Negative H stores the two angles swapped, so the record's angle order
					// follows the bulge side rather than the Pt1/Pt2 order.
					if (H > 0)
					{
						polySegment.Angle1 = Angle1;
						polySegment.Angle2 = Angle2;
					}
					else
					{
						polySegment.Angle1 = Angle2;
						polySegment.Angle2 = Angle1;
					}
				}
				else
				{
					// very large radius -> handle as line
					polySegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
					polySegment.cx = 0;
					polySegment.cy = 0;
					polySegment.Radius = 0;
					polySegment.Angle1 = 0;
					polySegment.Angle2 = 0;
				}
				
			}
			return polySegment;
		}

		/// <summary>
		/// Keeps H proportional to the chord, which preserves the arc's shape: a chord of 10 with H
		/// 2 (ratio 0.2) stretched to 20 gives H 4. A zero-length chord before or after the move
		/// makes the edge straight.
		/// </summary>
		public void SetPt1_ScaledH(TVector2D newPt1)
		{
			double ratio;

			double len = RT_Geometry.Sub(Pt2, Pt1).Length();
			if (len > 0)
				ratio = H / len;
			else ratio = 0;

			Pt1 = newPt1;

			len = RT_Geometry.Sub(Pt2, Pt1).Length();
			if (len > 0)
				H = ratio * len;
			else H = 0;
		}

		/// <summary>
		/// Same as SetPt1_ScaledH, applied to the other end.
		/// </summary>
		public void SetPt2_ScaledH(TVector2D newPt2)
		{
			double ratio;

			double len = RT_Geometry.Sub(Pt2, Pt1).Length();
			if (len > 0)
				ratio = H / len;
			else ratio = 0;

			Pt2 = newPt2;

			len = RT_Geometry.Sub(Pt2, Pt1).Length();
			if (len > 0)
				H = ratio * len;
			else H = 0;
		}

		/// <summary>
		/// Keeps the old centre and rebuilds H through Init, so the new radius is the distance from
		/// newPt1 to that centre. Moving to within 1 unit of Pt2 collapses the edge to a straight
		/// one.
		/// </summary>
		public void SetPt1_ConstRadius(TVector2D newPt1)
		{
			if (IsArc()) {
				if (RT_Geometry.Sub(newPt1, Pt2).Length() < 1) {
					Pt1 = newPt1;
					H = 0;
				} else {
					TCircle circle = AsCircle();
					Init(newPt1, Pt2, circle.centre, Math.Sign(H));
				}
			}
			else
				Pt1 = newPt1;
		}

		/// <summary>
		/// Mirror of SetPt1_ConstRadius for Pt2.
		/// </summary>
		public void SetPt2_ConstRadius(TVector2D newPt2)
		{
			if (IsArc())
			{
				if (RT_Geometry.Sub(newPt2, Pt1).Length() < 1) {
					Pt2 = newPt2;
					H = 0;
				} else {
					TCircle circle = AsCircle();
					Init(Pt1, newPt2, circle.centre, Math.Sign(H));
				}
			}
			else
				Pt2 = newPt2;
		}

		/// <summary>
		/// H = r(1 − sinψ), where r·sinψ is the centre's signed distance to the left of the chord;
		/// a negative sideSign subtracts 2r to pick the other arc. Example: Pt1 (0,0), Pt2 (2,0)
		/// and centre (1,1) give r √2, sinψ ≈ 0.707 and H ≈ 0.414 (short arc bulging right), or
		/// −2.414 when sideSign is negative.
		/// </summary>
		public void Init(TVector2D point1, TVector2D point2, TVector2D center, double sideSign)
		{
			Pt1 = point1;
			Pt2 = point2;
			TVector2D t;
			double sinpsi;
			double centerToP1Length = RT_Geometry.Sub(point1, center).Length();
			TVector2D edge = RT_Geometry.Normalize(RT_Geometry.Sub(Pt2, Pt1));
			t = RT_Geometry.Normalize(RT_Geometry.Sub(center, Pt1));
			sinpsi = RT_Geometry.CrossProduct(edge, t);
			H = centerToP1Length * (1 - sinpsi);
			if (sideSign < 0)
				H -= 2 * centerToP1Length;			
		}

		/// <summary>
		/// The perpendicular bisectors of p1–pBetween and pBetween–p2 meet at the circle centre.
		/// The sign test on pBetween's side of the chord then picks the arc that passes through
		/// pBetween.
		/// </summary>
		public TShapeEdge(TVector2D p1, TVector2D p2, TVector2D pBetween)
		{
			TLine2d_NormalForm line1 = new();
			TLine2d_NormalForm line2 = new();
			line1.n = RT_Geometry.Sub(pBetween, p1);
			line1.c = -RT_Geometry.DotProduct(line1.n, RT_Geometry.Scale(RT_Geometry.Add(p1, pBetween), 0.5));
			line2.n = RT_Geometry.Sub(p2, pBetween);
			line2.c = -RT_Geometry.DotProduct(line2.n, RT_Geometry.Scale(RT_Geometry.Add(p2, pBetween), 0.5));
			TVector2D center = new TVector2D();
			if (RT_Geometry.IntersectionPoint(line1, line2, ref center))
			{
				Pt1 = p1;
				Pt2 = p2;
				double radiusToP1 = RT_Geometry.Sub(Pt1, center).Length();

				TVector2D edge = RT_Geometry.Normalize(RT_Geometry.Sub(Pt2, Pt1));
				TVector2D t = RT_Geometry.Normalize(RT_Geometry.Sub(center, Pt1));

				double sinpsi = RT_Geometry.CrossProduct(edge, t);
				H = radiusToP1 * (1 - sinpsi);
				if (Math.Sign(RT_Geometry.CrossProduct(line1.n, edge)) < 0)
					H -= 2 * radiusToP1;
			}
			else
			{
				// When no intersection is reported, for example for collinear points, the edge is
				// straight.
				Pt1 = p1;
				Pt2 = p2;
				H = 0;
			}
		}

		public TShapeEdge(TVector2D point1, TVector2D point2, TVector2D center, double sideSign)
		{
			Pt1 = new();
			Pt2 = new();
			H = 0;
			Init(point1, point2, center, sideSign);
		}

		/// <summary>
		/// Builds the edge from the segment's start vertex to endPoint. Any Kind other than line or
		/// arc leaves all fields zero.
		/// </summary>
		public TShapeEdge(PolySegmentAsRecord aSeg, TVector2D endPoint)
		{
			Pt1 = new();
			Pt2 = new();
			H = 0;
			TVector2D n = new();
			TVector2D m = new();
			TVector2D toMid = new();
			switch (aSeg.Kind)
			{
				case RT_PCB.TPolySegmentType.ePolySegmentLine:
					Pt1.x = aSeg.vx;
					Pt1.y = aSeg.vy;
					Pt2 = endPoint;
					H = 0;
					break;
				case RT_PCB.TPolySegmentType.ePolySegmentArc:
					var delta = BaseGeometry.fnNormalizeAngle(aSeg.Angle2 - aSeg.Angle1);
					// For short sweeps, the cross product of the two radii gives the side. Above
					// 270° the sign is flipped to take the long way round.
					if (Math.Abs(delta) < 90)
					{
						var sideSign_ = (aSeg.vx - aSeg.cx) * (endPoint.y - aSeg.cy) - (aSeg.vy - aSeg.cy) * (endPoint.x - aSeg.cx); 
						this = new TShapeEdge(RT_Geometry.Vector2D(aSeg.vx, aSeg.vy), endPoint, RT_Geometry.Vector2D(aSeg.cx, aSeg.cy), sideSign_);
					}
					else if (Math.Abs(delta) > 270)
					{
						var sideSign_ = (aSeg.vx - aSeg.cx) * (endPoint.y - aSeg.cy) - (aSeg.vy - aSeg.cy) * (endPoint.x - aSeg.cx);
						this = new TShapeEdge(RT_Geometry.Vector2D(aSeg.vx, aSeg.vy), endPoint, RT_Geometry.Vector2D(aSeg.cx, aSeg.cy), -sideSign_);
					}
					else
					{
						// Near 180° the radii cross product is close to zero, so the side is taken
						// from the arc midpoint m relative to the chord.
						m.x = aSeg.cx + aSeg.Radius * DelphiMath.Cos(DelphiMath.DegToRad(aSeg.Angle1 + delta * .5));
						m.y = aSeg.cy + aSeg.Radius * DelphiMath.Sin(DelphiMath.DegToRad(aSeg.Angle1 + delta * .5));
						n.x = endPoint.x - aSeg.vx;
						n.y = endPoint.y - aSeg.vy;
						toMid.x = m.x - aSeg.vx;
						toMid.y = m.y - aSeg.vy;
						var sideSign_ = RT_Geometry.CrossProduct(toMid, n);
						this = new TShapeEdge(RT_Geometry.Vector2D(aSeg.vx, aSeg.vy), endPoint, RT_Geometry.Vector2D(aSeg.cx, aSeg.cy), sideSign_);
					}
					break;
			}
		}

		/// <summary>
		/// The centre is where the line set from tangent1 at point1 meets the line set from the
		/// chord direction at the chord midpoint, and the side comes from cross(tangent1, edge).
		/// Coincident points or no intersection give a straight edge.
		/// </summary>
		public TShapeEdge(TVector2D point1, TVector2D point2, TVector2D tangent1, TVector2D tangent2)
		{
			TLine2d_NormalForm line1 = new();
			TLine2d_NormalForm line2 = new();
			TVector2D center = new();
			TVector2D edge = RT_Geometry.Sub(point2, point1);
			line1.n = RT_Geometry.Normalize(tangent1);
			line2.n = RT_Geometry.Normalize(edge);
			line1.p = -RT_Geometry.DotProduct(line1.n, point1);
			line2.p = -RT_Geometry.DotProduct(line2.n, RT_Geometry.Scale(RT_Geometry.Add(point2, point1), 0.5));
			if (RT_Geometry.IntersectionPoint(line1, line2, ref center) && RT_Geometry.Sub(point1, point2).Length() > 1e-12)
			{
				this = new(point1, point2, center, RT_Geometry.CrossProduct(tangent1, edge));
			}
			else
			{
				Pt1 = point1;
				Pt2 = point2;
				H = 0;
			}
		}
	}
}
