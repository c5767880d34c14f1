/*
 * Turns one shape record (TAllegroObjShape) into a new copper region on the PCB layer that its
 * layer name maps to. Each Create…Region method first resolves the layer and checks the shape name
 * and the fill flag (FIG_RECTANGLE skips the fill check), then gets a region from the factory on
 * the global PCB server. It computes the outline vertices, writes them with a closing copy of the
 * first, cuts the segment count to drop that copy, and rebuilds the contour. Most shapes read
 * Data1 and Data2 as the centre and Data3 and Data4 as the width and height. RECTANGLE reads them
 * as two opposite corners, and OCTAGON uses only Data3. Every failed check returns null, and the
 * methods keep no state between calls.
 */
using Melnotro.Importers.Allegro.WIP.AllegroFileStubs.Utils;
using System;

namespace Melnotro.Importers.Allegro.AllegroFile
{
    public static partial class AllegroTranslator
    {
        public partial class TAllegroTranslator
        {
            // ---- Graphical Shapes ----

            // SQUARE  (pin pad type specification only)
            private RT_PCB.IPCB_Region CreateSquareRegion(TAllegroObjShape aShape)
            {
                // Builds a copper region for a SQUARE pad: a rectangle centred on (Data1, Data2),
                // Data3 wide and Data4 high, with corners in the order lower-left, lower-right,
                // upper-right, upper-left. Nothing forces Data3 to equal Data4, so unequal values
                // give a plain rectangle.
                PCB.V7_Layer vLayer;
                RT_PCB.TCoordPoint vRectLL = default, vRectUR = default;
                RT_PCB.IPCB_Region vRegion = null;
                RT_PCB.IPCB_RegionShape vRegionShape;

                // The layer is resolved first. The method returns null before any object is
                // created if the name maps to no layer, if the shape name does not contain SQUARE
                // in any letter case, or if FilledFlag is clear.
                vLayer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
                if (vLayer.IsNoLayer() || !AllegroUtils.ContainsIgnoreCase(aShape.Shape, "SQUARE") || !aShape.FilledFlag)
                {
                    return vRegion;
                }

                // The factory result is cast with as, so a null result and an object of another
                // type both end in null here.
                vRegion = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eRegionObject) as RT_PCB.IPCB_Region;
                if (vRegion == null)
                {
                    return vRegion;
                }

                // Segment calls go through the IPCB_RegionShape view of the same object. If the
                // region does not offer that view, null is returned instead of a half-built
                // region.
                vRegionShape = vRegion as RT_PCB.IPCB_RegionShape;
                if (vRegionShape == null)
                {
                    return null;
                }

                // define corners of rectangle
                vRectLL.x = aShape.Data1 - aShape.Data3 / 2;
                // The halves use integer division. For centre (1000, 500) with Data3 = 200 and
                // Data4 = 200, the corners are (900, 400) and (1100, 600). An odd size such as 201
                // still gives a half of 100, so the result is one unit smaller than the record.
                vRectLL.y = aShape.Data2 - aShape.Data4 / 2;
                vRectUR.x = aShape.Data1 + aShape.Data3 / 2;
                vRectUR.y = aShape.Data2 + aShape.Data4 / 2;

                // create region
                vRegion.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                // The region is tagged as copper on the resolved layer before its outline is set.
                vRegion.SetState_V7Layer(vLayer.Data);
                // Five slots are in use while the corners are written. Slot 4 gets the same point
                // as slot 0, which closes the loop.
                vRegionShape.SetState_ShapeSegmentCount(5);
                RT_PCB.TPolySegment vShapeSegment = new RT_PCB.TPolySegment() { Kind = RT_PCB.TPolySegmentType.ePolySegmentLine, vx = vRectLL.x, vy = vRectLL.y, cx = 0, cy = 0, Radius = 0, Angle1 = 0.0, Angle2 = 0.0 };
                vRegionShape.SetState_ShapeSegment(0, vShapeSegment);
                vRegionShape.SetState_ShapeSegment(4, vShapeSegment);
                vShapeSegment = new RT_PCB.TPolySegment() { Kind = RT_PCB.TPolySegmentType.ePolySegmentLine, vx = vRectUR.x, vy = vRectLL.y, cx = 0, cy = 0, Radius = 0, Angle1 = 0.0, Angle2 = 0.0 };
                vRegionShape.SetState_ShapeSegment(1, vShapeSegment);
                vShapeSegment = new RT_PCB.TPolySegment() { Kind = RT_PCB.TPolySegmentType.ePolySegmentLine, vx = vRectUR.x, vy = vRectUR.y, cx = 0, cy = 0, Radius = 0, Angle1 = 0.0, Angle2 = 0.0 };
                vRegionShape.SetState_ShapeSegment(2, vShapeSegment);
                vShapeSegment = new RT_PCB.TPolySegment() { Kind = RT_PCB.TPolySegmentType.ePolySegmentLine, vx = vRectLL.x, vy = vRectUR.y, cx = 0, cy = 0, Radius = 0, Angle1 = 0.0, Angle2 = 0.0 };
                vRegionShape.SetState_ShapeSegment(3, vShapeSegment);
                // Cutting the count to four drops the closing copy, so the outline keeps only the
                // four distinct corners.
                vRegionShape.SetState_ShapeSegmentCount(4);
                // The contour is rebuilt only after the final count is set, so it follows the four
                // corners rather than all five slots.
                vRegionShape.UpdateContourFromShape(true);
                return vRegion;
            }

