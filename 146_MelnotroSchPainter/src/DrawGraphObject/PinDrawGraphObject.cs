/*
 * Draws a schematic pin: its line, any IEEE symbols on its inner edge, inside, outer edge and
 * outside, and its name and pad designator text. It also draws the error zigzag, guide lines and
 * hot spots for the pin. DoDraw picks the line width, and DrawPin does the rest in order: line,
 * symbols, virtual parameters, name, designator. The inner-edge and inner symbols go into a
 * separate geometry group. That group's bounds widen the rectangle that PinNameUtils uses to place
 * the name, so names move clear of those symbols. Each symbol gets a location, a reduced
 * orientation and a mirror flag, and DrawSymbolGraphics pushes rotate and scale transforms around
 * it. Each DrawSymbolPin* method can therefore describe its shape once, in an unrotated frame
 * relative to that location.
 */
using Melnotro.Edp.Classes.Utils;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using Basic;
using CommonSchInterfaces;
using RT_Workspace;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;
using SharpDX.Mathematics.Interop;
using System;
using System.Drawing;
using System.Linq;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    /// <summary>
    /// Painter for ISchPin objects; the unqualified drawing helpers it calls (DrawLines,
    /// FillPolygon, DrawArc, GetPenInfo, MeasureString and so on) are not defined here and come
    /// from the base class chain.
    /// </summary>
    public class PinDrawGraphObject : ParametrizedGroupDrawGraphObject
    {
        /// <summary>
        /// Offsets in sheet coordinate units that place a symbol relative to the pin location; the
        /// DrawSymbolPin* methods also reuse them as general shape dimensions, e.g.
        /// SymbolClockXOffset / 2 = 200000 as the half-size of most small glyphs.
        /// </summary>
        const int SymbolDotXOffset = 300000;
        const int SymbolALOXOffset = 600000;
        const int SymbolClockXOffset = 400000;
        const int SymbolPPOXOffset = 200000;
        const int SymbolInnerXOffset = 400000;
        const int SymbolPulseXOffset = 200000;
        const int SymbolSchmittXOffset = 1800000;
        const int SymbolSchmittYOffset = 400000;
        const int SymbolSLeftXOffset = 800000;
        /// <summary>
        /// Aliases equal to SymbolALOXOffset, i.e. 600000.
        /// </summary>
        const int SymbolRLSFlowXOffset = SymbolALOXOffset;
        const int SymbolSgnlInXOffset = 900000;
        const int SymbolSgnlInYOffset = 400000;
        const int SymbolNLConnXOffset = 900000;
        const int SymbolLRSFlowXOffset = 1200000;
        const int SymbolBiSgnlXOffset = SymbolALOXOffset;
        const int SymbolPullXOffset = SymbolALOXOffset;
        /// <summary>
        /// Also used as the 100000 line width for non-bus pins in DoDraw and as the zigzag inset in
        /// DrawError.
        /// </summary>
        const int SymbolPullYOffset = 100000;
        /// <summary>
        /// Divisor used only in DrawSymbols to turn the symbol group's float bounds back into
        /// integer sheet coordinates; it is declared double but set from a float literal.
        /// </summary>
        const double CoordToMm = 0.00064f;
        /// <summary>
        /// Used only in DrawSymbols: Y bounds are subtracted from this value, which flips their
        /// direction before the rectangle is built.
        /// </summary>
        const double MaxCoord = 1e8;

        /// <summary>
        /// Returns where a symbol is anchored. It builds an offset in the frame of an unrotated
        /// (eRotate0) pin, adds it to the pin location, and rotates the result about the pin
        /// location by the pin orientation. The ifs are independent, but each symbol matches at
        /// most one of them. Symbols not listed (e.g. eDelay, eAnd, eShiftRight) keep a zero offset
        /// and sit on the pin location. Example: eClock on a pin at (1000000, 500000) gives
        /// (600000, 500000) before rotation.
        /// </summary>
        private Point GetSymbolLocation(TIeeeSymbol symbol, Point pinLocation, TRotationBy90 pinOrientation)
        {
            var symbolOffset = new Point(0, 0);
            if (symbol == TIeeeSymbol.eDot)
            {
                symbolOffset.X = SymbolDotXOffset;
                symbolOffset.Y = 0;
            }
            if (symbol == TIeeeSymbol.eActiveLowInput)
            {
                symbolOffset.X = 0;
                symbolOffset.Y = 0;
            }
            if (symbol == TIeeeSymbol.eActiveLowOutput)
            {
                symbolOffset.X = SymbolALOXOffset;
                symbolOffset.Y = 0;
            }
            if (symbol == TIeeeSymbol.eClock)
            {
                symbolOffset.X = -SymbolClockXOffset;
                symbolOffset.Y = 0;
            }
            if (symbol == TIeeeSymbol.ePostPonedOutput)
            {
                symbolOffset.X = -SymbolPPOXOffset;
                symbolOffset.Y = 0;
            }
            // All of these inner-output style symbols share one offset, 400000 back from the pin
            // location along the pin.
            if (symbol == TIeeeSymbol.eOpenCollector || symbol == TIeeeSymbol.eHiz || symbol == TIeeeSymbol.eOpenCollectorPullUp || symbol == TIeeeSymbol.eOpenEmitter || symbol == TIeeeSymbol.eOpenEmitterPullDown || symbol == TIeeeSymbol.eOpenCircuitOutput || symbol == TIeeeSymbol.eHighCurrent)
            {
                symbolOffset.X = -SymbolInnerXOffset;
                symbolOffset.Y = 0;
            }
            if (symbol == TIeeeSymbol.ePulse)
            {
                symbolOffset.X = -SymbolPulseXOffset;
                symbolOffset.Y = 0;
            }
            if (symbol == TIeeeSymbol.eSchmitt)
            {
                symbolOffset.X = -SymbolSchmittXOffset;
                symbolOffset.Y = -SymbolSchmittYOffset;
                // For 180 and 270 the Y offset is negated before rotating. These orientations
                // therefore start from a vertically mirrored offset compared with 0 and 90,
                // matching the mirroring that GetSymbolMirrored applies to them.
                if (pinOrientation == TRotationBy90.eRotate180 || pinOrientation == TRotationBy90.eRotate270)
                {
                    symbolOffset.Y = -symbolOffset.Y;
                }
            }
            if (symbol == TIeeeSymbol.eShiftLeft)
            {
                symbolOffset.X = -SymbolSLeftXOffset;
                symbolOffset.Y = 0;
            }
            if (symbol == TIeeeSymbol.eRightLeftSignalFlow)
            {
                symbolOffset.X = SymbolALOXOffset;
                symbolOffset.Y = 0;
            }
            // Analog and digital signal-in symbols share an offset of (900000, 400000), with the
            // same Y flip for 180 and 270.
            if (symbol == TIeeeSymbol.eAnalogSignalIn || symbol == TIeeeSymbol.eDigitalSignalIn)
            {
                symbolOffset.X = SymbolSgnlInXOffset;
                symbolOffset.Y = SymbolSgnlInYOffset;
                if (pinOrientation == TRotationBy90.eRotate180 || pinOrientation == TRotationBy90.eRotate270)
                {
                    symbolOffset.Y = -symbolOffset.Y;
                }
            }
            if (symbol == TIeeeSymbol.eNotLogicConnection)
            {
                symbolOffset.X = SymbolNLConnXOffset;
                symbolOffset.Y = 0;
            }
            if (symbol == TIeeeSymbol.eLeftRightSignalFlow)
            {
                symbolOffset.X = SymbolLRSFlowXOffset;
                symbolOffset.Y = 0;
            }
            if (symbol == TIeeeSymbol.eBidirectionalSignalFlow)
            {
                symbolOffset.X = SymbolBiSgnlXOffset;
                symbolOffset.Y = 0;
            }
            // Pull-up and pull-down share the same offset (-600000, -100000) and Y flip; the two
            // glyphs differ only in their drawing methods.
            if (symbol == TIeeeSymbol.eInternalPullUp)
            {
                symbolOffset.X = -SymbolPullXOffset;
                symbolOffset.Y = -SymbolPullYOffset;
                if (pinOrientation == TRotationBy90.eRotate180 || pinOrientation == TRotationBy90.eRotate270)
                {
                    symbolOffset.Y = -symbolOffset.Y;
                }
            }
            if (symbol == TIeeeSymbol.eInternalPullDown)
            {
                symbolOffset.X = -SymbolPullXOffset;
                symbolOffset.Y = -SymbolPullYOffset;
                if (pinOrientation == TRotationBy90.eRotate180 || pinOrientation == TRotationBy90.eRotate270)
                {
                    symbolOffset.Y = -symbolOffset.Y;
                }
            }
            // The rotation pivot is the pin location itself, so a zero offset leaves the point on
            // the pin.
            return Utils.PointRotatedAroundPoint(new Point(pinLocation.X + symbolOffset.X, pinLocation.Y + symbolOffset.Y), pinOrientation, pinLocation);
        }

        /// <summary>
        /// Two filled triangles pointing away from each other along X, with a 100000 gap between
        /// them.
        /// </summary>
        private void DrawSymbolPinBidirectionalSignalFlow(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            // First triangle: tip at loc, base at X+600000 spanning Y±200000; it is filled with
            // the surface brush first and then outlined so the outline stays visible.
            var pointArray = new Point[] { new Point(loc.X + SymbolALOXOffset, loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X, loc.Y), new Point(loc.X + SymbolALOXOffset, loc.Y - (SymbolClockXOffset / 2)) };
            FillPolygon(context, brush, pointArray);
            DrawPolygon(context, pen, pointArray);

            // Second triangle: base at X+700000 spanning Y±200000, tip at X+400000+900000 =
            // X+1300000.
            var pointArray2 = new Point[] { new Point(loc.X + SymbolALOXOffset + 100000, loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X + SymbolALOXOffset + 100000, loc.Y - (SymbolClockXOffset / 2)), new Point(loc.X + SymbolSgnlInYOffset + 900000, loc.Y) };
            FillPolygon(context, brush, pointArray2);
            DrawPolygon(context, pen, pointArray2);
        }

        /// <summary>
        /// One filled triangle with its tip at loc and its base 600000 behind it (X-600000,
        /// Y±200000), so it points toward +X.
        /// </summary>
        private void DrawSymbolPinLeftRightSignalFlow(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X, loc.Y), new Point(loc.X - SymbolALOXOffset, loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X - SymbolALOXOffset, loc.Y - (SymbolClockXOffset / 2)) };
            FillPolygon(context, brush, pointArray);
            DrawPolygon(context, pen, pointArray);
        }

        /// <summary>
        /// Open diamond with half-diagonal 200000; the first point is repeated at the end to close
        /// the outline. The brush is not used.
        /// </summary>
        private void DrawSymbolPinOpenCircuitOutput(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X + (SymbolClockXOffset / 2), loc.Y), new Point(loc.X, loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X - (SymbolClockXOffset / 2), loc.Y), new Point(loc.X, loc.Y - (SymbolClockXOffset / 2)), new Point(loc.X + (SymbolClockXOffset / 2), loc.Y) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// Two filled triangles lying above the axis (Y from 0 to 400000).
        /// </summary>
        private void DrawSymbolPinInputOutput(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            // The first triangle points to -X, with its tip at (X, Y+200000). The second starts
            // 100000 further on at X+700000 and points to +X, with its tip at X+1300000.
            var pointArray = new Point[] { new Point(loc.X + SymbolALOXOffset, loc.Y), new Point(loc.X, loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X + SymbolALOXOffset, loc.Y + SymbolClockXOffset) };
            FillPolygon(context, brush, pointArray);
            DrawPolygon(context, pen, pointArray);

            var pointArray2 = new Point[] { new Point(loc.X + SymbolALOXOffset + 100000, loc.Y), new Point(loc.X + SymbolLRSFlowXOffset + 100000, loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X + SymbolALOXOffset + 100000, loc.Y + SymbolClockXOffset) };
            FillPolygon(context, brush, pointArray2);
            DrawPolygon(context, pen, pointArray2);
        }

        /// <summary>
        /// Open polyline: a 300000 stem from loc, then an arrowhead whose base is at X+300000
        /// (Y±200000) and whose tip is at X+600000, ending back on the stem.
        /// </summary>
        private void DrawSymbolPinShiftLeft(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X, loc.Y), new Point(loc.X + SymbolDotXOffset, loc.Y), new Point(loc.X + SymbolDotXOffset, loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X + SymbolALOXOffset, loc.Y), new Point(loc.X + SymbolDotXOffset, loc.Y - (SymbolClockXOffset / 2)), new Point(loc.X + SymbolDotXOffset, loc.Y) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// XOR gate outline: two back arcs 500000 apart, top and bottom edges at Y±2000000 running
        /// from X+500000 to X+3500000, and input stubs 600000 long at Y±1000000. Two 4000000 arcs
        /// anchored at the ends of the edges close the front.
        /// </summary>
        private void DrawSymbolPinXorGate(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            DrawArc(context, pen, loc.X - 1500000, loc.Y, 2800000, 2800000, 315f, 45f);
            DrawArc(context, pen, loc.X - 2000000, loc.Y, 2800000, 2800000, 315f, 45f);
            var pointArray = new Point[] { new Point(loc.X + 500000, loc.Y + 2000000), new Point(loc.X + 3500000, loc.Y + 2000000) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(loc.X + 500000, loc.Y - 2000000), new Point(loc.X + 3500000, loc.Y - 2000000) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(loc.X, loc.Y + 1000000), new Point(loc.X + 600000, loc.Y + 1000000) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(loc.X, loc.Y - 1000000), new Point(loc.X + 600000, loc.Y - 1000000) };
            DrawLines(context, pen, pointArray);
            DrawArc(context, pen, loc.X + 3500000, loc.Y - 2000000, 4000000, 4000000, 30f, 90f);
            DrawArc(context, pen, loc.X + 3500000, loc.Y + 2000000, 4000000, 4000000, 270f, 330f);
        }

        /// <summary>
        /// OR gate outline: the XOR layout without the second back arc, with edges starting at X
        /// and ending at X+3000000.
        /// </summary>
        private void DrawSymbolPinOrGate(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            DrawArc(context, pen, loc.X - 2000000, loc.Y, 2800000, 2800000, 315f, 45f);
            var pointArray = new Point[] { new Point(loc.X, loc.Y + 2000000), new Point(loc.X + 3000000, loc.Y + 2000000) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(loc.X, loc.Y - 2000000), new Point(loc.X + 3000000, loc.Y - 2000000) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(loc.X, loc.Y + 1000000), new Point(loc.X + 600000, loc.Y + 1000000) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(loc.X, loc.Y - 1000000), new Point(loc.X + 600000, loc.Y - 1000000) };
            DrawLines(context, pen, pointArray);
            DrawArc(context, pen, loc.X + 3000000, loc.Y - 2000000, 4000000, 4000000, 30f, 90f);
            DrawArc(context, pen, loc.X + 3000000, loc.Y + 2000000, 4000000, 4000000, 270f, 330f);
        }

        /// <summary>
        /// Closed triangle with its back at X spanning Y±2000000 and its tip at X+4000000; the
        /// repeated first point closes it.
        /// </summary>
        private void DrawSymbolPinInvertor(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X, loc.Y + 2000000), new Point(loc.X, loc.Y - 2000000), new Point(loc.X + 4000000, loc.Y), new Point(loc.X, loc.Y + 2000000) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// AND gate: an open three-sided box whose back is at X and whose edges run to X+4000000 at
        /// Y±2000000; the arc drawn at X+4000000 closes the right side.
        /// </summary>
        private void DrawSymbolPinAndGate(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            DrawArc(context, pen, loc.X + 4000000, loc.Y, 2000000, 2000000, 270f, 90f);
            var pointArray = new Point[] { new Point(loc.X + 4000000, loc.Y + 2000000), new Point(loc.X, loc.Y + 2000000), new Point(loc.X, loc.Y - 2000000), new Point(loc.X + 4000000, loc.Y - 2000000) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// Receives the orientation because GetSymbolOrientation can return eRotate180 for this
        /// symbol. That case needs its own point set, since only the 90/270 transforms and the
        /// mirror flag are otherwise applied.
        /// </summary>
        private void DrawSymbolPinDigitalSignalIn(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc, TRotationBy90 orientation)
        {
            Point[] pointArray;
            // eRotate270 also lands in the else branch, so only 0 and 90 use these points.
            if (orientation == TRotationBy90.eRotate0 || orientation == TRotationBy90.eRotate90)
            {
                pointArray = new Point[] { new Point(loc.X - SymbolClockXOffset / 2, loc.Y), new Point(loc.X + SymbolDotXOffset, loc.Y) };
                DrawLines(context, pen, pointArray);
                pointArray = new Point[] { new Point(loc.X, loc.Y + SymbolClockXOffset / 2), new Point(loc.X + 500000, loc.Y + SymbolClockXOffset / 2) };
                DrawLines(context, pen, pointArray);
                pointArray = new Point[] { new Point(loc.X - SymbolPullYOffset, loc.Y - SymbolPullYOffset), new Point(loc.X + SymbolClockXOffset / 2, loc.Y + SymbolDotXOffset) };
                DrawLines(context, pen, pointArray);
                pointArray = new Point[] { new Point(loc.X + SymbolPullYOffset, loc.Y - SymbolPullYOffset), new Point(loc.X + SymbolClockXOffset, loc.Y + SymbolDotXOffset) };
                DrawLines(context, pen, pointArray);
            }
            else
            {
                // Point set for 180 and 270, built toward -X with smaller Y spans.
                pointArray = new Point[] { new Point(loc.X + SymbolClockXOffset / 2, loc.Y - SymbolPullYOffset), new Point(loc.X - SymbolDotXOffset, loc.Y - SymbolPullYOffset) };
                DrawLines(context, pen, pointArray);
                pointArray = new Point[] { new Point(loc.X, loc.Y + SymbolPullYOffset), new Point(loc.X - 500000, loc.Y + SymbolPullYOffset) };
                DrawLines(context, pen, pointArray);
                pointArray = new Point[] { new Point(loc.X + SymbolPullYOffset, loc.Y - SymbolClockXOffset / 2), new Point(loc.X - SymbolClockXOffset / 2, loc.Y + SymbolClockXOffset / 2) };
                DrawLines(context, pen, pointArray);
                pointArray = new Point[] { new Point(loc.X - SymbolPullYOffset, loc.Y - SymbolClockXOffset / 2), new Point(loc.X - SymbolClockXOffset, loc.Y + SymbolClockXOffset / 2) };
                DrawLines(context, pen, pointArray);
            }
        }

        /// <summary>
        /// Diamond of half-diagonal 200000, plus a bar across the top of it at Y+200000 and a line
        /// through its centre at Y.
        /// </summary>
        private void DrawSymbolPinOpenEmitterPullDown(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X, loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X - (SymbolClockXOffset / 2), loc.Y), new Point(loc.X, loc.Y - (SymbolClockXOffset / 2)),
                                           new Point(loc.X + (SymbolClockXOffset / 2), loc.Y), new Point(loc.X, loc.Y + (SymbolClockXOffset / 2)) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(loc.X - (SymbolClockXOffset / 2), loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X + (SymbolClockXOffset / 2), loc.Y + (SymbolClockXOffset / 2)) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(loc.X - (SymbolClockXOffset / 2), loc.Y), new Point(loc.X + (SymbolClockXOffset / 2), loc.Y) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// Same diamond with only the bar at Y+200000; OpenCollector uses the bar at Y-200000
        /// instead.
        /// </summary>
        private void DrawSymbolPinOpenEmitter(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X, loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X - (SymbolClockXOffset / 2), loc.Y), new Point(loc.X, loc.Y - (SymbolClockXOffset / 2)),
                                            new Point(loc.X + (SymbolClockXOffset / 2), loc.Y), new Point(loc.X, loc.Y + (SymbolClockXOffset / 2)) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(loc.X - (SymbolClockXOffset / 2), loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X + (SymbolClockXOffset / 2), loc.Y + (SymbolClockXOffset / 2)) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// Diamond, bar at Y-200000 and a centre line; the mirror of OpenEmitterPullDown across the
        /// X axis.
        /// </summary>
        private void DrawSymbolPinOpenCollectorPullUp(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X + (SymbolClockXOffset / 2), loc.Y), new Point(loc.X, loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X - (SymbolClockXOffset / 2), loc.Y),
                                           new Point(loc.X, loc.Y - (SymbolClockXOffset / 2)), new Point(loc.X + (SymbolClockXOffset / 2), loc.Y) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(loc.X - (SymbolClockXOffset / 2), loc.Y - (SymbolClockXOffset / 2)), new Point(loc.X + (SymbolClockXOffset / 2), loc.Y - (SymbolClockXOffset / 2)) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(loc.X - (SymbolClockXOffset / 2), loc.Y), new Point(loc.X + (SymbolClockXOffset / 2), loc.Y) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// Seven-point open polyline spanning X-400000..X+200000 and Y-400000..Y+300000.
        /// </summary>
        private void DrawSymbolPinSigma(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X + (SymbolClockXOffset / 2), loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X + SymbolPullYOffset, loc.Y + SymbolDotXOffset), new Point(loc.X - SymbolDotXOffset, loc.Y + SymbolDotXOffset),
                                           new Point(loc.X - (SymbolClockXOffset / 2), loc.Y), new Point(loc.X - SymbolClockXOffset, loc.Y - SymbolClockXOffset), new Point(loc.X + SymbolPullYOffset, loc.Y - SymbolClockXOffset),
                                           new Point(loc.X + (SymbolClockXOffset / 2), loc.Y - SymbolDotXOffset) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// Open chevron with its tip at loc and arms reaching X+1200000 at Y±600000, plus a slanted
        /// underline from (X, Y-200000) to (X+1200000, Y-800000).
        /// </summary>
        private void DrawSymbolPinLessEqual(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X + SymbolLRSFlowXOffset, loc.Y + SymbolALOXOffset), new Point(loc.X, loc.Y), new Point(loc.X + SymbolLRSFlowXOffset, loc.Y - SymbolALOXOffset) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(loc.X, loc.Y - (SymbolClockXOffset / 2)), new Point(loc.X + SymbolLRSFlowXOffset, loc.Y - SymbolSLeftXOffset) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// Mirror of LessEqual: the tip is at X+1200000 and the underline runs from (X, Y-800000)
        /// to (X+1200000, Y-200000).
        /// </summary>
        private void DrawSymbolPinGreaterEqual(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X, loc.Y + SymbolALOXOffset), new Point(loc.X + SymbolLRSFlowXOffset, loc.Y), new Point(loc.X, loc.Y - SymbolALOXOffset) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(loc.X, loc.Y - SymbolSLeftXOffset), new Point(loc.X + SymbolLRSFlowXOffset, loc.Y - (SymbolClockXOffset / 2)) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// A crossbar at Y+400000 from X-400000 to X+500000, one leg down to (X-300000, Y-500000),
        /// and an arc at (X+1200000, Y+200000) for the other side.
        /// </summary>
        private void DrawSymbolPinPiSymbol(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X - SymbolClockXOffset, loc.Y + SymbolClockXOffset), new Point(loc.X + 500000, loc.Y + SymbolClockXOffset) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(loc.X - (SymbolClockXOffset / 2), loc.Y + SymbolClockXOffset), new Point(loc.X - SymbolDotXOffset, loc.Y - 500000) };
            DrawLines(context, pen, pointArray);
            DrawArc(context, pen, loc.X + SymbolLRSFlowXOffset, loc.Y + (SymbolClockXOffset / 2), 900000, 900000, 173f, 244f);
        }

        /// <summary>
        /// A single diagonal stroke from loc to (X-600000, Y+300000).
        /// </summary>
        private void DrawSymbolPinActiveLowOutput(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X, loc.Y), new Point(loc.X - SymbolALOXOffset, loc.Y + SymbolDotXOffset) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// Seven-point open polyline running from Y to Y+600000, with its point at (X+300000,
        /// Y+300000).
        /// </summary>
        private void DrawSymbolPinGroupBinary(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X + SymbolPullYOffset, loc.Y), new Point(loc.X + (SymbolClockXOffset / 2), loc.Y + SymbolPullYOffset), new Point(loc.X + (SymbolClockXOffset / 2), loc.Y + (SymbolClockXOffset / 2)),
                                           new Point(loc.X + SymbolDotXOffset, loc.Y + SymbolDotXOffset), new Point(loc.X + (SymbolClockXOffset / 2), loc.Y + SymbolClockXOffset), new Point(loc.X + (SymbolClockXOffset / 2), loc.Y + 500000),
                                           new Point(loc.X + SymbolPullYOffset, loc.Y + SymbolALOXOffset) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// Open bracket 300000 wide spanning Y±1100000.
        /// </summary>
        private void DrawSymbolPinGroupLine(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X, loc.Y + 1100000), new Point(loc.X + SymbolDotXOffset, loc.Y + 1100000),
                                           new Point(loc.X + SymbolDotXOffset, loc.Y - 1100000), new Point(loc.X, loc.Y - 1100000) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// Two vertical ticks of height 400000, 1000000 apart, joined by a horizontal line at Y.
        /// </summary>
        private void DrawSymbolPinDelay(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X, loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X, loc.Y - (SymbolClockXOffset / 2)) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(loc.X, loc.Y), new Point(loc.X + 1000000, loc.Y) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(loc.X + 1000000, loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X + 1000000, loc.Y - (SymbolClockXOffset / 2)) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// Resistor zigzag that runs down from Y+500000 along X+100000 to Y-100000, ending on a
        /// stack of three bars. The bars are 600000, 400000 and 200000 wide at Y-100000, Y-200000
        /// and Y-300000, all centred on X+100000.
        /// </summary>
        private void DrawSymbolPinInternalPullDown(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point location)
        {
            var pointArray = new Point[] { new Point(location.X + SymbolPullYOffset, location.Y + 500000), new Point(location.X + SymbolPullYOffset, location.Y + SymbolClockXOffset), new Point(location.X + SymbolDotXOffset, location.Y + 350000),
                                           new Point(location.X - SymbolPullYOffset, location.Y + 250000), new Point(location.X + SymbolDotXOffset, location.Y + 150000), new Point(location.X - SymbolPullYOffset, location.Y + 50000),
                                           new Point(location.X + SymbolPullYOffset, location.Y), new Point(location.X + SymbolPullYOffset, location.Y - SymbolPullYOffset) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(location.X - (SymbolClockXOffset / 2), location.Y - SymbolPullYOffset), new Point(location.X + SymbolClockXOffset, location.Y - SymbolPullYOffset) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(location.X - SymbolPullYOffset, location.Y - (SymbolClockXOffset / 2)), new Point(location.X + SymbolDotXOffset, location.Y - (SymbolClockXOffset / 2)) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(location.X, location.Y - SymbolDotXOffset), new Point(location.X + (SymbolClockXOffset / 2), location.Y - SymbolDotXOffset) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// A 600000 bar at Y+400000 centred on X+100000, with a zigzag hanging from it down to
        /// Y-200000.
        /// </summary>
        private void DrawSymbolPinInternalPullUp(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point location)
        {
            var pointArray = new Point[] { new Point(location.X - (SymbolClockXOffset / 2), location.Y + SymbolClockXOffset), new Point(location.X + SymbolClockXOffset, location.Y + SymbolClockXOffset) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(location.X + SymbolPullYOffset, location.Y + SymbolClockXOffset), new Point(location.X + SymbolPullYOffset, location.Y + SymbolDotXOffset), new Point(location.X + SymbolDotXOffset, location.Y + 250000),
                                           new Point(location.X - SymbolPullYOffset, location.Y + 150000), new Point(location.X + SymbolDotXOffset, location.Y + 50000), new Point(location.X - SymbolPullYOffset, location.Y - 50000),
                                           new Point(location.X + SymbolPullYOffset, location.Y - SymbolPullYOffset), new Point(location.X + SymbolPullYOffset, location.Y - (SymbolClockXOffset / 2)) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// Closed hysteresis outline. It receives the orientation because GetSymbolOrientation
        /// passes 180 through for eSchmitt, and each branch uses its own point set.
        /// </summary>
        private void DrawSymbolPinSchmitt(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc, TRotationBy90 orientation)
        {
            // 0 and 90 share the upward shape: a closed outline from loc rising to Y+800000,
            // 1200000 wide.
            if (orientation == TRotationBy90.eRotate0 || orientation == TRotationBy90.eRotate90)
            {
                var pointArray = new Point[] { new Point(loc.X, loc.Y), new Point(loc.X + SymbolClockXOffset, loc.Y + SymbolPullYOffset), new Point(loc.X + SymbolClockXOffset, loc.Y + 700000),
                                               new Point(loc.X + 1600000, loc.Y + SymbolSLeftXOffset), new Point(loc.X + SymbolLRSFlowXOffset, loc.Y + 700000), new Point(loc.X + SymbolLRSFlowXOffset, loc.Y + SymbolPullYOffset), new Point(loc.X, loc.Y) };
                DrawLines(context, pen, pointArray);
            }
            else if (orientation == TRotationBy90.eRotate180)
            {
                // For 180 the outline hangs below Y and extends toward -X, starting at (X,
                // Y-800000).
                var pointArray = new Point[] { new Point(loc.X, loc.Y - SymbolSLeftXOffset), new Point(loc.X - SymbolClockXOffset, loc.Y - 700000), new Point(loc.X - SymbolClockXOffset, loc.Y - SymbolPullYOffset),
                                               new Point(loc.X - 1600000, loc.Y), new Point(loc.X - SymbolLRSFlowXOffset, loc.Y - SymbolPullYOffset), new Point(loc.X - SymbolLRSFlowXOffset, loc.Y - 700000), new Point(loc.X, loc.Y - SymbolSLeftXOffset) };
                DrawLines(context, pen, pointArray);
            }
            else if (orientation == TRotationBy90.eRotate270)
            {
                // For 270 the outline extends toward +X, starting at (X, Y+800000), with the 0/90
                // vertical order reversed.
                var pointArray = new Point[] { new Point(loc.X, loc.Y + SymbolSLeftXOffset), new Point(loc.X + SymbolClockXOffset, loc.Y + 700000), new Point(loc.X + SymbolClockXOffset, loc.Y + SymbolPullYOffset),
                                               new Point(loc.X + 1600000, loc.Y), new Point(loc.X + SymbolLRSFlowXOffset, loc.Y + SymbolPullYOffset), new Point(loc.X + SymbolLRSFlowXOffset, loc.Y + 700000), new Point(loc.X, loc.Y + SymbolSLeftXOffset) };
                DrawLines(context, pen, pointArray);
            }
        }

        /// <summary>
        /// Open polyline from loc back to X-1200000, raised to Y+400000 between X-400000 and
        /// X-800000.
        /// </summary>
        private void DrawSymbolPinPulse(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X, loc.Y), new Point(loc.X - SymbolClockXOffset, loc.Y), new Point(loc.X - SymbolClockXOffset, loc.Y + SymbolClockXOffset),
                                           new Point(loc.X - SymbolSLeftXOffset, loc.Y + SymbolClockXOffset), new Point(loc.X - SymbolSLeftXOffset, loc.Y), new Point(loc.X - SymbolLRSFlowXOffset, loc.Y) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// Closed triangle pointing +X, with its tip at X+200000 and its base at X-200000 spanning
        /// Y±200000.
        /// </summary>
        private void DrawSymbolPinHighCurrent(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X + (SymbolClockXOffset / 2), loc.Y), new Point(loc.X - (SymbolClockXOffset / 2), loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X - (SymbolClockXOffset / 2), loc.Y - (SymbolClockXOffset / 2)), new Point(loc.X + (SymbolClockXOffset / 2), loc.Y) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// Closed triangle with its base at Y+200000 (X±200000) and its apex at (X, Y-200000).
        /// </summary>
        private void DrawSymbolPinHiz(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X + (SymbolClockXOffset / 2), loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X - (SymbolClockXOffset / 2), loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X, loc.Y - (SymbolClockXOffset / 2)), new Point(loc.X + (SymbolClockXOffset / 2), loc.Y + (SymbolClockXOffset / 2)) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// Diamond with a bar at Y-200000.
        /// </summary>
        private void DrawSymbolPinOpenCollector(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X + (SymbolClockXOffset / 2), loc.Y), new Point(loc.X, loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X - (SymbolClockXOffset / 2), loc.Y),
                                           new Point(loc.X, loc.Y - (SymbolClockXOffset / 2)), new Point(loc.X + (SymbolClockXOffset / 2), loc.Y) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(loc.X - (SymbolClockXOffset / 2), loc.Y - (SymbolClockXOffset / 2)), new Point(loc.X + (SymbolClockXOffset / 2), loc.Y - (SymbolClockXOffset / 2)) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// L shape: from (X-400000, Y+200000) to (X, Y+200000), then down to (X, Y-200000).
        /// </summary>
        private void DrawSymbolPinPostPonedOutput(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X - SymbolClockXOffset, loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X, loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X, loc.Y - (SymbolClockXOffset / 2)) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// A closed triangle from loc to X+600000 at Y±300000. The stub out to X+1200000 is traced
        /// out and back along the same line, so the whole shape is one DrawLines call.
        /// </summary>
        private void DrawSymbolPinShiftRight(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X, loc.Y), new Point(loc.X + SymbolALOXOffset, loc.Y + SymbolDotXOffset), new Point(loc.X + SymbolALOXOffset, loc.Y),
                                           new Point(loc.X + SymbolLRSFlowXOffset, loc.Y), new Point(loc.X + SymbolALOXOffset, loc.Y), new Point(loc.X + SymbolALOXOffset, loc.Y - SymbolDotXOffset),
                                           new Point(loc.X, loc.Y) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// An X made of two diagonals across a 400000 square centred on loc.
        /// </summary>
        private void DrawSymbolPinNotLogicConnection(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X - (SymbolClockXOffset / 2), loc.Y - (SymbolClockXOffset / 2)), new Point(loc.X + (SymbolClockXOffset / 2), loc.Y + (SymbolClockXOffset / 2)) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(loc.X - (SymbolClockXOffset / 2), loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X + (SymbolClockXOffset / 2), loc.Y - (SymbolClockXOffset / 2)) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// Two 200000 vertical strokes at X±200000, joined over the top by an arc centred above loc
        /// at Y+200000.
        /// </summary>
        private void DrawSymbolPinAnalogSignalIn(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X + (SymbolClockXOffset / 2), loc.Y), new Point(loc.X + (SymbolClockXOffset / 2), loc.Y + (SymbolClockXOffset / 2)) };
            DrawLines(context, pen, pointArray);
            pointArray = new Point[] { new Point(loc.X - (SymbolClockXOffset / 2), loc.Y), new Point(loc.X - (SymbolClockXOffset / 2), loc.Y + (SymbolClockXOffset / 2)) };
            DrawLines(context, pen, pointArray);
            DrawArc(context, pen, loc.X, loc.Y + (SymbolClockXOffset / 2), SymbolClockXOffset / 2, SymbolClockXOffset / 2, 0f, 180f);
        }

        /// <summary>
        /// Closed right triangle through loc, (X+600000, Y+300000) and (X+600000, Y).
        /// </summary>
        private void DrawSymbolPinActiveLowInput(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X, loc.Y), new Point(loc.X + SymbolALOXOffset, loc.Y + SymbolDotXOffset), new Point(loc.X + SymbolALOXOffset, loc.Y), new Point(loc.X, loc.Y) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// Open chevron with its tip at loc and arms to X+400000 at Y±200000.
        /// </summary>
        private void DrawSymbolPinClock(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X + SymbolClockXOffset, loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X, loc.Y), new Point(loc.X + SymbolClockXOffset, loc.Y - (SymbolClockXOffset / 2)) };
            DrawLines(context, pen, pointArray);
        }

        /// <summary>
        /// Same filled triangle as the first half of the bidirectional symbol: tip at loc, base at
        /// X+600000.
        /// </summary>
        private void DrawSymbolPinRightLeftSignalFlow(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point loc)
        {
            var pointArray = new Point[] { new Point(loc.X + SymbolALOXOffset, loc.Y + (SymbolClockXOffset / 2)), new Point(loc.X, loc.Y), new Point(loc.X + SymbolALOXOffset, loc.Y - (SymbolClockXOffset / 2)) };
            FillPolygon(context, brush, pointArray);
            DrawPolygon(context, pen, pointArray);
        }

        /// <summary>
        /// Fills a circle of size 300000 with the surface brush, then draws a full 360-degree arc
        /// of the same size as its outline.
        /// </summary>
        private void DrawSymbolPinDot(ISchPainterContext context, PenInfo pen, BrushInfo brush, Point location)
        {
            FillCircle(context, brush, location.X, location.Y, SymbolDotXOffset);
            DrawArc(context, pen, location.X, location.Y, SymbolDotXOffset, SymbolDotXOffset, 0f, 360f);
        }

        /// <summary>
        /// Draws one symbol at location. The pen colour is the pin colour and its width comes from
        /// SheetSymbolLineWidth indexed by the pin's symbol line width. The brush uses the
        /// settings' surface colour, so filled glyphs are filled with that colour.
        /// </summary>
        private void DrawSymbolGraphics(ISchPainterContext context, ISchPin pin, Point location, TRotationBy90 orientation, TIeeeSymbol symbol, bool mirror)
        {
            PenInfo pen = GetPenInfo(context, pin.GetState_Color(), SchematicConstants.SheetSymbolLineWidth[pin.GetState_Symbol_LineWidth()], DashStyleInfo.Solid);

            BrushInfo bru = GetBrushInfo(context, context.Settings.SurfaceColor);

            // Mirroring flips Y when the pin itself points 270 and flips X otherwise. The check
            // uses the pin orientation, not the orientation argument.
            float mirX = 1;
            float mirY = 1;
            if (mirror)
            {
                if (pin.GetState_Orientation() == TRotationBy90.eRotate270)
                    mirY = -1;
                else
                    mirX = -1;
            }

            // Both transforms are centred on location and are disposed in reverse order when the
            // method returns. Each glyph is therefore rotated by the reduced orientation and then
            // scaled by ±1 around its own anchor.
            using var r = context.DrawGroup.PushTransform(new RotateBy90Transform(new System.Windows.Point(location.X, location.Y), orientation));
            using var s = context.DrawGroup.PushTransform(new ScaleTransform(location.X, location.Y, mirX, mirY));

            // eNoSymbol and any value not listed draw nothing here, though the transforms are
            // still pushed and disposed. Only eSchmitt and eDigitalSignalIn receive the
            // orientation.
            switch (symbol)
            {
                case TIeeeSymbol.eDot:
                    DrawSymbolPinDot(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eRightLeftSignalFlow:
                    DrawSymbolPinRightLeftSignalFlow(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eClock:
                    DrawSymbolPinClock(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eActiveLowInput:
                    DrawSymbolPinActiveLowInput(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eAnalogSignalIn:
                    DrawSymbolPinAnalogSignalIn(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eNotLogicConnection:
                    DrawSymbolPinNotLogicConnection(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eShiftRight:
                    DrawSymbolPinShiftRight(context, pen, bru, location);
                    break;
                case TIeeeSymbol.ePostPonedOutput:
                    DrawSymbolPinPostPonedOutput(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eOpenCollector:
                    DrawSymbolPinOpenCollector(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eHiz:
                    DrawSymbolPinHiz(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eHighCurrent:
                    DrawSymbolPinHighCurrent(context, pen, bru, location);
                    break;
                case TIeeeSymbol.ePulse:
                    DrawSymbolPinPulse(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eSchmitt:
                    DrawSymbolPinSchmitt(context, pen, bru, location, orientation);
                    break;
                case TIeeeSymbol.eDelay:
                    DrawSymbolPinDelay(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eGroupLine:
                    DrawSymbolPinGroupLine(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eGroupBin:
                    DrawSymbolPinGroupBinary(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eActiveLowOutput:
                    DrawSymbolPinActiveLowOutput(context, pen, bru, location);
                    break;
                case TIeeeSymbol.ePiSymbol:
                    DrawSymbolPinPiSymbol(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eGreaterEqual:
                    DrawSymbolPinGreaterEqual(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eLessEqual:
                    DrawSymbolPinLessEqual(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eSigma:
                    DrawSymbolPinSigma(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eOpenCollectorPullUp:
                    DrawSymbolPinOpenCollectorPullUp(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eOpenEmitter:
                    DrawSymbolPinOpenEmitter(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eOpenEmitterPullDown:
                    DrawSymbolPinOpenEmitterPullDown(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eDigitalSignalIn:
                    DrawSymbolPinDigitalSignalIn(context, pen, bru, location, orientation);
                    break;
                case TIeeeSymbol.eAnd:
                    DrawSymbolPinAndGate(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eInvertor:
                    DrawSymbolPinInvertor(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eOr:
                    DrawSymbolPinOrGate(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eXor:
                    DrawSymbolPinXorGate(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eShiftLeft:
                    DrawSymbolPinShiftLeft(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eInputOutput:
                    DrawSymbolPinInputOutput(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eOpenCircuitOutput:
                    DrawSymbolPinOpenCircuitOutput(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eLeftRightSignalFlow:
                    DrawSymbolPinLeftRightSignalFlow(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eBidirectionalSignalFlow:
                    DrawSymbolPinBidirectionalSignalFlow(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eInternalPullUp:
                    DrawSymbolPinInternalPullUp(context, pen, bru, location);
                    break;
                case TIeeeSymbol.eInternalPullDown:
                    DrawSymbolPinInternalPullDown(context, pen, bru, location);
                    break;
            }
        }

        /// <summary>
        /// Reduces the pin orientation to the rotation actually applied to the glyph. Vertical pins
        /// (90, 270) keep their orientation, and horizontal ones become eRotate0, because the 180
        /// case is handled by mirroring instead. Example: pin 180 with eClock gives 0, and
        /// GetSymbolMirrored then flips X.
        /// </summary>
        private TRotationBy90 GetSymbolOrientation(TRotationBy90 pinOrientation, TIeeeSymbol symbol)
        {
            TRotationBy90 orientation;
            if (pinOrientation == TRotationBy90.eRotate90 || pinOrientation == TRotationBy90.eRotate270)
            {
                orientation = pinOrientation;
            }
            else
            {
                orientation = TRotationBy90.eRotate0;
            }
            // The dot is turned to 90 on an eRotate0 pin; on a 180 pin it stays at 0.
            if (symbol == TIeeeSymbol.eDot && pinOrientation == TRotationBy90.eRotate0)
            {
                orientation = TRotationBy90.eRotate90;
            }
            // These two glyphs keep 180 because their drawing methods have separate point sets for
            // it.
            if (symbol == TIeeeSymbol.eDigitalSignalIn || symbol == TIeeeSymbol.eSchmitt)
            {
                if (pinOrientation == TRotationBy90.eRotate180)
                {
                    orientation = TRotationBy90.eRotate180;
                }
            }
            return orientation;
        }

        /// <summary>
        /// Mirrors for pins pointing 180 or 270. For eSchmitt the test uses the symbol orientation
        /// from GetSymbolOrientation, which for that symbol is 180 or 270 exactly when the pin is.
        /// </summary>
        private bool GetSymbolMirrored(TRotationBy90 pinOrientation, TIeeeSymbol symbol, TRotationBy90 symbolOrientation)
        {
            if (symbol == TIeeeSymbol.eSchmitt)
            {
                return symbolOrientation == TRotationBy90.eRotate180 || symbolOrientation == TRotationBy90.eRotate270;
            }
            else
            {
                return pinOrientation == TRotationBy90.eRotate180 || pinOrientation == TRotationBy90.eRotate270;
            }
        }

        /// <summary>
        /// Inner-edge symbol: location, orientation and mirroring come straight from the helpers,
        /// with no extra shift.
        /// </summary>
        private void DrawSymbolInnerEdge(ISchPainterContext context, ISchPin pin, TIeeeSymbol symbol)
        {
            if (symbol == TIeeeSymbol.eNoSymbol)
                return;
            var pinOrientation = pin.GetState_Orientation();
            var orientation = GetSymbolOrientation(pinOrientation, symbol);
            var location = GetSymbolLocation(symbol, pin.GetState_Location().ToPoint(), pinOrientation);
            var mirrored = GetSymbolMirrored(pinOrientation, symbol, orientation);
            DrawSymbolGraphics(context, pin, location, orientation, symbol, mirrored);
        }

        /// <summary>
        /// Inside symbol. When the pin also has an inner-edge symbol, the anchor is pushed a
        /// further 600000 so the two glyphs do not overlap. Example: eClock on an eRotate0 pin at
        /// (0, 0) is anchored at (-400000, 0), or at (-1000000, 0) with an inner-edge symbol.
        /// </summary>
        private void DrawSymbolInner(ISchPainterContext context, ISchPin pin, TIeeeSymbol symbol)
        {
            if (symbol == TIeeeSymbol.eNoSymbol)
                return;
            var pinOrientation = pin.GetState_Orientation();
            var orientation = GetSymbolOrientation(pinOrientation, symbol);
            var location = GetSymbolLocation(symbol, pin.GetState_Location().ToPoint(), pinOrientation);
            var mirrored = GetSymbolMirrored(pinOrientation, symbol, orientation);

            if (pin.GetState_Symbol_InnerEdge() != TIeeeSymbol.eNoSymbol)
            {
                // The shift runs against the pin's 0/90 direction and with it for 180/270. Other
                // values leave the location unchanged.
                switch (pinOrientation)
                {
                    case TRotationBy90.eRotate0:
                        location.X -= SymbolALOXOffset;
                        break;
                    case TRotationBy90.eRotate90:
                        location.Y -= SymbolALOXOffset;
                        break;
                    case TRotationBy90.eRotate180:
                        location.X += SymbolALOXOffset;
                        break;
                    case TRotationBy90.eRotate270:
                        location.Y += SymbolALOXOffset;
                        break;
                }
            }
            DrawSymbolGraphics(context, pin, location, orientation, symbol, mirrored);
        }

        /// <summary>
        /// Outer-edge symbol: anchored exactly as computed, with no extra shift.
        /// </summary>
        private void DrawSymbolOuterEdge(ISchPainterContext context, ISchPin pin, TIeeeSymbol symbol)
        {
            if (symbol == TIeeeSymbol.eNoSymbol)
                return;
            var pinOrientation = pin.GetState_Orientation();
            var orientation = GetSymbolOrientation(pinOrientation, symbol);
            var location = GetSymbolLocation(symbol, pin.GetState_Location().ToPoint(), pinOrientation);
            var mirrored = GetSymbolMirrored(pinOrientation, symbol, orientation);
            DrawSymbolGraphics(context, pin, location, orientation, symbol, mirrored);
        }

        /// <summary>
        /// Outside symbol, which may also be the direction arrow that DrawPin substituted in. Its
        /// anchor is shifted 600000 only when there is no outer-edge symbol. This is the opposite
        /// test from DrawSymbolInner, so the shift happens in exactly the case where the outer edge
        /// is empty.
        /// </summary>
        private void DrawSymbolOuter(ISchPainterContext context, ISchPin pin, TIeeeSymbol symbol)
        {
            if (symbol == TIeeeSymbol.eNoSymbol)
                return;
            var pinOrientation = pin.GetState_Orientation();
            var orientation = GetSymbolOrientation(pinOrientation, symbol);
            var location = GetSymbolLocation(symbol, pin.GetState_Location().ToPoint(), pinOrientation);
            var mirrored = GetSymbolMirrored(pinOrientation, symbol, orientation);
            // Shift amounts and directions per orientation match those in DrawSymbolInner.
            if (pin.GetState_Symbol_OuterEdge() == TIeeeSymbol.eNoSymbol)
            {
                switch (pinOrientation)
                {
                    case TRotationBy90.eRotate0:
                        location.X -= SymbolALOXOffset;
                        break;
                    case TRotationBy90.eRotate90:
                        location.Y -= SymbolALOXOffset;
                        break;
                    case TRotationBy90.eRotate180:
                        location.X += SymbolALOXOffset;
                        break;
                    case TRotationBy90.eRotate270:
                        location.Y += SymbolALOXOffset;
                        break;
                }
            }
            DrawSymbolGraphics(context, pin, location, orientation, symbol, mirrored);
        }

        /// <summary>
        /// Draws all four symbol slots and returns innerBounds for name placement. innerBounds
        /// starts as the pin's own bounding rectangle and is widened only by the inner-edge and
        /// inner symbols.
        /// </summary>
        private void DrawSymbols(ISchPainterContext context, ISchPin pin, TIeeeSymbol symbolOuter, out System.Drawing.Rectangle innerBounds)
        {
            innerBounds = pin.GetState_OwnBoundingRectangle().ToRectangle();
            // The group id is the current group's id plus "_PinInnerSymbol", and CreateOrFindGroup
            // is called on each draw. The inner symbols are drawn in a cloned context aimed at
            // that group so that their bounds can be read separately.
            IGeometryGroupContext symbolGroup = context.Graphics.CreateOrFindGroup(context.DrawGroup, context.DrawGroup.Group.GroupId + "_PinInnerSymbol");
            var symbolContext = context.CloneWithNewGroup(symbolGroup);

            DrawSymbolInnerEdge(symbolContext, pin, pin.GetState_Symbol_InnerEdge());
            DrawSymbolInner(symbolContext, pin, pin.GetState_Symbol_Inner());

            // The bounds must be read after both inner symbols are drawn. If the group reports no
            // bounds (e.g. both slots are eNoSymbol), innerBounds stays the pin rectangle.
            if (symbolGroup.Group.GetBounds(out RawRectangleF symbolGroupBounds))
            {
                // Float bounds are divided by CoordToMm, and Y is subtracted from MaxCoord.
                // Example: Left 64 gives about 100000, and Top 64 gives about 1e8 - 100000 =
                // 99900000.
                var symboldLeft = (int)(symbolGroupBounds.Left / CoordToMm);
                var symboldRight = (int)(symbolGroupBounds.Right / CoordToMm);
                var symboldTop = (int)(MaxCoord - (symbolGroupBounds.Top / CoordToMm));
                var symboldBottom = (int)(MaxCoord - (symbolGroupBounds.Bottom / CoordToMm));
                // Because of the Y flip, the smaller converted Y is the top, and the absolute
                // differences make the width and height non-negative.
                var symbolGroupBoundsRect = new System.Drawing.Rectangle(symboldLeft, Math.Min(symboldTop, symboldBottom), (symboldRight - symboldLeft).MathAbs(), (symboldBottom - symboldTop).MathAbs());
                innerBounds = System.Drawing.Rectangle.Union(innerBounds, symbolGroupBoundsRect);
            }
            // Outer symbols are drawn into the original context after the bounds are taken, so
            // they never affect name placement.
            DrawSymbolOuterEdge(context, pin, pin.GetState_Symbol_OuterEdge());
            DrawSymbolOuter(context, pin, symbolOuter);
        }

        /// <summary>
        /// True only for eRotate90 and eRotate270.
        /// </summary>
        private bool IsRotationVertical(TRotationBy90 rotation)
        {
            return rotation == TRotationBy90.eRotate270 || rotation == TRotationBy90.eRotate90;
        }

        /// <summary>
        /// Returns only eRotate0 or eRotate90. The anchor orientation is the pin's for raPin and
        /// otherwise the owner component's, falling back to eRotate0 when there is no owner. The
        /// result is 90 exactly when one of the requested rotation and the anchor orientation is
        /// vertical and the other is not. Example: rotation 90 on a pin anchored at 90 gives 0.
        /// </summary>
        private TRotationBy90 RotationFromRelativeRotationAndAnchor(ISchPin pin, TRotationBy90 rotation, TPinTextRotationAnchor anchor)
        {
            var anchoringRotation = TRotationBy90.eRotate0;
            if (anchor == TPinTextRotationAnchor.raPin)
            {
                anchoringRotation = pin.GetState_Orientation();
            }
            else
            {
                anchoringRotation = pin.OwnerComponent()?.GetState_Orientation() ?? anchoringRotation;
            }
            if (IsRotationVertical(rotation) ^ IsRotationVertical(anchoringRotation))
            {
                return TRotationBy90.eRotate90;
            }
            return TRotationBy90.eRotate0;
        }

        /// <summary>
        /// Draws the pads designator.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="pin">The pin.</param>
        /// <param name="fontId">The font identifier.</param>
        /// <param name="color">The color.</param>
        /// <param name="horizontalMargin">The horizontal margin.</param>
        /// <param name="verticalMargin">The vertical margin.</param>
        /// <param name="rotation">The rotation.</param>
        private void DrawPadDesignator(ISchPainterContext context, ISchPin pin, int fontId, System.Drawing.Color color, int horizontalMargin, int verticalMargin, TRotationBy90 rotation, TPinTextRotationAnchor anchor)
        {
            var pinRotation = pin.GetState_Orientation();
            var txtRotation = RotationFromRelativeRotationAndAnchor(pin, rotation, anchor);
            // Text counts as vertical relative to the pin when the text rotation and the pin
            // orientation differ in verticality. Example: a default text rotation of 0 with anchor
            // raPin on a 90 pin becomes 90, and 90 against the 90 pin gives false.
            var isTextVertical = IsRotationVertical(txtRotation) ^ IsRotationVertical(pinRotation);

            // Since we call the Draw function with PinOffsetVertical being always half of pin's height aside from
            // the unlikely event of custom position coords we correct them manually:
            var pinLoc = pin.GetState_Location();
            // Both margins are first applied in the unrotated pin frame, and the vertical margin
            // is subtracted for 180/270 pins.
            Point loc;
            if (pinRotation == TRotationBy90.eRotate180 || pinRotation == TRotationBy90.eRotate270)
            {
                loc = new Point(pinLoc.X + horizontalMargin, pinLoc.Y - verticalMargin);
            }
            else
            {
                loc = new Point(pinLoc.X + horizontalMargin, pinLoc.Y + verticalMargin);
            }

            // The offset point is then rotated about the pin location, so the margins follow the
            // pin direction.
            loc = Utils.PointRotatedAroundPoint(loc, pinRotation, pinLoc.ToPoint());
            // Vertical text is nudged 200000: along -X for vertical pins, or along +Y for
            // horizontal ones.
            if (isTextVertical)
            {
                if (IsRotationVertical(pinRotation))
                {
                    loc.X -= (SymbolClockXOffset / 2);
                }
                else
            {
                    loc.Y += (SymbolClockXOffset / 2);
            }
            }
            // The base flag is NoUpdateCp when the text is vertical on a 0 or 270 pin, and Bottom
            // otherwise. A horizontal flag is then combined in: NoUpdateCp for vertical text on
            // horizontal pins or horizontal text on 0/90 pins, and Right for everything else.
            // Example: a 0 pin with default settings gives Bottom|NoUpdateCp, and a 180 pin gives
            // Bottom|Right.
            var alignment = (isTextVertical && (pinRotation == TRotationBy90.eRotate0 || pinRotation == TRotationBy90.eRotate270)) ? TextAlignment.NoUpdateCp : TextAlignment.Bottom;

            if (isTextVertical && !IsRotationVertical(pinRotation))
            {
                alignment = alignment.Or(TextAlignment.NoUpdateCp);
            }
            else if (!isTextVertical && (pinRotation == TRotationBy90.eRotate0 || pinRotation == TRotationBy90.eRotate90))
            {
                alignment = alignment.Or(TextAlignment.NoUpdateCp);
            }
            else
            {
                alignment = alignment.Or(TextAlignment.Right);
            }

            var font = GetFontInfo(context, fontId);
            var brush = GetBrushInfo(context, color);
            var padDesignator = pin.GetState_PadDesignator();
            DrawSingleLineText(context, loc.X, loc.Y, padDesignator, font, brush, alignment, txtRotation);

            var pinDesignator = pin.GetState_Designator();
            // The pin designator is added as a superscript only when it is non-empty, the draw
            // properties enable it, and it differs from the pad designator as a set of
            // comma-separated pads.
            if (!string.IsNullOrEmpty(pinDesignator) && context.DrawProperties.ShowPinDesignator && !ArePinDesignatorsEqual(pinDesignator, padDesignator))
            {
                DrawPinDesignatorAsSuperscript(context, pin, loc, pinDesignator, padDesignator, color, font, alignment, txtRotation, isTextVertical);
            }
        }

        /// <summary>
        /// Compares two pin designators ignoring the order of the pad names (e.g. 4,6 is equal to 6,4).
        /// </summary>
        /// <param name="firstDesignator">Double or multi pad designator to compare</param>
        /// <param name="secondDesignator">Double or multi pad designator to compare</param>
        /// <returns>True if the designators are same, ignoring the order of the pads within</returns>
        private bool ArePinDesignatorsEqual(string firstDesignator, string secondDesignator)
        {
            // Splitting does not drop empty entries, so "4," gives two pads, "4" and "". Example:
            // "4,6" and "6, 4" both trim and sort to ["4", "6"] and compare equal. A null argument
            // throws on Split.
            string[] firstSplitPads = firstDesignator.Split(',');
            string[] secondSplitPads = secondDesignator.Split(',');

            // If they do not consist of the same amount of pads, return false
            if (firstSplitPads.Length != secondSplitPads.Length)
            {
                return false;
            }

            for (int i = 0; i < firstSplitPads.Length; i++)
            {
                // Trim the white space
                firstSplitPads[i] = firstSplitPads[i].Trim();
                secondSplitPads[i] = secondSplitPads[i].Trim();
            }
            // Sort the pads
            Array.Sort(firstSplitPads);
            Array.Sort(secondSplitPads);
            // Compare the designators
            return firstSplitPads.SequenceEqual(secondSplitPads, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Draws the pin designator as small superscript on top of the pad designator text.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="pin">The pin.</param>
        /// <param name="padDesignatorLocation">The location where the pad designator is drawn.</param>
        /// <param name="pinDesignator">Value of the pin designator host property.</param>
        /// <param name="padDesignator">Value of the pad designator host property.</param>
        /// <param name="padDesignatorColor">The color used when drawing the pad designator.</param>
        /// <param name="padDesignatorFont">The font info used when drawing the pad designator.</param>
        /// <param name="pinDesignatorAlign">The pad designator alignment.</param>
        /// <param name="pinDesignatorOrientation">The orientation of the pin designator.</param>
        /// <param name="isRotatedWithPin">Determines if pin designator is rotated with the pin.</param>
        private void DrawPinDesignatorAsSuperscript(ISchPainterContext context, ISchPin pin, Point padDesignatorLocation, string pinDesignator, string padDesignator, System.Drawing.Color padDesignatorColor, FontInfo padDesignatorFont, TextAlignment pinDesignatorAlign, TRotationBy90 pinDesignatorOrientation, bool isRotatedWithPin)
        {
            // Nothing is drawn unless the draw properties carry an owner document.
            if (context.DrawProperties.OwnerDocument != null)
            {
                var superScriptFontId = pin.GetState_PinDesignatorSuperscriptFontID();
                // Get the pin designator font
                var font = GetFontInfo(context, superScriptFontId);
                // Value to be changed depending on the rotation of the pad designator
                Point point = new Point(padDesignatorLocation.X, padDesignatorLocation.Y);

                Size pinDesignatorSize = MeasureString(context, pinDesignator, font);
                Size padDesignatorSize = MeasureString(context, padDesignator, padDesignatorFont);

                // isRotatedWithPin is the isTextVertical value from DrawPadDesignator. Both
                // branches move the point past the measured pad designator, plus a 200000 gap
                // along the text direction. They then align the smaller superscript height with
                // the pad text using the difference in the measured heights.
                if (isRotatedWithPin)
                {
                    switch (pin.GetState_Orientation())
                    {
                        case TRotationBy90.eRotate0:
                            // 4 * (SymbolDotXOffset / 3) is 4 * 100000 = 400000 with integer
                            // division. It is applied only to the 0 and 270 cases here.
                            point.X = point.X - padDesignatorSize.Height + pinDesignatorSize.Height + ( 4 * (SymbolDotXOffset / 3) );
                            point.Y = point.Y + padDesignatorSize.Width + (SymbolClockXOffset / 2);
                            break;
                        case TRotationBy90.eRotate90:
                            point.X = point.X - padDesignatorSize.Width - (SymbolClockXOffset / 2);
                            point.Y = point.Y + padDesignatorSize.Height - pinDesignatorSize.Height;
                            break;
                        case TRotationBy90.eRotate180:
                            point.X = point.X - padDesignatorSize.Height + pinDesignatorSize.Height;
                            point.Y = point.Y + padDesignatorSize.Width + (SymbolClockXOffset / 2);
                            break;
                        case TRotationBy90.eRotate270:
                            point.X = point.X - padDesignatorSize.Width - (SymbolClockXOffset / 2);
                            point.Y = point.Y + padDesignatorSize.Height - pinDesignatorSize.Height - ( 4 * (SymbolDotXOffset / 3) );
                            break;
                    }
                }
                else
                {
            // Horizontal text case. Example: on a 0 pin with a pad text 500000 wide and 300000
            // high and a pin text 200000 high, the point moves +700000 in X and +100000 in Y.
            switch (pin.GetState_Orientation())
            {
                case TRotationBy90.eRotate0:
                                point.X = point.X + padDesignatorSize.Width + (SymbolClockXOffset / 2);
                                point.Y = point.Y + padDesignatorSize.Height - pinDesignatorSize.Height;
                    break;
                case TRotationBy90.eRotate90:
                                point.X = point.X - padDesignatorSize.Height + pinDesignatorSize.Height;
                    point.Y = point.Y + padDesignatorSize.Width + (SymbolClockXOffset / 2);
                    break;
                case TRotationBy90.eRotate180:
                                point.X = point.X - padDesignatorSize.Width - (SymbolClockXOffset / 2);
                                point.Y = point.Y + padDesignatorSize.Height - pinDesignatorSize.Height;
                    break;
                case TRotationBy90.eRotate270:
                                point.X = point.X - padDesignatorSize.Height + pinDesignatorSize.Height;
                point.Y = point.Y - padDesignatorSize.Width - (SymbolClockXOffset / 2);
                    break;
            }
            }

                // The colour is derived from the pad designator colour and the document area
                // colour by ColorManager.ModifyColor with 70. The pin designator is drawn in
                // parentheses with the pad designator's alignment and orientation.
                Color color = ColorManager.ModifyColor(70, padDesignatorColor, context.DrawProperties.DocumentAreaColor);
                DrawSingleLineText(context, point.X, point.Y, "(" + pinDesignator + ")", font, GetBrushInfo(context, color), pinDesignatorAlign, pinDesignatorOrientation);
        }
        }

        /// <summary>
        /// Resolves the font id and draws the name through DrawTextWithOverline, which receives the
        /// raw string, including any backslashes.
        /// </summary>
        private void DrawName(ISchPainterContext context, string str, Point point, TextAlignment align, int fontId, System.Drawing.Color color, TRotationBy90 rotationBy90)
        {
            var font = GetFontInfo(context, fontId);
            DrawTextWithOverline(context, point.X, point.Y, str, font, color, align, rotationBy90);
        }

        /// <summary>
        /// Converts the font id to a font to get its size as an int, then leaves the whole
        /// placement to PinNameUtils. innerBounds there is the rectangle widened by the inner
        /// symbols in DrawSymbols.
        /// </summary>
        private static void CalculatePinNamePosition(ISchPainterContext context, ISchPin pin, int fontId, int horizontalMargin, int verticalMargin, TRotationBy90 rotation, TPinTextRotationAnchor anchor, System.Drawing.Rectangle innerBounds, out Point point, out TRotationBy90 rotationBy90, out PinNameUtils.TextAlignment align)
        {
            var font = GetFontInfo(context, fontId);
            PinNameUtils.CalculatePinNamePosition(pin, fontId, (int)font.Size, horizontalMargin, verticalMargin, rotation, anchor, innerBounds, out point, out rotationBy90, out align);
        }

        /// <summary>
        /// Starts from the pin's own name. Outside ISchLib documents it switches to the alternate
        /// function name when symbolic names are shown as functions or at least one function is
        /// selected. Example: a sheet pin with one selected function shows
        /// GetAlternatePinFunctionsName().
        /// </summary>
        private string DeterminePinNameToDraw(ISchPainterContext context, ISchPin pin)
        {
            var pinNameToDraw = pin.GetState_Name();

            if (!(pin.GetOwnerDocumentExt() is ISchLib)) // when editing an IntLib the alternate function name must not be automatically selected
            {
                if (pin.GetState_ShowSymbolicNameAsFunction() || pin.GetSelectedFunctionsCount() > 0) // when the first switch is on, the selected function mustnt be relevant
                {
                    pinNameToDraw = pin.GetAlternatePinFunctionsName();
                }
            }
            return pinNameToDraw;
        }

        /// <summary>
        /// Draws the rounded highlight behind a pin name that has alternate functions. It returns
        /// early for metafile output, library documents, pins with no defined functions, and
        /// components without a hover object.
        /// </summary>
        private void DrawAlternatePinFunctionHoverMarker(ISchPainterContext context, ISchPin pin, Point point, string pinNameToDraw, int fontId, PinNameUtils.TextAlignment textAlignment, TRotationBy90 rotationBy90)
        {
            if (context.Settings.IsMetaFile)
            {
                return;
            }

            if (pin.GetOwnerDocumentExt() is ISchLib)
            {
                // When editing an IntLib the alternate function marker does not appear.
                return;
            }

            if (pin.GetDefinedFunctionsCount() == 0)
            {
                return;
            }

            var hover = pin.OwnerComponent()?.GetState_AlternatePinFunctionHover();
            if (hover == null)
            {
                return;
            }

            var font = GetFontInfo(context, fontId);
            const int cornerRadius = 200000;

            // The rectangle is measured from the same position, text, rotation and alignment used
            // to draw the name, so the highlight covers the drawn text.
            var boundingRect = GetPinNameRect(context, point, pinNameToDraw, font, rotationBy90, textAlignment);

            // The rectangle is handed to the hover object on every draw that gets this far, so the
            // hover object always holds the rectangle from the latest draw.
            hover.SetPinNameHoverRect(pin, boundingRect);

            // The hovered pin is identified by reference. It gets an opaque background with a
            // 50000-wide border; every other pin gets the same background at alpha 125 and no
            // border. Both use 200000 corner radii.
            if (ReferenceEquals(hover.GetPinWithHoveredPinName(), pin))
            {
                // When hovering
                var borderPen = GetPenInfo(context, ColorManager.AlternatePinFunctionHoverBorder, 50000, DashStyleInfo.Solid, 1);
                var brush = GetBrushInfo(context, ColorManager.AlternatePinFunctionHoverBackground);

                FillRoundedRectangle(context, brush, boundingRect.x1, boundingRect.y1, boundingRect.x2, boundingRect.y2, cornerRadius, cornerRadius);
                DrawRoundedRectangle(context, borderPen, boundingRect.x1, boundingRect.y1, boundingRect.x2, boundingRect.y2, cornerRadius, cornerRadius);
            }
            else
            {
                // When not hovering
                var brush = GetBrushInfo(context, System.Drawing.Color.FromArgb(125, ColorManager.AlternatePinFunctionHoverBackground));

                FillRoundedRectangle(context, brush, boundingRect.x1, boundingRect.y1, boundingRect.x2, boundingRect.y2, cornerRadius, cornerRadius);
            }
        }

        private TCoordRect GetPinNameRect(ISchPainterContext context, Point textPos, string text, FontInfo font, TRotationBy90 textOrientation, PinNameUtils.TextAlignment alignment)
        {
            // Need to get rid of the overline characters,
            // otherwise "+10V" gets counted as "+1OV"
            string textWithoutOverlineMark = text.Replace("\\", string.Empty);
            // Only the cleaned text is measured; the rectangle arithmetic itself is done in
            // PinNameUtils.GetPinNameRect.
            Size textSize = MeasureString(context, textWithoutOverlineMark, font);

            return PinNameUtils.GetPinNameRect(textPos, textSize.Width, textSize.Height, textOrientation, alignment);
        }

        /// <summary>
        /// Main drawing path. A hidden pin is drawn only if its owner component shows hidden pins,
        /// and a pin with no owner counts as not showing them. The pin line is drawn in every other
        /// case. Symbols, virtual parameters, name and designator are skipped when the settings are
        /// Optimized.
        /// </summary>
        protected virtual void DrawPin(ISchPainterContext context, ISchPin pin, int lineWidth)
        {
            bool? componentShowHiddenPins = pin.OwnerComponent()?.GetShowHiddenPins();
            bool showHiddenPins = componentShowHiddenPins ?? false;
            if (showHiddenPins || !pin.GetState_IsHidden())
            {
                TLocation loc = pin.GetState_Location();
                TLocation endLoc = pin.GetState_EndLocation();

                PenInfo pen = GetPenInfo(context, pin.GetState_Color(), lineWidth, DashStyleInfo.Solid);
                DrawLine(context, pen, loc.X, loc.Y, endLoc.X, endLoc.Y);

                if (!context.Settings.Optimized)
                {
                    var outer = pin.GetState_Symbol_Outer();
                    // With the pin-direction preference on and no outer symbol, the outer slot
                    // gets a direction arrow from the electrical type. Output becomes
                    // eLeftRightSignalFlow, input becomes eRightLeftSignalFlow, and IO becomes
                    // eBidirectionalSignalFlow. Other electrical types keep eNoSymbol. Only the
                    // local value changes; the pin state does not.
                    if (context.Preferences.Get_ShowPinDirection() && outer == TIeeeSymbol.eNoSymbol)
                    {
                        switch (pin.GetState_Electrical())
                        {
                            case TPinElectrical.eElectricOutput:
                                outer = TIeeeSymbol.eLeftRightSignalFlow;
                                break;
                            case TPinElectrical.eElectricInput:
                                outer = TIeeeSymbol.eRightLeftSignalFlow;
                                break;
                            case TPinElectrical.eElectricIO:
                                outer = TIeeeSymbol.eBidirectionalSignalFlow;
                                break;
                        }
                    }

                    // Must run before name placement, since innerBounds feeds
                    // CalculatePinNamePosition.
                    DrawSymbols(context, pin, outer, out var innerBounds);
                   DrawGraphObjectBase.DrawVirtualParameters(pin as ISchVirtualParametersContainer, context);

                    // Showing hidden pins forces the name to be drawn even when ShowName is off.
                    if (showHiddenPins || pin.GetState_ShowName())
                    {
                        // Any position mode other than the two handled ones leaves zero margins,
                        // rotation 0 and the pin anchor.
                        int nameMargin = 0;
                        int customPosOffset = 0;
                        TRotationBy90 customPosRotation = TRotationBy90.eRotate0;
                        TPinTextRotationAnchor customPosAnchor = TPinTextRotationAnchor.raPin;
                        switch (pin.GetState_Name_PositionMode())
                        {
                            case TPinItemMode.ePinItemMode_Default:  // When pointing to settings from Schematic Tab we obtain it straight from preferences
                                nameMargin = context.Preferences.Get_PinNameHorizontalMargin();
                                customPosOffset = context.Preferences.Get_PinNameVerticalMargin();
                                customPosRotation = TRotationBy90.eRotate0;
                                customPosAnchor = TPinTextRotationAnchor.raPin;
                                break;
                            case TPinItemMode.ePinItemMode_Custom:
                                nameMargin = pin.GetState_Name_CustomPosition_HorizontalMargin();
                                customPosOffset = pin.GetState_Name_CustomPosition_VerticalMargin();
                                customPosRotation = pin.GetState_Name_CustomPosition_RotationRelative();
                                customPosAnchor = pin.GetState_Name_CustomPosition_RotationAnchor();
                                break;
                        }

                        // These defaults (system font, black) remain only if the font mode is
                        // neither default nor custom. The default mode uses the pin's own colour.
                        int fontId = context.Settings.HorizontalSysFontId;
                        System.Drawing.Color color = System.Drawing.Color.Black;
                        switch (pin.GetState_Name_FontMode())
                        {
                            case TPinItemMode.ePinItemMode_Default:
                                fontId = context.Settings.HorizontalSysFontId;
                                color = ColorManager.FromDelphiColor(pin.GetState_Color());
                                break;
                            case TPinItemMode.ePinItemMode_Custom:
                                fontId = pin.GetState_Name_CustomFontID();
                                color = ColorManager.FromDelphiColor(pin.GetState_Name_CustomColor());
                                break;
                        }

                        // Draw the Pin Name
                        var name = DeterminePinNameToDraw(context, pin);
                        // The hover marker is drawn before the name text, from the same computed
                        // point, rotation and alignment.
                        CalculatePinNamePosition(context, pin, fontId, nameMargin, customPosOffset, customPosRotation, customPosAnchor, innerBounds, out Point point, out TRotationBy90 rotationBy90, out PinNameUtils.TextAlignment align);
                        DrawAlternatePinFunctionHoverMarker(context, pin, point, name, fontId, align, rotationBy90);
                        DrawName(context, name, point, ToTextAlignment(align), fontId, color, rotationBy90);
                    }

                    // Showing hidden pins likewise forces the pad designator to be drawn.
                    if (showHiddenPins || pin.GetState_ShowDesignator())
                    {
                        // Same mode handling as for the name, but reading the designator
                        // preferences and the designator custom properties.
                        int designatorMargin = 0;
                        var designatorOffset = 0;
                        TRotationBy90 designatorRotation = TRotationBy90.eRotate0;
                        TPinTextRotationAnchor designatorAnchor = TPinTextRotationAnchor.raPin;
                        switch (pin.GetState_Designator_PositionMode())
                        {
                            case TPinItemMode.ePinItemMode_Default:  // When pointing to settings from Schematic Tab we obtain it straight from preferences
                                designatorMargin = context.Preferences.Get_PinDesignatorHorizontalMargin();
                                designatorOffset = context.Preferences.Get_PinDesignatorVerticalMargin();
                                designatorRotation = TRotationBy90.eRotate0;
                                designatorAnchor = TPinTextRotationAnchor.raPin;
                                break;
                            case TPinItemMode.ePinItemMode_Custom:
                                designatorMargin = pin.GetState_Designator_CustomPosition_HorizontalMargin();
                                designatorOffset = pin.GetState_Designator_CustomPosition_VerticalMargin();
                                designatorRotation = pin.GetState_Designator_CustomPosition_RotationRelative();
                                designatorAnchor = pin.GetState_Designator_CustomPosition_RotationAnchor();
                                break;
                        }

                        int fontId = context.Settings.HorizontalSysFontId;
                        System.Drawing.Color color = System.Drawing.Color.Black;
                        switch (pin.GetState_Designator_FontMode())
                        {
                            case TPinItemMode.ePinItemMode_Default:
                                fontId = context.Settings.HorizontalSysFontId;
                                color = ColorManager.FromDelphiColor(pin.GetState_Color());
                                break;
                            case TPinItemMode.ePinItemMode_Custom:
                                fontId = pin.GetState_Designator_CustomFontID();
                                color = ColorManager.FromDelphiColor(pin.GetState_Designator_CustomColor());
                                break;
                        }

                        // Draw the Pad Designator
                        DrawPadDesignator(context, pin, fontId, color, designatorMargin, designatorOffset, designatorRotation, designatorAnchor);
                    }
                }
            }
        }

        /// <summary>
        /// Objects that are not pins are ignored. Bus pins use the small bus line width, cast to
        /// int, and all other pins use 100000.
        /// </summary>
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is ISchPin pin)) return;
            if (pin.IsBusPin())
            {
                DrawPin(context, pin, (int)SchematicConstants.BusLineWidth[TSize.eSmall]);
            }
            else
            {
                DrawPin(context, pin, SymbolPullYOffset);
            }
        }

        /// <summary>
        /// Draws the error zigzag beside the pin, offset 100000 from its bounds. Horizontal pins (0
        /// and 180) get the same line just above the bottom edge. A 90 pin gets a vertical line to
        /// the right of its bounds, and a 270 pin one to the left. Hidden pins of an open-bus
        /// document get no error marker.
        /// </summary>
        public override void DrawError(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is ISchPin pin))
                return;
            if (IsOpenBusHiddenPin(context, pin))
                return; // do not draw the error for the hidden pins on the openBus
            var color = GetErrorColorForObject(graphicalObject, context);
            var objectBounds = graphicalObject.NonAccessibleChildrenBounds;
            switch (pin.GetState_Orientation())
            {
                case TRotationBy90.eRotate0:
                    DrawZigZag(context, objectBounds.Left, objectBounds.Bottom - SymbolPullYOffset, objectBounds.Right, objectBounds.Bottom - SymbolPullYOffset, color); // Draw horizontal zigzag pin
                    break;
                case TRotationBy90.eRotate90:
                    DrawZigZag(context, objectBounds.Right + SymbolPullYOffset, objectBounds.Bottom, objectBounds.Right + SymbolPullYOffset, objectBounds.Top, color); //Draw vertical zigzag pin
                    break;
                case TRotationBy90.eRotate180:
                    DrawZigZag(context, objectBounds.Left, objectBounds.Bottom - SymbolPullYOffset, objectBounds.Right, objectBounds.Bottom - SymbolPullYOffset, color); // Draw horizontal zigzag pin
                    break;
                case TRotationBy90.eRotate270:
                    DrawZigZag(context, objectBounds.Left - SymbolPullYOffset, objectBounds.Bottom, objectBounds.Left - SymbolPullYOffset, objectBounds.Top, color); //Draw vertical zigzag pin
                    break;
            }
        }

        /// <summary>
        /// Adds a rectangle around NonAccessibleChildrenBounds after the base guide lines, using
        /// the guide line pen for this object.
        /// </summary>
        public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            base.DrawGuideLines(graphicalObject, context);

            var bounds = graphicalObject.NonAccessibleChildrenBounds;
            var pen = GetGuideLinePenInfo(context, graphicalObject);
            DrawRectangle(context, pen, bounds);
        }

        /// <summary>
        /// True only when a client exists, the draw properties have an owner document, the pin is
        /// hidden, and the client reports that document's kind as exactly "OPENBUS" (case-sensitive
        /// ordinal compare).
        /// </summary>
        private bool IsOpenBusHiddenPin(ISchPainterContext context, ISchPin pin)
        {
            var client = context.Client;
            if (client == null)
                return false;
            if (context.DrawProperties.OwnerDocument != null && pin.GetState_IsHidden() && // if its a pin of the openBus
                string.CompareOrdinal(client.GetDocumentKindFromDocumentPath(context.DrawProperties.OwnerDocument.GetState_DocumentName()), "OPENBUS") == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike the other overrides, this casts graphicalObject itself to ISchPin rather than its
        /// DrawObj. Open-bus hidden pins get no hot spots; all other pins use the base behaviour.
        /// </summary>
        public override void DrawHotSpots(IGraphicalObject graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject is ISchPin pin))
                return;
            if (IsOpenBusHiddenPin(context, pin))
                return; // do not show the hotspots for the hidden pins on the openBus
            base.DrawHotSpots(graphicalObject, context);
        }
        /// <summary>
        /// Maps PinNameUtils flags onto TextAlignment. The vertical part is NoUpdateCp if
        /// PINTEXT_NOUPDATE_CP is set and Bottom otherwise.
        /// </summary>
        private static TextAlignment ToTextAlignment(PinNameUtils.TextAlignment alignment)
        {
            TextAlignment result;
            // We do not want to update caret position and do not end with "B" suffix.
            if (alignment.HasFlag(PinNameUtils.TextAlignment.PINTEXT_NOUPDATE_CP))
            {
                result = TextAlignment.NoUpdateCp;
            }
            else
            {
                result = TextAlignment.Bottom;
            }

            // The horizontal part is then combined in: PINTEXT_MIDDLE gives Center and wins over
            // PINTEXT_RIGHT, PINTEXT_RIGHT alone gives Right, and otherwise NoUpdateCp is added.
            // Example: PINTEXT_RIGHT alone yields Bottom|Right.
            if (alignment.HasFlag(PinNameUtils.TextAlignment.PINTEXT_MIDDLE))
            {
                result = result.Or(TextAlignment.Center);
            }
            else if (alignment.HasFlag(PinNameUtils.TextAlignment.PINTEXT_RIGHT))
            {
                result = result.Or(TextAlignment.Right);
            }
            else
            {
                result = result.Or(TextAlignment.NoUpdateCp);
            }

            return result;
        }
    }
}
