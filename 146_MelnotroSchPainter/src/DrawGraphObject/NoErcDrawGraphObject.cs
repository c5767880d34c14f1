/*
 * Draws a no-ERC marker at its location as a cross, a check box on a stem or a filled triangle,
 * chosen by the marker's symbol; the check box and triangle are also turned by the marker's
 * orientation. DoDraw drops markers that are hidden in metafile output or have no owner document.
 * It then reads the size and thickness from per-symbol tables and passes them to one of the three
 * shape helpers. DrawGuideLines outlines the marker's bounds after drawing the base guide lines.
 */
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Drawing;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
public class NoErcDrawGraphObject : DrawGraphObjectBase
{
	private const int NoERCTargetOffsetX = 0;

	private const int NoERCTargetOffsetY = 0;

	private const int NoERCTargetRadius = 200000;

	private const int NoERCTargetThickness = 66666;

	private const int NoERCShadowOffset = 75000;

	protected const int ThicknessStem = 10000;

	/// <summary>
	/// Draws two diagonals that cross at location, each reaching length along both axes. With
	/// length 300 at (0,0), the strokes run from (-300,-300) to (300,300) and from (-300,300) to
	/// (300,-300).
	/// </summary>
	protected void DrawCross(ISchPainterContext context, Point location, PenInfo pen, int length)
	{
		DrawLine(context, pen, location.X - length, location.Y - length, location.X + length, location.Y + length);
		DrawLine(context, pen, location.X - length, location.Y + length, location.X + length, location.Y - length);
	}

	/// <summary>
	/// Places a square of side length whose near corner sits length/2 diagonally from location,
	/// turns both corners around location, then joins location to the near corner with the stem
	/// pen. The check mark is built from the rotated box centre and keeps its unrotated shape.
	/// Example with length 400 at (0,0) and no rotation: corners (200,200) and (600,600), centre
	/// (400,400), mark points (250,434), (350,334) and (550,534).
	/// </summary>
	protected void DrawCheckBox(ISchPainterContext context, Point location, PenInfo pen, PenInfo stemPen, int length, TRotationBy90 rotation)
	{
		int halfLength = length / 2;
		Point checkBoxLocation = Utils.PointRotatedAroundPoint(new Point(location.X + halfLength, location.Y + halfLength), rotation, location);
		Point checkBoxOppositeCornerLocation = Utils.PointRotatedAroundPoint(new Point(location.X + halfLength + length, location.Y + halfLength + length), rotation, location);
		Point checkMarkStartingLocation = new Point((checkBoxLocation.X + checkBoxOppositeCornerLocation.X) / 2, (checkBoxLocation.Y + checkBoxOppositeCornerLocation.Y) / 2);
		Point checkMarkOrigin = new Point(checkMarkStartingLocation.X - length / 8, checkMarkStartingLocation.Y - length / 6);
		int checkMarkShortLineLength = length / 4;
		int checkMarkLongLineLength = length / 2;
		Point[] checkMarkPoints = new Point[3]
		{
			new Point(checkMarkOrigin.X - checkMarkShortLineLength, checkMarkOrigin.Y + checkMarkShortLineLength),
			checkMarkOrigin,
			new Point(checkMarkOrigin.X + checkMarkLongLineLength, checkMarkOrigin.Y + checkMarkLongLineLength)
		};
		DrawLine(context, stemPen, location.X, location.Y, checkBoxLocation.X, checkBoxLocation.Y);
		Rectangle boundingRectangle = Utils.RectangleFromPoints(checkBoxOppositeCornerLocation.X, checkBoxOppositeCornerLocation.Y, checkBoxLocation.X, checkBoxLocation.Y);
		DrawRectangle(context, pen, boundingRectangle);
		DrawLines(context, pen, checkMarkPoints);
	}

