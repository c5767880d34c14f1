/*
 * Paints a signal harness wire as a wide translucent conduit line, with short slanted hatch
 * strokes across it and a thin line down its centre. DrawWireVertices splits the wire's vertices
 * into runs at each stored crossover and hands each run to DrawPolyLine. Between runs it draws a
 * raised bridge with DrawWireCrossOver. DrawPolyLine sends each segment to a vertical, horizontal
 * or diagonal painter. Each painter draws the conduit, then the hatches, then the centre line, so
 * the centre line lands on top. GetWirePens derives all three pens from the wire colour.
 */
using System;
using System.Collections.Generic;
using Drawing = System.Drawing;
using Melnotro.GeometryMaker;
using Rt_Schematic;
using Rt_Util;
using Melnotro.Sch.Painter.Extensions;
using SCHInterfaces;
using SchStyleUtils;

namespace Melnotro.Sch.Painter.DrawGraphObject;

public class SignalHarnessDrawGraphObject : BusDrawGraphObject {
	/// <summary>
	/// Hatches start 200000 from the lower end, repeat every 1000000 and each spans 400000 along
	/// the wire. A hatch is drawn only if it ends before the far end. E.g. length 2500000 gives
	/// hatches at offsets 200000 and 1200000, and stops at 2200000 because 2600000 is not below
	/// 2500000.
	/// </summary>
	private void DrawSignalHarnessVertical(ISchPainterContext context, Drawing.Point p1, Drawing.Point p2, PenInfo penLines, PenInfo hatchPen, PenInfo conduitPen) {
		double conduitWidth = conduitPen.Width;
		double hatchWidth = hatchPen.Width;
		DrawLine(context, conduitPen, p1.X, p1.Y, p2.X, p2.Y);
		int step = 1000000;
		int minY = System.Math.Min(p1.Y, p2.Y);
		int maxY = System.Math.Max(p1.Y, p2.Y);
		int x = p1.X;
		int offset = 200000;
		while (offset + 400000 < maxY - minY) {
			// The stroke runs from one conduit edge to the other, inset by half the hatch width so
			// its ends stay inside the conduit.
			DrawLine(context, hatchPen, (double)x + conduitWidth / 2.0 - hatchWidth / 2.0, (double)(minY + offset), (double)x - conduitWidth / 2.0 + hatchWidth / 2.0, (double)(minY + offset + 400000));
			offset += step;
		}
		DrawLine(context, penLines, p1.X, p1.Y, p2.X, p2.Y);
	}

	/// <summary>
	/// Same spacing as the vertical case, measured along X, with the slant taken across Y.
	/// </summary>
	private void DrawSignalHarnessHorizontal(ISchPainterContext context, Drawing.Point p1, Drawing.Point p2, PenInfo penLines, PenInfo hatchPen, PenInfo conduitPen) {
		double conduitWidth = conduitPen.Width;
		double hatchWidth = hatchPen.Width;
		DrawLine(context, conduitPen, p1.X, p1.Y, p2.X, p2.Y);
		int step = 1000000;
		int minX = System.Math.Min(p1.X, p2.X);
		int maxX = System.Math.Max(p1.X, p2.X);
		int y = p1.Y;
		int offset = 200000;
		while (offset + 400000 < maxX - minX) {
			DrawLine(context, hatchPen, minX + offset, (double)y + conduitWidth / 2.0 - hatchWidth / 2.0, minX + offset + 400000, (double)y - conduitWidth / 2.0 + hatchWidth / 2.0);
			offset += step;
		}
		DrawLine(context, penLines, p1.X, p1.Y, p2.X, p2.Y);
	}