            // HEXAGON_X  (pin pad type specification only)
            private RT_PCB.IPCB_Region CreateHexagonXRegion(TAllegroObjShape aShape)
            {
                // Builds a copper region for a HEXAGON_X pad centred on (Data1, Data2). Its
                // pointed ends lie on the horizontal axis at ±Data3/2, and its flat top and bottom
                // edges lie at ±Data4/2 and span half the width.
                PCB.V7_Layer vLayer;
                RT_PCB.TCoordPoint vHexLL = default, vHexUR = default, vHexLR = default, vHexUL = default;
                RT_PCB.IPCB_Region vRegion = null;
                RT_PCB.IPCB_RegionShape vRegionShape;

                // The guards match the other shapes. No layer, a name without HEXAGON_X in any
                // case, or a clear FilledFlag returns null.
                vLayer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
                if (vLayer.IsNoLayer() || !AllegroUtils.ContainsIgnoreCase(aShape.Shape, "HEXAGON_X") || !aShape.FilledFlag)
                {
                    return vRegion;
                }

                vRegion = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eRegionObject) as RT_PCB.IPCB_Region;
                if (vRegion == null)
                {
                    return vRegion;
                }
                vRegionShape = vRegion as RT_PCB.IPCB_RegionShape;
                if (vRegionShape == null)
                {
                    return null;
                }

                // define corners of hexagon
                vHexLL.x = aShape.Data1 - aShape.Data3 / 4;
                // Despite their names, vHexLR and vHexUL hold the right and left tips at centre
                // height, while vHexLL and vHexUR are ends of the flat edges. Example at the
                // origin with Data3 = 400 and Data4 = 200: (-100,-100), (100,-100), (200,0),
                // (100,100), (-100,100), (-200,0).
                vHexLL.y = aShape.Data2 - aShape.Data4 / 2;
                vHexUR.x = aShape.Data1 + aShape.Data3 / 4;
                vHexUR.y = aShape.Data2 + aShape.Data4 / 2;
                vHexLR.x = aShape.Data1 + aShape.Data3 / 2;
                vHexLR.y = aShape.Data2;
                vHexUL.x = aShape.Data1 - aShape.Data3 / 2;
                vHexUL.y = aShape.Data2;

                // create region
                vRegion.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                vRegion.SetState_V7Layer(vLayer.Data);
                // Seven slots are in use while writing: the six vertices plus a copy of the first
                // at slot 6.
                vRegionShape.SetState_ShapeSegmentCount(7);
                RT_PCB.TPolySegment vShapeSegment = new RT_PCB.TPolySegment() { Kind = RT_PCB.TPolySegmentType.ePolySegmentLine, vx = vHexLL.x, vy = vHexLL.y, cx = 0, cy = 0, Radius = 0, Angle1 = 0.0, Angle2 = 0.0 };
                vRegionShape.SetState_ShapeSegment(0, vShapeSegment);
                vRegionShape.SetState_ShapeSegment(6, vShapeSegment);
                // The same vShapeSegment is refilled field by field for each vertex. Only vx and
                // vy differ; the line kind and the zeroed arc fields are set again each time.
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                vShapeSegment.vx = vHexUR.x;
                vShapeSegment.vy = vHexLL.y;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                // The lower flat edge runs from vHexLL to this point, which reuses vHexLL.y so
                // both ends sit at the same height.
                vRegionShape.SetState_ShapeSegment(1, vShapeSegment);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                vShapeSegment.vx = vHexLR.x;
                vShapeSegment.vy = vHexLR.y;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                // The right tip sits at centre height, so the outline turns from the bottom edge
                // up toward the top edge here.
                vRegionShape.SetState_ShapeSegment(2, vShapeSegment);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                vShapeSegment.vx = vHexUR.x;
                vShapeSegment.vy = vHexUR.y;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(3, vShapeSegment);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                vShapeSegment.vx = vHexLL.x;
                vShapeSegment.vy = vHexUR.y;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                // The top edge mirrors the bottom one, ending above vHexLL before dropping to the
                // left tip.
                vRegionShape.SetState_ShapeSegment(4, vShapeSegment);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                vShapeSegment.vx = vHexUL.x;
                vShapeSegment.vy = vHexUL.y;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(5, vShapeSegment);
                // Cutting the count to six drops the closing copy at slot 6 before the contour is
                // rebuilt.
                vRegionShape.SetState_ShapeSegmentCount(6);
                vRegionShape.UpdateContourFromShape(true);
                return vRegion;
            }

