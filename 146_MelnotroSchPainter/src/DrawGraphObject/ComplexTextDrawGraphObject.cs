/*
 * Paints complex text, building on the label painter. DoDraw draws single-line text at the
 * justified location. Text starting with '=' switches to the empty-value colour, and such text is
 * skipped in metafile output. Hot spots put a dot on texts that are not autopositioned. Guide
 * lines join the text to its graphical container by the closest corners of their bounds. Handles
 * are drawn on the container's bounds, except for the container kinds listed below.
 */
using System.Drawing;
using Melnotro.Edp.Interfaces;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject;

public class ComplexTextDrawGraphObject : LabelDrawGraphObject
{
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

	public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
	{
		if (!(graphicalObject.DrawObj is IComplexText complexText))
		{
			return;
		}

		if (complexText.GetState_IsHidden())
		{
			return;
		}

		Point location = GetJustifiedLocation(context, complexText);
		string text = complexText.GetState_DisplayString() ?? string.Empty;
		Color color = ColorManager.FromDelphiColor(complexText.GetState_Color());
		bool updateColor = false;
		// For example "=Value" takes the preferences' empty-value colour instead of the text's own
		// colour.
		if (text.Length > 0 && text[0] == '=')
		{
			color = ColorManager.FromDelphiColor(context.Preferences.Get_EmptyValueTextColor());
			updateColor = true;
		}

		// Recoloured text is drawn on screen but omitted when painting to a metafile.
		if (!updateColor || !context.Settings.IsMetaFile)
		{
			FontInfo font = GetFontInfo(context, complexText.GetState_FontId());
			DrawSingleLineText(context, location.X, location.Y, text, font, GetBrushInfo(context, color), TextAlignment.Bottom, complexText.GetState_DrawOrientation(), true);
		}
	}

	public override void DrawHotSpots(IGraphicalObject graphicalObject, ISchPainterContext context)
	{
		// Only while manual parameters are marked; hidden or autopositioned texts are skipped too.
		if (!context.DrawProperties.MarkManualParameters)
		{
			return;
		}

		if (!(graphicalObject is IComplexText complexText))
		{
			return;
		}

		if (complexText.GetState_IsHidden() || complexText.GetState_Autoposition())
		{
			return;
		}

		Color color = ColorManager.FromDelphiColor(complexText.GetState_Color());
		BrushInfo brush = GetBrushInfo(context, color);
		PenInfo pen = GetPenInfo(context, color);
		TLocation loc = complexText.GetState_Location();
		// Filled and then outlined circle of radius 100000 at the text location, in the text's
		// colour.
		FillCircle(context, brush, loc.X, loc.Y, 100000);
		DrawCircle(context, pen, loc.X, loc.Y, 100000);
	}

	public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
	{
		if (!(graphicalObject.DrawObj is IComplexText complexText))
		{
			return;
		}

		if (!complexText.GetState_EnableDraw() || complexText.GetState_IsHidden())
		{
			return;
		}

		// The base label guide lines appear only when selected; the connector to the container is
		// drawn either way.
		if (graphicalObject.Selected)
		{
			base.DrawGuideLines(graphicalObject, context);
		}

		if (GetClosestCorners(graphicalObject, context, out var location1, out var location2))
		{
			PenInfo pen = GetGuideLinePenInfo(context, graphicalObject);
			DrawLine(context, pen, location1.X, location1.Y, location2.X, location2.Y);
		}
	}

	/// <summary>
	/// Returns false with empty points for non-complex text, a missing owner document, an
	/// indirect-object owner document or a missing container; otherwise the points come from
	/// Utils.GetClosestCorners on the two bounds.
	/// </summary>
	protected virtual bool GetClosestCorners(DrawObjectInfo graphicalObject, ISchPainterContext context, out Point location1, out Point location2)
	{
		location1 = Point.Empty;
		location2 = Point.Empty;
		if (!(graphicalObject.DrawObj is IComplexText complexText))
		{
			return false;
		}

		IGraphicalObject owner = complexText.GetState_GraphicalContainer();
		if (context.DrawProperties.OwnerDocument == null || context.DrawProperties.OwnerDocument.GetState_ObjectId() == TObjectId.ObjectId_eSchIndirectObject || owner == null)
		{
			return false;
		}

		Rectangle rect1 = graphicalObject.NonAccessibleChildrenBounds;
		// The container's bounds come from its own DrawObjectInfo.
		Rectangle rect2 = DrawObjectInfo.GetObjectInfo(context, owner).NonAccessibleChildrenBounds;
		Extensions.Utils.GetClosestCorners(rect1, rect2, out location1, out location2);
		return true;
	}

	public override void DrawGraphicalHandles(DrawObjectInfo graphicalObject, ISchPainterContext context)
	{
		if (!(graphicalObject.DrawObj is IComplexText complexText))
		{
			return;
		}

		IGraphicalObject graphicalContainer = complexText.GetState_GraphicalContainer();
		if (graphicalContainer == null)
		{
			return;
		}

		TObjectId objectId = graphicalContainer.GetState_ObjectId();
		// Texts in these container kinds get no handles here.
		if (objectId == TObjectId.ObjectId_eSchIndirectObject || objectId == TObjectId.eSchComponent || objectId == TObjectId.eNoERC || objectId == TObjectId.ePowerObject || objectId == TObjectId.eCompileMask || objectId == TObjectId.eSignalHarness)
		{
			return;
		}

		DrawObjectInfo objectInfo = DrawObjectInfo.GetObjectInfo(context, graphicalContainer);
		Handles handles = PrepareGraphicalHandlesLocation(objectInfo);
		// SelectionState.None is passed explicitly rather than taken from the text.
		BrushInfo brush = GetGraphicalHandleBrush(context, graphicalObject, SelectionState.None);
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

	private Handles PrepareGraphicalHandlesLocation(DrawObjectInfo parent)
	{
		// Unlike the note painter, the Top-named points use rect.Top here; midpoints truncate, so
		// Top 0 and Bottom 9 give 4.
		Rectangle rect = parent.NonAccessibleChildrenBounds;
		return new Handles
		{
			LocationRightTop = new Point(rect.Right, rect.Top),
			LocationLeftBottom = new Point(rect.Left, rect.Bottom),
			LocationLeftTop = new Point(rect.Left, rect.Top),
			LocationRightBottom = new Point(rect.Right, rect.Bottom),
			LocationLeftMidY = new Point(rect.Left, (rect.Top + rect.Bottom) / 2),
			LocationRightMidY = new Point(rect.Right, (rect.Top + rect.Bottom) / 2),
			LocationMidXTop = new Point((rect.Left + rect.Right) / 2, rect.Top),
			LocationMidXBottom = new Point((rect.Left + rect.Right) / 2, rect.Bottom)
		};
	}
}