	/// <summary>
	/// Only segments whose X values differ reach this method, so the slope divides by a non-zero
	/// value. The cosine converts distances along the line into X extents; e.g. slope 1 gives
	/// cosine about 0.7071, step 707106 and hatch length 282842.
	/// </summary>
	private void DrawSignalHarnessDiagonal(ISchPainterContext context, Drawing.Point p1, Drawing.Point p2, PenInfo penLines, PenInfo hatchPen, PenInfo conduitPen) {
		double conduitWidth = conduitPen.Width;
		double hatchWidth = hatchPen.Width;
		DrawLine(context, conduitPen, p1.X, p1.Y, p2.X, p2.Y);
		int minX = System.Math.Min(p1.X, p2.X);
		int maxX = System.Math.Max(p1.X, p2.X);
		int minY = System.Math.Min(p1.Y, p2.Y);
		int maxY = System.Math.Max(p1.Y, p2.Y);
		double lineSlope = ((double)p1.Y - (double)p2.Y) / ((double)p1.X - (double)p2.X);
		// The intercept is truncated to int, so the computed line points can sit slightly off the
		// true segment.
		int lineIntercept = p1.Y - (int)(lineSlope * (double)p1.X);
		double cosine = 1.0 / System.Math.Sqrt(1.0 + lineSlope * lineSlope);
		int step = (int)(1000000.0 * cosine);
		// For very steep segments the step truncates to 0, and the loop could never advance, so no
		// hatches are drawn.
		if (step > 0) {
			int hatchLength = (int)(400000.0 * cosine);
			double halfDifference = conduitWidth / 2.0 - hatchWidth / 2.0;
			int offsetY = (int)(halfDifference * cosine);
			// The inset is applied perpendicular to the line: the Y shift is scaled by the cosine
			// and the X shift by the negative slope.
			int offsetX = (int)((0.0 - lineSlope) * (double)offsetY);
			int xPos = minX + hatchLength;
			while (xPos < maxX) {
				int yPos = (int)(lineSlope * (double)xPos) + lineIntercept;
				int startX = xPos + offsetX;
				int startY = yPos + offsetY;
				int endX = xPos + hatchLength - offsetX;
				int endY = (int)(lineSlope * (double)(xPos + hatchLength)) + lineIntercept - offsetY;
				// Hatches whose ends fall outside the segment's bounding box, widened by the
				// inset, are skipped so strokes do not stick out past the segment ends.
				if (System.Math.Min(startX, endX) >= (double)minX - halfDifference && System.Math.Max(startX, endX) <= (double)maxX + halfDifference && System.Math.Min(startY, endY) >= (double)minY - halfDifference && System.Math.Max(startY, endY) <= (double)maxY + halfDifference) {
					DrawLine(context, hatchPen, startX, startY, endX, endY);
				}
				xPos += step;
			}
		}
		DrawLine(context, penLines, p1.X, p1.Y, p2.X, p2.Y);
	}

	/// <summary>
	/// Dark means the mean of R, G and B is below 100; e.g. (30, 60, 90) averages 60 and counts as
	/// dark.
	/// </summary>
	private bool IsLowColorIntensity(Drawing.Color color) {
		return (color.R + color.G + color.B) / 3 < 100;
	}

	/// <summary>
	/// The conduit pen uses the wire width, with the colour lightened by 90 for dark colours or 30
	/// otherwise, at alpha 125. Centre and hatch pens use the small line width and 3 * width / 2 in
	/// integer arithmetic. In MonoWithGray they are darkened by 70 and 30 respectively.
	/// </summary>
	protected override void GetWirePens(ISchPainterContext context, Drawing.Color penColor, int penWidth, DashStyleInfo dash, out PenInfo linePen, out PenInfo hatchPen, out PenInfo conduitPen) {
		Drawing.Color color = ColorManager.ApplyLight(penColor, IsLowColorIntensity(penColor) ? ((byte)90) : ((byte)30));
		byte alpha = 125;
		color = Drawing.Color.FromArgb(alpha, color);
		int conduitWidth = penWidth;
		int lineWidth = SchematicConstants.LineWidth[TSize.eSmall];
		int hatchWidth = 3 * lineWidth / 2;
		conduitPen = GetPenInfo(context, color, conduitWidth, DashStyleInfo.Solid);
		Drawing.Color lineColor = Drawing.Color.FromArgb(alpha, penColor);
		if (context.Settings.PaintColorMode == TPaintColorMode.ePaintColorMode_MonoWithGray) {
			linePen = GetPenInfo(context, ColorManager.ApplyDark(lineColor, 70), lineWidth, DashStyleInfo.Solid);
			hatchPen = GetPenInfo(context, ColorManager.ApplyDark(lineColor, 30), hatchWidth, DashStyleInfo.Solid);
		} else {
			linePen = GetPenInfo(context, lineColor, lineWidth, DashStyleInfo.Solid);
			hatchPen = GetPenInfo(context, lineColor, hatchWidth, DashStyleInfo.Solid);
		}
	}

