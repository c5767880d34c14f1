/*
 * Draws compile masks as a collapsible rectangle. The mask gets an outlined polygon and a fill at
 * alpha 125. In metafile output the fill can go to a separate transparent-background group. The
 * collapse button is painted in colours blended from the mask's own colours and a button colour.
 */
using System.Drawing;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject;

public class CompileMaskDrawGraphObject : CollapsibleRectangleDrawGraphObject
{
	protected override void DrawNormal(ISchPainterContext context, DrawObjectInfo graphicalObject, ICollapsibleRectangle rect, Color buttonColor)
	{
		// Nothing is drawn without an owner document.
		if (context.DrawProperties.OwnerDocument == null)
		{
			return;
		}

		Point[] vertices = SetupVertexList(rect);
		Color color = ColorManager.FromDelphiColor(rect.GetState_Color());
		PenInfo pen = GetPenInfo(context, color, SchematicConstants.LineWidth[rect.GetState_LineWidth()]);
		DrawPolygon(context, pen, vertices);
		Color fillColor = ColorManager.FromDelphiColor(rect.GetState_AreaColor());
		Color transFillColor = Color.FromArgb(125, fillColor);
		BrushInfo brush = GetBrushInfo(context, transFillColor);
		// In metafile output with a transparent background group, the fill goes into a group keyed
		// by the object's transparent-back id, and only when that group reports it needs drawing.
		if (context.Settings.IsMetaFile && context.TransparentBackGroup != null)
		{
			string backId = graphicalObject.GetTransparentBackId(context);
			if (context.Graphics.CreateOrFindEmptyGroup(context.TransparentBackGroup, backId, out var backGroup))
			{
				ISchPainterContext backContext = context.CloneWithNewGroup(backGroup);
				FillPolygon(backContext, brush, vertices);
			}
		}
		else
		{
			FillPolygon(context, brush, vertices);
		}

		Point[] buttonVertices = SetupCollapseButtonVerticesArray(rect);
		// No button vertices means no collapse button.
		if (buttonVertices.Length == 0)
		{
			return;
		}

		Color buttonFillColor = DrawGraphObjectBase.GetDrawingColorForObject(graphicalObject, context, buttonColor);
		// Pen and brush blend the outline and fill colours with the button colour at factors 0.2
		// and 0.8.
		PenInfo buttonPen = GetPenInfo(context, ColorManager.ColorSplit(color, buttonFillColor, 0.2));
		BrushInfo buttonBrush = GetBrushInfo(context, ColorManager.ColorSplit(fillColor, buttonFillColor, 0.8));
		DrawPolygon(context, buttonPen, buttonVertices);
		FillPolygon(context, buttonBrush, buttonVertices);
	}

	public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
	{
		if (!(graphicalObject.DrawObj is ICompileMask rect))
		{
			return;
		}

		// CompileMaskCollapse is the button colour passed to DrawNormal.
		DrawNormal(context, graphicalObject, rect, ColorManager.CompileMaskCollapse);
	}
}
