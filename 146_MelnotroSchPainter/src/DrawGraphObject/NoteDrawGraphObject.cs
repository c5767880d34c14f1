/*
 * Paints a sticky-note shape: a pentagon with a folded top-right corner, a translucent drop
 * shadow, the note text when expanded, the fold triangle and a triangular collapse button near the
 * bottom-left. DoDraw applies the metafile preferences, converts the note's stored colors, font
 * and line width, and passes them to DrawAbstractNote. DrawAbstractNote paints the shadow, body,
 * text, fold and button in that order, so each layer covers the one before it. The three vertex
 * helpers derive every shape from the bounding rectangle alone.
 */
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;
using System.Drawing;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
public class NoteDrawGraphObject : TextFrameDrawGraphObject
{
	/// <summary>
	/// Five vertices of the body outline, with the top-right corner cut back by 1000000 along both
	/// edges to leave room for the fold.
	/// </summary>
	private Point[] SetupNoteVerticesArray(Rectangle boundRect)
	{
		return new Point[5]
		{
			new Point(boundRect.Left, boundRect.Top),
			new Point(boundRect.Left, boundRect.Bottom),
			new Point(boundRect.Right, boundRect.Bottom),
			new Point(boundRect.Right, boundRect.Top + 1000000),
			new Point(boundRect.Right - 1000000, boundRect.Top)
		};
	}

	/// <summary>
	/// The fold triangle joins the point 1000000 in from the top-right corner on both axes with the
	/// two cut points of the body outline.
	/// </summary>
	private Point[] SetupNoteCornerVerticesArray(Rectangle boundRect)
	{
		return new Point[3]
		{
			new Point(boundRect.Right - 1000000, boundRect.Top + 1000000),
			new Point(boundRect.Right - 1000000, boundRect.Top),
			new Point(boundRect.Right, boundRect.Top + 1000000)
		};
	}

	/// <summary>
	/// The triangle sits inside a 400000 square inset 100000 from the left and bottom edges.
	/// Collapsed notes put the base on the square's larger-Y edge and expanded notes on its
	/// smaller-Y edge, with the apex stopping 100000 short of the opposite edge. With Left 0 and
	/// Bottom 2000000, collapsed gives (100000,1900000), (500000,1900000), (300000,1600000) and
	/// expanded gives (100000,1500000), (500000,1500000), (300000,1800000).
	/// </summary>
	private Point[] SetupNoteCollapseButtonVerticesArray(Rectangle boundRect, bool collapsed)
	{
		int buttonTopX = boundRect.Left + 100000;
		int buttonTopY = boundRect.Bottom - 100000 - 400000;
		int buttonBottomX = boundRect.Left + 100000 + 400000;
		int buttonBottomY = boundRect.Bottom - 100000;
		if (collapsed)
		{
			return new Point[3]
			{
				new Point(buttonTopX, buttonBottomY),
				new Point(buttonBottomX, buttonBottomY),
				new Point((buttonTopX + buttonBottomX) / 2, buttonTopY + 100000)
			};
		}
		return new Point[3]
		{
			new Point(buttonTopX, buttonTopY),
			new Point(buttonBottomX, buttonTopY),
			new Point((buttonTopX + buttonBottomX) / 2, buttonBottomY - 100000)
		};
	}

