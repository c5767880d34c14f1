/*
 * Builds the outline of a pad or via on one layer and uses it to place default custom
 * thermal-relief entries. GetPolyShapeForRelief yields the outline for a pad, or for a temporary
 * pad sized from a via. CreateDefaultCustomReliefs walks the layers that the stack object's pad
 * mode selects. For each custom-relief layer that has no entries yet, it either puts one entry at
 * the middle of every edge or casts two or four long rays from the pad centre and records where
 * each first meets the outline. Each entry is stored as an edge index plus a 0..1 parameter along
 * that edge, and the parameter helpers convert between that form and a point.
 */
using System;
using RT_PCB;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.Common;
using static Melnotro.Pcb.Common.BaseGeometry;
using static Melnotro.Pcb.Common.RT_Geometry;
using static Melnotro.Pcb.Common.DistanceGeometry;
using Melnotro.Pcb.DataModel.Common;
using ShapeEdge;

namespace Melnotro.Pcb.DataModel {

    public sealed class PolyShapeUtils {

        /// <summary>
        /// Returns null when neither custom relief nor custom pad shapes are supported, or when
        /// aPrim is neither a pad nor a via. aTransformShape picks between the outline placed on
        /// the board (offset, rotated, moved) and the pad's untransformed custom shape. The caller
        /// disposes the result, as CreateDefaultCustomReliefOnLayer does.
        /// </summary>
        public static PolygonalShape GetPolyShapeForRelief(Primitive aPrim, TV7_LayerWrapper aLayer, bool aTransformShape) {

            // A via has a single size per layer, so the same value goes into both the X and Y
            // stack size of the first standard partition, giving a pad with equal X and Y size at
            // the via's position and hole size.
            Pad CreatePadFromVia(Via aVia) {
                // Shape comes from the via
                Pad vPadForShape = new Pad {
                    x = aVia.x,
                    y = aVia.y,
                    Layer = aLayer,
                    HoleSize = aVia.HoleSize,
                    StackSizeX = {
                        [TLayerPartition.LayerStandard1] = aVia.SizeOnLayer[aLayer]
                    },
                    StackSizeY = {
                        [TLayerPartition.LayerStandard1] = aVia.SizeOnLayer[aLayer]
                    },
                    OwnerBoard = aVia.OwnerBoard
                };
                return vPadForShape;
            }

            // Tries the pad's stored shape first and returns what Replicate gives rather than the
            // object the pad holds, so the caller's later dispose does not act on the pad's own
            // shape. Only when no stored shape exists is one built from the pad's geometry.
            PolygonalShape GetFromPad(Pad aPad) {
                PolygonalShape vRet = null;
                if (aTransformShape) {
                    vRet = aPad.ExtractShapeOnLayer(aLayer);
                } else {
                    vRet = aPad.CustomPolyShape[aLayer];
                }
                if (vRet != null) {
                    vRet = (PolygonalShape)vRet.Replicate();
                    return vRet;
                }
                // The third argument is true for every custom shape kind except ShapeFromSize.
                vRet = CustomPadShapeUtils.GetShapeFromPad(aPad, aLayer,
                        aPad.CustomShapeKind[aLayer] != TPadCustomShapeKind.ShapeFromSize, false, false, 0);
                if (vRet != null & aTransformShape) {
                    // The order matters: the pad offset is in the pad's local frame, so it is
                    // applied first and then rotated about the origin together with the shape.
                    // Only then is everything moved to the pad position. Moving to x,y before
                    // rotating would swing the shape around the board origin instead of the pad
                    // centre.
                    vRet.MoveByXY(aPad.XPadOffset[aLayer], aPad.YPadOffset[aLayer]);
                    vRet.RotateAroundXY(0, 0, aPad.Rotation);
                    vRet.MoveByXY(aPad.x, aPad.y);
                }
                return vRet;
            }

            // The temporary pad is disposed in the finally block, so it is released even when
            // building the shape throws.
            PolygonalShape GetFromVia(Via aVia) {
                Pad vPadForShape = CreatePadFromVia(aVia);
                try {
                    return GetFromPad(vPadForShape);
                } finally {
                    Helper.DisposeAndNull(ref vPadForShape);
                }
            }
            PolygonalShape vRet = null;
            if (!PcbCustomReliefDefs.SupportCustomRelief() && !ProductFeatures.PCB.Pad_CustomShape) {
                return vRet;
            }
            if (aPrim.ObjectID == TObjectId.ePadObject) {
                vRet = GetFromPad((Pad)aPrim);
            } else if (aPrim.ObjectID == TObjectId.eViaObject) {
                vRet = GetFromVia((Via)aPrim);
            }
            return vRet;
        }

