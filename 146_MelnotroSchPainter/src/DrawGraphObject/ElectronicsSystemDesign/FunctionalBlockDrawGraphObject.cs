/*
 * Draws a functional block as a rectangle between its location and corner points, using the
 * block's own color, line width and line style. When the block is solid, the area is filled before
 * the outline is drawn, so the outline stays on top. A non-empty name is then written inside a
 * text rectangle that GetTextRect insets from the edges. Draw hands its work to the inherited
 * DrawWithChildren instead of the base Draw.
 */
using System;
using System.Drawing;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;

namespace Melnotro.Sch.Painter.DrawGraphObject.ElectronicsSystemDesign;

/// <summary>
/// Draws a functional block: a rectangle with an optional fill and its name inside.
/// </summary>
public class FunctionalBlockDrawGraphObject : RectangleDrawGraphObject
{
    /// <summary>
    /// This inset is added to the outline width, so a thicker outline pushes the name further from
    /// the edges.
    /// </summary>
    private const int nameMargin = 1000000;

    public override void Draw(DrawObjectInfo graphObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw)
    {
        DrawWithChildren(graphObject, context, allowHandles, allowGuideLines, ignoreEnableDraw);
    }

    public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
    {
        // Objects of any other type are skipped without drawing anything.
        if (graphicalObject.DrawObj is not SCHInterfaces.ISchFunctionalBlock block)
        {
            return;
        }

        Color color = ColorManager.FromDelphiColor(block.GetState_Color());
        rt_basic.TLocation location = block.GetState_Location();
        rt_basic.TLocation corner = block.GetState_Corner();

        // The pen is created solid, and its dash style is then replaced with the block's line
        // style; miter joins keep the rectangle's corners sharp.
        PenInfo pen = GetPenInfo(context, color, SchematicConstants.LineWidth[block.GetState_LineWidth()], DashStyleInfo.Solid, 1f);
        pen.DashStyle = SchematicConstants.LineStyle[block.GetState_LineStyle()];
        pen.LineJoin = SharpDX.Direct2D1.LineJoin.Miter;

        Color areaColor = ColorManager.FromDelphiColor(block.GetState_AreaColor());
        if (block.GetState_IsSolid())
        {
            BrushInfo brush = DrawGraphObjectBase.GetBrushInfo(context, areaColor, false);
            FillRectangle(context, brush, location.X, location.Y, corner.X, corner.Y);
        }
        DrawRectangle(context, pen, location.X, location.Y, corner.X, corner.Y);

        string name = block.GetState_Name();
        if (!string.IsNullOrEmpty(name))
        {
            FontInfo font = DrawGraphObjectBase.GetFontInfo(context, block.GetState_FontId());
            int lineWidth = SchematicConstants.LineWidth[block.GetState_LineWidth()];
            Rectangle textRect = GetTextRect(TLocationHelper.ToPoint(block.GetState_Location()), TLocationHelper.ToPoint(block.GetState_Corner()), lineWidth + nameMargin);
            Color textColor = ColorManager.FromDelphiColor(block.GetState_TextColor());
            DrawTextFrame(context, name, font, textRect, textColor, areaColor, block.GetState_NameHorizontalAlignment(), false, true, block.GetState_NameVerticalAlignment());
        }
    }

    /// <summary>
    /// Returns the rectangle spanned by the two points, shrunk by the margin on every side.
    /// </summary>
    protected Rectangle GetTextRect(Point pt1, Point pt2, int margin)
    {
        // Min and absolute value normalise the two points, so either point may be any corner of
        // the rectangle.
        Rectangle bounds = new Rectangle(Math.Min(pt1.X, pt2.X), Math.Min(pt1.Y, pt2.Y), Utils.MathAbs(pt2.X - pt1.X), Utils.MathAbs(pt2.Y - pt1.Y));
        // The left and top edges are clamped to the midpoint, and the size is clamped to zero, so
        // a large margin collapses the rectangle instead of inverting it. For example, points
        // (0,0) and (3000000,1000000) with margin 1000000 give left 1000000, top 500000, width
        // 1000000 and height 0.
        int left = Math.Min(bounds.Left + margin, (bounds.Left + bounds.Right) / 2);
        int top = Math.Min(bounds.Top + margin, (bounds.Top + bounds.Bottom) / 2);
        int width = Math.Max(0, bounds.Width - 2 * margin);
        int height = Math.Max(0, bounds.Height - 2 * margin);
        return new Rectangle(left, top, width, height);
    }
}
