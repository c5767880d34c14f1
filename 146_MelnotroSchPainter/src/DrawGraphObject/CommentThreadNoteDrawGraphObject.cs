/*
 * Supplies selection visuals for comment thread notes. Selection drawing is empty, and the
 * selection state is always reported as None. Guide lines outline the note's own bounding
 * rectangle, but only while the note is collapsed. Graphical handles are eight points on the
 * object's NonAccessibleChildrenBounds: the four corners and the four edge midpoints, computed
 * once and drawn with one brush and pen.
 */
using System.Drawing;
using Melnotro.Edp.Interfaces;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using Basic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject;

public class CommentThreadNoteDrawGraphObject : DrawGraphObjectBase
{
	/// <summary>
	/// Holds the eight handle positions, filled by PrepareGraphicalHandlesLocation and drawn in a
	/// fixed order.
	/// </summary>
	private struct Handles
	{
		public Point LocationRightTop;

		public Point LocationLeftBottom;

		public Point LocationLeftTop;

		public Point LocationRightBottom;

		public Point LocationLeftMidY;

		public Point LocationRightMidY;

		public Point LocationMidXTop;

		public Point LocationMidXBottom;
	}

	/// <summary>
	/// Draws nothing, so notes show no base selection visuals.
	/// </summary>
	public override void DrawSelection(DrawObjectInfo graphicalObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines)
	{
	}

	/// <summary>
	/// Reports no selection whatever the object's real state.
	/// </summary>
	protected override SelectionState GetSelectionState(ISchPainterContext context, DrawObjectInfo obj)
	{
		return SelectionState.None;
	}

	private Handles PrepareGraphicalHandlesLocation(DrawObjectInfo graphicalObject)
	{
		Rectangle rect = graphicalObject.NonAccessibleChildrenBounds;
		// Each rectangle corner gets one handle: the Top-named points take rect.Bottom and the
		// Bottom-named ones take rect.Top. Midpoints use integer division, so Left 10 and Right 15
		// give 12.
		return new Handles
		{
			LocationRightTop = new Point(rect.Right, rect.Bottom),
			LocationLeftBottom = new Point(rect.Left, rect.Top),
			LocationLeftTop = new Point(rect.Left, rect.Bottom),
			LocationRightBottom = new Point(rect.Right, rect.Top),
			LocationLeftMidY = new Point(rect.Left, (rect.Bottom + rect.Top) / 2),
			LocationRightMidY = new Point(rect.Right, (rect.Bottom + rect.Top) / 2),
			LocationMidXTop = new Point((rect.Left + rect.Right) / 2, rect.Bottom),
			LocationMidXBottom = new Point((rect.Left + rect.Right) / 2, rect.Top)
		};
	}

	public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
	{
		if (!(graphicalObject.DrawObj is ICommentThreadNote thread))
		{
			return;
		}

		// Expanded notes get no guide rectangle.
		if (!thread.GetState_Collapsed())
		{
			return;
		}

		Rectangle rect = thread.GetState_OwnBoundingRectangle().ToRectangle();
		PenInfo pen = GetGuideLinePenInfo(context, graphicalObject);
		DrawRectangle(context, pen, rect.Left, rect.Top, rect.Right, rect.Bottom);
	}

	public override void DrawGraphicalHandles(DrawObjectInfo graphicalObject, ISchPainterContext context)
	{
		Handles handles = PrepareGraphicalHandlesLocation(graphicalObject);
		BrushInfo brush = GetGraphicalHandleBrush(context, graphicalObject);
		PenInfo pen = GetGraphicalHandlePen(context);
		DrawGraphicalHandle(context, handles.LocationRightTop, brush, pen);
		DrawGraphicalHandle(context, handles.LocationLeftBottom, brush, pen);
		DrawGraphicalHandle(context, handles.LocationLeftTop, brush, pen);
		DrawGraphicalHandle(context, handles.LocationRightBottom, brush, pen);
		DrawGraphicalHandle(context, handles.LocationLeftMidY, brush, pen);
		DrawGraphicalHandle(context, handles.LocationRightMidY, brush, pen);
		DrawGraphicalHandle(context, handles.LocationMidXTop, brush, pen);
		DrawGraphicalHandle(context, handles.LocationMidXBottom, brush, pen);
	}

	private void DrawCollapseButton(ISchPainterContext context, ICommentThreadNote commentNote, string text)
	{
		// The glyph is drawn at size 8 from the Marlett font, anchored at the button rectangle's
		// left and bottom edges.
		Rectangle buttonRect = commentNote.GetState_CollapseButtonRectangle().ToRectangle();
		int fontId = context.FontManager.GetFontID(8, 0, false, false, false, false, "Marlett");
		FontInfo font = GetFontInfo(context, fontId);
		BrushInfo brush = GetBrushInfo(context, ColorManager.GraphicTextColor);
		DrawSingleLineText(context, buttonRect.Left, buttonRect.Bottom, text, font, brush, TextAlignment.NoUpdateCp, TRotationBy90.eRotate0);
	}

	public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
	{
		if (!(graphicalObject.DrawObj is ICommentThreadNote))
		{
			return;
		}

		if (context.DrawProperties.OwnerDocument == null)
		{
			return;
		}

		global::DXP.Edms.GetCurrentCommentsServicePreferences();
	}

	private Point GetRectCenter(TCoordRect rect)
	{
		return new Point((rect.Left + rect.Right) / 2, (rect.Top + rect.Bottom) / 2);
	}
}
