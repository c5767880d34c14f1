/*
 * Draws functional text frames, skipping hidden frames and objects of other types. When a frame
 * represents a key component and its rectangle is large enough, DrawTextFrame draws a small
 * component symbol at the left and shifts the text right past it. DrawMultiLineString lays out the
 * lines, limits them to what fits when clipping is on, and ends a cut-off last line with an
 * ellipsis. DoesTextVerticalSizeFitLimit reports that the text always fits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Melnotro.GeometryMaker;

namespace Melnotro.Sch.Painter.DrawGraphObject.ElectronicsSystemDesign;

/// <summary>
/// Draws a functional text frame, optionally preceded by a key component symbol.
/// </summary>
public class FunctionalTextFrameDrawGraphObject : TextFrameDrawGraphObject
{
    /// <summary>
    /// The margin sizes follow from the symbol size: 1600000 + 2 × 400000 = 2400000 wide and
    /// 1600000 + 2 × 200000 = 2000000 tall.
    /// </summary>
    private const int keyComponentSymbolDimensions = 1600000;
    private const int keyComponentSymbolPinLength = 300000;
    private const int keyComponentSymbolHorizontalMargin = 400000;
    private const int keyComponentSymbolVerticalMargin = 200000;
    private const int keyComponentSymbolWithMarginWidth = 2400000;
    private const int keyComponentSymbolWithMarginHeight = 2000000;

    public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
    {
        if (graphicalObject.DrawObj is not SCHInterfaces.ISchFunctionalTextFrame textFrame || textFrame.GetState_IsHidden())
        {
            return;
        }
        base.DoDraw(graphicalObject, context);
    }

    protected override void DrawTextFrame(ISchPainterContext context, SCHInterfaces.ITextFrame text, FontInfo font, Rectangle destRect, Color color, Color areaColor)
    {
        // Text that is not a functional text frame is not drawn here.
        if (text is SCHInterfaces.ISchFunctionalTextFrame textFrame)
        {
            // The comparisons are strict, so a rectangle exactly 2400000 wide or 2000000 tall gets
            // no symbol.
            if (textFrame.RepresentsKeyComponent() && destRect.Width > keyComponentSymbolWithMarginWidth && destRect.Height > keyComponentSymbolWithMarginHeight)
            {
                DrawKeyComponentSymbol(context, destRect);
                // The text rectangle starts after the reserved symbol width and is narrowed by the
                // same amount.
                destRect = new Rectangle(destRect.X + keyComponentSymbolWithMarginWidth, destRect.Y, destRect.Width - keyComponentSymbolWithMarginWidth, destRect.Height);
            }
            DrawTextFrame(context, textFrame.GetState_DisplayString(), font, destRect, color, areaColor, textFrame.GetState_Alignment(), textFrame.GetState_WordWrap(), textFrame.GetState_ClipToRect(), textFrame.GetState_VerticalAlignment());
        }
    }

    protected override void DrawMultiLineString(ISchPainterContext context, FontInfo font, Color textColor, string text, bool wordWrap, Rt_Schematic.THorizontalAlign align, bool clipToRect, Rectangle rectangle, Rt_Schematic.TVerticalAlign verticalAlign = Rt_Schematic.TVerticalAlign.eVerticalAlign_Top)
    {
        if (text == null)
        {
            return;
        }

        IReadOnlyList<string> lines = GetLines(context, rectangle, text, font, wordWrap);
        int maxLines = GetMaxNumberOfLines(rectangle, font, clipToRect);
        // The starting position is adjusted for vertical alignment, using the line count and line
        // limit, before any line is drawn.
        ModifyStartingPointVertically(ref rectangle, verticalAlign, font, lines, maxLines);

        BrushInfo brush = DrawGraphObjectBase.GetBrushInfo(context, textColor, true);
        // The bottom is fixed here from the adjusted rectangle. With clipping on, the loop also
        // stops once Y is no longer below it.
        int bottom = rectangle.Y + rectangle.Height;
        int lineCount = Math.Min(lines.Count, maxLines);
        // Truncation can only happen with clipping on, because without it the limit is
        // int.MaxValue.
        bool truncated = lines.Count > maxLines;

        for (int index = 0; index < lineCount && (!clipToRect || rectangle.Y < bottom); index++)
        {
            string line = lines[index];
            // A trailing carriage return is removed before the line is measured and drawn.
            if (line.Length != 0 && line[line.Length - 1] == '\r')
            {
                line = line.Substring(0, line.Length - 1);
            }

            // The last allowed line of truncated text gets an ellipsis. With word wrap, the
            // character before the ellipsis is removed repeatedly until the line fits the width or
            // only the ellipsis remains, for example "abcdef…" becoming "abcde…". Without word
            // wrap, the line keeps its full text plus the ellipsis.
            if (index == maxLines - 1 && truncated)
            {
                line += "…";
                while (wordWrap && line.Length != 1 && GetSubstringByWidth(context, line, font, rectangle.Width).Length < line.Length)
                {
                    line = line.Substring(0, line.Length - 2) + "…";
                }
            }

            int startX = GetStartScreenX(context, line, font, align, rectangle);
            DrawStringPart(context, line, font, brush, startX, rectangle.Y);
            // Y and Height both drop by one font size after each drawn line.
            rectangle.Y -= (int)font.Size;
            rectangle.Height -= (int)font.Size;
        }
    }

    private int GetMaxNumberOfLines(Rectangle rectangle, FontInfo font, bool clipToRect)
    {
        if (!clipToRect)
        {
            return int.MaxValue;
        }
        // Rounding goes away from zero: a height of 1000 with font size 300 allows 3 lines, while
        // 1050 allows 4.
        return (int)Math.Round(rectangle.Height / font.Size, MidpointRounding.AwayFromZero);
    }

    protected override bool DoesTextVerticalSizeFitLimit(int textVerticalSize, Rectangle rectangle)
    {
        // Text is never rejected for its vertical size.
        return true;
    }

    /// <summary>
    /// Draws a rounded component body with four pins on each side.
    /// </summary>
    private void DrawKeyComponentSymbol(ISchPainterContext context, Rectangle destRect)
    {
        // The symbol always uses a black pen of small line width, whatever the text color is.
        PenInfo pen = GetPenInfo(context, Color.Black, SchematicConstants.LineWidth[Rt_Schematic.TSize.eSmall], DashStyleInfo.Solid, 1f);

        // The body is 1600000 − 2 × 300000 = 1000000 wide and 1600000 tall, centred vertically,
        // with corners rounded by 100000.
        int left = destRect.X + keyComponentSymbolHorizontalMargin + keyComponentSymbolPinLength;
        int top = destRect.Y + destRect.Height / 2 - keyComponentSymbolDimensions / 2;
        int right = destRect.X + keyComponentSymbolHorizontalMargin + keyComponentSymbolDimensions - keyComponentSymbolPinLength;
        int bottom = destRect.Y + destRect.Height / 2 + keyComponentSymbolDimensions / 2;
        DrawRoundedRectangle(context, pen, left, top, right, bottom, 100000, 100000);

        // Each pin extends one pin length outward, so the symbol spans from X + 400000 to X +
        // 2000000 and leaves 400000 before the text.
        int leftPinStart = left;
        int leftPinEnd = leftPinStart - keyComponentSymbolPinLength;
        int rightPinStart = right;
        int rightPinEnd = rightPinStart + keyComponentSymbolPinLength;
        // The four pins sit 350000, 650000, 950000 and 1250000 below the top, so the outer pins
        // are 350000 from each edge.
        int firstPinOffset = 350000;
        for (int pin = 0; pin < 4; pin++)
        {
            int pinY = top + firstPinOffset + pin * keyComponentSymbolPinLength;
            DrawLine(context, pen, leftPinStart, pinY, leftPinEnd, pinY);
            DrawLine(context, pen, rightPinStart, pinY, rightPinEnd, pinY);
        }
    }
}
