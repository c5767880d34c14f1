/*
 * Turns Allegro pad geometry into pad and region objects on the PCB board, and creates the board's
 * nets. GetPadShapeData reads a pin's container of Allegro objects and works out a PadShapeData.
 * It picks a shape kind, size, rotation, corner percentage, slot flag, plane connection and
 * custom-shape objects, or a ready-made custom region. ConvertObjShapeToPadForLayer then writes
 * that record onto one layer of an existing pad, swapping top and bottom for mirrored parts.
 * GetFingerPadFromContainer and CreateCircleRegion build regions from specific outlines.
 * TranslateNetList walks the connectivity view and creates or reuses a net for each Allegro net,
 * attaching rules to each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Importers.Allegro;
using Melnotro.Importers.Allegro.AllegroFile;
using Melnotro.Importers.Allegro.Utils;
using Melnotro.Importers.Allegro.WIP.AllegroFileStubs.Utils;
using DXP;
using PCB;
using RT_PCB;
using static Melnotro.Importers.Allegro.AllegroFile.AllegroFile;

namespace Melnotro.Importers.Allegro.AllegroFile
{
    public static partial class AllegroTranslator
    {
        public partial class TAllegroTranslator
        {
            /// <summary>
            /// Builds a filled copper region on the shape's layer, shaped as a circle from four
            /// quarter arcs around (Data1, Data2). It returns null when the layer does not map, the
            /// shape name lacks CIRCLE, the shape is unfilled, or the factory result is not a
            /// region shape.
            /// </summary>
            private IPCB_Region CreateCircleRegion(TAllegroObjShape aShape)
            {
                PCB.V7_Layer aCylelorLayer;
                IPCB_Region Result = null;
                aCylelorLayer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
                // All three conditions must pass; the CIRCLE test ignores case, so "Circle" and
                // "circle" both qualify.
                if (aCylelorLayer.ToTV6() == PCB.V7_Layer.NoLayer().ToTV6() || AllegroUtils.ContainsIgnoreCase(aShape.Shape, "CIRCLE") == false || aShape.FilledFlag == false)
                {
                    return Result;
                }
                IPCB_Region Region = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eRegionObject) as IPCB_Region;
                if (Region == null)
                {
                    return Result;
                }
                IPCB_RegionShape RegionShape = Region as IPCB_RegionShape;
                if (RegionShape == null)
                {
                    return Result;
                }
                // Data3 is treated as the diameter and halved with integer division. For example,
                // Data3 = 601 gives radius 300.
                int radius = aShape.Data3 / 2;
                Region.SetState_Kind(TRegionKind.eRegionKind_Copper);
                Region.SetState_V7Layer(aCylelorLayer.Data);
                // The count is raised to 5 first so that index 4 can be written below.
                RegionShape.SetState_ShapeSegmentCount(5);
                // Each arc starts on the circle at 0°, 90°, 180° and 270° and sweeps 90°. With
                // center (1000, 2000) and radius 300, the start vertices are (1300,2000),
                // (1000,2300), (700,2000) and (1000,1700).
                TPolySegment PolySegment = new TPolySegment();
                PolySegment.Kind = TPolySegmentType.ePolySegmentArc;
                PolySegment.vx = aShape.Data1 + radius;
                PolySegment.vy = aShape.Data2;
                PolySegment.cx = aShape.Data1;
                PolySegment.cy = aShape.Data2;
                PolySegment.Radius = radius;
                PolySegment.Angle1 = 0.0;
                PolySegment.Angle2 = 90.0;
                RegionShape.SetState_ShapeSegment(0, PolySegment);
                PolySegment.Kind = TPolySegmentType.ePolySegmentArc;
                PolySegment.vx = aShape.Data1;
                PolySegment.vy = aShape.Data2 + radius;
                PolySegment.cx = aShape.Data1;
                PolySegment.cy = aShape.Data2;
                PolySegment.Radius = radius;
                PolySegment.Angle1 = 90.0;
                PolySegment.Angle2 = 180.0;
                RegionShape.SetState_ShapeSegment(1, PolySegment);
                PolySegment.Kind = TPolySegmentType.ePolySegmentArc;
                PolySegment.vx = aShape.Data1 - radius;
                PolySegment.vy = aShape.Data2;
                PolySegment.cx = aShape.Data1;
                PolySegment.cy = aShape.Data2;
                PolySegment.Radius = radius;
                PolySegment.Angle1 = 180.0;
                PolySegment.Angle2 = 270.0;
                RegionShape.SetState_ShapeSegment(2, PolySegment);
                PolySegment.Kind = TPolySegmentType.ePolySegmentArc;
                PolySegment.vx = aShape.Data1;
                PolySegment.vy = aShape.Data2 - radius;
                PolySegment.cx = aShape.Data1;
                PolySegment.cy = aShape.Data2;
                PolySegment.Radius = radius;
                PolySegment.Angle1 = 270.0;
                PolySegment.Angle2 = 360.0;
                RegionShape.SetState_ShapeSegment(3, PolySegment);
                // Segment 4 is a line-type copy of segment 0's vertex: the first arc's start point
                // with the arc fields cleared.
                PolySegment = RegionShape.GetState_ShapeSegment(0);
                PolySegment.Kind = TPolySegmentType.ePolySegmentLine;
                PolySegment.cx = 0;
                PolySegment.cy = 0;
                PolySegment.Radius = 0;
                PolySegment.Angle1 = 0.0;
                PolySegment.Angle2 = 0.0;
                RegionShape.SetState_ShapeSegment(4, PolySegment);
                // The count is cut back to four before the contour is built, so only the four arcs
                // take part in UpdateContourFromShape.
                RegionShape.SetState_ShapeSegmentCount(4);
                // Rebuilds the region's contour from the segment list just set; without this the
                // region keeps no outline from these segments.
                RegionShape.UpdateContourFromShape(true);
                return Region;
            }
            /// <summary>
            /// Recognises a finger outline made of exactly three lines and one arc, and measures
            /// it. It derives width, height, arc radius and rotation, then hands these to
            /// CreateFingerPadRegion along with the pin, layer, mirror flag and offset. It returns
            /// null when the container does not match that pattern.
            /// </summary>
            private IPCB_Region GetFingerPadFromContainer(TAllegroContainer aContainer, TAllegroPin pin, PCB.V7_Layer cylelorLayer, bool mirror, out int aWidth, out int aHeight, out int aRadius, out double aRot, TCoordPoint offset = default(TCoordPoint))
            {
                IPCB_Region Result = null;
                // The out values are zeroed first, so every early null return still leaves them
                // defined as zero.
                aWidth = 0;
                aHeight = 0;
                aRadius = 0;
                aRot = 0.0;

                // Fewer than four objects cannot hold three lines plus an arc.
                if (aContainer.Pins.Count < 4)
                {
                    return Result;
                }

                List<TAllegroLine> lines = new List<TAllegroLine>();
                List<TAllegroArc> arcs = new List<TAllegroArc>();

                // Sorts objects into arcs and lines; any other object type ends the test at once
                // with null.
                for (int i = 0, iCount = aContainer.Pins.Count; i < iCount; i++)
                {
                    TAllegroObj aObj = aContainer.Pins[i];

                    if (aObj is TAllegroArc)
                    {
                        TAllegroArc arc = (TAllegroArc)aObj;
                        arcs.Add(arc);
                    }
                    else if (aObj is TAllegroLine)
                    {
                        TAllegroLine line = (TAllegroLine)aObj;
                        lines.Add(line);
                    }
                    else
                    {
                        return Result;
                    }
                }

                double height = 0;
                double width = 0;

                double len1, len2, len3;

                // This makes the container exactly four objects: three lines and one arc.
                if (lines.Count != 3 || arcs.Count != 1)
                {
                    return Result;
                }


                TAllegroLine line1 = lines[0], line2 = lines[1];
                len1 = AllegroUtils.DistanceSegmentToSegment(line1.StartPt.x, line1.StartPt.y, line1.EndPt.x, line1.EndPt.y, line2.StartPt.x, line2.StartPt.y, line2.EndPt.x, line2.EndPt.y);

                line1 = lines[1];
                line2 = lines[2];
                len2 = AllegroUtils.DistanceSegmentToSegment(line1.StartPt.x, line1.StartPt.y, line1.EndPt.x, line1.EndPt.y, line2.StartPt.x, line2.StartPt.y, line2.EndPt.x, line2.EndPt.y);

                line1 = lines[0];
                line2 = lines[2];
                len3 = AllegroUtils.DistanceSegmentToSegment(line1.StartPt.x, line1.StartPt.y, line1.EndPt.x, line1.EndPt.y, line2.StartPt.x, line2.StartPt.y, line2.EndPt.x, line2.EndPt.y);


                if (len1 == 0 && len2 == 0)
                {
                    height = AllegroUtils.Distance(lines[1].StartPt.x, lines[1].StartPt.y, lines[1].EndPt.x, lines[1].EndPt.y);
                    width = AllegroUtils.Distance(lines[0].StartPt.x, lines[0].StartPt.y, lines[0].EndPt.x, lines[0].EndPt.y);
                }
                else if (len1 == 0 && len3 == 0)
                {
                    height = AllegroUtils.Distance(lines[0].StartPt.x, lines[0].StartPt.y, lines[0].EndPt.x, lines[0].EndPt.y);
                    width = AllegroUtils.Distance(lines[2].StartPt.x, lines[2].StartPt.y, lines[2].EndPt.x, lines[2].EndPt.y);
                }
                else if (len2 == 0 && len3 == 0)
                {
                    height = AllegroUtils.Distance(lines[2].StartPt.x, lines[2].StartPt.y, lines[2].EndPt.x, lines[2].EndPt.y);
                    width = AllegroUtils.Distance(lines[0].StartPt.x, lines[0].StartPt.y, lines[0].EndPt.x, lines[0].EndPt.y);
                }

                // Lengths are rounded to the nearest whole unit; for example, 99.6 becomes 100.
                aWidth = (int)Math.Round(width);
                aHeight = (int)Math.Round(height);
                aRadius = arcs[0].Radius;

                // Rotation comes only from the arc, through GetFingerRotation.
                aRot = GetFingerRotation(arcs[0]);

                // Mirroring turns the finger round by adding 180. The result is not wrapped back
                // into 0–360 here, so 270 becomes 450.
                if (mirror)
                {
                    aRot += 180;
                }

                IPCB_Region iRegion = null;
                // The region is returned as built; callers such as GetPadShapeData use only its
                // non-null result and the out values.
                iRegion = CreateFingerPadRegion(aRadius, aRot, aWidth, aHeight, offset, pin, cylelorLayer, mirror);
                return iRegion;
            }
            /// <summary>
            /// Decides how one pin's pad looks on one layer from the objects in its container. A
            /// single Allegro shape object is read from its Data fields. Otherwise the name and the
            /// line/arc geometry select square, rectangle, oblong, circle, finger,
            /// rounded-rectangle, arc or octagon handling. A few cases return early with a custom
            /// region or finger data; the rest fall through to one common PadShapeData.
            /// </summary>
            private PadShapeData GetPadShapeData(TAllegroPin pin, TAllegroContainer aContainer, PCB.V7_Layer cylelorLayer, bool mirrored)
            {
                // Objects whose class is PIN are grouped by their graphic data name instead, so
                // pin graphics of different kinds count as different classes.
                string GetObjClass(TAllegroObj obj)
                {
                    string objClass = obj.AllegroClass;
                    if (StringUtils.SameText(objClass, "PIN"))
                    {
                        objClass = obj.GraphicDataName;
                    }
                    return objClass;
                }

                TShape padShape = TShape.eNoShape;
                int width = 0;
                int height = 0;
                int cornerRadius = 0;
                byte crnrpct = 0;
                double rotation = 0.0;
                bool isCon2Pln = false;
                TExtendedHoleType? holeType = null;
                // The pin's pad shape name is the default classifier. It is overwritten by a
                // single shape object's name, or by "Shape" when classes differ.
                string shapeName = pin.PadShapeName;
                List<TAllegroObj> customShapeObjList = null;

                // A container holding exactly one shape object takes its size straight from Data3
                // (width) and Data4 (height).
                if (aContainer.Pins.Count == 1 && aContainer.Pins[0] is TAllegroObjShape objShape)
                {
                    shapeName = objShape.Shape;
                    // The name tests run in this order and the first substring match wins. A name
                    // containing both Square and Rectangle is therefore treated as Square.
                    if (AllegroUtils.ContainsIgnoreCase(shapeName, "Square"))
                    {
                        padShape = ConvertAllegroPadShapeToCylelorShape(objShape.Shape);
                        if (padShape == TShape.eNoShape)
                        {
                            padShape = TShape.eRectangular;
                        }
                        width = objShape.Data3;
                        height = objShape.Data4;
                        rotation = 0.0;
                        if (cylelorLayer.IsInternalPlaneLayer())
                        {
                            isCon2Pln = false;
                        }
                    }
                    else if (AllegroUtils.ContainsIgnoreCase(shapeName, "Rectangle"))
                    {
                        // When the pin location lies more than 10 units from the shape's
                        // Data1/Data2 point in x or y, on a signal layer, the shape becomes a
                        // custom region. The returned record then carries only that region.
                        // Otherwise, or if region creation fails, a plain rectangle is used.
                        if (Math.Abs(pin.Location.x - objShape.Data1) > 10 || Math.Abs(pin.Location.y - objShape.Data2) > 10)
                        {
                            if (cylelorLayer.IsSignalLayer())
                            {
                                IPCB_Region shapeRegion = CreateShapeRegion(objShape, false);
                                if (shapeRegion != null)
                                {
                                    return new PadShapeData(shapeName)
                                    {
                                        CustomShapeRegion = shapeRegion
                                    };
                                }
                            }
                        }
                        padShape = TShape.eRectangular;
                        width = objShape.Data3;
                        height = objShape.Data4;
                        rotation = 0.0;
                        if (cylelorLayer.IsInternalPlaneLayer())
                        {
                            isCon2Pln = false;
                        }
                    }
                    else if (AllegroUtils.ContainsIgnoreCase(shapeName, "Oblong"))
                    {
                        // Oblongs become rounded pads and mark a slot hole;
                        // ConvertObjShapeToPadForLayer later sets the pad's hole type from this.
                        padShape = TShape.eRounded;
                        width = objShape.Data3;
                        height = objShape.Data4;
                        rotation = 0.0;
                        holeType = TExtendedHoleType.eSlotHole;
                        if (cylelorLayer.IsInternalPlaneLayer())
                        {
                            isCon2Pln = false;
                        }
                    }
                    else if (AllegroUtils.ContainsIgnoreCase(shapeName, "Shape"))
                    {
                        // On a plane layer this branch only decides plane connection. The cleared
                        // name keeps the final custom-object collection from running.
                        if (cylelorLayer.IsInternalPlaneLayer())
                        {
                            TAllegroLine planeLine = aContainer.Pins[0] as TAllegroLine;
                            if (planeLine != null && planeLine.IsPlaneConnect)
                            {
                                isCon2Pln = true;
                            }
                            else
                            {
                                isCon2Pln = false;
                            }

                            shapeName = "";
                        }
                        else
                        {
                            padShape = TShape.eOctagonal;
                            // Off plane layers the generic shape becomes a 1 mil octagon. The name
                            // stays "Shape" so the container's lines are gathered as custom-shape
                            // objects at the end.
                            width = Melnotro.Importers.Allegro.AllegroFile.AllegroFile.ConvertFloatStrToDbUnits("1mil");
                            height = width;
                            shapeName = "Shape";
                        }
                    }
                    else
                    {
                        padShape = ConvertAllegroPadShapeToCylelorShape(objShape.Shape);
                        width = objShape.Data3;
                        height = objShape.Data4;
                        rotation = 0.0;
                        if (cylelorLayer.IsInternalPlaneLayer())
                        {
                            isCon2Pln = false;
                        }
                    }
                }
                else
                {
                    // If any object's class differs from the first one's, the name is forced to
                    // "Shape" and the geometric tests in the Shape branch decide the pad. This
                    // step reads Pins[0], so the container must not be empty here.
                    string firstClass = GetObjClass(aContainer.Pins[0]);
                    for (int index = 1, count = aContainer.Pins.Count; index < count; index++)
                    {
                        TAllegroObj obj = aContainer.Pins[index];
                        if (!StringUtils.SameText(firstClass, GetObjClass(obj)))
                        {
                            shapeName = "Shape";
                            break;
                        }
                    }

                    // The Circle case applies only to a lone arc; the pad diameter is twice its
                    // radius and plane connection comes from the arc.
                    if (AllegroUtils.ContainsIgnoreCase(shapeName, "Circle") && aContainer.Pins.Count == 1 && aContainer.Pins[0] is TAllegroArc circleArc)
                    {
                        padShape = TShape.eRounded;
                        width = circleArc.Radius * 2;
                        height = width;
                        isCon2Pln = circleArc.IsPlaneConnect;
                    }
                    else if (AllegroUtils.ContainsIgnoreCase(shapeName, "Square"))
                    {
                        padShape = TShape.eRectangular;
                        // Expects the first object to be a line, since the cast throws otherwise.
                        // Its length gives both sides and its start-to-end angle gives the
                        // rotation.
                        TAllegroLine squareLine = (TAllegroLine)aContainer.Pins[0];
                        double angle = BaseGeometry.GetAngleFromPoints(squareLine.StartPt, squareLine.EndPt);
                        width = BaseGeometry.Distance(squareLine.StartPt, squareLine.EndPt);
                        height = width;
                        rotation = angle;
                        if (cylelorLayer.IsInternalPlaneLayer())
                        {
                            isCon2Pln = false;
                        }
                    }
                    else if (AllegroUtils.ContainsIgnoreCase(shapeName, "Rectangle"))
                    {
                        padShape = TShape.eRectangular;
                        // Needs at least two lines: the first gives width, the second height. The
                        // angle is measured from end to start, the reverse of the Square case.
                        TAllegroLine firstLine = (TAllegroLine)aContainer.Pins[0];
                        int firstLength = BaseGeometry.Distance(firstLine.StartPt, firstLine.EndPt);
                        TAllegroLine secondLine = (TAllegroLine)aContainer.Pins[1];
                        int secondLength = BaseGeometry.Distance(secondLine.StartPt, secondLine.EndPt);
                        double angle = BaseGeometry.GetAngleFromPoints(firstLine.EndPt, firstLine.StartPt);
                        rotation = angle;
                        width = firstLength;
                        height = secondLength;
                    }
                    else if (AllegroUtils.ContainsIgnoreCase(shapeName, "Oblong"))
                    {
                        padShape = TShape.eRounded;
                        // Width is the line length plus half the arc diameter, and height is the
                        // arc diameter. If either helper finds nothing, that dimension stays 0.
                        TAllegroLine oblongLine = GetOblongLine(aContainer.Pins);
                        TAllegroArc oblongArc = GetOblongArc(aContainer.Pins);
                        if (oblongArc != null)
                        {
                            height = oblongArc.Radius * 2;
                        }

                        if (oblongLine != null)
                        {
                            // Example: a line of 200 and an arc radius of 25 give height 50 and
                            // width 200 + 50/2 = 225.
                            width = BaseGeometry.Distance(oblongLine.StartPt, oblongLine.EndPt) + height / 2;
                            double angle = BaseGeometry.GetAngleFromPoints(oblongLine.StartPt, oblongLine.EndPt);
                            // Names containing Oblong_y turn the angle by +90 and Oblong_x by −90;
                            // other Oblong names keep the line angle.
                            if (AllegroUtils.ContainsIgnoreCase(shapeName, "Oblong_y"))
                            {
                                angle += 90.0;
                            }
                            else if (AllegroUtils.ContainsIgnoreCase(shapeName, "Oblong_x"))
                            {
                                angle -= 90.0;
                            }

                            rotation = angle;
                            holeType = TExtendedHoleType.eSlotHole;
                            if (cylelorLayer.IsInternalPlaneLayer())
                            {
                                isCon2Pln = false;
                            }
                        }
                    }
                    else if (AllegroUtils.ContainsIgnoreCase(shapeName, "Shape") || AllegroUtils.ContainsIgnoreCase(shapeName, "Line") || AllegroUtils.ContainsIgnoreCase(shapeName, "Pin"))
                    {
                        // On plane layers only the first object's plane-connect flag matters, and
                        // that object must be a line.
                        if (cylelorLayer.IsInternalPlaneLayer())
                        {
                            TAllegroLine planeLine = (TAllegroLine)aContainer.Pins[0];
                            if (planeLine.IsPlaneConnect)
                            {
                                isCon2Pln = true;
                            }
                            else
                            {
                                isCon2Pln = false;
                            }

                            shapeName = "";
                        }
                        else
                        {
                            // 根据传入的pad形状，来推测是否要重新设计成手指状的pad
                            int fingerWidth;
                            int fingerHeight;
                            int fingerRadius;
                            double fingerRotation;
                            // Finger detection is tried first. Its result is used only when the
                            // rectangle-corners custom-shape option is enabled, and then only the
                            // container's lines go into the custom object list.
                            if (GetFingerPadFromContainer(aContainer, pin, cylelorLayer, mirrored, out fingerWidth, out fingerHeight, out fingerRadius, out fingerRotation) != null && InternalOptionsHelper.IsPCBPadCustomShapeRectanglesCornersEnabled())
                            {
                                shapeName = "Shape";
                                return new PadShapeData(shapeName)
                                {
                                    CustomShapeForFingerPad = true,
                                    PadShape = TShape.eCustomShape,
                                    Width = fingerWidth,
                                    Height = fingerHeight,
                                    Radius = fingerRadius,
                                    PadRotation = fingerRotation,
                                    CustomShapeObjList = aContainer.Pins.OfType<TAllegroLine>().Cast<TAllegroObj>().ToList()
                                };
                            }

                            // The ...8 helper is tried before the ...4 helper; each fills height,
                            // width, corner radius and rotation through ref when it succeeds.
                            if (GetPinRoundedRectParamsFromContainedObjs8(aContainer, ref height, ref width, ref cornerRadius, ref rotation))
                            {
                                padShape = TShape.eRoundedRectangular;
                                // Corner percentage is the corner radius as a share of half the
                                // width. For example, radius 10 and width 100 give 10 × 200 / 100
                                // = 20.
                                crnrpct = (byte)BaseGeometry.Nearest((double)(cornerRadius * 200) / width);
                                shapeName = "";
                            }
                            else if (GetPinRoundedRectParamsFromContainedObjs4(aContainer, ref height, ref width, ref cornerRadius, ref rotation))
                            {
                                // A match from the ...4 helper is drawn as a fully rounded pad,
                                // with the corner percentage at 100.
                                padShape = TShape.eRounded;
                                crnrpct = 100;
                                shapeName = "";
                            }
                            else if (aContainer.Pins[0] is TAllegroArc && aContainer.Pins[0].ObjSubType == TAllegroObjType.eAllegroPolygon)
                            {
                                // 圆弧的
                                shapeName = "ARC";
                                padShape = TShape.eRounded;
                                // A lone polygon arc becomes a round pad whose diameter is twice
                                // its radius.
                                TAllegroArc polygonArc = (TAllegroArc)aContainer.Pins[0];
                                width = polygonArc.Radius * 2;
                                height = width;
                                isCon2Pln = polygonArc.IsPlaneConnect;
                            }
                            else
                            {
                                // When nothing else matches, the result is the same 1 mil octagon
                                // named "Shape" as in the single-shape branch.
                                padShape = TShape.eOctagonal;
                                width = Melnotro.Importers.Allegro.AllegroFile.AllegroFile.ConvertFloatStrToDbUnits("1mil");
                                height = width;
                                shapeName = "Shape";
                            }
                        }
                    }
                }

                // A negative angle is wrapped once, so −90 becomes 270. Angles of 360 or more are
                // left as they are.
                if (rotation < 0.0)
                {
                    rotation += 360.0;
                }

                // Names containing Shape or Pin carry the container's lines, and only its lines,
                // as custom-shape objects; arcs are dropped by OfType.
                if (AllegroUtils.ContainsIgnoreCase(shapeName, "Shape") || AllegroUtils.ContainsIgnoreCase(shapeName, "Pin"))
                {
                    customShapeObjList = aContainer.Pins.OfType<TAllegroLine>().Cast<TAllegroObj>().ToList();
                }

                // Radius and the custom-region and finger fields are left at their defaults in
                // this general result.
                return new PadShapeData(shapeName)
                {
                    PadShape = padShape,
                    Width = width,
                    Height = height,
                    IsCon2Pln = isCon2Pln,
                    Crnrpct = crnrpct,
                    PadRotation = rotation,
                    HoleType = holeType,
                    CustomShapeObjList = customShapeObjList
                };
            }

            /// <summary>
            /// Applies one PadShapeData to one layer of an existing pad. A custom region or finger
            /// data takes over and returns early. Top and bottom layers swap when mirrored; inner
            /// signal layers use per-layer stack settings, plane layers set only the connection
            /// flag, and mask or paste layers get a custom shape. Other layers are left untouched.
            /// </summary>
            private void ConvertObjShapeToPadForLayer(PadShapeData padShape, TAllegroPin pin, PCB.V7_Layer cylelorLayer, bool mirrored, bool isFreePin, RT_PCB.IPCB_Pad iPad)
            {
                // Sets a custom rectangle shape on one layer with 100% corners. It then turns off
                // the top-left and bottom-right corners, so only the other two stay rounded.
                void TryToApplyCustomShapeForFingerPad(RT_PCB.IPCB_Pad aDPad, RT_PCB.TShape aDShape, int aXSize, int aYSize, int radius1, bool mirror, PCB.V7_Layer aDLayer, RT_PCB.TShapeSubKind aDKind)
                {
                    // Runs only for custom shapes whose sub-kind is not a rounded finger, and only
                    // when the pad supports both the custom-shape and Pad4 interfaces.
                    if (aDShape != TShape.eCustomShape || aDKind == TShapeSubKind.eRoundedFinger)
                    {
                        return;
                    }
                    IPCB_CustomPadShape CustomPadShape = aDPad as RT_PCB.IPCB_CustomPadShape;
                    if (CustomPadShape == null)
                    {
                        return;
                    }
                    IPCB_Pad4 Pad4 = aDPad as IPCB_Pad4;
                    if (Pad4 == null)
                    {
                        return;
                    }
                    Pad4.SetState_StackShapeOnLayer(aDLayer.ToTV7(), aDShape);
                    Pad4.SetState_XStackSizeOnLayer(aDLayer.ToTV7(), aXSize);
                    Pad4.SetState_YStackSizeOnLayer(aDLayer.ToTV7(), aYSize);
                    // The corner percentage is fixed at 100 here, whatever the record's corner
                    // value is.
                    Pad4.SetState_StackCRPctOnLayer(aDLayer.ToTV7(), 100);
                    CustomPadShape.SetProperty_CustomShapeKind(aDLayer.ToTV7(), aDKind);
                    RT_PCB.IPCB_CustomShapeInfo aDCustomShapeInfo = CustomPadShape.GetState_CustomShapeInfo(aDLayer.ToTV7());
                    if (aDCustomShapeInfo != null)
                    {
                        IPCB_CustomShapeRectParameters CustomShapeRectParameters = aDCustomShapeInfo.GetState_CustomShapeParameters() as IPCB_CustomShapeRectParameters;
                        if (CustomShapeRectParameters != null)
                        {
                            // Corner flags can be changed only after the custom kind is set,
                            // because the rectangle parameters come from the layer's custom shape
                            // info.
                            CustomShapeRectParameters.SetState_CornerEnabled(TRectCorner.eCornerTopLeft, false);
                            CustomShapeRectParameters.SetState_CornerEnabled(TRectCorner.eCornerBottomRight, false);
                        }
                    }
                    // Rebuilds the pad's structure on that layer so the new shape, sizes and
                    // corner flags take effect.
                    Pad4.UpdatePadStructureOnLayer(aDLayer.ToTV7());
                }
                int width = padShape.Width;
                int height = padShape.Height;
                int radius = padShape.Radius;
                byte crnrpct = padShape.Crnrpct;
                RT_PCB.TShape shape = padShape.PadShape;
                double rot = padShape.PadRotation;
                bool IsCon2Pln = padShape.IsCon2Pln;
                // A prepared custom region replaces all other pad settings for this layer.
                if (padShape.CustomShapeRegion != null)
                {
                    SetCustomShapeRegionOnLayer(padShape.CustomShapeRegion, iPad, cylelorLayer);
                    return;
                }

                // Any hole type in the record sets a slot hole; GetPadShapeData only ever stores
                // the slot value.
                if (padShape.HoleType.HasValue)
                {
                    iPad.SetState_HoleType(TExtendedHoleType.eSlotHole);
                }

                // Finger pads are sent down as a rounded-rectangle custom kind, and only rotation
                // is set besides.
                if (padShape.CustomShapeForFingerPad)
                {
                    TryToApplyCustomShapeForFingerPad(iPad, TShape.eCustomShape, width, height, radius, mirrored, cylelorLayer, TShapeSubKind.eRoundedRectangle);
                    iPad.SetState_Rotation(rot);
                    return;
                }
                // A mirrored component's top-layer pad is written to the pad's bottom side, and
                // the bottom layer below is written to the top. The corner percentage goes to the
                // side actually written.
                if (cylelorLayer.IsTopLayer())
                {
                    if (mirrored)
                    {
                        iPad.SetState_BotShape(shape);
                        iPad.SetState_BotXSize(width);
                        iPad.SetState_BotYSize(height);
                        if (shape == TShape.eRoundedRectangular)
                        {
                            ((IPCB_Pad2)iPad).SetState_StackCRPctOnLayer(PCB.V7_Layer.BottomLayer().ToTV7(), crnrpct);
                        }

                        iPad.SetState_Rotation(rot);
                    }
                    else
                    {
                        iPad.SetState_TopShape(shape);
                        iPad.SetState_TopXSize(width);
                        iPad.SetState_TopYSize(height);
                        if (shape == TShape.eRoundedRectangular)
                        {
                            ((IPCB_Pad2)iPad).SetState_StackCRPctOnLayer(PCB.V7_Layer.TopLayer().ToTV7(), crnrpct);
                        }

                        iPad.SetState_Rotation(rot);
                    }
                }
                else if (cylelorLayer.IsBottomLayer())
                {
                    // This mirrors the top-layer case: bottom data lands on the top side when
                    // mirrored.
                    if (mirrored)
                    {
                        iPad.SetState_TopShape(shape);
                        iPad.SetState_TopXSize(width);
                        iPad.SetState_TopYSize(height);
                        iPad.SetState_Rotation(rot);
                        if (shape == TShape.eRoundedRectangular)
                        {
                            ((IPCB_Pad2)iPad).SetState_StackCRPctOnLayer(PCB.V7_Layer.TopLayer().ToTV7(), crnrpct);
                        }
                    }
                    else
                    {
                        iPad.SetState_BotShape(shape);
                        iPad.SetState_BotXSize(width);
                        iPad.SetState_BotYSize(height);
                        iPad.SetState_Rotation(rot);
                        if (shape == TShape.eRoundedRectangular)
                        {
                            ((IPCB_Pad2)iPad).SetState_StackCRPctOnLayer(PCB.V7_Layer.BottomLayer().ToTV7(), crnrpct);
                        }
                    }
                }
                else if (cylelorLayer.IsSignalLayer())
                {
                    iPad.SetState_StackShapeOnLayer(cylelorLayer.ToTV7(), shape);
                    iPad.SetState_XStackSizeOnLayer(cylelorLayer.ToTV7(), width);
                    iPad.SetState_YStackSizeOnLayer(cylelorLayer.ToTV7(), height);
                    iPad.SetState_Rotation(rot);
                    // Inner layers set the corner percentage on the signal layer family rather
                    // than on cylelorLayer itself.
                    if (shape == TShape.eRoundedRectangular)
                    {
                        ((IPCB_Pad2)iPad).SetState_StackCRPctOnLayer(PCB.V7_Layer.SignalLayerFamily().ToTV7(), crnrpct);
                    }
                }
                else if (cylelorLayer.IsInternalPlaneLayer())
                {
                    // Plane layers take no size or shape, only whether the pad connects to that
                    // plane.
                    iPad.SetState_IsConnectedToPlane(cylelorLayer.ToTV6(), IsCon2Pln);
                }
                else if (cylelorLayer.IsSolderMaskLayer() || cylelorLayer.IsPasteMaskLayer())
                {
                    // Mask and paste changes are wrapped in BeginModify and EndModify; the finally
                    // block ends the modify even if a cast or setter throws.
                    iPad.BeginModify();
                    try
                    {
                        // This direct cast throws when the pad lacks the custom-shape interface.
                        // The sizes are set after the layer's custom-shape defaults are applied.
                        IPCB_CustomPadShape CustomPadShape = (IPCB_CustomPadShape)iPad;
                        CustomPadShape.SetProperty_CustomShapeKind(cylelorLayer.ToTV7(), TShapeSubKind.eRoundedFinger);
                        iPad.SetState_StackShapeOnLayer(cylelorLayer.ToTV7(), shape);
                        {
                            CustomPadShape.SetCustomShapeDefaultsOnLayer(cylelorLayer.ToTV7());
                            iPad.SetState_XStackSizeOnLayer(cylelorLayer.ToTV7(), width);
                            iPad.SetState_YStackSizeOnLayer(cylelorLayer.ToTV7(), height);
                        }
                        (iPad as IPCB_Pad4)?.UpdatePadStructureOnLayer(cylelorLayer.ToTV7());
                        ((IPCB_Primitive2)iPad).GetState_SharedUnion().ShowPrimitivesOnLayer(cylelorLayer.ToTV7());
                    }
                    finally
                    {
                        iPad.EndModify();
                    }
                }
            }
            /// <summary>
            /// Creates a board net for each Allegro net not already known by name, hides its
            /// connection lines, and registers it in fNetList. It then adds Allegro rules to both
            /// new and existing nets, while reporting progress per net.
            /// </summary>
            private void TranslateNetList()
            {
                TAllegroConnectivityView connectivityView = fAllegroFile.ConnectivityView;
                // Progress is sized to the net count and advanced once per net, before the net is
                // processed.
                fStatusHandler.PercentBegin(connectivityView.GetNetsCount());
                fStatusHandler.Set_StatusText1(ResourceAllegro.Message_TranslatingNets);
                RT_PCB.IPCB_Net net;
                TAllegroNet allegroNet;
                int index = 0;
                int netCount = connectivityView.GetNetsCount();
                for (; index < netCount; index++)
                {
                    fStatusHandler.PercentInc(1);
                    allegroNet = connectivityView.GetNet(index);
                    fStatusHandler.Set_StatusText2(string.Format(ResourceAllegro.Message_TranslatingNet, allegroNet.Name));
                    // Lookup by name lets nets that already exist only receive rules and not be
                    // created twice.
                    net = GetNetByName(allegroNet.Name);
                    if (net == null)
                    {
                        RT_PCB.IPCB_Net newNet = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eNetObject) as RT_PCB.IPCB_Net;
                        if (newNet != null)
                        {
                            net = newNet;
                            net.SetState_Name(allegroNet.Name);
                            net.SetState_ConnectsVisible(false);
                            fIBoard.AddPCBObject(net);
                            // The name-to-net map is updated right after the board add, so later
                            // lookups by name find this net.
                            fNetList.Add(allegroNet.Name, net);
                            AddRulesToNet(net, allegroNet);
                        }
                        else
                        {
                            // A failed factory call ends the whole translation at this net: later
                            // nets are not processed and PercentEnd is not reached.
                            return;
                        }
                    }
                    else
                    {
                        AddRulesToNet(net, allegroNet);
                    }
                }

                // Closes the progress range opened before the loop.
                fStatusHandler.PercentEnd();
            }
        }
    }
}