        public static void GetClosestPoint(PolygonalShape aShape, TCoordPointWrapper aPoint, out TCoordPointWrapper resultPoint) {
            GetClosestPoint(aShape, aPoint, out resultPoint, out _, out _);
        }

        /// <summary>
        /// Scans every edge of the closed shape and keeps the one whose nearest point is strictly
        /// closest, so on a tie the earlier edge wins. With no points, the outputs stay at their
        /// defaults: a default point, parameter 0 and index 0. The index is the edge number i, and
        /// the parameter is recomputed each time a new minimum is found.
        /// </summary>
        public static void GetClosestPoint(PolygonalShape aShape, TCoordPointWrapper aPoint, out TCoordPointWrapper resultPoint, out double parameter, out int index) {
            resultPoint = default(TCoordPointWrapper);
            parameter = 0;
            index = 0;
            TShapeEdge vEdge;
            double vMinimalDist = double.MaxValue;
            double vDist;
            TCoordPointWrapper vReservedPoint = default, vEdgePoint = default;
            for (int i = 0, cnt = aShape.PointCount; i < cnt; i++) {
                vEdge = aShape.Edge[i];
                if (vEdge.IsArc()) {
                    TLowArc vArc = PcbCustomRelief_Tools.ToLowArc(vEdge);
                    // Both distance helpers write the nearest point on the edge into vEdgePoint.
                    // vReservedPoint is filled too, but only vEdgePoint is used here.
                    vDist = GetClosestPoints_BetweenPointAndArc(aPoint, ref vArc, ref vReservedPoint, ref vEdgePoint);
                } else {
                    vDist = GetClosestPoints_BetweenPointAndSegment(aPoint, PcbCustomRelief_Tools.ToCoordPoint(vEdge.Pt1), PcbCustomRelief_Tools.ToCoordPoint(vEdge.Pt2), ref vReservedPoint, ref vEdgePoint);
                }
                if (vDist < vMinimalDist) {
                    vMinimalDist = vDist;
                    resultPoint = vEdgePoint;
                    index = i;
                    // The parameter comes from the integer-rounded edge point, so it can differ
                    // slightly from the exact position on the edge.
                    parameter = PcbCustomRelief_Tools.GetParameter(vEdge, resultPoint);
                }
            }
        }
    }

    public static class PcbCustomRelief_Tools {

        /// <summary>
        /// Ray end coordinate, chosen large so that a ray cast from the pad centre reaches past any
        /// outline edge it should cross.
        /// </summary>
        private const double cDistRayLen = 9.9999e+08;

        /// <summary>
        /// Math.Round without a mode rounds midpoints to even, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        public static TCoordPointWrapper ToCoordPoint(TVector2D aVector2D) {
            return new TCoordPointWrapper {
                x = (int)Math.Round(aVector2D.x),
                y = (int)Math.Round(aVector2D.y)
            };
        }

        /// <summary>
        /// Throws for straight edges, so callers check IsArc first. The centre, radius and angles
        /// come from the arc's polysegment form, and the endpoints are rounded to integer
        /// coordinates.
        /// </summary>
        public static TLowArc ToLowArc(TShapeEdge aEdge) {
            if (!aEdge.IsArc()) {
                throw new Exception("The edge is not an arc");
            }
            TPolySegment vPolySegment = aEdge.AsPolySegment();
            TLowArc vLowArc = new TLowArc
            {
                Angle1 = vPolySegment.Angle1,
                Angle2 = vPolySegment.Angle2,
                Radius = vPolySegment.Radius,
                xC = vPolySegment.cx,
                yC = vPolySegment.cy,
                StartPt = ToCoordPoint(aEdge.Pt1),
                EndPt = ToCoordPoint(aEdge.Pt2)
            };
            return vLowArc;
        }

        /// <summary>
        /// Returns the sweep from angle1 to angle2 after NormalizeAngle. For example, 350 to 10
        /// gives a raw -340 before normalising. Equal angles are reported as 0 rather than passed
        /// to normalisation.
        /// </summary>
        public static double GetAngleRange(double angle1, double angle2) {
            double vAngleRange;
            if (BaseGeometry.AngleEqual(angle1, angle2)) {
                vAngleRange = 0;
            } else {
                vAngleRange = angle2 - angle1;
                BaseGeometry.NormalizeAngle(ref vAngleRange);
            }
            return vAngleRange;
        }