            // HEXAGON_Y  (pin pad type specification only)
            private RT_PCB.IPCB_Region CreateHexagonYRegion(TAllegroObjShape aShape)
            {
                // Builds a copper region for a HEXAGON_Y pad centred on (Data1, Data2). Its
                // pointed ends lie on the vertical axis at ±Data4/2, and its vertical sides lie at
                // ±Data3/2 and span half the height.
                PCB.V7_Layer vLayer;
                RT_PCB.TCoordPoint vHexLL = default, vHexUR = default, vHexLR = default, vHexUL = default;
                RT_PCB.IPCB_Region vRegion = null;
                RT_PCB.IPCB_RegionShape vRegionShape;

                // The guards match the other shapes. No layer, a name without HEXAGON_Y in any
                // case, or a clear FilledFlag returns null.
                vLayer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
                if (vLayer.IsNoLayer() || !AllegroUtils.ContainsIgnoreCase(aShape.Shape, "HEXAGON_Y") || !aShape.FilledFlag)
                {
                    return vRegion;
                }

                vRegion = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eRegionObject) as RT_PCB.IPCB_Region;
                if (vRegion == null)
                {
                    return vRegion;
                }
                vRegionShape = vRegion as RT_PCB.IPCB_RegionShape;
                if (vRegionShape == null)
                {
                    return null;
                }

                // define corners of hexagon
                vHexLR.x = aShape.Data1 + aShape.Data3 / 2;
                // The four named points are the ends of the two vertical sides; the tips are
                // computed inline at slots 2 and 5. Example at the origin with Data3 = 200 and
                // Data4 = 400: (-100,100), (-100,-100), (0,-200), (100,-100), (100,100), (0,200).
                vHexLR.y = aShape.Data2 - aShape.Data4 / 4;
                vHexUR.x = aShape.Data1 + aShape.Data3 / 2;
                vHexUR.y = aShape.Data2 + aShape.Data4 / 4;
                vHexLL.x = aShape.Data1 - aShape.Data3 / 2;
                vHexLL.y = aShape.Data2 - aShape.Data4 / 4;
                vHexUL.x = aShape.Data1 - aShape.Data3 / 2;
                vHexUL.y = aShape.Data2 + aShape.Data4 / 4;