	/// <summary>
	/// Fewer than two points draw nothing; the dispatch is per segment, so one polyline can mix all
	/// three painters.
	/// </summary>
	protected override void DrawPolyLine(ISchPainterContext context, DrawObjectInfo graphicalObject, Drawing.Point[] points, PenInfo penLines, PenInfo hatchPen, PenInfo conduitPen) {
		for (int i = 1; i < points.Length; i++) {
			Drawing.Point startPoint = points[i - 1];
			Drawing.Point endPoint = points[i];
			if (startPoint.X == endPoint.X) {
				DrawSignalHarnessVertical(context, startPoint, endPoint, penLines, hatchPen, conduitPen);
			} else if (startPoint.Y == endPoint.Y) {
				DrawSignalHarnessHorizontal(context, startPoint, endPoint, penLines, hatchPen, conduitPen);
			} else {
				DrawSignalHarnessDiagonal(context, startPoint, endPoint, penLines, hatchPen, conduitPen);
			}
		}
	}

	/// <summary>
	/// Minimum and maximum are taken per axis, so a result may mix coordinates from both inputs;
	/// e.g. (5,1) and (2,7) give low (2,1) and high (5,7).
	/// </summary>
	private void OrderLocationsLowerAndHigher(Drawing.Point loc1, Drawing.Point loc2, out Drawing.Point lowLoc, out Drawing.Point highLoc) {
		highLoc = default(Drawing.Point);
		lowLoc = default(Drawing.Point);
		if (loc1.X < loc2.X) {
			lowLoc.X = loc1.X;
			highLoc.X = loc2.X;
		} else {
			lowLoc.X = loc2.X;
			highLoc.X = loc1.X;
		}
		if (loc1.Y < loc2.Y) {
			lowLoc.Y = loc1.Y;
			highLoc.Y = loc2.Y;
		} else {
			lowLoc.Y = loc2.Y;
			highLoc.Y = loc1.Y;
		}
	}