        /// <summary>
        /// Maps a point on an edge to a 0..1 position. On an arc this is the angular sweep from
        /// Angle1 to the point divided by the arc's full sweep; for example, with Angle1 0 and
        /// Angle2 90, a point at 45 gives 45/90 = 0.5. Points matching either end angle snap to
        /// exactly 0 or 1. On a straight edge it is the distance from Pt1 divided by the edge
        /// length.
        /// </summary>
        public static double GetParameter(TShapeEdge aEdge, TCoordPointWrapper aEdgePoint) {
            double vEdgeValue;
            double vPointAngle;
            TLowArc vArc;
            if (aEdge.IsArc()) {
                vArc = ToLowArc(aEdge);
                // The point's angle is measured around the arc centre, with the point passed
                // before the centre.
                vPointAngle = BaseGeometry.GetAngleFromPoints(aEdgePoint.x, aEdgePoint.y, vArc.xC, vArc.yC);
                if (BaseGeometry.AngleEqual(vPointAngle, vArc.Angle1)) {
                    vEdgeValue = 0.0;
                } else if (BaseGeometry.AngleEqual(vPointAngle, vArc.Angle2)) {
                    vEdgeValue = 1.0;
                } else {
                    vEdgeValue = GetAngleRange(vArc.Angle1, vPointAngle) / GetAngleRange(vArc.Angle1, vArc.Angle2);
                }
            } else {
                vEdgeValue = DistanceGeometry.DistPointPoint(aEdgePoint, ToCoordPoint(aEdge.Pt1)) / aEdge.Length();
            }
            return vEdgeValue;
        }

        /// <summary>
        /// Inverse of GetParameter. On an arc, the angle is Angle1 plus parameter times the sweep,
        /// placed at the arc radius. On a straight edge it interpolates linearly; for example, Pt1
        /// (0,0), Pt2 (100,50) and parameter 0.5 give (50,25). Both branches round the result to
        /// integer coordinates.
        /// </summary>
        public static TCoordPointWrapper GetPointByParameter(TShapeEdge aEdge, double aParameter) {
            double vPointAngle;
            TLowArc vArc;
            TVector2D vPoint = new TVector2D();
            TCoordPointWrapper vRet;
            if (aEdge.IsArc()) {
                vArc = ToLowArc(aEdge);
                vPointAngle = vArc.Angle1 + GetAngleRange(vArc.Angle1, vArc.Angle2) * aParameter;
                BaseGeometry.AngleToPoint(vArc.xC, vArc.yC, vPointAngle, vArc.Radius, ref vPoint.x, ref vPoint.y);
                vRet = ToCoordPoint(vPoint);
            } else {
                vPoint.x = aEdge.Pt1.x + (aEdge.Pt2.x - aEdge.Pt1.x) * aParameter;
                vPoint.y = aEdge.Pt1.y + (aEdge.Pt2.y - aEdge.Pt1.y) * aParameter;
                vRet = ToCoordPoint(vPoint);
            }
            return vRet;
        }

        /// <summary>
        /// Stops at the first edge, in edge order, that the segment meets, so the point reported
        /// need not be the nearest crossing over the whole shape. Only when a single arc is hit
        /// twice does it pick the hit nearer the segment start, comparing squared distances. When
        /// the result is false, aClosestIntersectPoint is left unchanged.
        /// </summary>
        public static bool LineSegmentIntersectPolyShape(PolygonalShape aShape, LineType aLineSegment, ref GeoPointType aClosestIntersectPoint) {
            TShapeEdge vEdge;
            bool vIntersect = false;
            int vIntersectCount = 0;
            GeoPointType vStartPoint = new GeoPointType();
            GeoPointType vIntersectPointA = new GeoPointType();
            GeoPointType vIntersectPointB = new GeoPointType();
            bool vRet = false;

            vStartPoint.x = aLineSegment.x1;
            vStartPoint.y = aLineSegment.y1;
            for (int i = 0, cnt = aShape.PointCount; i < cnt; i++) {
                vEdge = aShape.Edge[i];
                //For all edges in Shape
                if (vEdge.IsArc()) {
                    BaseGeometry.IntArcLine(vEdge.AsThinArc(),aLineSegment, ref vIntersectPointA, ref vIntersectPointB, ref vIntersectCount);
                    if (vIntersectCount > 0) {
                        vRet = true;
                        aClosestIntersectPoint = vIntersectPointA;
                        //see which intersect point is closer to start point
                        if ((vIntersectCount == 2) && 
                           (vStartPoint.DistQ(vIntersectPointB) < vStartPoint.DistQ(vIntersectPointA)))
                        {
                            aClosestIntersectPoint = vIntersectPointB;
                        }
                        return vRet;
                    }
                } else {
                    BaseGeometry.LineLineInt(vEdge.AsLineType(), aLineSegment, true, ref vIntersectPointA, ref vIntersect);
                    if (vIntersect) {
                        vRet = true;
                        aClosestIntersectPoint = vIntersectPointA;
                        return vRet;
                    }
                }
            }
            return vRet;
        }