                // create region
                vRegion.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                vRegion.SetState_V7Layer(vLayer.Data);
                vRegionShape.SetState_ShapeSegmentCount(7);
                // The outline starts at the upper-left corner, runs down the left side, through
                // the bottom tip, up the right side, and over the top tip back to the start.
                RT_PCB.TPolySegment vShapeSegment = new RT_PCB.TPolySegment() { Kind = RT_PCB.TPolySegmentType.ePolySegmentLine, vx = vHexUL.x, vy = vHexUL.y, cx = 0, cy = 0, Radius = 0, Angle1 = 0.0, Angle2 = 0.0 };
                vRegionShape.SetState_ShapeSegment(0, vShapeSegment);
                // Slot 6 holds the closing copy of the starting point.
                vRegionShape.SetState_ShapeSegment(6, vShapeSegment);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                vShapeSegment.vx = vHexLL.x;
                vShapeSegment.vy = vHexLL.y;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(1, vShapeSegment);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                vShapeSegment.vx = aShape.Data1;
                // Bottom tip, a full Data4/2 below centre, twice as far as the side ends.
                vShapeSegment.vy = aShape.Data2 - aShape.Data4 / 2;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(2, vShapeSegment);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                vShapeSegment.vx = vHexLR.x;
                vShapeSegment.vy = vHexLR.y;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(3, vShapeSegment);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                vShapeSegment.vx = vHexUR.x;
                vShapeSegment.vy = vHexUR.y;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(4, vShapeSegment);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                vShapeSegment.vx = aShape.Data1;
                // Top tip, mirroring the bottom one.
                vShapeSegment.vy = aShape.Data2 + aShape.Data4 / 2;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(5, vShapeSegment);
                // Cutting the count to six drops the closing copy before the contour is rebuilt.
                vRegionShape.SetState_ShapeSegmentCount(6);
                vRegionShape.UpdateContourFromShape(true);
                return vRegion;
            }

            // OCTAGON  (pin pad type specification only)
            private RT_PCB.IPCB_Region CreateOctagonRegion(TAllegroObjShape aShape)
            {
                // Builds a regular octagon sized from Data3 alone. Data4 is never read, so a
                // record with a non-square box still gives a regular shape.
                PCB.V7_Layer vLayer;
                RT_PCB.IPCB_Region vRegion = null;
                RT_PCB.IPCB_RegionShape vRegionShape;
                double vRadius, vAngle;

                vLayer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
                // The guards match the other shapes. No layer, a name without OCTAGON in any case,
                // or a clear FilledFlag returns null.
                if (vLayer.IsNoLayer() || !AllegroUtils.ContainsIgnoreCase(aShape.Shape, "OCTAGON") || !aShape.FilledFlag)
                {
                    return vRegion;
                }

                vRegion = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eRegionObject) as RT_PCB.IPCB_Region;
                if (vRegion == null)
                {
                    return vRegion;
                }

                vRegionShape = vRegion as RT_PCB.IPCB_RegionShape;
                if (vRegionShape == null)
                {
                    return null;
                }

                // create region
                vRadius = (aShape.Data3 / 2) / Math.Cos((Math.Atan(1.0) * 4.0) / 8.0);
                // This is 2π/8, a 45° step between corners.
                vAngle = (Math.Atan(1.0) * 8.0) / 8.0;
                vRegion.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                vRegion.SetState_V7Layer(vLayer.Data);
                vRegionShape.SetState_ShapeSegmentCount(9);
                // Nine passes fill slots 0 to 8. Slot 8, a full turn on, lands back on the slot-0 point
                // and is dropped when the count is cut to 8.
                for (int vI = 0; vI <= 8; vI++)
                {
                    // The first vertex is at half a step (22.5°), so the flats lie on the axes.
                    // Each coordinate is rounded to the nearest unit before the int cast, so the
                    // corners can be off by up to half a unit from the exact circle.
                    RT_PCB.TPolySegment vShapeSegment = new RT_PCB.TPolySegment() { Kind = RT_PCB.TPolySegmentType.ePolySegmentLine, vx = (int)(aShape.Data1 + Math.Round(vRadius * Math.Cos(vAngle * vI + vAngle / 2.0))), vy = (int)(aShape.Data2 + Math.Round(vRadius * Math.Sin(vAngle * vI + vAngle / 2.0))), cx = 0, cy = 0, Radius = 0, Angle1 = 0.0, Angle2 = 0.0 };
                    vRegionShape.SetState_ShapeSegment(vI, vShapeSegment);
                }
                vRegionShape.SetState_ShapeSegmentCount(8);
                // The contour is built after the count is cut, so it follows the eight corners
                // only.
                vRegionShape.UpdateContourFromShape(true);
                return vRegion;
            }

            // DIAMOND  (pin pad type specification only)
            private RT_PCB.IPCB_Region CreateDiamondRegion(TAllegroObjShape aShape)
            {
                // Builds a rhombus centred on (Data1, Data2) with its tips on the axes: left and
                // right at ±Data3/2, bottom and top at ±Data4/2.
                PCB.V7_Layer vLayer;
                RT_PCB.TCoordPoint vRectLL = default, vRectUR = default;
                RT_PCB.IPCB_Region vRegion = null;
                RT_PCB.IPCB_RegionShape vRegionShape;

                vLayer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
                // The guards match the other shapes. No layer, a name without DIAMOND in any case,
                // or a clear FilledFlag returns null.
                if (vLayer.IsNoLayer() || !AllegroUtils.ContainsIgnoreCase(aShape.Shape, "DIAMOND") || !aShape.FilledFlag)
                {
                    return vRegion;
                }

                vRegion = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eRegionObject) as RT_PCB.IPCB_Region;
                if (vRegion == null)
                {
                    return vRegion;
                }

                vRegionShape = vRegion as RT_PCB.IPCB_RegionShape;
                if (vRegionShape == null)
                {
                    return null;
                }

                // define corners of diamond
                vRectLL.x = aShape.Data1 - aShape.Data3 / 2;
                // Whatever the names suggest, vRectLL is the left tip and vRectUR is the bottom
                // tip. Example at the origin with Data3 = 300 and Data4 = 200: (-150,0), (0,-100),
                // (150,0), (0,100), visited counter-clockwise.
                vRectLL.y = aShape.Data2;
                vRectUR.x = aShape.Data1;
                vRectUR.y = aShape.Data2 - aShape.Data4 / 2;

                // create region
                vRegion.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                vRegion.SetState_V7Layer(vLayer.Data);
                vRegionShape.SetState_ShapeSegmentCount(5);
                RT_PCB.TPolySegment vShapeSegment = new RT_PCB.TPolySegment() { Kind = RT_PCB.TPolySegmentType.ePolySegmentLine, vx = vRectLL.x, vy = vRectLL.y, cx = 0, cy = 0, Radius = 0, Angle1 = 0.0, Angle2 = 0.0 };
                vRegionShape.SetState_ShapeSegment(0, vShapeSegment);
                // Slot 4 repeats the left tip to close the loop while five slots are in use.
                vRegionShape.SetState_ShapeSegment(4, vShapeSegment);
                vShapeSegment = new RT_PCB.TPolySegment() { Kind = RT_PCB.TPolySegmentType.ePolySegmentLine, vx = vRectUR.x, vy = vRectUR.y, cx = 0, cy = 0, Radius = 0, Angle1 = 0.0, Angle2 = 0.0 };
                vRegionShape.SetState_ShapeSegment(1, vShapeSegment);
                // The right tip is computed inline, mirroring vRectLL across the centre.
                vShapeSegment = new RT_PCB.TPolySegment() { Kind = RT_PCB.TPolySegmentType.ePolySegmentLine, vx = aShape.Data1 + aShape.Data3 / 2, vy = aShape.Data2, cx = 0, cy = 0, Radius = 0, Angle1 = 0.0, Angle2 = 0.0 };
                vRegionShape.SetState_ShapeSegment(2, vShapeSegment);
                // The top tip mirrors the bottom tip held in vRectUR.
                vShapeSegment = new RT_PCB.TPolySegment() { Kind = RT_PCB.TPolySegmentType.ePolySegmentLine, vx = aShape.Data1, vy = aShape.Data2 + aShape.Data4 / 2, cx = 0, cy = 0, Radius = 0, Angle1 = 0.0, Angle2 = 0.0 };
                vRegionShape.SetState_ShapeSegment(3, vShapeSegment);
                // Cutting the count to four drops the closing copy before the contour is rebuilt.
                vRegionShape.SetState_ShapeSegmentCount(4);
                vRegionShape.UpdateContourFromShape(true);
                return vRegion;
            }

            // TRIANGLE  (pin pad type specification only)
            private RT_PCB.IPCB_Region CreateTriangleRegion(TAllegroObjShape aShape)
            {
                // Builds an isosceles triangle inside the Data3 by Data4 box centred on (Data1,
                // Data2), with its base along the bottom edge and its apex at the top centre.
                PCB.V7_Layer vLayer;
                RT_PCB.TCoordPoint vRectLL = default, vRectUR = default;
                RT_PCB.IPCB_Region vRegion = null;
                RT_PCB.IPCB_RegionShape vRegionShape;

                vLayer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
                // The guards match the other shapes. No layer, a name without TRIANGLE in any
                // case, or a clear FilledFlag returns null.
                if (vLayer.IsNoLayer() || !AllegroUtils.ContainsIgnoreCase(aShape.Shape, "TRIANGLE") || !aShape.FilledFlag)
                {
                    return vRegion;
                }

                vRegion = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eRegionObject) as RT_PCB.IPCB_Region;
                if (vRegion == null)
                {
                    return vRegion;
                }

                vRegionShape = vRegion as RT_PCB.IPCB_RegionShape;
                if (vRegionShape == null)
                {
                    return null;
                }

                // define corners of triangle
                vRectLL.x = aShape.Data1 - aShape.Data3 / 2;
                // Both named points lie on the bottom edge. vRectUR.y also subtracts, so vRectUR
                // is the lower-right corner. Example at the origin with Data3 = 200 and Data4 =
                // 100: (-100,-50), (100,-50), and apex (0,50).
                vRectLL.y = aShape.Data2 - aShape.Data4 / 2;
                vRectUR.x = aShape.Data1 + aShape.Data3 / 2;
                vRectUR.y = aShape.Data2 - aShape.Data4 / 2;

                // create region
                vRegion.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                vRegion.SetState_V7Layer(vLayer.Data);
                // Four slots are in use while writing: three vertices plus a copy of the first at
                // slot 3.
                vRegionShape.SetState_ShapeSegmentCount(4);
                RT_PCB.TPolySegment vShapeSegment = new RT_PCB.TPolySegment() { Kind = RT_PCB.TPolySegmentType.ePolySegmentLine, vx = vRectLL.x, vy = vRectLL.y, cx = 0, cy = 0, Radius = 0, Angle1 = 0.0, Angle2 = 0.0 };
                vRegionShape.SetState_ShapeSegment(0, vShapeSegment);
                vRegionShape.SetState_ShapeSegment(3, vShapeSegment);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                vShapeSegment.vx = vRectUR.x;
                vShapeSegment.vy = vRectLL.y;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(1, vShapeSegment);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                // The apex sits at the horizontal centre and the full half-height above it.
                vShapeSegment.vx = aShape.Data1;
                vShapeSegment.vy = aShape.Data2 + aShape.Data4 / 2;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(2, vShapeSegment);
                // Cutting the count to three drops the closing copy before the contour is rebuilt.
                vRegionShape.SetState_ShapeSegmentCount(3);
                vRegionShape.UpdateContourFromShape(true);
                return vRegion;
            }


            // OBLONG_X  (pin pad type specification only)
            private RT_PCB.IPCB_Region CreateOblongXRegion(TAllegroObjShape aShape)
            {
                // Builds a horizontal stadium centred on (Data1, Data2): two half-circles of
                // radius Data4/2 joined by straight top and bottom edges, Data3 long overall.
                PCB.V7_Layer vLayer;
                RT_PCB.IPCB_Region vRegion = null;
                RT_PCB.IPCB_RegionShape vRegionShape;
                int vRX, vRY;

                vLayer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
                // The guards match the other shapes. No layer, a name without OBLONG_X in any
                // case, or a clear FilledFlag returns null.
                if (vLayer.IsNoLayer() || !AllegroUtils.ContainsIgnoreCase(aShape.Shape, "OBLONG_X") || !aShape.FilledFlag)
                {
                    return vRegion;
                }

                // setup region data
                vRegion = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eRegionObject) as RT_PCB.IPCB_Region;
                if (vRegion == null)
                {
                    return vRegion;
                }

                vRegionShape = vRegion as RT_PCB.IPCB_RegionShape;
                if (vRegionShape == null)
                {
                    return null;
                }

                vRegion.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                vRegion.SetState_V7Layer(vLayer.Data);
                RT_PCB.TPolySegment vShapeSegment = new RT_PCB.TPolySegment();
                // vRY is the end radius and vRX is half the length of the straight part. Example
                // with Data3 = 600 and Data4 = 200: vRY = 100 and vRX = 200, so the straight edges
                // run from x = -200 to 200 and the caps reach ±300. When Data3 equals Data4, vRX
                // is 0 and both arcs share a centre, giving a circle.
                vRY = aShape.Data4 / 2;
                vRX = (aShape.Data3 - aShape.Data4) / 2;
                vRegionShape.SetState_ShapeSegmentCount(5);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                // Slot 0 is the left end of the bottom straight edge, and slot 4 repeats it.
                vShapeSegment.vx = aShape.Data1 - vRX;
                vShapeSegment.vy = aShape.Data2 - vRY;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(0, vShapeSegment);
                vRegionShape.SetState_ShapeSegment(4, vShapeSegment);
                // An arc segment's vertex is its point at Angle1 on its circle. Here (Data1 + vRX,
                // Data2 - vRY) is the 270° point about the centre (Data1 + vRX, Data2), and the
                // arc sweeps through 0° to 90°, forming the right cap.
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                vShapeSegment.vx = aShape.Data1 + vRX;
                vShapeSegment.vy = aShape.Data2 - vRY;
                vShapeSegment.cx = aShape.Data1 + vRX;
                vShapeSegment.cy = aShape.Data2;
                vShapeSegment.Radius = vRY;
                vShapeSegment.Angle1 = 270.0;
                vShapeSegment.Angle2 = 90.0;
                vRegionShape.SetState_ShapeSegment(1, vShapeSegment);
                // This vertex is the right end of the top edge, where the right cap ends. The
                // straight top edge runs left from here to the next arc's start.
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                vShapeSegment.vx = aShape.Data1 + vRX;
                vShapeSegment.vy = aShape.Data2 + vRY;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(2, vShapeSegment);
                // The left cap starts at 90° on top of the circle about (Data1 - vRX, Data2) and
                // sweeps through 180° to 270°, which is slot 0's point.
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                vShapeSegment.vx = aShape.Data1 - vRX;
                vShapeSegment.vy = aShape.Data2 + vRY;
                vShapeSegment.cx = aShape.Data1 - vRX;
                vShapeSegment.cy = aShape.Data2;
                vShapeSegment.Radius = vRY;
                vShapeSegment.Angle1 = 90.0;
                vShapeSegment.Angle2 = 270.0;
                vRegionShape.SetState_ShapeSegment(3, vShapeSegment);
                // Cutting the count to four drops the closing copy, leaving two lines and two arcs
                // before the contour is rebuilt.
                vRegionShape.SetState_ShapeSegmentCount(4);
                vRegionShape.UpdateContourFromShape(true);
                return vRegion;
            }

            // OBLONG_Y  (pin pad type specification only)
            private RT_PCB.IPCB_Region CreateOblongYRegion(TAllegroObjShape aShape)
            {
                // Builds a vertical stadium centred on (Data1, Data2): caps of radius Data3/2 at
                // the bottom and top, joined by straight sides, Data4 tall overall.
                PCB.V7_Layer vLayer;
                RT_PCB.IPCB_Region vRegion = null;
                RT_PCB.IPCB_RegionShape vRegionShape;
                int vRX, vRY;

                vLayer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
                // The guards match the other shapes. No layer, a name without OBLONG_Y in any
                // case, or a clear FilledFlag returns null.
                if (vLayer.IsNoLayer() || !AllegroUtils.ContainsIgnoreCase(aShape.Shape, "OBLONG_Y") || !aShape.FilledFlag)
                {
                    return vRegion;
                }

                // setup region data
                vRegion = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eRegionObject) as RT_PCB.IPCB_Region;
                if (vRegion == null)
                {
                    return vRegion;
                }

                vRegionShape = vRegion as RT_PCB.IPCB_RegionShape;
                if (vRegionShape == null)
                {
                    return null;
                }

                vRegion.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                vRegion.SetState_V7Layer(vLayer.Data);
                RT_PCB.TPolySegment vShapeSegment = new RT_PCB.TPolySegment();
                // The roles swap compared with OBLONG_X: vRX is the cap radius and vRY is half the
                // length of the straight sides. Example with Data3 = 200 and Data4 = 600: vRX =
                // 100 and vRY = 200, so the sides run from y = -200 to 200 and the caps reach
                // ±300.
                vRX = aShape.Data3 / 2;
                vRY = (aShape.Data4 - aShape.Data3) / 2;
                vRegionShape.SetState_ShapeSegmentCount(5);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                // Slot 0 is the upper end of the left side; from there the outline runs down
                // toward the bottom cap. Slot 4 repeats it.
                vShapeSegment.vx = aShape.Data1 - vRX;
                vShapeSegment.vy = aShape.Data2 + vRY;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(0, vShapeSegment);
                vRegionShape.SetState_ShapeSegment(4, vShapeSegment);
                // The bottom cap starts at the 180° point of the circle about (Data1, Data2 - vRY)
                // and sweeps through 270° to 360°, ending at the lower end of the right side.
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                vShapeSegment.vx = aShape.Data1 - vRX;
                vShapeSegment.vy = aShape.Data2 - vRY;
                vShapeSegment.cx = aShape.Data1;
                vShapeSegment.cy = aShape.Data2 - vRY;
                vShapeSegment.Radius = vRX;
                vShapeSegment.Angle1 = 180.0;
                vShapeSegment.Angle2 = 360.0;
                vRegionShape.SetState_ShapeSegment(1, vShapeSegment);
                // This vertex is the lower end of the right side, where the bottom cap ends; the
                // straight side runs up from here.
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                vShapeSegment.vx = aShape.Data1 + vRX;
                vShapeSegment.vy = aShape.Data2 - vRY;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(2, vShapeSegment);
                // The top cap starts at 0° on the circle about (Data1, Data2 + vRY) and sweeps
                // through 90° to 180°, ending at slot 0's point.
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                vShapeSegment.vx = aShape.Data1 + vRX;
                vShapeSegment.vy = aShape.Data2 + vRY;
                vShapeSegment.cx = aShape.Data1;
                vShapeSegment.cy = aShape.Data2 + vRY;
                vShapeSegment.Radius = vRX;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 180.0;
                vRegionShape.SetState_ShapeSegment(3, vShapeSegment);
                // Cutting the count to four drops the closing copy before the contour is rebuilt.
                vRegionShape.SetState_ShapeSegmentCount(4);
                vRegionShape.UpdateContourFromShape(true);
                return vRegion;
            }


            // RECTANGLE
            private RT_PCB.IPCB_Region CreateRectangleRegion(TAllegroObjShape aShape)
            {
                // RECTANGLE reads the record differently from the other shapes: (Data1, Data2) and
                // (Data3, Data4) are two opposite corners in absolute coordinates, not a centre
                // and a size.
                PCB.V7_Layer vLayer;
                RT_PCB.IPCB_Region vRegion = null;
                RT_PCB.IPCB_RegionShape vRegionShape;
                RT_PCB.TPolySegment vShapeSegment;

                vLayer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
                // The whole name is compared with SameText rather than tested for a substring, so
                // a FIG_RECTANGLE record does not match here. FilledFlag must also be set.
                if (vLayer.IsNoLayer() || !DXP.StringUtils.SameText(aShape.Shape, "RECTANGLE") || !aShape.FilledFlag)
                {
                    return vRegion;
                }

                // setup region data
                vRegion = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eRegionObject) as RT_PCB.IPCB_Region;
                if (vRegion == null)
                {
                    return vRegion;
                }

                vRegionShape = vRegion as RT_PCB.IPCB_RegionShape;
                if (vRegionShape == null)
                {
                    return null;
                }

                vRegion.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                vRegion.SetState_V7Layer(vLayer.Data);
                vShapeSegment = new RT_PCB.TPolySegment();
                vRegionShape.SetState_ShapeSegmentCount(5);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                // Corners go (Data1,Data2), (Data3,Data2), (Data3,Data4), (Data1,Data4). Example:
                // 0, 0, 100, 50 gives (0,0), (100,0), (100,50), (0,50), with no halving or
                // rounding.
                vShapeSegment.vx = aShape.Data1;
                vShapeSegment.vy = aShape.Data2;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(0, vShapeSegment);
                // Slot 4 repeats the first corner while five slots are in use.
                vRegionShape.SetState_ShapeSegment(4, vShapeSegment);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                vShapeSegment.vx = aShape.Data3;
                vShapeSegment.vy = aShape.Data2;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(1, vShapeSegment);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                vShapeSegment.vx = aShape.Data3;
                vShapeSegment.vy = aShape.Data4;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(2, vShapeSegment);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                vShapeSegment.vx = aShape.Data1;
                vShapeSegment.vy = aShape.Data4;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(3, vShapeSegment);
                // Cutting the count to four drops the closing copy before the contour is rebuilt.
                vRegionShape.SetState_ShapeSegmentCount(4);
                vRegionShape.UpdateContourFromShape(true);
                return vRegion;
            }

            // FIG_RECTANGLE
            private RT_PCB.IPCB_Region CreateFigRectangleRegion(TAllegroObjShape aShape)
            {
                // Builds the same centre-and-size rectangle as SQUARE. The name must match
                // FIG_RECTANGLE through SameText, and FilledFlag is not checked, so an unfilled
                // record still yields a filled copper region.
                PCB.V7_Layer vLayer;
                RT_PCB.IPCB_Region vRegion = null;
                RT_PCB.IPCB_RegionShape vRegionShape;
                RT_PCB.TCoordPoint vRectLL = default, vRectUR = default;

                vLayer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
                // Only two guards apply here: a layer name that maps to no layer, or a name other
                // than FIG_RECTANGLE, returns null.
                if (vLayer.IsNoLayer() || !DXP.StringUtils.SameText(aShape.Shape, "FIG_RECTANGLE"))
                {
                    return vRegion;
                }

                // setup region data
                vRegion = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eRegionObject) as RT_PCB.IPCB_Region;
                if (vRegion == null)
                {
                    return vRegion;
                }

                vRegionShape = vRegion as RT_PCB.IPCB_RegionShape;
                if (vRegionShape == null)
                {
                    return null;
                }

                // The halves use integer division, as in SQUARE. Example at the origin with Data3
                // = 300 and Data4 = 100: corners (-150,-50) and (150,50).
                vRectLL.x = aShape.Data1 - aShape.Data3 / 2;
                vRectLL.y = aShape.Data2 - aShape.Data4 / 2;
                vRectUR.x = aShape.Data1 + aShape.Data3 / 2;
                vRectUR.y = aShape.Data2 + aShape.Data4 / 2;
                vRegion.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                vRegion.SetState_V7Layer(vLayer.Data);
                // Five slots are in use while writing. Slot 4 gets the first corner again to close
                // the loop.
                vRegionShape.SetState_ShapeSegmentCount(5);
                RT_PCB.TPolySegment vShapeSegment = new RT_PCB.TPolySegment() { Kind = RT_PCB.TPolySegmentType.ePolySegmentLine, vx = vRectLL.x, vy = vRectLL.y, cx = 0, cy = 0, Radius = 0, Angle1 = 0.0, Angle2 = 0.0 };
                vRegionShape.SetState_ShapeSegment(0, vShapeSegment);
                vRegionShape.SetState_ShapeSegment(4, vShapeSegment);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                vShapeSegment.vx = vRectUR.x;
                vShapeSegment.vy = vRectLL.y;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(1, vShapeSegment);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                vShapeSegment.vx = vRectUR.x;
                vShapeSegment.vy = vRectUR.y;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(2, vShapeSegment);
                vShapeSegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                vShapeSegment.vx = vRectLL.x;
                vShapeSegment.vy = vRectUR.y;
                vShapeSegment.cx = 0;
                vShapeSegment.cy = 0;
                vShapeSegment.Radius = 0;
                vShapeSegment.Angle1 = 0.0;
                vShapeSegment.Angle2 = 0.0;
                vRegionShape.SetState_ShapeSegment(3, vShapeSegment);
                // Cutting the count to four drops the closing copy, and the contour is then
                // rebuilt from the four corners.
                vRegionShape.SetState_ShapeSegmentCount(4);
                vRegionShape.UpdateContourFromShape(true);
                return vRegion;
            }
        }
    }
}