	/// <summary>
	/// Builds an equilateral triangle with side 2*length and one vertex at location. The far
	/// vertices sit sqrt(3)*length along the axis and length to either side, so length 100 gives
	/// (0,0), (173,-100) and (173,100) before rotation around location. Filling before outlining
	/// keeps the outline on top.
	/// </summary>
	protected void DrawTriangle(ISchPainterContext context, Point location, PenInfo pen, BrushInfo brush, int length, TRotationBy90 rotation)
	{
		int triangleWidth = (int)(Math.Sqrt(3.0) * (double)length);
		int triangleHeight = length;
		Point offCenterPoint = Utils.PointRotatedAroundPoint(new Point(location.X + triangleWidth, location.Y - triangleHeight), rotation, location);
		Point offCenterPoint2 = Utils.PointRotatedAroundPoint(new Point(location.X + triangleWidth, location.Y + triangleHeight), rotation, location);
		Point[] polygon = new Point[3] { location, offCenterPoint, offCenterPoint2 };
		FillPolygon(context, brush, polygon);
		DrawPolygon(context, pen, polygon);
	}

	public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
	{
		INoERC nonErcDirective = graphicalObject.DrawObj as INoERC;
		if (nonErcDirective == null)
		{
			return;
		}
		TNoERCSymbol symbol = nonErcDirective.GetSymbol();
		// In metafile output the marker shows only when no-ERC markers are enabled and the
		// symbol's name occurs, ignoring case, as a substring of the allowed-symbols string. A
		// null string hides every symbol.
		if (context.Settings.IsMetaFile)
		{
			if (!context.Preferences.Get_Metafile_NoERCMarkers())
			{
				return;
			}
			string allowedSymbols = context.Preferences.Get_Metafile_StrNoERCSymbolsToShow();
			if (allowedSymbols == null || allowedSymbols.IndexOf(SchematicConstants.NoERCSymbolStrings[symbol], StringComparison.InvariantCultureIgnoreCase) < 0)
			{
				return;
			}
		}
		if (context.DrawProperties.OwnerDocument == null)
		{
			return;
		}
		Point location = nonErcDirective.GetState_Location().ToPoint();
		int halfLength = SchematicConstants.NoERCSymbolHalfLengths[symbol];
		int thickness = SchematicConstants.NoERCSymbolThicknesses[symbol];
		// Inactive markers take the disabled color instead of their own.
		Color color = (nonErcDirective.GetIsActive() ? ColorManager.FromDelphiColor(nonErcDirective.GetState_Color()) : ColorManager.Disabled);
		PenInfo pen = GetPenInfo(context, color, thickness);
		switch (symbol)
		{
		// The cross, box and circle symbols are all drawn here as a cross of the symbol's half
		// length.
		case TNoERCSymbol.eCross:
		case TNoERCSymbol.eBox:
		case TNoERCSymbol.eCircle:
			DrawCross(context, location, pen, halfLength);
			break;
		case TNoERCSymbol.eNoERCSymbolCheckBox:
		{
			// The stem uses a fixed 10000 thickness, while the box and the mark use the symbol's
			// table thickness.
			PenInfo stemPen = GetPenInfo(context, color, 10000);
			DrawCheckBox(context, location, pen, stemPen, halfLength, nonErcDirective.GetOrientation());
			break;
		}
		case TNoERCSymbol.eNoERCSymbolTriangle:
		{
			BrushInfo brush = DrawGraphObjectBase.GetBrushInfo(context, color);
			DrawTriangle(context, location, pen, brush, halfLength, nonErcDirective.GetOrientation());
			break;
		}
		}
	}

	public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
	{
		// Markers hidden from metafile output get no guide lines either. Otherwise the base guide
		// lines come first and the bounds are outlined over them.
		if (context.Settings.IsMetaFile && !context.Preferences.Get_Metafile_NoERCMarkers())
		{
			return;
		}
		base.DrawGuideLines(graphicalObject, context);
		Rectangle boundRect = graphicalObject.NonAccessibleChildrenBounds;
		PenInfo pen = GetGuideLinePenInfo(context, graphicalObject);
		DrawRectangle(context, pen, boundRect);
	}
}
}
