/*
 * Works out the bounding rectangle of an IEEE pin symbol drawn around a given location. A subclass
 * override, picked by symbol, records arcs, polygons and polylines through the protected Add
 * helpers. GetSymbolBoundingRectangle then rotates and mirrors those shapes about the location,
 * scales them about the same point, and folds their extents into one rectangle. The three shape
 * lists are instance state that every call clears and refills, so one instance holds only the
 * graphics of the symbol it measured last. Points can only be added after AddPolygon or
 * AddPolyline has opened a shape to receive them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.Utils;
using rt_basic;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.SymbolData
{
    /// <summary>
    /// Base for symbol geometry: a subclass implements every LoadGraphicsFor_ method by calling the
    /// Add helpers, and this class does the transforms and the measuring.
    /// </summary>
    public abstract class BaseSymbolData
    {
        /// <summary>
        /// Arcs in symbol coordinates; RotateAllGraphics, ScaleAllGraphics and
        /// GetBoundingRectangleForGraphics rewrite these records in place.
        /// </summary>
        private readonly List<ArcRecord> arcs;
        /// <summary>
        /// Each entry is one polygon; AddLocationToPolygon appends to the last entry only.
        /// </summary>
        private readonly List<LocationArray> polygons;
        private readonly List<LocationArray> polylines;
        
        public BaseSymbolData()
        {
            arcs = new List<ArcRecord>(10);
            polygons = new List<LocationArray>(10);
            polylines = new List<LocationArray>(10);
        }

        /// <summary>
        /// Each loader should place its shapes relative to location, because rotation, mirroring
        /// and scaling all use location as the fixed point.
        /// </summary>
        protected abstract void LoadGraphicsFor_InternalPullDown(TLocation location);
        protected abstract void LoadGraphicsFor_InternalPullUp(TLocation location);
        protected abstract void LoadGraphicsFor_ActiveLowInput(TLocation location);
        protected abstract void LoadGraphicsFor_Dot(TLocation location);
        protected abstract void LoadGraphicsFor_RightLeftSignalFlow(TLocation location);
        protected abstract void LoadGraphicsFor_Clock(TLocation location);
        protected abstract void LoadGraphicsFor_AnalogSignalIn(TLocation location);
        protected abstract void LoadGraphicsFor_NotLogicConnection(TLocation location);
        protected abstract void LoadGraphicsFor_PostponedOutput(TLocation location);
        protected abstract void LoadGraphicsFor_OpenCollector(TLocation location);
        protected abstract void LoadGraphicsFor_Hiz(TLocation location);
        protected abstract void LoadGraphicsFor_HighCurrent(TLocation location);
        protected abstract void LoadGraphicsFor_Pulse(TLocation location);
        protected abstract void LoadGraphicsFor_Delay(TLocation location);
        protected abstract void LoadGraphicsFor_ActiveLowOutput(TLocation location);
        protected abstract void LoadGraphicsFor_PiSymbol(TLocation location);
        protected abstract void LoadGraphicsFor_GreaterEqual(TLocation location);
        protected abstract void LoadGraphicsFor_OpenCollectorPullUp(TLocation location);
        protected abstract void LoadGraphicsFor_OpenEmitter(TLocation location);
        protected abstract void LoadGraphicsFor_OpenEmitterPullDown(TLocation location);
        protected abstract void LoadGraphicsFor_InputOutput(TLocation location);
        protected abstract void LoadGraphicsFor_OpenCircuitOutput(TLocation location);
        protected abstract void LoadGraphicsFor_LeftRightSignalFlow(TLocation location);
        protected abstract void LoadGraphicsFor_BidirectionalSignalFlow(TLocation location);
        protected abstract void LoadGraphicsFor_LessEqual(TLocation location);
        protected abstract void LoadGraphicsFor_Sigma(TLocation location);
        /// <summary>
        /// isMirrored comes by reference from GetSymbolBoundingRectangle, so a value this override
        /// assigns is the one RotateAllGraphics applies afterwards.
        /// </summary>
        protected abstract void LoadGraphicsFor_Schmitt(TLocation location, TRotationBy90 orientation, ref bool isMirrored);
        protected abstract void LoadGraphicsFor_DigitalSignalIn(TLocation location, TRotationBy90 orientation);
        protected abstract void LoadGraphicsFor_ShiftRight(TLocation location);
        protected abstract void LoadGraphicsFor_ShiftLeft(TLocation location);
        protected abstract void LoadGraphicsFor_GroupLine(TLocation location);
        protected abstract void LoadGraphicsFor_GroupBinary(TLocation location);
        protected abstract void LoadGraphicsFor_AndGate(TLocation location);
        protected abstract void LoadGraphicsFor_OrGate(TLocation location);
        protected abstract void LoadGraphicsFor_XorGate(TLocation location);
        protected abstract void LoadGraphicsFor_Invertor(TLocation location);

        /// <summary>
        /// The shape lists are cleared first, so graphics loaded by earlier calls on the same
        /// instance do not count toward this box.
        /// </summary>
        public Basic.TCoordRect GetSymbolBoundingRectangle(TLocation location, TRotationBy90 orientation, bool isMirrored, TIeeeSymbol symbol, int scaleFactor)
        {
            // Here no shapes are loaded and location is the bottom-left corner of a fixed 10 by 10
            // box, e.g. location (100,200) gives Left 100, Bottom 200, Right 110, Top 210;
            // rotation, mirroring and scaleFactor have no effect.
            if (symbol == TIeeeSymbol.eNoSymbol)
            {
                return new Basic.TCoordRect {Left = location.X, Bottom = location.Y, Right = location.X + 10, Top = location.Y + 10};
            }

            arcs.Clear();
            polygons.Clear();
            polylines.Clear();
            // isMirrored goes by reference so that the Schmitt loader can change it before it is
            // used in the next step.
            LoadAllGraphicsForSymbol(symbol, location, orientation, ref isMirrored);
            RotateAllGraphics(location, orientation, isMirrored);
            // scaleFactor is in tenths, and the cast applies before the division, so the result is
            // fractional: 10 gives 1.0, 15 gives 1.5, and 5 gives 0.5.
            ScaleAllGraphics(location, (double) scaleFactor * 1 / 10);
            return GetBoundingRectangleForGraphics();
        }

        /// <summary>
        /// Angles are in degrees, as TRotationBy90ToDegree adds quarter turns of 90 to them; an arc
        /// whose start equals its end is later measured as a full circle.
        /// </summary>
        protected void AddArc(int xx, int yy, int rr, int ssa, int sea)
        {
            arcs.Add(new ArcRecord(xx, yy, rr, ssa, sea));
        }

        /// <summary>
        /// Needs an earlier AddPolygon call: with no polygon open, Last() throws
        /// InvalidOperationException.
        /// </summary>
        protected void AddLocationToPolygon(int x, int y)
        {
            polygons.Last().AddLocation(x, y);
        }

        protected void AddLocationToPolyline(int x, int y)
        {
            polylines.Last().AddLocation(x, y);
        }

        /// <summary>
        /// Opens a new empty polygon; later AddLocationToPolygon calls fill this one, not any
        /// earlier one.
        /// </summary>
        protected void AddPolygon()
        {
            polygons.Add(new LocationArray());
        }

        protected void AddPolyline()
        {
            polylines.Add(new LocationArray());
        }

        /// <summary>
        /// Starts from RtSchematicExt.DefaultMaxMinRect and widens it with Min and Max; if the
        /// loader added no shapes, that default rectangle is returned as it is.
        /// </summary>
        private Basic.TCoordRect GetBoundingRectangleForGraphics()
        {
            var max = RtSchematicExt.DefaultMaxMinRect;

            foreach (var arc in arcs)
            {
                // Equal angles count as a full circle, and the stored record is changed too. For
                // example, an arc of radius 5 centred at (0,0) from 90 to 90 becomes 0 to 360 and
                // yields a box from -5 to 5 on both axes.
                if (arc.StartAngle == arc.EndAngle)
                {
                    arc.StartAngle = 0;
                    arc.EndAngle = 360;
                }

                // The arc's extreme x and y values come back as doubles; each is rounded with
                // RoundStd and cast to int before it is merged.
                GeometryUtils.MaxMinSingleArc(arc.X, arc.Y, arc.R, arc.StartAngle, arc.EndAngle, out double minMx, out double minMy, out double maxMx, out double maxMy);
                max.Left = Math.Min(max.Left, (int) minMx.RoundStd());
                max.Right = Math.Max(max.Right, (int) maxMx.RoundStd());
                max.Bottom = Math.Min(max.Bottom, (int) minMy.RoundStd());
                max.Top = Math.Max(max.Top, (int) maxMy.RoundStd());
            }

            // Only vertices are compared, polylines first and then polygons, so each shape adds
            // the box around its points; a polygon that was opened but got no points adds nothing.
            foreach (var location in polylines.SelectMany(polyline => polyline.Cast<TLocation>()).Concat(polygons.SelectMany(polygon => polygon.Cast<TLocation>())))
            {
                max.Left = Math.Min(max.Left, location.X);
                max.Right = Math.Max(max.Right, location.X);
                max.Bottom = Math.Min(max.Bottom, location.Y);
                max.Top = Math.Max(max.Top, location.Y);
            }

            return max;
        }

        /// <summary>
        /// Brings an angle into the range 0 to 360 by whole turns. The upper test is strict, so 360
        /// stays 360, while 450 becomes 90 and -90 becomes 270.
        /// </summary>
        private void NormalizeAngle(ref double angle)
        {
            while (angle > 360)
            {
                angle -= 360;
            }
            while (angle < 0)
            {
                angle += 360;
            }
        }

        /// <summary>
        /// Adds the quarter turns named by the orientation; any value other than the three listed
        /// adds nothing, but the angle is still normalised. For example, a full circle 0 to 360
        /// turned by eRotate90 becomes 90 to 450, and 450 normalises to 90, so start equals end and
        /// GetBoundingRectangleForGraphics treats it as a full circle again.
        /// </summary>
        private double TRotationBy90ToDegree(TRotationBy90 angle, double angleDegree)
        {
            switch (angle)
            {
                case TRotationBy90.eRotate90:
                    angleDegree += 90;
                    break;
                case TRotationBy90.eRotate180:
                    angleDegree += 180;
                    break;
                case TRotationBy90.eRotate270:
                    angleDegree += 270;
                    break;
            }

            NormalizeAngle(ref angleDegree);
            return angleDegree;
        }

        /// <summary>
        /// Rotates every arc centre and every vertex about location; when isMirrored is set, each
        /// rotated point is then mirrored about location, so mirroring always follows rotation.
        /// </summary>
        private void RotateAllGraphics(TLocation location, TRotationBy90 orientation, bool isMirrored)
        {
            foreach (var arc in arcs)
            {
                TLocation arcLocation = new TLocation { X = arc.X, Y = arc.Y };
                arcLocation = GeometryUtils.RotateLocation(location, orientation, arcLocation);
                arc.X = arcLocation.X;
                arc.Y = arcLocation.Y;
                // Turns the arc's angles by the same quarter turns as its centre, so the arc keeps
                // its place relative to the symbol.
                arc.StartAngle = TRotationBy90ToDegree(orientation, arc.StartAngle);
                arc.EndAngle = TRotationBy90ToDegree(orientation, arc.EndAngle);
                if (isMirrored)
                {
                    var saa = arc.StartAngle;
                    var eaa = arc.EndAngle;
                    // MirrorAngle takes the angles by reference, so they are copied to locals and
                    // written back, because properties cannot be passed by ref.
                    GeometryUtils.MirrorAngle(ref saa, ref eaa);
                    arc.StartAngle = saa;
                    arc.EndAngle = eaa;
                    
                    // arcLocation already holds the rotated centre, so the mirror acts on the
                    // rotated position.
                    arcLocation = GeometryUtils.MirrorCoords(location, arcLocation);
                    arc.X = arcLocation.X;
                    arc.Y = arcLocation.Y;
                }
            }

            foreach (var locationArray in polylines.Concat(polygons))
            {
                var noc = locationArray.GetLocationCount();
                // LocationArray positions run from 1 to the count, so the loop is 1-based and
                // includes the count.
                for (var i = 1; i <= noc; i++)
                {
                    TLocation tmpLocation = locationArray.GetLocation(i);
                    tmpLocation = GeometryUtils.RotateLocation(location, orientation, tmpLocation);
                    if (isMirrored)
                    {
                        tmpLocation = GeometryUtils.MirrorCoords(location, tmpLocation);
                    }
                    locationArray.SetLocation(i, tmpLocation);
                }
            }
        }

        /// <summary>
        /// Multiplies each offset from location, which itself does not move. For example, with
        /// location (0,0) and factor 1.5, an arc at (10,0) with radius 4 moves to (15,0) with
        /// radius 6; points go through GeometryUtils.ScaleLocation with the same pivot.
        /// </summary>
        private void ScaleAllGraphics(TLocation location, double scaleFactor)
        {
            foreach (var arc in arcs)
            {
                // The offset is scaled as a double and rounded with RoundStd, so a result such as
                // 7.5 becomes a whole coordinate before it is stored.
                arc.X = location.X + (int) (scaleFactor * ((double) (arc.X - location.X))).RoundStd();
                arc.Y = location.Y + (int) (scaleFactor * ((double) (arc.Y - location.Y))).RoundStd();
                arc.R = (int) (arc.R * scaleFactor).RoundStd();
            }

            foreach (var locationArray in polylines.Concat(polygons))
            {
                var noc = locationArray.GetLocationCount();
                for (var i = 1; i <= noc; i++)
                {
                    TLocation tmpLocation = locationArray.GetLocation(i);
                    tmpLocation = GeometryUtils.ScaleLocation(location, tmpLocation, scaleFactor);
                    locationArray.SetLocation(i, tmpLocation);
                }
            }
        }
        
        /// <summary>
        /// Calls the one loader for the symbol. A symbol with no case here adds no shapes, and the
        /// rectangle then comes back as the default from GetBoundingRectangleForGraphics.
        /// </summary>
        private void LoadAllGraphicsForSymbol(TIeeeSymbol symbol, TLocation location, TRotationBy90 orientation, ref bool isMirrored)
        {
            switch (symbol)
            {
                case TIeeeSymbol.eDot:
                    LoadGraphicsFor_Dot(location);
                    break;
                case TIeeeSymbol.eRightLeftSignalFlow:
                    LoadGraphicsFor_RightLeftSignalFlow(location);
                    break;
                case TIeeeSymbol.eClock:
                    LoadGraphicsFor_Clock(location);
                    break;
                case TIeeeSymbol.eActiveLowInput:
                    LoadGraphicsFor_ActiveLowInput(location);
                    break;
                case TIeeeSymbol.eAnalogSignalIn:
                    LoadGraphicsFor_AnalogSignalIn(location);
                    break;
                case TIeeeSymbol.eNotLogicConnection:
                    LoadGraphicsFor_NotLogicConnection(location);
                    break;
                case TIeeeSymbol.eShiftRight:
                    LoadGraphicsFor_ShiftRight(location);
                    break;
                case TIeeeSymbol.ePostPonedOutput:
                    LoadGraphicsFor_PostponedOutput(location);
                    break;
                case TIeeeSymbol.eOpenCollector:
                    LoadGraphicsFor_OpenCollector(location);
                    break;
                case TIeeeSymbol.eHiz:
                    LoadGraphicsFor_Hiz(location);
                    break;
                case TIeeeSymbol.eHighCurrent:
                    LoadGraphicsFor_HighCurrent(location);
                    break;
                case TIeeeSymbol.ePulse:
                    LoadGraphicsFor_Pulse(location);
                    break;
                case TIeeeSymbol.eSchmitt:
                    LoadGraphicsFor_Schmitt(location, orientation, ref isMirrored);
                    break;
                case TIeeeSymbol.eDelay:
                    LoadGraphicsFor_Delay(location);
                    break;
                case TIeeeSymbol.eGroupLine:
                    LoadGraphicsFor_GroupLine(location);
                    break;
                case TIeeeSymbol.eGroupBin:
                    LoadGraphicsFor_GroupBinary(location);
                    break;
                case TIeeeSymbol.eActiveLowOutput:
                    LoadGraphicsFor_ActiveLowOutput(location);
                    break;
                case TIeeeSymbol.ePiSymbol:
                    LoadGraphicsFor_PiSymbol(location);
                    break;
                case TIeeeSymbol.eGreaterEqual:
                    LoadGraphicsFor_GreaterEqual(location);
                    break;
                case TIeeeSymbol.eLessEqual:
                    LoadGraphicsFor_LessEqual(location);
                    break;
                case TIeeeSymbol.eSigma:
                    LoadGraphicsFor_Sigma(location);
                    break;
                case TIeeeSymbol.eOpenCollectorPullUp:
                    LoadGraphicsFor_OpenCollectorPullUp(location);
                    break;
                case TIeeeSymbol.eOpenEmitter:
                    LoadGraphicsFor_OpenEmitter(location);
                    break;
                case TIeeeSymbol.eOpenEmitterPullDown:
                    LoadGraphicsFor_OpenEmitterPullDown(location);
                    break;
                case TIeeeSymbol.eDigitalSignalIn:
                    LoadGraphicsFor_DigitalSignalIn(location, orientation);
                    break;
                case TIeeeSymbol.eAnd:
                    LoadGraphicsFor_AndGate(location);
                    break;
                case TIeeeSymbol.eInvertor:
                    LoadGraphicsFor_Invertor(location);
                    break;
                case TIeeeSymbol.eOr:
                    LoadGraphicsFor_OrGate(location);
                    break;
                case TIeeeSymbol.eXor:
                    LoadGraphicsFor_XorGate(location);
                    break;
                case TIeeeSymbol.eShiftLeft:
                    LoadGraphicsFor_ShiftLeft(location);
                    break;
                case TIeeeSymbol.eInputOutput:
                    LoadGraphicsFor_InputOutput(location);
                    break;
                case TIeeeSymbol.eOpenCircuitOutput:
                    LoadGraphicsFor_OpenCircuitOutput(location);
                    break;
                case TIeeeSymbol.eLeftRightSignalFlow:
                    LoadGraphicsFor_LeftRightSignalFlow(location);
                    break;
                case TIeeeSymbol.eBidirectionalSignalFlow:
                    LoadGraphicsFor_BidirectionalSignalFlow(location);
                    break;
                case TIeeeSymbol.eInternalPullUp:
                    LoadGraphicsFor_InternalPullUp(location);
                    break;
                case TIeeeSymbol.eInternalPullDown:
                    LoadGraphicsFor_InternalPullDown(location);
                    break;
            }
        }

        /// <summary>
        /// A mutable class, not a struct, so the foreach loops above can update each stored arc
        /// through the loop variable.
        /// </summary>
        private class ArcRecord
        {
            public int X { get; set; }
            public int Y { get; set; }
            public int R { get; set; }
            public double StartAngle { get; set; }
            public double EndAngle { get; set; }

            public ArcRecord(int x, int y, int r, double startAngle, double endAngle)
            {
                X = x;
                Y = y;
                R = r;
                StartAngle = startAngle;
                EndAngle = endAngle;
            }
        }       
    }
}