	/// <summary>
	/// A bridge is drawn only when the crossover span is horizontal or vertical. A diagonal span
	/// leaves both arrays null and draws nothing.
	/// </summary>
	private void DrawWireCrossOver(ISchPainterContext context, Drawing.Color color, Drawing.Color docColor, Drawing.Color shadowColor, TSize lineSize, PenInfo pen, Drawing.Point overCenter, Drawing.Point over1, Drawing.Point over2) {
		OrderLocationsLowerAndHigher(over1, over2, out var lowLoc, out var highLoc);
		int halfWidth = SchematicConstants.BusLineWidth[lineSize] / 2;
		int halfSpan = 150000;
		Drawing.Color lightColor = ColorManager.ApplyLight(color, 30);
		Drawing.Point[] outline = null;
		Drawing.Point[] bridgeLine = null;
		if (over1.Y == over2.Y) {
			// The twelve points trace the upper edge from low to high, rising 150000 over a half
			// span of 150000 either side of the centre, then return along the lower edge. The face
			// arrays below pick points by index, so reordering this list changes every face.
			outline = new Drawing.Point[12]
			{
				new Drawing.Point(lowLoc.X - 50000, overCenter.Y + halfWidth),
				new Drawing.Point(lowLoc.X + 100000, overCenter.Y + halfWidth),
				new Drawing.Point(overCenter.X - halfSpan, overCenter.Y + halfWidth + 150000),
				new Drawing.Point(overCenter.X + halfSpan, overCenter.Y + halfWidth + 150000),
				new Drawing.Point(highLoc.X - 100000, overCenter.Y + halfWidth),
				new Drawing.Point(highLoc.X + 50000, overCenter.Y + halfWidth),
				new Drawing.Point(highLoc.X + 50000, overCenter.Y - halfWidth),
				new Drawing.Point(highLoc.X - 100000, overCenter.Y - halfWidth),
				new Drawing.Point(overCenter.X + halfSpan, overCenter.Y - halfWidth + 150000),
				new Drawing.Point(overCenter.X - halfSpan, overCenter.Y - halfWidth + 150000),
				new Drawing.Point(lowLoc.X + 100000, overCenter.Y - halfWidth),
				new Drawing.Point(lowLoc.X - 50000, overCenter.Y - halfWidth)
			};
			bridgeLine = new Drawing.Point[6]
			{
				new Drawing.Point(lowLoc.X, lowLoc.Y),
				new Drawing.Point(lowLoc.X + 100000, lowLoc.Y),
				new Drawing.Point(overCenter.X - halfSpan, overCenter.Y + 150000),
				new Drawing.Point(overCenter.X + halfSpan, overCenter.Y + 150000),
				new Drawing.Point(highLoc.X - 100000, highLoc.Y),
				new Drawing.Point(highLoc.X, highLoc.Y)
			};
		} else if (over1.X == over2.X) {
			// The vertical variant mirrors the horizontal one, with the bump pushed toward +X.
			outline = new Drawing.Point[12]
			{
				new Drawing.Point(overCenter.X + halfWidth, highLoc.Y + 50000),
				new Drawing.Point(overCenter.X + halfWidth, highLoc.Y - 100000),
				new Drawing.Point(overCenter.X + halfWidth + 150000, overCenter.Y + halfSpan),
				new Drawing.Point(overCenter.X + halfWidth + 150000, overCenter.Y - halfSpan),
				new Drawing.Point(overCenter.X + halfWidth, lowLoc.Y + 100000),
				new Drawing.Point(overCenter.X + halfWidth, lowLoc.Y - 50000),
				new Drawing.Point(overCenter.X - halfWidth, lowLoc.Y - 50000),
				new Drawing.Point(overCenter.X - halfWidth, lowLoc.Y + 100000),
				new Drawing.Point(overCenter.X - halfWidth + 150000, overCenter.Y - halfSpan),
				new Drawing.Point(overCenter.X - halfWidth + 150000, overCenter.Y + halfSpan),
				new Drawing.Point(overCenter.X - halfWidth, highLoc.Y - 100000),
				new Drawing.Point(overCenter.X - halfWidth, highLoc.Y + 50000)
			};
			bridgeLine = new Drawing.Point[6]
			{
				new Drawing.Point(lowLoc.X, lowLoc.Y),
				new Drawing.Point(lowLoc.X, lowLoc.Y + 100000),
				new Drawing.Point(overCenter.X + 150000, overCenter.Y - halfSpan),
				new Drawing.Point(overCenter.X + 150000, overCenter.Y + halfSpan),
				new Drawing.Point(highLoc.X, highLoc.Y - 100000),
				new Drawing.Point(highLoc.X, highLoc.Y)
			};
		}
		if (outline != null && bridgeLine != null) {
			Drawing.Point[] background = new Drawing.Point[8]
			{
				outline[1],
				outline[2],
				outline[3],
				outline[4],
				outline[7],
				outline[8],
				outline[9],
				outline[10]
			};
			Drawing.Point[] topFace = new Drawing.Point[4]
			{
				outline[2],
				outline[3],
				outline[8],
				outline[9]
			};
			Drawing.Point[] shadowFace = new Drawing.Point[4]
			{
				outline[7],
				outline[8],
				outline[9],
				outline[10]
			};
			Drawing.Point[] slopeFace = new Drawing.Point[4]
			{
				outline[3],
				outline[4],
				outline[7],
				outline[8]
			};
			// The background polygon is filled with the document colour first, covering the
			// conduit under the bridge before anything else is painted.
			FillPolygon(context, GetBrushInfo(context, docColor), background);
			// Only Monochrome and MonoWithGray fill the shaded faces, at alpha 125; other modes
			// draw only the background and the bridge line.
			if (context.Settings.PaintColorMode == TPaintColorMode.ePaintColorMode_Monochrome || context.Settings.PaintColorMode == TPaintColorMode.ePaintColorMode_MonoWithGray) {
				FillPolygon(context, GetBrushInfo(context, Drawing.Color.FromArgb(125, lightColor)), outline);
				FillPolygon(context, GetBrushInfo(context, Drawing.Color.FromArgb(125, ColorManager.BridgeTopShade)), topFace);
				FillPolygon(context, GetBrushInfo(context, Drawing.Color.FromArgb(125, ColorManager.ShadowSlopeShade)), slopeFace);
				FillPolygon(context, GetBrushInfo(context, Drawing.Color.FromArgb(125, shadowColor)), shadowFace);
				DrawLines(context, pen, bridgeLine);
			} else {
				DrawLines(context, pen, bridgeLine);
			}
		}
	}

