/*
 * Draws a schematic polyline's end decorations: after the base drawing runs, the start and the end
 * of the polyline each get a shape (arrow, tail, cross, circle, square or nothing) placed at the
 * endpoint and turned to follow the adjacent segment. DoDraw reads colour, width and shape
 * settings from the IPolyline state and calls DrawLineShape once for each end. DrawLineShape
 * builds the shape in a local frame with its tip at the origin, moves and turns it with a
 * translate-and-rotate matrix, and draws it through the inherited line, polygon and circle
 * helpers.
 */
using System.Drawing;
using Melnotro.GeometryMaker;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;
using Melnotro.Sch.Painter.Extensions;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
	public class PolyLineDrawGraphObject : BasicPolyLineDrawGrpahObject
	{
		/// <summary>
		/// Every shape is sized from the pen width. A zero width falls back to the small line
		/// width, then it is multiplied by the size coefficient, and the shape size is twice that.
		/// For example, a width of 1 with a coefficient of 2 gives 2 and a shape size of 4, so the
		/// arrow points are (-8, 2), (0, 0) and (-8, -2), because integer division truncates 8/3 to
		/// 2.
		/// </summary>
		private void DrawLineShape(ISchPainterContext context, int x, int y, float angle, TLineShape shape, TSize shapeSize, TSize lineWidth, int penWidth, PenInfo pen)
		{
			int actualPenWidth = penWidth;
			if (actualPenWidth is 0)
				actualPenWidth = SchematicConstants.LineWidth[TSize.eSmall];
			// With the default prepend order, the rotation is applied to the local points before
			// the translation, so each shape turns about its own origin and then lands on (x, y).
			System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
			matrix.Translate(x, y);
			matrix.Rotate(angle);

			actualPenWidth = SchematicConstants.LineShapeSizeCoefs[shapeSize] * actualPenWidth;
			int actualShapeSize = 2 * actualPenWidth;

			switch (shape)
			{
				case TLineShape.eLineShapeArrow:
					{
						// An open arrow drawn as two strokes meeting at the origin, with both arms
						// reaching back along negative x.
						Point[] points = new Point[]
						{
						new Point(-2 * actualShapeSize, 2 * actualShapeSize / 3),
						new Point(0, 0),
						new Point(-2 * actualShapeSize, -2 * actualShapeSize / 3)
						};
						matrix.TransformPoints(points);
						DrawLine(context, pen, points[0].X, points[0].Y, points[1].X, points[1].Y);
						DrawLine(context, pen, points[1].X, points[1].Y, points[2].X, points[2].Y);
						break;
					}
				case TLineShape.eLineShapeTail:
					{
						// The first and last points repeat so the filled outline closes back on
						// the tip, which sits just ahead of the origin.
						Point[] points = new Point[]
						{
						new Point(3 * actualPenWidth / 2, 0),
						new Point(-2 * actualShapeSize, 2 * (actualShapeSize + actualPenWidth) / 3),
						new Point(-2 * actualShapeSize, -2 * (actualShapeSize + actualPenWidth) / 3),
						new Point(3 * actualPenWidth / 2, 0)
						};
						matrix.TransformPoints(points);
						FillPolygon(
							context,
							GetBrushInfo(context, pen.Color, true),
							points);
						DrawPolygon(context, pen, points);
						break;
					}
				// Two V-shaped pairs of strokes: one runs from the origin out to positive x, the
				// other from (-size, 0) to the y axis.
				case TLineShape.eyShapeDiagonalCross:
					{
						Point[] points = new Point[]
						{
						new Point(0, 0),
						new Point(actualShapeSize, actualShapeSize / 2),
						new Point(actualShapeSize, -actualShapeSize / 2),
						new Point(-actualShapeSize, 0),
						new Point(0, actualShapeSize / 2),
						new Point(0, -actualShapeSize / 2)
						};
						matrix.TransformPoints(points);
						DrawLine(context, pen, points[0].X, points[0].Y, points[1].X, points[1].Y);
						DrawLine(context, pen, points[0].X, points[0].Y, points[2].X, points[2].Y); 
						DrawLine(context, pen, points[3].X, points[3].Y, points[4].X, points[4].Y);
						DrawLine(context, pen, points[3].X, points[3].Y, points[5].X, points[5].Y); 
						break;
					}
				case TLineShape.eyShapeNoTail:
					{
						Point[] points = new Point[]
						{
						new Point(actualPenWidth, 0),
						new Point(actualShapeSize + actualPenWidth, (actualShapeSize + actualPenWidth) / 2),
						new Point(0, (actualShapeSize + actualPenWidth) / 2),
						new Point(-actualShapeSize, 0),
						new Point(0, -(actualShapeSize + actualPenWidth) / 2),
						new Point(actualShapeSize + actualPenWidth, -(actualShapeSize + actualPenWidth) / 2),
						new Point(actualPenWidth, 0)
						};
						matrix.TransformPoints(points);
						FillPolygon(context, GetBrushInfo(context, pen.Color, true), points);
						DrawPolygon(context, pen, points);
						break;
					}
				case TLineShape.eLineShapeCircle:
					{
						// The circle does not go through the matrix because it has no orientation;
						// it is drawn at the untransformed (x, y) with the scaled width as its
						// size.
						DrawColoredCircle(
							context,
							x,
							y,
							actualPenWidth,
							pen,
							GetBrushInfo(context, pen.Color, true));

						break;
					}
				case TLineShape.eLineShapeSquare:
					{
						// A filled square with a half-side of 1.5 times the scaled width, closed
						// by repeating the first corner.
						Point[] points = new Point[]
						{
						new Point(3 * actualPenWidth / 2, 3*actualPenWidth/ 2),
						new Point(-3 * actualPenWidth / 2, 3 * actualPenWidth / 2),
						new Point(-3 * actualPenWidth / 2, -3 * actualPenWidth / 2),
						new Point(3 * actualPenWidth / 2, -3 * actualPenWidth / 2),
						new Point(3 * actualPenWidth / 2, 3 * actualPenWidth / 2)
						};
						matrix.TransformPoints(points);
						FillPolygon(context, GetBrushInfo(context, pen.Color, true), points);
						DrawPolygon(context, pen, points);
						break;
					}
				case TLineShape.eLineShapeNone:
				default:
					{
						break;
					}
			}
		}

		/// <summary>
		/// Returns early for a non-polyline object or for fewer than two vertices, because each end
		/// angle needs a neighbouring vertex. Vertices are read with 1-based indices.
		/// </summary>
		public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
		{
			base.DoDraw(graphicalObject, context);

			SCHInterfaces.IPolyline polyLine =
				graphicalObject.DrawObj as SCHInterfaces.IPolyline;

			if (polyLine == null)
				return;

			int vertCount = polyLine.GetState_VerticesCount();

			if (vertCount < 2)
				return;

			Color color = ColorManager.FromDelphiColor(polyLine.GetState_Color());
			TSize lineWidth = polyLine.GetState_LineWidth();
			int penWidth = SchematicConstants.LineWidth[lineWidth];
			PenInfo pen = GetPenInfo(context, color, penWidth, default, 1f);

			// Рисуем хвостик в начале линии
			var firstVertex = polyLine.GetState_Vertex(1).ToPoint();
			var nextOfFirstVertex = polyLine.GetState_Vertex(2).ToPoint();
			// The inner vertex is passed first and the end vertex second, the same order as the
			// end-shape call below, so both shapes are oriented the same way relative to their
			// line end.
			float angle = Utils.GetAngleFromLocations(nextOfFirstVertex, firstVertex);
			DrawLineShape(
				context, firstVertex.X, firstVertex.Y, angle,
				polyLine.GetState_StartLineShape(), polyLine.GetState_LineShapeSize(),
				lineWidth, penWidth, pen);

			// Если последняя точка полилинии совпадает с предпоследней, то рисуем хвостик между ними
			int aligning = 0;
			if (polyLine.GetState_Vertex(vertCount - 1).LocationsEqual(polyLine.GetState_Vertex(vertCount)))
				aligning = 1;

			// Рисуем хвостик в конце линии
			var lastVertex = polyLine.GetState_Vertex(vertCount - aligning - 1).ToPoint();
			var prevOfLastVertex = polyLine.GetState_Vertex(vertCount - aligning).ToPoint();
			angle = Utils.GetAngleFromLocations(lastVertex, prevOfLastVertex);
			DrawLineShape(
				context, prevOfLastVertex.X, prevOfLastVertex.Y, angle,
				polyLine.GetState_EndLineShape(), polyLine.GetState_LineShapeSize(),
				lineWidth, penWidth, pen);
		}
	}
}