        /// <summary>
        /// Does nothing unless custom relief is supported and aPrim is a StackObject. Layers are
        /// chosen by pad mode: manual uses only the first standard layer, top-middle-bottom uses
        /// three layers, and full stack uses every signal layer from the iterator. Any other mode
        /// touches no layer.
        /// </summary>
        public static void CreateDefaultCustomReliefs(Primitive aPrim) {
            if (!PcbCustomReliefDefs.SupportCustomRelief() || aPrim is not StackObject) {
                return;
            }
            StackObject stackObj = (StackObject)aPrim;

            void GenerateCustomReliefsOnLayer(TV7_LayerWrapper aLayer) {
                // Only layers whose thermal relief type is custom get entries, and a layer that
                // already has at least one entry keeps it untouched.
                if (stackObj.ThermalReliefDataType[aLayer] != TPadViaThermalReliefDataType.eCustom) {
                    return;
                }
                if ((stackObj.CustomReliefInfo[aLayer] != null) && (stackObj.CustomReliefInfo[aLayer].Count() > 0)) {
                    return;
                }
                // This can store null when no outline could be built for the layer.
                stackObj.CustomReliefInfo[aLayer] = CreateDefaultCustomReliefOnLayer(aPrim, aLayer, true);
            }

            // The edits are bracketed by BeginModify and EndModify, and EndModify sits in finally
            // so it runs even if generation throws.
            stackObj.BeginModify(true);
            try {
                switch (stackObj.Mode) {
                    case TPadMode.ePadManual:
                        GenerateCustomReliefsOnLayer(TLayerPartition.LayerStandard1);
                        break;
                    case TPadMode.ePadTopMiddleBottom:
                        GenerateCustomReliefsOnLayer(TLayerPartition.LayerStandard1);
                        GenerateCustomReliefsOnLayer(TLayerConstant.LayerMiddle);
                        GenerateCustomReliefsOnLayer(TLayerPartition.LayerStandard3);
                        break;
                    case TPadMode.ePadFullStack:
                        IPCB_LayerIterator iter = stackObj.StackLayerIterator();
                        iter.AddFilter_SignalLayers();
                        while (iter.Next()) {
                            GenerateCustomReliefsOnLayer(iter.Layer());
                        }
                        break;
                }
            } finally {
                stackObj.EndModify();
            }
        }