	/// <summary>
	/// vertexRange is indexed from start, hence i - start. Crossover indices are 1-based. At each
	/// crossover, the current run is closed at overStart and drawn, the bridge is painted, and a
	/// new run opens at overEnd, 500000 being the distance passed in. E.g. one crossover on one
	/// segment yields runs [v0, overStart] and [overEnd, v1].
	/// </summary>
	protected override void DrawWireVertices(ISchPainterContext context, DrawObjectInfo drawObject, IWire wire, int start, int stop, Drawing.Color color) {
		Drawing.Color docColor = ColorManager.SheetArea;
		if (context.DrawProperties.OwnerDocument != null) {
			docColor = context.DrawProperties.DocumentAreaColor;
		}
		// The shadow colour is mixed from the wire colour and the document colour, then adjusted
		// by the object's draw state.
		Drawing.Color shadowColor = ColorManager.ModifyColor(93, ColorManager.ColorSplit(color, ColorManager.ShadowBase, 0.2), docColor);
		shadowColor = DrawGraphObjectBase.GetDrawingColorForObject(drawObject, context, shadowColor, docColor);
		TSize lineWidth = wire.GetState_LineWidth();
		int thinWidth = SchematicConstants.LineWidth[TSize.eSmall];
		Drawing.Color lowerColor = (context.Settings.PaintColorMode switch {
			TPaintColorMode.ePaintColorMode_Monochrome => Drawing.Color.FromArgb(125, color), 
			TPaintColorMode.ePaintColorMode_MonoWithGray => Drawing.Color.FromArgb(125, ColorManager.ApplyDark(color, 70)), 
			_ => Drawing.Color.FromArgb(125, Drawing.Color.Black), 
		});
		int busWidth = SchematicConstants.BusLineWidth[lineWidth];
		GetWirePens(context, color, busWidth, SchematicConstants.LineStyle[wire.GetState_LineStyle()], out var linePen, out var hatchPen, out var conduitPen);
		// The thin lower pen draws the bridge centre line, using the mode-dependent colour chosen
		// above.
		PenInfo lowerPen = GetPenInfo(context, lowerColor, thinWidth, DashStyleInfo.Solid);
		Drawing.Point[] vertexRange = GetVertexRange(wire, start, stop - start + 1);
		ICrossOversArray crossOversArray = wire.GetState_CrossOversArray();
		List<Drawing.Point> segmentPoints = new List<Drawing.Point>();
		for (int i = start; i < stop; i++) {
			segmentPoints.Add(vertexRange[i - start]);
			int crossOverCount = crossOversArray.GetState_SegmentCrossOverCount(i);
			int j = 1;
			while (j <= crossOverCount) {
				Drawing.Point point = crossOversArray.GetState_SegmentCrossOverAt(i, j).ToPoint();
				GetCrossOverPointsFromSegment(point, vertexRange[i - start], vertexRange[i - start + 1], out var overStart, out var overEnd, 500000);
				segmentPoints.Add(overStart);
				DrawPolyLine(context, drawObject, segmentPoints.ToArray(), linePen, hatchPen, conduitPen);
				DrawWireCrossOver(context, color, docColor, shadowColor, lineWidth, lowerPen, point, overStart, overEnd);
				segmentPoints.Clear();
				segmentPoints.Add(overEnd);
				j++;
			}
		}
		// The final vertex closes the last open run, which is then drawn even when the wire had no
		// crossovers.
		segmentPoints.Add(vertexRange[vertexRange.Length - 1]);
		DrawPolyLine(context, drawObject, segmentPoints.ToArray(), linePen, hatchPen, conduitPen);
	}
}