	private void DrawAbstractNote(ISchPainterContext context, DrawObjectInfo graphObject, INote note, Rectangle boundRect, Color color, Color areaColor, Color textColor, FontInfo font, int lineWidth)
	{
		Color nonNullableDocumentAreaColor = context.DrawProperties.DocumentAreaColor;
		// The shadow outline and fill are the note colors blended toward the shadow base and the
		// document area color, then drawn at alpha 125 so the background shows through.
		Color shadowColor = ColorManager.ModifyColor(75, ColorManager.ColorSplit(color, ColorManager.ShadowBase, 0.2), nonNullableDocumentAreaColor);
		PenInfo shadowPen = GetPenInfo(context, Color.FromArgb(125, shadowColor), lineWidth);
		Color shadowAreaColor = ColorManager.ModifyColor(85, ColorManager.ColorSplit(areaColor, ColorManager.ShadowBase, 0.2), nonNullableDocumentAreaColor);
		BrushInfo shadowBrush = GetBrushInfo(context, Color.FromArgb(125, shadowAreaColor));
		Point[] shadowPolyPoints = SetupNoteVerticesArray(boundRect);
		// The shadow is the body outline shifted by (200000,-200000). The reverse shift restores
		// the same array, which is then painted as the body over the shadow.
		PointHelper.Offset(shadowPolyPoints, 200000, -200000);
		FillPolygon(context, shadowBrush, shadowPolyPoints);
		DrawPolygon(context, shadowPen, shadowPolyPoints);
		PointHelper.Offset(shadowPolyPoints, -200000, 200000);
		PenInfo pen = GetPenInfo(context, color, lineWidth);
		BrushInfo brush = GetBrushInfo(context, areaColor);
		FillPolygon(context, brush, shadowPolyPoints);
		DrawPolygon(context, pen, shadowPolyPoints);
		bool collapsed = note.GetState_Collapsed();
		// Collapsed notes show no text. Expanded notes show their reference items if they have
		// any; otherwise they show the display string inset by line width plus text margin, with
		// bottom vertical alignment.
		if (!collapsed)
		{
			Color noteTextColor = GetDrawingColorForObject(graphObject, context, textColor, nonNullableDocumentAreaColor);
			int horizonalTextMargin = note.GetState_TextMargin();
			Rectangle rect = GetTextRect(new Point(boundRect.Left, boundRect.Top), new Point(boundRect.Right, boundRect.Bottom), lineWidth + horizonalTextMargin);
			if (note.CheckAndReportIfContainsAnyReferenceItems())
			{
				DrawObjectReferences(context, note, font, noteTextColor);
			}
			else
			{
				DrawTextFrame(context, note.GetState_DisplayString(), font, rect, noteTextColor, areaColor, note.GetState_Alignment(), note.GetState_WordWrap(), note.GetState_ClipToRect(), TVerticalAlign.eVerticalAlign_Bottom);
			}
		}
		Color collapseButtonColor;
		// shadowColor is reused from here on as the fold outline color. A collapsed fold is filled
		// with the area color and outlined in the note color, while an expanded fold is blended
		// toward the shadow base.
		if (collapsed)
		{
			collapseButtonColor = areaColor;
			shadowColor = color;
		}
		else
		{
			collapseButtonColor = GetDrawingColorForObject(graphObject, context, ColorManager.ShadowBase);
			shadowColor = ColorManager.ModifyColor(75, ColorManager.ColorSplit(color, collapseButtonColor, 0.2), nonNullableDocumentAreaColor);
			collapseButtonColor = ColorManager.ModifyColor(75, ColorManager.ColorSplit(areaColor, collapseButtonColor, 0.8), nonNullableDocumentAreaColor);
		}
		Point[] noteCornerLocation = SetupNoteCornerVerticesArray(boundRect);
		PenInfo notePen = GetPenInfo(context, shadowColor, lineWidth);
		BrushInfo noteBrush = GetBrushInfo(context, collapseButtonColor);
		FillPolygon(context, noteBrush, noteCornerLocation);
		DrawPolygon(context, notePen, noteCornerLocation);
		Point[] collapseButton = SetupNoteCollapseButtonVerticesArray(boundRect, collapsed);
		// The button is drawn last so it lies over the body. Its outline and fill are blends of
		// the note colors with the collapse color.
		Color buttonLineColor = GetDrawingColorForObject(graphObject, context, ColorManager.NoteCollapse);
		PenInfo buttonPen = GetPenInfo(context, ColorManager.ColorSplit(color, buttonLineColor, 0.2), lineWidth);
		BrushInfo buttonBrush = GetBrushInfo(context, ColorManager.ColorSplit(areaColor, buttonLineColor, 0.8));
		FillPolygon(context, buttonBrush, collapseButton);
		DrawPolygon(context, buttonPen, collapseButton);
	}

	public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
	{
		INote note = graphicalObject.DrawObj as INote;
		if (note == null)
		{
			return;
		}
		if (context.Settings.IsMetaFile)
		{
			if (!context.Preferences.Get_Metafile_Notes())
			{
				return;
			}
			// Collapsed notes also need their own metafile preference, on top of the general notes
			// preference.
			if (note.GetState_Collapsed() && !context.Preferences.Get_Metafile_NotesCollapsed())
			{
				return;
			}
		}
		// Without an owner document nothing is drawn.
		if (context.DrawProperties.OwnerDocument == null)
		{
			return;
		}
		Rectangle boundRect = note.GetState_OwnBoundingRectangle().ToRectangle();
		Color color = ColorManager.FromDelphiColor(note.GetState_Color());
		Color areaColor = ColorManager.FromDelphiColor(note.GetState_AreaColor());
		Color textColor = ColorManager.FromDelphiColor(note.GetState_TextColor());
		FontInfo font = GetFontInfo(context, note.GetState_FontId());
		// Line width comes from a table indexed by the note's line-width setting.
		int lineWidth = SchematicConstants.LineWidth[note.GetState_LineWidth()];
		DrawAbstractNote(context, graphicalObject, note, boundRect, color, areaColor, textColor, font, lineWidth);
	}
}
}