        /// <summary>
        /// After the guard, it delegates to the local function of the same name declared below.
        /// Local functions declared after the return are still callable, and the helpers in between
        /// share aPrim, aLayer and stackObj.
        /// </summary>
        public static CustomReliefInfo CreateDefaultCustomReliefOnLayer(Primitive aPrim, TV7_LayerWrapper aLayer, bool aIsDefault = false) {
            CustomReliefInfo vRet = null;

            if (!PcbCustomReliefDefs.SupportCustomRelief() || aPrim is not StackObject) {
                return vRet;
            }
            StackObject stackObj = (StackObject)aPrim;
            vRet = CreateDefaultCustomReliefOnLayer(aLayer, aIsDefault);
            return vRet;

            // Rays start at the pad's offset applied to all layers, or at the origin for a via.
            // This matches the untransformed shape that the local builder requests.
            TCoordPointWrapper GetReliefOffset()
            {
                TCoordPointWrapper vRelOffset = TCoordPointWrapper.FactoryCreate(0, 0);
                if (aPrim is Pad)  {
                    vRelOffset = TCoordPointWrapper.FactoryCreate(((Pad)aPrim).XPadOffsetAll, ((Pad)aPrim).YPadOffsetAll);
                }
                return vRelOffset;
            }

            // For a pad wider than tall, the ray is shifted along x by half the size difference
            // toward the side its x points to. The sign of the dot product with (1,0) is just the
            // sign of x, and 0 when x is 0. Example: X size 100, Y size 60, and a ray toward
            // (+len, +len) gives (100-60)/2 = +20.
            double GetReliefOffsetRayX(double x, double y) {
                double vAdjustX, vAdjustY;
                double vOffset = 0;
                if (aPrim is Pad)  {
                    vAdjustX = ((Pad)aPrim).XSizeOnLayer[aLayer];
                    vAdjustY = ((Pad)aPrim).YSizeOnLayer[aLayer];
                    if (vAdjustX > vAdjustY) {
                        vOffset = (vAdjustX - vAdjustY) / 2 * Math.Sign(RT_Geometry.DotProduct(RT_Geometry.Vector2D(1, 0), RT_Geometry.Vector2D(x, y)));
                    }
                }
                return vOffset;
            }

            // Same as the x shift but for a pad taller than wide, shifting along y by the sign of
            // the ray's y.
            double GetReliefOffsetRayY(double x, double y) {
                double vAdjustX, vAdjustY;
                double vOffset = 0;
                if (aPrim is Pad)  {
                    vAdjustX = ((Pad)aPrim).XSizeOnLayer[aLayer];
                    vAdjustY = ((Pad)aPrim).YSizeOnLayer[aLayer];
                    if (vAdjustY > vAdjustX) {
                        vOffset = (vAdjustY - vAdjustX) / 2 * Math.Sign(RT_Geometry.DotProduct(RT_Geometry.Vector2D(0, 1), RT_Geometry.Vector2D(x, y)));
                    }
                }
                return vOffset;
            }

            // The start and end move by the same adjustment, so the ray keeps direction (x,y) and
            // only its origin slides.
            LineType MakeRay(double x, double y)
            {
                LineType ret = new LineType();
                TCoordPointWrapper vRelOffset = GetReliefOffset();
                double vAdjustX = GetReliefOffsetRayX(x, y);
                double vAdjustY = GetReliefOffsetRayY(x, y);
                ret.x1 = vRelOffset.x + vAdjustX;
                ret.y1 = vRelOffset.y + vAdjustY;
                ret.x2 = x + vAdjustX;
                ret.y2 = y + vAdjustY;
                return ret;
            }

            // True when the pad is taller than wide. In that case the two-ray diagonals are
            // mirrored to the other diagonal.
            bool IsHorizontalReliefCorrectionPerformed()
            {
                return (aPrim is Pad) && (((Pad)aPrim).YSizeOnLayer[aLayer] > ((Pad)aPrim).XSizeOnLayer[aLayer]);
            }

            // Two entries form one line through the centre. e0 gives the (+,+)/(-,-) diagonal,
            // e270 the (-,+)/(+,-) diagonal, and each swaps to the other diagonal for a pad taller
            // than wide. e90 gives a horizontal line and e180 a vertical one.
            void GenRotatedTestRaysForDiagonalConductor(TPolygonReliefAngle aRotation, ref LineType[] aTestRays) {
                switch (aRotation) {
                    case TPolygonReliefAngle.e0:
                        aTestRays[0] = MakeRay(cDistRayLen, cDistRayLen);
                        aTestRays[1] = MakeRay(-cDistRayLen, -cDistRayLen);
                        if (IsHorizontalReliefCorrectionPerformed()) {
                            aTestRays[0] = MakeRay(-cDistRayLen, cDistRayLen);
                            aTestRays[1] = MakeRay(cDistRayLen, -cDistRayLen);
                        }
                        break;
                    case TPolygonReliefAngle.e90:
                        aTestRays[0] = MakeRay(cDistRayLen, 0);
                        aTestRays[1] = MakeRay(-cDistRayLen, 0);
                        break;
                    case TPolygonReliefAngle.e180:
                        aTestRays[0] = MakeRay(0, cDistRayLen);
                        aTestRays[1] = MakeRay(0, -cDistRayLen);
                        break;
                    case TPolygonReliefAngle.e270:
                        aTestRays[0] = MakeRay(-cDistRayLen, cDistRayLen);
                        aTestRays[1] = MakeRay(cDistRayLen, -cDistRayLen);
                        if (IsHorizontalReliefCorrectionPerformed()) {
                            aTestRays[0] = MakeRay(cDistRayLen, cDistRayLen);
                            aTestRays[1] = MakeRay(-cDistRayLen, -cDistRayLen);
                        }
                        break;
                    default:
                        break;
                }
            }

            // With four entries, e90 and e180 give the four axis directions, while e0 and e270
            // give the four diagonals. Any other rotation leaves the array as it was resized.
            void GenRotatedTestRaysForDiagonalReliefConductors(TPolygonReliefAngle aRotation, ref LineType[] aTestRays) {
                if (aRotation is TPolygonReliefAngle.e90 or TPolygonReliefAngle.e180) {
                    aTestRays[0] = MakeRay(cDistRayLen, 0);
                    aTestRays[1] = MakeRay(0, cDistRayLen);
                    aTestRays[2] = MakeRay(-cDistRayLen, 0);
                    aTestRays[3] = MakeRay(0, -cDistRayLen);
                } else if (aRotation is TPolygonReliefAngle.e0 or TPolygonReliefAngle.e270) {
                    aTestRays[0] = MakeRay(cDistRayLen, cDistRayLen);
                    aTestRays[1] = MakeRay(-cDistRayLen, cDistRayLen);
                    aTestRays[2] = MakeRay(-cDistRayLen, -cDistRayLen);
                    aTestRays[3] = MakeRay(cDistRayLen, -cDistRayLen);
                }
            }

            // Works on the untransformed outline, because the rays are built in the pad's own
            // frame, and returns null when no outline exists. With ConductorByPadEdge set, every
            // edge gets one entry at parameter 0.5, its midpoint. Otherwise the ray array is sized
            // to Entries, and only 2 or 4 entries get rays filled in.
            CustomReliefInfo CreateDefaultCustomReliefOnLayer(TV7_LayerWrapper aLayer1, bool aIsDefault1 = false) {
                PolygonalShape vShape = null;
                global::PcbCustomReliefDefs.TCustomRelief vWorkRelief = new global::PcbCustomReliefDefs.TCustomRelief();
                CustomReliefInfo vRelief;
                LineType[] vTestRays = null;
                TCoordPointWrapper vReservedPoint;
                GeoPointType vIntersectPoint = new GeoPointType();
                TPadViaThermalReliefData vCurrLayerCustomReliefData;
                CustomReliefInfo vRet = null;

                vCurrLayerCustomReliefData = stackObj.ThermalReliefData[aLayer1];
                vShape = PolyShapeUtils.GetPolyShapeForRelief(aPrim, aLayer1, false);
                if (vShape == null) {
                    return vRet;
                }
                try {
                    vRelief = new CustomReliefInfo(true);
                    if (vCurrLayerCustomReliefData.ConductorByPadEdge) {
                        for (int i = 0, cnt = vShape.PointCount; i < cnt; i++) {
                            vWorkRelief.Parameter = 0.5;
                            vWorkRelief.Index = i;
                            vRelief.Add(vWorkRelief);
                        }
                    }
                    else {
                        Array.Resize(ref vTestRays, (int)vCurrLayerCustomReliefData.Entries);
                        if (vCurrLayerCustomReliefData.Entries == 4) {
                            GenRotatedTestRaysForDiagonalReliefConductors(vCurrLayerCustomReliefData.Rotation, ref vTestRays);
                        } else if (vCurrLayerCustomReliefData.Entries == 2) {
                            GenRotatedTestRaysForDiagonalConductor(vCurrLayerCustomReliefData.Rotation, ref vTestRays);
                        }
                        foreach (var testRay in vTestRays) {
                            if (LineSegmentIntersectPolyShape(vShape, testRay, ref vIntersectPoint)) {
                                // The ray test yields only a point, so it is rounded and snapped
                                // back onto the outline to obtain the edge index and parameter
                                // that a relief entry stores.
                                PolyShapeUtils.GetClosestPoint(vShape, TCoordPointWrapper.FactoryCreate((int)Math.Round(vIntersectPoint.x),
                                    (int)Math.Round(vIntersectPoint.y)), out vReservedPoint, out vWorkRelief.Parameter, out vWorkRelief.Index);
                                vRelief.Add(vWorkRelief);
                            }
                        }
                    }
                }
                finally {
                    // The outline is disposed even on failure. The relief keeps only indices and
                    // parameters taken from it, not the shape itself.
                    Helper.DisposeAndNull(ref vShape);
                }
                vRet = vRelief;
                return vRet;
            }
        }
    }
}
