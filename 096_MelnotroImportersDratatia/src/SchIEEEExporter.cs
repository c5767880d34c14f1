/*
 * Draws the IEEE symbols of a schematic as Dbo library graphics, appending arcs and polylines in
 * drawing order to one graphic instance list. RunExport collects every symbol of the container at
 * all levels, makes each one in turn the current symbol, and LoadAllGraphicsForSymbol picks the
 * routine for its kind. Each routine lays out its shape as offsets from the symbol location. It
 * passes the points to AddArc, or to AddPolyline followed by AddLocationToPolyline. Those
 * primitives convert schematic coordinates to Dbo ones, negating Y, and then turn the result about
 * the location by the symbol's orientation in quarter turns. AddLocationToPolyline always writes
 * into the last list item, so each polyline has to be added immediately before its points.
 */
using Rt_Schematic;
using Melnotro.Importers.Common.Utils;
using System;
using System.Collections.Generic;
using static Melnotro.Importers.Dratatia.DboBaseObjects;
using static Melnotro.Importers.Dratatia.DboGraphicObjects;
using static Melnotro.Importers.Dratatia.SCHExport;
using CommonUtils = Melnotro.Importers.Common.Utils;

namespace Melnotro.Importers.Dratatia;

public static class SchIEEEExporter
{
    /// <summary>
    /// Exports the IEEE graphics of schematic symbols into a Dbo graphic instance list. The design
    /// and container go to the base exporter, and aList is kept as the output that receives every
    /// arc and polyline created here. The class works on one current symbol at a time, which only
    /// RunExport assigns, so its drawing methods depend on RunExport having set that symbol first.
    /// </summary>
    public class TSCHIeeeExporter(
        TDboBaseDesign aDesign,
        ISch_BasicContainer aContainer,
        TDboGraphicInstanceList aList) : TSCHCommonExporter(aDesign, aContainer)
    {
        /// <summary>
        /// Output list shared by all symbols. Items are appended in drawing order and never removed
        /// here. AddLocationToPolyline writes into whatever item is last, so the order of appends
        /// decides where points go.
        /// </summary>
        private TDboGraphicInstanceList fGraphicInstanceList = aList;
        /// <summary>
        /// Symbol currently being drawn. It is null until RunExport reaches the first symbol, and
        /// after the loop it still holds the last symbol processed.
        /// </summary>
        private ISch_Symbol? fSchSymbol;

        /// <summary>
        /// Guarded access to the current symbol: every drawing method reads location, orientation
        /// or kind through it. Calling one before a symbol has been assigned throws
        /// InvalidOperationException instead of a null reference error.
        /// </summary>
        private ISch_Symbol SchSymbol => fSchSymbol ?? throw new InvalidOperationException("FSchSymbol is not initialized");

        #region Primitives

        /// <summary>
        /// Turns a point a quarter turn about an origin, in place: the offset (dx, dy) becomes (dy,
        /// -dx). With origin (0, 0), the point (10, 0) goes to (0, -10), then (-10, 0), then (0,
        /// 10), and returns to (10, 0) after four calls. Callers pass origin and point already
        /// converted with SchToDboAdjustX/Y, so both share the Dbo coordinate system.
        /// </summary>
        private void RotatePointBy90(int originX, int originY, ref int pointX, ref int pointY) 
        {
            // Both offsets are taken before either output is written, because the new Y needs the
            // original X and pointX is overwritten first.
            int offsetX = pointX - originX;
            int offsetY = pointY - originY;

            // Example with origin (5, 5) and point (8, 5): the offset is (3, 0), so pointX becomes
            // 5 + 0 = 5 and pointY becomes 5 - 3 = 2.
            pointX = originX + offsetY;
            pointY = originY - offsetX;
        }

        /// <summary>
        /// Builds one arc primitive from a centre, a radius and start/end angles in degrees, all in
        /// schematic internal coordinates, and appends it to the output list. The bounding box is
        /// the square centre ± radius. Each end point is centre + radius·(cos, sin) of its angle,
        /// rounded to an integer before conversion. Example: centre (0, 0), radius r, angles 0 and
        /// 180 give start (r, 0) and end (-r, 0), since r·sin 180° rounds to 0.
        /// </summary>
        private void AddArc(int x, int y, int radius, double startAngle, double endAngle) 
        {
            // ConstructObject is given the design and type number 42, and the result is cast to
            // TDboLibArc; the cast throws InvalidCastException if another type comes back.
            TDboLibArc libArc = (TDboLibArc)TDboGraphicInstanceList.ConstructObject(Design, 42);
            libArc.BoundBoxLeft = SchToDboAdjustX(x - radius);
            libArc.BoundBoxRight = SchToDboAdjustX(x + radius);
            // Top is taken from y + radius and Bott from y - radius in schematic terms, before
            // SchToDboAdjustY negates them, so the upward schematic side is what ends up stored as
            // Top.
            libArc.BoundBoxTop = SchToDboAdjustY(y + radius);
            libArc.BoundBoxBott = SchToDboAdjustY(y - radius);

            // Angles are measured in schematic coordinates, where Y grows upward. Cosine and sine
            // are scaled by the radius and rounded while still in internal units, and only then
            // converted to Dbo values.
            libArc.StartX = SchToDboAdjustX((int)Math.Round(x + Math.Cos(GeometryUtils.Degrees2Radians(startAngle)) * radius));
            // Sine is added to y before the flip, so an angle of 90° places the point radius units
            // above the centre in schematic terms; after SchToDboAdjustY it has the smaller Dbo Y.
            libArc.StartY = SchToDboAdjustY((int)Math.Round(y + Math.Sin(GeometryUtils.Degrees2Radians(startAngle)) * radius));
            libArc.EndX = SchToDboAdjustX((int)Math.Round(x + Math.Cos(GeometryUtils.Degrees2Radians(endAngle)) * radius));
            libArc.EndY = SchToDboAdjustY((int)Math.Round(y + Math.Sin(GeometryUtils.Degrees2Radians(endAngle)) * radius));

            // Rotation comes after all six values are converted, because RotateArc turns them
            // about the symbol location passed through the same SchToDboAdjustX/Y.
            RotateArc(libArc);

            // Line style and width are both set to 0; AddPolyline sets the same pair on every
            // polyline.
            libArc.LineStyle = 0;
            libArc.LineWidth = 0;

            // Appending makes the arc the last item, so an AddLocationToPolyline call right after
            // would test the arc, not a polyline. For that reason the drawing routines call
            // AddPolyline after an arc before adding any points.
            fGraphicInstanceList.Add(libArc);
        }

        /// <summary>
        /// Turns an arc's start, end and bounding-box corners by the symbol's orientation. The
        /// orientation's integer value is the number of quarter turns, each done with
        /// RotatePointBy90 about the converted symbol location; a value of 0 leaves the arc
        /// unchanged. Start and end are turned in one loop and the box corners in a second loop,
        /// both with the same count.
        /// </summary>
        private void RotateArc(TDboLibArc aArc)
        {
            // Origin for every turn is the symbol location run through the same conversions as the
            // arc, so the arc and its pivot share one coordinate system.
            var xOrigin = SchToDboAdjustX(SchSymbol.GetState_Location().X);
            var yOrigin = SchToDboAdjustY(SchSymbol.GetState_Location().Y);

            // Rotation des points de départ et de fin de l'arc (StartX, StartY, EndX, EndY)
            int rotationCount = (int)SchSymbol.GetState_Orientation();
            // Each pass reads the values left by the previous pass, so n passes turn every point n
            // quarter turns. For example, two passes map an offset (dx, dy) from the location to
            // (-dx, -dy).
            int startX, startY, endX, endY;

            // A count of zero or below skips the loop entirely, leaving start and end as computed.
            for (int i = 0; i < rotationCount; i++)
            {
                startX = aArc.StartX;
                startY = aArc.StartY;
                endX = aArc.EndX;
                endY = aArc.EndY;

                RotatePointBy90(xOrigin, yOrigin, ref startX, ref startY);
                RotatePointBy90(xOrigin, yOrigin, ref endX, ref endY);

                aArc.StartX = startX;
                aArc.StartY = startY;
                aArc.EndX = endX;
                aArc.EndY = endY;
            }

            // Rotation de la boîte englobante de l'arc (BoundBoxLeft, BoundBoxTop, BoundBoxRight, BoundBoxBott)
            rotationCount = (int)SchSymbol.GetState_Orientation();
            // The box is turned through two opposite corners, (Left, Top) and (Right, Bott), each
            // treated as an ordinary point.
            int boundLeft, boundRight, boundTop, boundBottom;

            for (int i = 0; i < rotationCount; i++)
            {
                boundLeft = aArc.BoundBoxLeft;
                boundRight = aArc.BoundBoxRight;
                boundTop = aArc.BoundBoxTop;
                boundBottom = aArc.BoundBoxBott;

                // Results are written back to the same fields with no reordering. After one
                // quarter turn the new Left is derived from the old Top, and the new Top from the
                // old Left.
                RotatePointBy90(xOrigin, yOrigin, ref boundLeft, ref boundTop);        // Rotation du coin supérieur gauche
                RotatePointBy90(xOrigin, yOrigin, ref boundRight, ref boundBottom);     // Rotation du coin inférieur droit

                aArc.BoundBoxLeft = boundLeft;
                aArc.BoundBoxRight = boundRight;
                aArc.BoundBoxTop = boundTop;
                aArc.BoundBoxBott = boundBottom;
            }
        }

        /// <summary>
        /// Appends one vertex, given in schematic internal coordinates, to the polyline that is the
        /// last item in the output list. The point is converted to Dbo coordinates and turned about
        /// the converted location by the symbol orientation, the same way RotateArc turns arcs. If
        /// the last item is not a TDboPolyLine the point is dropped without error. The index Count
        /// - 1 assumes the list already holds at least one item.
        /// </summary>
        private void AddLocationToPolyline(int x, int y)
        {
            if (fGraphicInstanceList.Items[fGraphicInstanceList.Count - 1] is TDboPolyLine polyline)
            {
                int pointX = SchToDboAdjustX(x);
                int pointY = SchToDboAdjustY(y);
                // Same quarter-turn count as RotateArc, taken from the integer value of the symbol
                // orientation.
                int rotationCount = (int)SchSymbol.GetState_Orientation();

                for (int i = 0; i < rotationCount; ++i)
                {
                    // The origin is recomputed from the symbol location on every pass, although
                    // its value stays the same within the loop.
                    RotatePointBy90(
                        originX: SchToDboAdjustX(SchSymbol.GetState_Location().X),
                        originY: SchToDboAdjustY(SchSymbol.GetState_Location().Y),
                        pointX: ref pointX,
                        pointY: ref pointY);
                }
                
                // The vertex is stored as two ushort values. In an unchecked context the
                // int-to-ushort casts keep only the low 16 bits, so a coordinate outside 0..65535
                // wraps; for example, -1 becomes 65535.
                polyline.LibPolyLine.Vertices.AddVertex((ushort)pointX, (ushort)pointY);
            }
        }

        /// <summary>
        /// Starts a new, empty polyline and makes it the last item in the output list, so the
        /// AddLocationToPolyline calls that follow add their vertices to it. Drawing routines call
        /// this once per separate stroke. A new call ends the previous polyline, since later points
        /// can no longer reach it. Type number 45 is passed to ConstructObject, and the result is
        /// cast to TDboLibPolyLine.
        /// </summary>
        private void AddPolyline()
        {
            TDboLibPolyLine polyline = (TDboLibPolyLine)TDboGraphicInstanceList.ConstructObject(Design, 45);
            polyline.LineStyle = 0;
            polyline.LineWidth = 0;
            fGraphicInstanceList.Add(polyline);
        }

        #endregion //Primitives

        #region Gfx load for IEEE symbols

        /// <summary>
        /// Draws a circle of radius 3 units centred on the symbol location as two arcs, one from 0°
        /// to 180° and one from 181° to 360°. Offsets here and in the other LoadGraphicsFor_
        /// routines are in the units passed to ConvertToInternalCoord. They are measured from the
        /// symbol location with x to the right and y upward, before conversion to Dbo coordinates.
        /// </summary>
        private void LoadGraphicsFor_Dot()
        {
            AddArc(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y,
                radius: SchUtils.ConvertToInternalCoord(3),
                startAngle: 0.0,
                endAngle: 180.0);

            AddArc(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y,
                radius: SchUtils.ConvertToInternalCoord(3),
                startAngle: 181.0,
                endAngle: 360.0);
        }

        /// <summary>
        /// Open chevron whose tip points toward -x: one polyline from (12, 8) to the tip at (0, 4)
        /// and back out to (12, 0). It is 12 units wide and 8 tall, sitting above the location.
        /// </summary>
        private void LoadGraphicsFor_RightLeftSignalFlow()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(12),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(12),
                y: SchSymbol.GetState_Location().Y);
        }

        /// <summary>
        /// Mirror image of the RightLeftSignalFlow chevron: (0, 8) to a tip at (12, 4) and on to
        /// (0, 0), so it points toward +x.
        /// </summary>
        private void LoadGraphicsFor_Clock()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(12),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y);
        }

        /// <summary>
        /// Closed right triangle with its legs on the axes: (0, 0) up to (0, 6), across to (12, 0),
        /// and back to (0, 0). The fourth point repeats the first to close the outline.
        /// </summary>
        private void LoadGraphicsFor_ActiveLowInput()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(6));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(12),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y);
        }

        /// <summary>
        /// Two 3-unit vertical stubs at x 0 and x 6, joined at the top by a half circle. The arc is
        /// centred at (3, 3) with radius 3, so angle 0 puts its start at (6, 3) and angle 180 puts
        /// its end at (0, 3), exactly the tops of the two stubs.
        /// </summary>
        private void LoadGraphicsFor_AnalogSignalIn() 
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(3));

            // A new AddPolyline is needed here; without it these points would extend the first
            // stub into one connected line.
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(6),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(6),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(3));

            AddArc(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(3),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(3),
                radius: SchUtils.ConvertToInternalCoord(3),
                startAngle: 0.0,
                endAngle: 180.0);
        }

        /// <summary>
        /// An X filling an 8 by 8 square: the diagonal (0, 0)–(8, 8) and the crossing diagonal (0,
        /// 8)–(8, 0), each drawn as its own polyline.
        /// </summary>
        private void LoadGraphicsFor_NotLogicConnection()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(8),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(8),
                y: SchSymbol.GetState_Location().Y);
        }

        /// <summary>
        /// L-shaped stroke: up the right side from (8, 0) to the corner at (8, 8), then left along
        /// the top to (0, 8).
        /// </summary>
        private void LoadGraphicsFor_PostponedOutput()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(8),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(8),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));
        }

        /// <summary>
        /// Diamond with vertices (4, 0), (8, 4), (4, 8) and (0, 4), closed by returning to (4, 0).
        /// A separate 8-unit bar along y 0 passes through the diamond's bottom vertex. The same
        /// diamond opens OpenCollectorPullUp, OpenEmitter and OpenEmitterPullDown, which differ
        /// only in their extra bars.
        /// </summary>
        private void LoadGraphicsFor_OpenCollector()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(4),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(8),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(4),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(4),
                y: SchSymbol.GetState_Location().Y);

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(8),
                y: SchSymbol.GetState_Location().Y);
        }

        /// <summary>
        /// Closed triangle with its apex at (4, 0) and its base along y 8 from (8, 8) to (0, 8);
        /// the last point returns to the apex.
        /// </summary>
        private void LoadGraphicsFor_Hiz()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(4),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(8),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(4),
                y: SchSymbol.GetState_Location().Y);
        }

        /// <summary>
        /// Closed triangle with a vertical base from (0, 0) to (0, 8) and its tip at (8, 4), traced
        /// as (0, 0), (8, 4), (0, 8), (0, 0).
        /// </summary>
        private void LoadGraphicsFor_HighCurrent()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(8),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y);
        }

        /// <summary>
        /// Square pulse along the baseline: from (0, 0) to (8, 0), up to (8, 8), across to (16, 8),
        /// down to (16, 0), and out to (24, 0). The raised part is 8 units wide and 8 high within a
        /// 24-unit run.
        /// </summary>
        private void LoadGraphicsFor_Pulse()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(8),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(8),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(16),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(16),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(24),
                y: SchSymbol.GetState_Location().Y);
        }

        /// <summary>
        /// Horizontal bar 20 units long with a 4-unit vertical tick at each end, drawn as three
        /// polylines: a tick at x 0 from y +2 to -2, the bar along y 0, and a tick at x 20.
        /// </summary>
        private void LoadGraphicsFor_Delay()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(2));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(2));

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(20),
                y: SchSymbol.GetState_Location().Y);

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(20),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(2));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(20),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(2));
        }

        /// <summary>
        /// Single diagonal stroke from (0, 6) down to (12, 0), the same line as the ActiveLowInput
        /// triangle's hypotenuse but without its two legs.
        /// </summary>
        private void LoadGraphicsFor_ActiveLowOutput()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(6));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(12),
                y: SchSymbol.GetState_Location().Y);
        }

        /// <summary>
        /// Pi made of two straight strokes and one arc: a top bar from (-4, 4) to (5, 4), a left
        /// leg from (-2, 4) down to (-3, -5), and a right leg drawn as an arc of radius 9 centred
        /// at (12, 2) from 173° to 244°. Traced through AddArc's cos/sin step, the arc starts at
        /// about (3.1, 3.1), just under the bar, and ends at about (8.1, -6.1), so the right leg
        /// bends toward +x at its foot.
        /// </summary>
        private void LoadGraphicsFor_PiSymbol()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X - SchUtils.ConvertToInternalCoord(4),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(5),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));

            AddPolyline();
            // The left leg is a separate polyline starting on the bar at (-2, 4); it slants one
            // unit left as it drops 9 units.
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X - SchUtils.ConvertToInternalCoord(2),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X - SchUtils.ConvertToInternalCoord(3),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(5));

            AddArc(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(12),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(2),
                radius: SchUtils.ConvertToInternalCoord(9),
                startAngle: 173,
                endAngle: 244);
        }

        /// <summary>
        /// Greater-or-equal sign: a chevron (0, 6) → (12, 0) → (0, -6) pointing toward +x, then a
        /// separate stroke from (0, -8) to (12, -2). That stroke has the same slope of 1/2 as the
        /// lower arm and runs 2 units below it.
        /// </summary>
        private void LoadGraphicsFor_GreaterEqual()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(6));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(12),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(6));

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(8));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(12),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(2));
        }

        /// <summary>
        /// Same diamond and bottom bar as OpenCollector, plus a third polyline across the middle
        /// from (0, 4) to (8, 4), which passes through the diamond's left and right vertices.
        /// </summary>
        private void LoadGraphicsFor_OpenCollectorPullUp() 
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(4),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(8),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(4),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(4),
                y: SchSymbol.GetState_Location().Y);

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(8),
                y: SchSymbol.GetState_Location().Y);

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(8),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
        }

        /// <summary>
        /// The shared diamond with one extra bar along y 8, from (0, 8) to (8, 8), touching the
        /// diamond's top vertex.
        /// </summary>
        private void LoadGraphicsFor_OpenEmitter()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(4),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(8),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(4),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(4),
                y: SchSymbol.GetState_Location().Y);

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(8),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));
        }

        /// <summary>
        /// The shared diamond with bars at y 8 and y 4, which makes it OpenEmitter plus the middle
        /// bar of OpenCollectorPullUp.
        /// </summary>
        private void LoadGraphicsFor_OpenEmitterPullDown()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(4),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(8),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(4),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(4),
                y: SchSymbol.GetState_Location().Y);

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(8),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(8),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
        }

        /// <summary>
        /// Two chevrons back to back: (12, 0) → (0, 4) → (12, 8) with its tip toward -x, and (14,
        /// 0) → (26, 4) → (14, 8) with its tip toward +x. Their open sides face each other across a
        /// 2-unit gap between x 12 and x 14.
        /// </summary>
        private void LoadGraphicsFor_InputOutput()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(12),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(12),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(14),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(26),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(14),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));
        }

        /// <summary>
        /// Small diamond centred on the location with a half-diagonal of 2: (2, 0), (0, 2), (-2,
        /// 0), (0, -2) and back to (2, 0). Unlike the OpenCollector diamond, it sits around the
        /// location rather than above and to its right.
        /// </summary>
        private void LoadGraphicsFor_OpenCircuitOutput()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(2),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(2));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X - SchUtils.ConvertToInternalCoord(2),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(2));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(2),
                y: SchSymbol.GetState_Location().Y);
        }

        /// <summary>
        /// Arrowhead with its tip at the location and its back edge at x -6: the stroke runs from
        /// the tip to (-6, 2), then down to (-6, -2). No point returns to the tip, so the lower
        /// side of the triangle is not part of this polyline.
        /// </summary>
        private void LoadGraphicsFor_LeftRightSignalFlow()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X - SchUtils.ConvertToInternalCoord(6),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(2));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X - SchUtils.ConvertToInternalCoord(6),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(2));
        }

        /// <summary>
        /// Two arrowheads. The first is an open chevron (6, 2) → (0, 0) → (6, -2) with its tip at
        /// the location, pointing toward -x. The second stroke is (7, 2) → (7, -2) → (13, 0), with
        /// its tip at (13, 0) pointing toward +x and no segment from (13, 0) back to (7, 2).
        /// </summary>
        private void LoadGraphicsFor_BidirectionalSignalFlow()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(6),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(2));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(6),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(2));

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(7),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(2));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(7),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(2));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(13),
                y: SchSymbol.GetState_Location().Y);
        }

        /// <summary>
        /// Less-or-equal sign, the mirror of GreaterEqual: the chevron (12, 6) → (0, 0) → (12, -6)
        /// has its tip at the location. The separate stroke (0, -2) → (12, -8) follows the lower
        /// arm's slope of -1/2, 2 units below it.
        /// </summary>
        private void LoadGraphicsFor_LessEqual()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(12),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(6));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(12),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(6));

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(2));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(12),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(8));
        }

        /// <summary>
        /// Sigma as one open polyline of seven points: from (2, 2) up to (1, 3), left along the top
        /// to (-3, 3), in to the middle vertex at (-2, 0), out to (-4, -4), right along the bottom
        /// to (1, -4), and up to (2, -3). The short end strokes at (2, 2) and (2, -3) form the
        /// serifs at the top and bottom right.
        /// </summary>
        private void LoadGraphicsFor_Sigma()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(2),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(2));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(1),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(3));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X - SchUtils.ConvertToInternalCoord(3),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(3));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X - SchUtils.ConvertToInternalCoord(2),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X - SchUtils.ConvertToInternalCoord(4),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(1),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(2),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(3));
        }

        /// <summary>
        /// Closed outline of seven points whose last point repeats (0, 0): from the location to (4,
        /// 1), up to (4, 7), right to (16, 8), back to (12, 7), down to (12, 1), and back to the
        /// location. The two vertical sides at x 4 and x 12 are each 6 units tall.
        /// </summary>
        private void LoadGraphicsFor_Schmitt()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(4),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(1));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(4),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(7));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(16),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(8));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(12),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(7));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(12),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(1));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y);
        }

        /// <summary>
        /// Four separate two-point strokes: horizontal bars from (-2, 0) to (3, 0) and from (0, 2)
        /// to (5, 2), and two parallel slanted strokes, (-1, -1) to (2, 3) and (1, -1) to (4, 3),
        /// each rising 4 units over 3. The upper bar is shifted 2 units right of the lower one,
        /// matching the 2-unit spacing of the slanted strokes.
        /// </summary>
        private void LoadGraphicsFor_DigitalSignalIn()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X - SchUtils.ConvertToInternalCoord(2),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(3),
                y: SchSymbol.GetState_Location().Y);

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(2));
            AddLocationToPolyline(
                 x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(5),
                 y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(2));

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X - SchUtils.ConvertToInternalCoord(1),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(1));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(2),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(3));

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(1),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(1));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(4),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(3));
        }

        /// <summary>
        /// One polyline that traces a triangle and a stem: from the tip at the location to (6, 3),
        /// down to (6, 0), out along y 0 to (12, 0), back to (6, 0), down to (6, -3), and back to
        /// the tip. The stretch between (6, 0) and (12, 0) is traced twice, out and back, so the
        /// single polyline can continue to the lower corner and the tip.
        /// </summary>
        private void LoadGraphicsFor_ShiftRight()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(6),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(3));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(6),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(12),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(6),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(6),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(3));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y);
        }

        /// <summary>
        /// One polyline: a stem from the location to (6, 0), then a triangle (6, 3) → (12, 0) → (6,
        /// -3) with its tip at (12, 0), ending back at (6, 0). Compared with ShiftRight, the stem
        /// and the triangle swap sides.
        /// </summary>
        private void LoadGraphicsFor_ShiftLeft()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(6),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(6),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(3));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(12),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(6),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(3));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(6),
                y: SchSymbol.GetState_Location().Y);
        }

        /// <summary>
        /// Square bracket 22 units tall and 3 deep, open toward -x: from (0, 11) across to (3, 11),
        /// down to (3, -11), and back to (0, -11).
        /// </summary>
        private void LoadGraphicsFor_GroupLine()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(11));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(3),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(11));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(3),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(11));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(11));
        }

        /// <summary>
        /// Brace 6 units tall with its point toward +x: seven points from (1, 0) through (2, 1),
        /// (2, 2), the point at (3, 3), (2, 4) and (2, 5) to (1, 6). Unlike GroupLine, it sits
        /// entirely at or above the location's y.
        /// </summary>
        private void LoadGraphicsFor_GroupBinary() 
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(1),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(2),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(1));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(2),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(2));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(3),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(3));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(2),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(4));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(2),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(5));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(1),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(6));
        }

        /// <summary>
        /// Gate outline 40 units tall. The arc is centred 40 units right of the location with
        /// radius 20, from 270° to 90°, so its start is (40, -20) and its end is (40, 20). The
        /// polyline then goes from (40, 20) back to (0, 20), down the flat back to (0, -20), and
        /// out to (40, -20), meeting both ends of the arc.
        /// </summary>
        private void LoadGraphicsFor_AndGate()
        {
            AddArc(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(40),
                y: SchSymbol.GetState_Location().Y,
                radius: SchUtils.ConvertToInternalCoord(20),
                startAngle: 270.0,
                endAngle: 90.0);

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(40),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(20));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(20));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(20));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(40),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(20));
        }

        /// <summary>
        /// The back curve is an arc of radius 28 centred 20 units left of the location, spanning
        /// 315 to 45 degrees. Its chord lies near x 0 at about y ±19.8. The top and bottom edges
        /// run from x 0 to x 30, and two 6-unit input stubs sit at y ±10. The nose is two radius-40
        /// arcs, each sweeping 60 degrees from an edge end towards the front. Their centres sit 20
        /// units below and above the location.
        /// </summary>
        private void LoadGraphicsFor_OrGate()
        {
            // Back curve end points, traced: 28·cos 45° ≈ 19.8, so the start at 315° lands near
            // (-0.2, -19.8) and the end at 45° near (-0.2, 19.8). The circle passes y ±10 at x ≈
            // -20 + √(28² − 10²) ≈ 6.2 on its +x side, so the 6-unit input stubs end just short of
            // it.
            AddArc(
                x: SchSymbol.GetState_Location().X - SchUtils.ConvertToInternalCoord(20),
                y: SchSymbol.GetState_Location().Y,
                radius: SchUtils.ConvertToInternalCoord(28),
                startAngle: 315.0,
                endAngle: 45.0);

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(20));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(30),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(20));

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(20));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(30),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(20));

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(10));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(6),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(10));

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(10));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(6),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(10));

            // Nose arcs, traced. The first, centred at (30, -20), starts at 30° at about (64.6, 0)
            // and ends at 90° on (30, 20), the top edge's end. The second, centred at (30, 20),
            // starts at 270° on (30, -20), the bottom edge's end, and ends at 330° at about (64.6,
            // 0). Both meet at the same tip, 40·cos 30° ≈ 34.6 units ahead of the edges.
            AddArc(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(30),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(20),
                radius: SchUtils.ConvertToInternalCoord(40),
                startAngle: 30.0,
                endAngle: 90.0);
            AddArc(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(30),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(20),
                radius: SchUtils.ConvertToInternalCoord(40),
                startAngle: 270.0,
                endAngle: 330.0);
        }

        /// <summary>
        /// OrGate outline shifted 5 units toward +x, plus a second back curve. The curve centred at
        /// -15 has its chord near x 4.8, where the top and bottom edges now start at x 5. The curve
        /// centred at -20 keeps the OrGate position, with its chord near x -0.2, about 5 units
        /// behind the body. Input stubs still run from x 0 to 6, ending near the rear curve at x ≈
        /// 6.2 rather than the inner curve, which passes y ±10 at about x 11.2. The nose arcs, now
        /// centred at x 35, meet at about (69.6, 0).
        /// </summary>
        private void LoadGraphicsFor_XorGate()
        {
            AddArc(
                x: SchSymbol.GetState_Location().X - SchUtils.ConvertToInternalCoord(15),
                y: SchSymbol.GetState_Location().Y,
                radius: SchUtils.ConvertToInternalCoord(28),
                startAngle: 315.0,
                endAngle: 45.0);
            AddArc(
                x: SchSymbol.GetState_Location().X - SchUtils.ConvertToInternalCoord(20),
                y: SchSymbol.GetState_Location().Y,
                radius: SchUtils.ConvertToInternalCoord(28),
                startAngle: 315.0,
                endAngle: 45.0);

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(5),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(20));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(35),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(20));

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(5),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(20));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(35),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(20));

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(10));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(6),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(10));

            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(10));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(6),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(10));

            AddArc(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(35),
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(20),
                radius: SchUtils.ConvertToInternalCoord(40),
                startAngle: 30.0,
                endAngle: 90.0);
            AddArc(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(35),
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(20),
                radius: SchUtils.ConvertToInternalCoord(40),
                startAngle: 270.0,
                endAngle: 330.0);
        }

        /// <summary>
        /// Closed triangle: the back edge runs from (0, 20) down to (0, -20), the sides meet at the
        /// tip (40, 0), and the fourth point returns to (0, 20) to close it.
        /// </summary>
        private void LoadGraphicsFor_Invertor()
        {
            AddPolyline();
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(20));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y - SchUtils.ConvertToInternalCoord(20));
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X + SchUtils.ConvertToInternalCoord(40),
                y: SchSymbol.GetState_Location().Y);
            AddLocationToPolyline(
                x: SchSymbol.GetState_Location().X,
                y: SchSymbol.GetState_Location().Y + SchUtils.ConvertToInternalCoord(20));
        }

        /// <summary>
        /// Chooses the drawing routine for the current symbol's IEEE kind; each case appends that
        /// shape's arcs and polylines to the output list. The switch covers 34 kinds and has no
        /// default branch, so a symbol of any other kind adds no graphics and raises no error.
        /// </summary>
        private void LoadAllGraphicsForSymbol()
        {
            switch (SchSymbol.GetState_Symbol())
            {
                case TIeeeSymbol.DotIeee:
                    LoadGraphicsFor_Dot();
                    break;
                case TIeeeSymbol.RightLeftSignalFlow:
                    LoadGraphicsFor_RightLeftSignalFlow();
                    break;
                case TIeeeSymbol.Clock:
                    LoadGraphicsFor_Clock();
                    break;
                case TIeeeSymbol.ActiveLowInput:
                    LoadGraphicsFor_ActiveLowInput();
                    break;
                case TIeeeSymbol.AnalogSignalIn:
                    LoadGraphicsFor_AnalogSignalIn();
                    break;
                case TIeeeSymbol.NotLogicConnection:
                    LoadGraphicsFor_NotLogicConnection();
                    break;
                case TIeeeSymbol.ShiftRight:
                    LoadGraphicsFor_ShiftRight();
                    break;
                case TIeeeSymbol.PostponedOutput:
                    LoadGraphicsFor_PostponedOutput();
                    break;
                case TIeeeSymbol.OpenCollector:
                    LoadGraphicsFor_OpenCollector();
                    break;
                case TIeeeSymbol.Hiz:
                    LoadGraphicsFor_Hiz();
                    break;
                case TIeeeSymbol.HighCurrent:
                    LoadGraphicsFor_HighCurrent();
                    break;
                case TIeeeSymbol.Pulse:
                    LoadGraphicsFor_Pulse();
                    break;
                case TIeeeSymbol.Schmitt:
                    LoadGraphicsFor_Schmitt();
                    break;
                case TIeeeSymbol.Delay:
                    LoadGraphicsFor_Delay();
                    break;
                case TIeeeSymbol.GroupLine:
                    LoadGraphicsFor_GroupLine();
                    break;
                case TIeeeSymbol.GroupBinary:
                    LoadGraphicsFor_GroupBinary();
                    break;
                case TIeeeSymbol.ActiveLowOutput:
                    LoadGraphicsFor_ActiveLowOutput();
                    break;
                case TIeeeSymbol.PiSymbol:
                    LoadGraphicsFor_PiSymbol();
                    break;
                case TIeeeSymbol.GreaterEqual:
                    LoadGraphicsFor_GreaterEqual();
                    break;
                case TIeeeSymbol.LessEqual:
                    LoadGraphicsFor_LessEqual();
                    break;
                case TIeeeSymbol.Sigma:
                    LoadGraphicsFor_Sigma();
                    break;
                case TIeeeSymbol.OpenCollectorPullUp:
                    LoadGraphicsFor_OpenCollectorPullUp();
                    break;
                case TIeeeSymbol.OpenEmitter:
                    LoadGraphicsFor_OpenEmitter();
                    break;
                case TIeeeSymbol.OpenEmitterPullDown:
                    LoadGraphicsFor_OpenEmitterPullDown();
                    break;
                case TIeeeSymbol.DigitalSignalIn:
                    LoadGraphicsFor_DigitalSignalIn();
                    break;
                case TIeeeSymbol.AndGate:
                    LoadGraphicsFor_AndGate();
                    break;
                case TIeeeSymbol.Invertor:
                    LoadGraphicsFor_Invertor();
                    break;
                case TIeeeSymbol.OrGate:
                    LoadGraphicsFor_OrGate();
                    break;
                case TIeeeSymbol.XorGate:
                    LoadGraphicsFor_XorGate();
                    break;
                case TIeeeSymbol.ShiftLeft:
                    LoadGraphicsFor_ShiftLeft();
                    break;
                case TIeeeSymbol.InputOutput:
                    LoadGraphicsFor_InputOutput();
                    break;
                case TIeeeSymbol.OpenCircuitOutput:
                    LoadGraphicsFor_OpenCircuitOutput();
                    break;
                case TIeeeSymbol.LeftRightSignalFlow:
                    LoadGraphicsFor_LeftRightSignalFlow();
                    break;
                case TIeeeSymbol.BidirectionalSignalFlow:
                    LoadGraphicsFor_BidirectionalSignalFlow();
                    break;
            }
        }

        #endregion //Gfx load for IEEE symbols
        /// <summary>
        /// Schematic-to-Dbo X conversion used by the primitives: the value goes through
        /// ConvertToExternalCoord with its sign kept.
        /// </summary>
        protected override int SchToDboAdjustX(int x) => CommonUtils.SchUtils.ConvertToExternalCoord(x);

        /// <summary>
        /// Y conversion negates the converted value, flipping the axis so that a larger schematic Y
        /// gives a smaller Dbo Y. This is why AddArc stores y + radius as Top, and why the
        /// routines' upward offsets come out with flipped signs in the Dbo output.
        /// </summary>
        protected override int SchToDboAdjustY(int y) => -CommonUtils.SchUtils.ConvertToExternalCoord(y);

        /// <summary>
        /// Entry point: gathers every schematic symbol of the container at all nesting levels, then
        /// draws them one at a time. Each symbol becomes the current symbol before
        /// LoadAllGraphicsForSymbol runs, because every primitive reads that symbol's location and
        /// orientation. Graphics for all symbols land in the one list passed to the constructor, in
        /// collection order, with nothing marking where one symbol ends.
        /// </summary>
        public override void RunExport() 
        {
            // GetAllObjects fills this list. Only symbols are requested through the object set,
            // but each entry is still type-checked before use.
            var aContainerList = new List<ISch_BasicContainer>();
            GetAllObjects(
                aContainerList, 
                new TObjectSet(new[] { TObjectId.eSch_Symbol }), 
                TIterationDepth.eIterateAllLevels);

            // iMax is read once; the loop body adds only to the graphic instance list, never to
            // this container list.
            for (int i = 0, iMax = aContainerList.Count; i < iMax; ++i)
            {
                if (aContainerList[i] is ISch_Symbol symbol)
                {
                    // Replaces the previous symbol; the field is not cleared after the loop.
                    fSchSymbol = symbol;
                    LoadAllGraphicsForSymbol();
                }
            }
        }
    }
}
