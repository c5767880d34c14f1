/*
 * Paints comment threads and review markup on a schematic sheet. Draw dispatches on the object
 * type. A comment thread gets a graphics group keyed by its unique identifier, and its children
 * are painted into that group. A review object has each of its polylines drawn as a freehand line.
 * A thread's decorations are highlighted bounds, a line from its location to its corner, and a
 * reference dot; which of them appear depends on the display mode and the active flag.
 * DrawGuideLines paints them together with the marker, while the draw path paints them without the
 * marker when guide lines are off.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Melnotro.DXP.Common.Extensions;
using Melnotro.Edp.Interfaces;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using Rt_Comments.Interfaces;
using Rt_Schematic;
using rt_basic;
using RT_SafeInterfaceList;
using SCHInterfaces;
using SchematicInterfaces;
using ICommentThread = SCHInterfaces.ICommentThread;

namespace Melnotro.Sch.Painter.DrawGraphObject;

public class CommentThreadDrawGraphObject : DrawGraphObjectBase
{
	
	/// <summary>
	/// Single source of the selection colour; the transparent pen, the selected brush and the
	/// marker fill all derive from it, so changing it recolours every highlight.
	/// </summary>
	private Color GetSelectedColor()
	{
		return Color.CornflowerBlue;
	}

	private Color GetSelectedTransparentColor()
	{
		// Alpha 125 of 255 keeps the RGB and makes the highlight roughly half opaque.
		return Color.FromArgb(125, GetSelectedColor());
	}

	/// <summary>
	/// Called with the thread's active flag: active threads get a selection-coloured marker, others
	/// a white one.
	/// </summary>
	private Color GetMarkerColor(bool isSelected)
	{
		if (!isSelected)
		{
			return Color.White;
		}

		return GetSelectedColor();
	}

	/// <summary>
	/// Carries an integer width and is used for polyline highlights. GetFixedHighlightPen instead
	/// passes 0 there and its width through the float parameter, and serves the area rectangle and
	/// the reference line.
	/// </summary>
	private PenInfo GetHighlightPen(ISchPainterContext context, int width)
	{
		return GetPenInfo(context, GetSelectedTransparentColor(), width);
	}

	private PenInfo GetFixedHighlightPen(ISchPainterContext context, float width)
	{
		return GetPenInfo(context, GetSelectedTransparentColor(), 0, DashStyleInfo.Solid, width);
	}

	private BrushInfo GetSelectedBrush(ISchPainterContext context)
	{
		return GetBrushInfo(context, GetSelectedColor());
	}

	private BrushInfo GetTextBrush(ISchPainterContext context, bool isSelected, bool enhancedTransparency)
	{
		// White or black text depending on isSelected; enhancedTransparency keeps that colour but
		// lowers its alpha to 125.
		Color color = (isSelected ? Color.White : Color.Black);
		if (enhancedTransparency)
		{
			color = Color.FromArgb(125, color);
		}

		return GetBrushInfo(context, color);
	}

	public override void DrawGuideLines(DrawObjectInfo objectInfo, ISchPainterContext context)
	{
		// Nothing is drawn when GetShowCommentThreads returns false, whatever the thread's display
		// mode.
		if (!GetShowCommentThreads())
		{
			return;
		}

		if (!(objectInfo.DrawObj is ICommentThread thread))
		{
			return;
		}

		DrawThread(objectInfo, context);
		// The marker is added only for full view and always-hide; always-show threads get bounds
		// and reference marks but no marker here.
		switch (thread.GetDisplayMode())
		{
		case TCommentThreadDisplayMode.tcdmFullView:
		case TCommentThreadDisplayMode.tcdmAlwaysHide:
			DrawThreadMarker(objectInfo, context);
			break;
		}
	}

	private void DrawThread(DrawObjectInfo objectInfo, ISchPainterContext context)
	{
		ICommentThread thread = (ICommentThread)objectInfo.DrawObj;
		TCommentThreadKind kind = thread.GetKind();
		TLocation loc1 = thread.GetState_Location();
		TLocation corner = thread.GetCorner();
		bool active = thread.GetIsActive();
		switch (thread.GetDisplayMode())
		{
		// Full view shows bounds and reference line only while the thread is active; the dot also
		// needs the corner to differ from the location.
		case TCommentThreadDisplayMode.tcdmFullView:
			if (active)
			{
				DrawBounds(context, thread);
				DrawReferenceLine(context, thread);
			}

			if (active && !Extensions.Utils.LocationsEqual(loc1, corner))
			{
				DrawReferencePoint(context, corner);
			}

			break;
		case TCommentThreadDisplayMode.tcdmAlwaysShow:
		{
			DrawBounds(context, thread);
			// Always-show always draws bounds; the line appears only once the corner has moved
			// away from the location.
			bool cornerMoved = !corner.Equals(loc1);
			if (cornerMoved)
			{
				DrawReferenceLine(context, thread);
			}

			// Area threads, and freehand threads commenting a polyline, get the dot even when the
			// corner sits on the location, since their bounds carry no rectangle outline.
			if (cornerMoved || kind == TCommentThreadKind.ctkArea || (kind == TCommentThreadKind.tctkFreehand && thread.GetCommentedObject() is IBasicPolyline))
			{
				DrawReferencePoint(context, corner);
			}

			break;
		}
		case TCommentThreadDisplayMode.tcdmAlwaysHide:
			// Always-hide draws all three marks whatever the active flag; DrawReferenceLine still
			// draws nothing when location and corner coincide.
			DrawBounds(context, thread);
			DrawReferenceLine(context, thread);
			DrawReferencePoint(context, corner);
			break;
		}
	}

	private void DrawReferencePoint(ISchPainterContext context, TLocation location)
	{
		// Radius 6 gives a 12 by 12 filled dot centred on the location, with no pen outline.
		DrawFixedColoredCircle(context, location.X, location.Y, 6.0, null, GetSelectedBrush(context));
	}

	private void DrawBounds(ISchPainterContext context, ICommentThread thread)
	{
		TCommentThreadKind kind = thread.GetKind();
		// Area threads have no bounds outline.
		if (kind == TCommentThreadKind.ctkArea)
		{
			return;
		}

		Rectangle rect;
		if (kind == TCommentThreadKind.tctkFreehand && thread.GetCommentedObject() is IBasicPolyline polyline)
		{
			// Each segment is highlighted with a transparent pen 200000 wider than the polyline's
			// own width table entry.
			int width = SchematicConstants.LineWidth[polyline.GetState_LineWidth()] + 200000;
			PenInfo pen = GetHighlightPen(context, width);
			int vertices = polyline.GetState_VerticesCount();
			// Vertices are 1-based: with 4 vertices the loop pairs 1-2, 2-3 and 3-4; 0 or 1
			// vertices draw nothing.
			for (int i = 1; i < vertices; i++)
			{
				TLocation loc1 = polyline.GetState_Vertex(i);
				TLocation loc2 = polyline.GetState_Vertex(i + 1);
				DrawLine(context, pen, loc1.X, loc1.Y, loc2.X, loc2.Y);
			}

			return;
		}

		// Every other kind outlines the thread's area rectangle with a width-8 pen.
		rect = thread.GetArea().ToRectangle();
		DrawRectangle(context, GetFixedHighlightPen(context, 8f), rect);
	}

	private void DrawFixedColoredCircle(ISchPainterContext context, double x, double y, double radius, PenInfo pen, BrushInfo brush)
	{
		// Fill first, then outline, both centred on x,y with diameter twice the radius.
		context.DrawGroup.FillFixedEllipse(brush, x, y, radius * 2.0, radius * 2.0);
		context.DrawGroup.DrawFixedEllipse(pen, x, y, radius * 2.0, radius * 2.0);
	}

	private void DrawReferenceLine(ISchPainterContext context, ICommentThread thread)
	{
		TLocation loc1 = thread.GetState_Location();
		TLocation corner = thread.GetCorner();
		// Callers may call this unconditionally; coincident points produce no line.
		if (!Extensions.Utils.LocationsEqual(loc1, corner))
		{
			DrawLine(context, GetFixedHighlightPen(context, 4f), loc1.X, loc1.Y, corner.X, corner.Y);
		}
	}

	public override void DrawSelection(DrawObjectInfo graphicalObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines)
    {
        if (!(graphicalObject.DrawObj is ICommentThread thread))
        {
            return;
        }

        // Threads with drawing disabled get neither guide lines nor handles; handles also require
        // an owner document.
        if (!thread.GetState_EnableDraw())
        {
            return;
        }

        if (allowGuideLines)
        {
            DrawGuideLines(graphicalObject, context);
        }

        if (allowHandles && context.DrawProperties.OwnerDocument != null)
        {
            DrawGraphicalHandles(graphicalObject, context);
        }
    }

	/// <summary>
	/// Paints a thread's children into a cached group. In always-hide mode every child is kept;
	/// otherwise only visible ones are.
	/// </summary>
	private void DrawThread(DrawObjectInfo objectInfo, ISchPainterContext context, bool allowHandles, bool allowGuideLines)
	{
		ICommentThread thread = (ICommentThread)objectInfo.DrawObj;
		string uniqueId = objectInfo.GetUniqueIdentifier(context);
		TCommentThreadDisplayMode displayMode = thread.GetDisplayMode();
		DrawObjectInfo[] objects = GetThreadChildren(thread).Where((ICommentThreadChild child) => displayMode == TCommentThreadDisplayMode.tcdmAlwaysHide || child.GetIsVisible()).Select((ICommentThreadChild child) => DrawObjectInfo.GetObjectInfo(context, child)).ToArray();
		// When this reports nothing to draw, the children are checked: if any child's group is
		// missing from "DocumentItemsGroup", the thread group is fetched again and repainted.
		bool mustDraw = context.Graphics.CreateOrFindEmptyGroup(context.DrawGroup, uniqueId, out var group);
		if (!mustDraw)
		{
			DrawObjectInfo[] array = objects;
			for (int i = 0; i < array.Length; i++)
			{
				string parsedUniqueId = array[i].GetUniqueIdentifier(context);
				if (!context.Graphics.HasGroup("DocumentItemsGroup", parsedUniqueId, true))
				{
					group = context.Graphics.CreateOrFindGroup(context.DrawGroup, uniqueId);
					mustDraw = true;
					break;
				}
			}
		}

		if (!mustDraw)
		{
			return;
		}

		// Children draw through a cloned context so their output lands in the thread's group
		// rather than the caller's.
		ISchPainterContext contextWithNewGroup = context.CloneWithNewGroup(group);
		foreach (DrawObjectInfo child in objects)
		{
			Export_ToScreen_Show(contextWithNewGroup, child, allowHandles, allowGuideLines, false, false, null);
		}

		// Without guide lines the thread marks are drawn here, on the original context and without
		// the marker.
		if (!allowGuideLines)
		{
			DrawThread(objectInfo, context);
		}
	}

	private Point[] GetVertexPoints(IBasicPolyline poly)
	{
		// Converts the 1-based vertex list to a 0-based array, so result[0] holds vertex 1.
		Point[] result = new Point[poly.GetState_VerticesCount()];
		for (int i = 0; i < result.Length; i++)
		{
			TLocation loc = poly.GetState_Vertex(i + 1);
			result[i].X = loc.X;
			result[i].Y = loc.Y;
		}

		return result;
	}

	private void DrawFreehandLine(IBasicPolyline polyline, ISchPainterContext context)
	{
		Color color = ColorManager.FromDelphiColor(polyline.GetState_Color());
		// Integer division runs before the multiply: an entry of 250000 gives 2, then 6; entries
		// below 100000 give 0.
		int lineWidth = SchematicConstants.LineWidth[polyline.GetState_LineWidth()] / 100000 * 3;
		DashStyleInfo dashStyle = SchematicConstants.LineStyle[polyline.GetState_LineStyle()];
		PenInfo pen = GetPenInfo(context, color, 0, dashStyle, lineWidth);
		Point[] points = GetVertexPoints(polyline);
		// Joins consecutive points; fewer than two points draws nothing.
		for (int i = 0; i < points.Length - 1; i++)
		{
			DrawLine(context, pen, points[i].X, points[i].Y, points[i + 1].X, points[i + 1].Y);
		}
	}

	private void DrawReview(DrawObjectInfo objectInfo, ISchPainterContext context, bool allowHandles, bool allowGuideLines)
	{
		IReviewGraphicalObject review = (IReviewGraphicalObject)objectInfo.DrawObj;
		string uniqueId = objectInfo.GetUniqueIdentifier(context);
		// Review lines are painted only when this call reports the group needs drawing.
		if (!context.Graphics.CreateOrFindEmptyGroup(context.DrawGroup, uniqueId, out var group))
		{
			return;
		}

		ISchPainterContext contextWithNewGroup = context.CloneWithNewGroup(group);
		ISafeInterfaceList lines = review.GetLines();
		int count = lines.GetCount_ISafeInterfaceList();
		for (int i = 0; i < count; i++)
		{
			object line = lines.Get_ISafeInterfaceList(i);
			// The list must hold only polylines; the cast throws InvalidCastException on any other
			// item.
			DrawFreehandLine((IBasicPolyline)line, contextWithNewGroup);
		}
	}

	public override void Draw(DrawObjectInfo grafObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw)
	{
		// Objects that are neither threads nor review objects draw nothing.
		switch (grafObject.DrawObj)
		{
		case ICommentThread:
			DrawThread(grafObject, context, allowHandles, allowGuideLines);
			break;
		case IReviewGraphicalObject:
			DrawReview(grafObject, context, allowHandles, allowGuideLines);
			break;
		}
	}

	private void DrawThreadMarker(DrawObjectInfo drawObject, ISchPainterContext context)
	{
		ICommentThread thread = (ICommentThread)drawObject.DrawObj;
		PenInfo normalPen = GetPenInfo(context, Color.Black, 0, DashStyleInfo.Solid, 1f);
		BrushInfo normalBrush = GetBrushInfo(context, GetMarkerColor(thread.GetIsActive()));
		TLocation loc = thread.GetState_Location();
		string text = thread.GetState_Text();
		// A null or empty text shows "C" in the marker.
		if (string.IsNullOrEmpty(text))
		{
			text = "C";
		}

		// Active and always-show threads get white marker text; resolved threads have it faded.
		bool transparent = thread.GetIsActive() || thread.GetDisplayMode() == TCommentThreadDisplayMode.tcdmAlwaysShow;
		bool enhancedTransparency = (TCommentThreadStatus)thread.GetStatus() == TCommentThreadStatus.tcsResolved;
		FontInfo font = GetFontInfo(context, context.Settings.HorizontalSysFontId);
		BrushInfo textBrush = GetTextBrush(context, transparent, enhancedTransparency);
		// The geometry item also takes the group's world transform along with the location, pens,
		// text and font.
		CommentThreadGeometryItem item = new CommentThreadGeometryItem(loc.X, loc.Y, normalPen, normalBrush, text, font, textBrush, context.DrawGroup.WorldTransform);
		context.DrawGroup.DrawGeometryItem(item);
	}

	private IEnumerable<ICommentThreadChild> GetThreadChildren(ICommentThread thread)
	{
		// Children are yielded lazily in list order; DrawThread's ToArray enumerates them once.
		ISafeInterfaceList childList = thread.GetChildList();
		int count = childList.GetCount_ISafeInterfaceList();
		for (int i = 0; i < count; i++)
		{
			yield return (ICommentThreadChild)childList.Get_ISafeInterfaceList(i);
		}
	}
}
