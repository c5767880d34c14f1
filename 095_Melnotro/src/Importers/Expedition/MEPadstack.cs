/*
 * Builds an in-memory model of one padstack file: drilled holes, per-layer pads, and padstacks
 * whose pad sets are kept per technology in TMEPadstackTechnology.
 * TMEPadstackDefs.CreatePadstackDefs drives loading in a fixed order. It loads the global padstack
 * sections from the reader, creates holes, pads and padstacks, and attaches technologies. It then
 * links holes and pads to each technology through TMEPadstack's current-technology properties and
 * finally releases the sections. After linking, each technology works out uniform soldermask and
 * solderpaste expansions from matching mask and copper pads, storing cNoMaskExpansionVal where
 * none applies. The log methods later read that model to report pad features that will be
 * approximated or omitted.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using Melnotro.Importers.Common.Utils;
using static Melnotro.Importers.Expedition.MEPadstack;

namespace Melnotro.Importers.Expedition
{
    public static partial class MEPadstack
    {
        /// <summary>
        /// Sentinel stored in each mask and paste expansion field when no single expansion could be
        /// derived. Code compares against it by equality only, so a real expansion must never equal
        /// this value. Both log methods treat it as "non-uniform" and emit free-object messages.
        /// </summary>
        public const int cNoMaskExpansionVal = -50000000;

        /// <summary>
        /// Drilled hole built by CreateHoles from the hole sections. AssignPadstackHoles assigns
        /// the same instance from the fHoles array to every technology that references its database
        /// id, so a change made through one padstack is visible through all of them.
        /// </summary>
        public class TMEPadstackHole : MELibBaseObj.TMELibBaseObj
        {
            private string fName;
            private int fAttributes;
            private bool fIsPlated;
            /// <summary>
            /// Shape chosen by CreateHoles from which of the two dimension values are zero; it
            /// selects which dimensions HasSize requires.
            /// </summary>
            private MELibUtils.TMEHoleShape fShape;
            private int fDim0;
            private int fDim1;
            /// <summary>
            /// Plus and minus tolerances. The constructor leaves them at the int default of zero,
            /// and CreateHoles overwrites them only when the optional tolerance record exists.
            /// </summary>
            private int fTolP;
            private int fTolN;

            public TMEPadstackHole()
            {
                fName = "";
                fAttributes = 0;
                // A hole counts as plated until CreateHoles reads an attribute record, so a hole
                // without one stays plated and is logged without the "(Unplated)" tag.
                fIsPlated = true;
                fShape = MELibUtils.TMEHoleShape.eMEHoleShapeRound;
                fDim0 = 0;
                fDim1 = 0;
            }

            /// <summary>
            /// Reports whether the hole has usable dimensions for its shape. Round and square need
            /// Dimension0 above zero, slot needs both dimensions above zero, and any other shape
            /// value falls through the switch and gives false. Example: a slot with Dimension0 800
            /// and Dimension1 0 returns false, as does a round hole with Dimension0 0.
            /// </summary>
            public bool HasSize()
            {
                bool result = false;

                switch (fShape)
                {
                    case MELibUtils.TMEHoleShape.eMEHoleShapeRound:
                    case MELibUtils.TMEHoleShape.eMEHoleShapeSquare:
                        result = fDim0 > 0;
                        break;
                    case MELibUtils.TMEHoleShape.eMEHoleShapeSlot:
                        result = fDim0 > 0 && fDim1 > 0;
                        break;
                }

                return result;
            }

            public string Name { get => fName; set => fName = value; }
            public int Attributes { get => fAttributes; set => fAttributes = value; }
            public bool IsPlated { get => fIsPlated; set => fIsPlated = value; }
            public MELibUtils.TMEHoleShape Shape { get => fShape; set => fShape = value; }
            public int Dimension0 { get => fDim0; set => fDim0 = value; }
            public int Dimension1 { get => fDim1; set => fDim1 = value; }
            public int ToleranceP { get => fTolP; set => fTolP = value; }
            public int ToleranceN { get => fTolN; set => fTolN = value; }
        }

        public partial class TMELayerPad : MELibBaseObj.TMELibBaseObj
        {
            /// <summary>
            /// Pad name from the pad name section; not used by IsEqual, so two pads with different
            /// names can still compare equal.
            /// </summary>
            private string fName;
            private int fAttributes;
            /// <summary>
            /// Public field used directly by the log code and also behind the Shape property.
            /// CreatePads sets it from the pad attributes, and the constructor starts it at
            /// unknown, for which HasSize gives false and IsEqual never matches.
            /// </summary>
            public MELibUtils.TMEPadShape FShape;
            /// <summary>
            /// Dimension0..2 come straight from the three integers of the dimension record in
            /// CreatePads; which of them HasSize requires depends on the shape.
            /// </summary>
            private int fDim0;
            private int fDim1;
            private int fDim2;
            /// <summary>
            /// Offset of the pad shape from the padstack origin, read in CreatePads.
            /// SignalLayerPadOriginsAreConsistent compares it across the signal layers, and
            /// InitADMaskExpansions requires the mask or paste pad to share it with the copper pad.
            /// </summary>
            private RT_PCB.TCoordPoint fOriginOffset;
            private int fCrossLength;
            private int fCrossWidth;
            /// <summary>
            /// Graphics that make up a custom pad. CreatePads appends the outline paths first and
            /// then any embedded hole paths, all with IsKeepout false; HasSize for a custom pad
            /// only checks that this list is not empty.
            /// </summary>
            public List<MELibGraphic.TMELibGraphic> FCustomObjs;

            /// <summary>
            /// Estimates a single width for a custom pad. It gathers the smallest of several width
            /// candidates in minSize, computes a fallback of 40% of the smaller side of a merged
            /// bounding rectangle, and returns the larger of the two. Distances are taken from the
            /// point (0,0), while location is only used to decide whether a closed shape is
            /// examined at all. Non-custom pads and custom pads without objects return 0.
            /// </summary>
            private int ComputeCustomPadSize(RT_PCB.TCoordPoint location)
            {
                int result = 0;
                RT_PCB.TCoordLine a = default;
                // minSize starts at a large marker; every candidate can only lower it, and the
                // final step uses it only if it dropped below that marker, so pads with no
                // qualifying object rely on the fallback alone.
                int minSize = 999990000;

                // Local helper that tests whether testPoint lies inside a closed path. Polyarc and
                // rectangle shapes use a strict bounding-box test, so a point exactly on the box
                // edge counts as outside; every other path type is tested against a PCB contour
                // built from the path vertices.
                bool PointInPolygonPath(Path.TPath shapePath, RT_PCB.TCoordPoint testPoint)
                {
                    bool isInside = false;

                    if (shapePath.PathType == Path.TPathType.eMEPolyArcShape || shapePath.PathType == Path.TPathType.eMERectShape)
                    {
                        RT_PCB.TCoordLine bounds = shapePath.BoundRect();

                        if ((testPoint.x > bounds.x1) && (testPoint.x < bounds.x2) && (testPoint.y > bounds.y1) && (testPoint.y < bounds.y2))
                            isInside = true;
                    }
                    else
                    {
                        // The contour comes from the PCB server factory and is destroyed in the
                        // finally block, so it is released even when filling it or the point test
                        // throws.
                        RT_PCB.IPCB_Contour contour = PCB.GlobalVars.PCBServer.PCBContourFactory();

                        try
                        {
                            // The count expression reduces to FCoordinates.Length, one contour
                            // point per path vertex.
                            contour.SetState_Count(shapePath.FCoordinates.Length - 1 + 1);

                            for (int i = 0; i <= (shapePath.FCoordinates.Length - 1); i++)
                            {
                                contour.SetState_PointX(i, shapePath.FCoordinates[i].Fx);
                                contour.SetState_PointY(i, shapePath.FCoordinates[i].Fy);
                            }

                            // Result of the PCB contour utility decides inside or outside for
                            // polyline shapes and any other non-box path type passed in.
                            isInside = PCB.GlobalVars.PCBServer.PCBContourUtilities().PointInContour(contour, testPoint.x, testPoint.y);
                        }
                        finally
                        {
                            PCB.GlobalVars.PCBServer.DestroyPCBContour(ref contour);
                        }
                    }

                    return isInside;
                }

                // Only custom pads have object geometry to measure; every other shape returns 0
                // here.
                if (FShape != MELibUtils.TMEPadShape.eMEPadShapeCustom)
                    return result;

                // A custom pad with no objects also returns 0, which matches HasSize reporting it
                // as having no size.
                if (FCustomObjs.Count == 0)
                    return result;

                // a collects the union of bounding rectangles of closed shapes that have no
                // vertices. The check after the loop treats x1 still equal to the marker as
                // "nothing merged", which skips the fallback.
                a.x1 = 999990000;
                a.y1 = 999990000;
                a.x2 = 0;
                a.y2 = 0;

                // Largest non-hole circle and largest hole circle seen so far, each stored with an
                // adjustment of 10000 and with its centre in point1 or point2, feed the ring-width
                // candidate below.
                int maximumSizePath1 = 0;
                int maximumSizePath2 = 0;

                Basic.TPoint point1, point2;

                point1 = new Basic.TPoint() { X = 0, Y = 0 };
                point2 = new Basic.TPoint() { X = 0, Y = 0 };

                for (int i = 0, count = FCustomObjs.Count; i < count; i++)
                {
                    MELibGraphic.TMELibGraphic graph = FCustomObjs[i];

                    // Stroked open paths (line, rectangle path, polyline path, polyarc path)
                    // contribute only their stroke width as a candidate; their geometry is not
                    // measured.
                    if ((graph.Path.PathType == Path.TPathType.eMELinePath ||
                        graph.Path.PathType == Path.TPathType.eMERectPath ||
                        graph.Path.PathType == Path.TPathType.eMEPolylinePath ||
                        graph.Path.PathType == Path.TPathType.eMEPolyArcPath))
                    {
                        minSize = Math.Min(minSize, graph.Path.Width);
                    }
                    else if (graph.Path.PathType == Path.TPathType.eMECircleShape)
                    {
                        // Non-hole circle: when its radius is larger than the stored value, the
                        // stored value becomes the radius minus 10000 and point1 takes its centre.
                        if (!(graph.Path.IsHole))
                        {
                            if (graph.Path.FCoordinates[0].FRadius > maximumSizePath1)
                            {
                                maximumSizePath1 = (graph.Path.FCoordinates[0].FRadius - 10000);
                                point1.X = graph.Path.FCoordinates[0].Fx;
                                point1.Y = graph.Path.FCoordinates[0].Fy;
                            }
                        }
                        else
                        if (graph.Path.FCoordinates[0].FRadius > maximumSizePath2)
                        {
                            // Hole circle: when its radius is larger than the stored value, the
                            // stored value becomes the radius plus 10000 and point2 takes its
                            // centre.
                            maximumSizePath2 = (graph.Path.FCoordinates[0].FRadius + 10000);
                            point2.X = graph.Path.FCoordinates[0].Fx;
                            point2.Y = graph.Path.FCoordinates[0].Fy;
                        }
                        // After every circle, the candidate is the absolute value of outer minus
                        // hole minus the larger axis distance between the two centres. Example:
                        // outer radius 50000 and hole radius 20000, both centred at (0,0), give
                        // 40000 - 30000 - 0 = 10000. Before any hole has been seen the hole term
                        // is still 0.
                        minSize = Math.Min(minSize, Math.Abs(maximumSizePath1 - maximumSizePath2 - Math.Max(Math.Abs(point1.X - point2.X), Math.Abs(point1.Y - point2.Y))));
                    }
                    else if (graph.Path.PathType == Path.TPathType.eMEPolylineShape)
                    {
                        // A polyline shape is measured only when location lies inside it. Each
                        // edge contributes twice the distance from (0,0) to that edge, so a square
                        // whose edges are each 300 from the origin gives 600.
                        if (PointInPolygonPath(graph.Path, location))
                        {
                            if (graph.Path.FCoordinates.Length != 0)
                            {
                                for (int j = 0; j <= (graph.Path.FCoordinates.Length - 1); j++)
                                {
                                    int pt2;

                                    // The last vertex pairs with vertex 0, closing the outline so
                                    // the closing edge is measured too.
                                    if (j == (graph.Path.FCoordinates.Length - 1))
                                    {
                                        pt2 = 0;
                                    }
                                    else
                                    {
                                        pt2 = j + 1;
                                    }
                                    // The distance is rounded before doubling and the 2L factor
                                    // keeps the product in long arithmetic before the cast back to
                                    // int.
                                    minSize = (int)Math.Min(minSize, 2L * Math.Round(GeometryUtils.PointToLineDist(
                                                                                              0, 0, graph.Path.FCoordinates[j].Fx, graph.Path.FCoordinates[j].Fy,
                                                                                              graph.Path.FCoordinates[pt2].Fx, graph.Path.FCoordinates[pt2].Fy)));
                                }
                            }
                            else
                            {
                                // A polyline shape with no vertices adds its graphic bounding
                                // rectangle to the fallback union instead of giving edge
                                // candidates.
                                a = TranslateUtils.UnionBoundRectBoundRect(a, graph.BoundRect());
                            }
                        }
                    }
                    else if (graph.Path.PathType == Path.TPathType.eMEPolyArcShape)
                    {
                        // Polyarc shapes with vertices are measured per vertex when location is
                        // inside their bounding box; a polyarc shape without vertices goes to the
                        // fallback union below.
                        if (graph.Path.FCoordinates.Length != 0)
                        {
                            if (PointInPolygonPath(graph.Path, location))
                            {
                                for (int j = 0; j <= (graph.Path.FCoordinates.Length - 1); j++)
                                {
                                    int pt2;

                                    if (j == (graph.Path.FCoordinates.Length - 1))
                                    {
                                        pt2 = 0;
                                    }
                                    else
                                    {
                                        pt2 = j + 1;
                                    }

                                    // A zero-radius vertex is a corner. If the next vertex is also
                                    // a corner the edge between them is straight and gives twice
                                    // the distance from (0,0) to that line; otherwise it gives
                                    // twice the distance from (0,0) to this vertex.
                                    if (graph.Path.FCoordinates[j].FRadius == 0)
                                    {
                                        if (graph.Path.FCoordinates[pt2].FRadius == 0)
                                        {
                                            minSize = (int)Math.Min(minSize, 2L * Math.Round(GeometryUtils.PointToLineDist(
                                                                                                      0, 0, graph.Path.FCoordinates[j].Fx, graph.Path.FCoordinates[j].Fy,
                                                                                                      graph.Path.FCoordinates[pt2].Fx, graph.Path.FCoordinates[pt2].Fy)));
                                        }
                                        else
                                        {
                                            minSize = (int)Math.Min(minSize, 2L * Math.Round(GeometryUtils.Distance(0, 0,
                                                                                                             graph.Path.FCoordinates[j].Fx, graph.Path.FCoordinates[j].Fy)));
                                        }
                                    }
                                    else if (j != 0)
                                    {
                                        // pt1 is the rounded distance from (0,0) to the arc
                                        // vertex; it is compared with the absolute radius to get
                                        // the ring width around the origin.
                                        long pt1 = (long)Math.Round(GeometryUtils.Distance(0, 0,
                                                                                        graph.Path.FCoordinates[j].Fx, graph.Path.FCoordinates[j].Fy));

                                        // Arcs are examined only while they could still lower the
                                        // candidate, that is when pt1 minus the absolute radius
                                        // does not exceed minSize.
                                        if (minSize >= pt1 - Math.Abs(graph.Path.FCoordinates[j].FRadius))
                                        {
                                            double tmpAngle1, tmpAngle2;
                                            // The sign of the radius decides which neighbour gives
                                            // the start angle and which the end angle, so the
                                            // range test below works for both arc directions.
                                            if (graph.Path.FCoordinates[j].FRadius > 0)
                                            {
                                                tmpAngle2 = GeometryUtils.GetAngleFromPoints(graph.Path.FCoordinates[j].Fx, graph.Path.FCoordinates[j].Fy, graph.Path.FCoordinates[j - 1].Fx, graph.Path.FCoordinates[j - 1].Fy);
                                                tmpAngle1 = GeometryUtils.GetAngleFromPoints(graph.Path.FCoordinates[j].Fx, graph.Path.FCoordinates[j].Fy, graph.Path.FCoordinates[pt2].Fx, graph.Path.FCoordinates[pt2].Fy);
                                            }
                                            else
                                            {
                                                tmpAngle1 = GeometryUtils.GetAngleFromPoints(graph.Path.FCoordinates[j].Fx, graph.Path.FCoordinates[j].Fy, graph.Path.FCoordinates[j - 1].Fx, graph.Path.FCoordinates[j - 1].Fy);
                                                tmpAngle2 = GeometryUtils.GetAngleFromPoints(graph.Path.FCoordinates[j].Fx, graph.Path.FCoordinates[j].Fy, graph.Path.FCoordinates[pt2].Fx, graph.Path.FCoordinates[pt2].Fy);
                                            }

                                            double tmpAngle;

                                            tmpAngle = GeometryUtils.GetAngleFromPoints(graph.Path.FCoordinates[j].Fx, graph.Path.FCoordinates[j].Fy, 0, 0);

                                            // Only when the direction from the arc vertex to (0,0)
                                            // lies strictly between the two angles does the arc
                                            // face the origin. The candidate is then twice the gap
                                            // between the absolute radius and pt1, whichever is
                                            // larger. Example: pt1 300 and radius 1000 give 2 ×
                                            // 700 = 1400.
                                            if (tmpAngle > tmpAngle1 && tmpAngle < tmpAngle2)
                                            {
                                                if (pt1 < Math.Abs(graph.Path.FCoordinates[j].FRadius))
                                                {
                                                    minSize = Math.Min(minSize, 2 * (Math.Abs(graph.Path.FCoordinates[j].FRadius) - (int)pt1));
                                                }
                                                else
                                                {
                                                    minSize = Math.Min(minSize, 2 * ((int)pt1 - Math.Abs(graph.Path.FCoordinates[j].FRadius)));
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            a = TranslateUtils.UnionBoundRectBoundRect(a, graph.BoundRect());
                        }
                    }
                    else if (graph.Path.PathType == Path.TPathType.eMERectShape)
                    {
                        // A rectangle shape containing location first contributes its shorter
                        // side, then twice the distance from (0,0) to each of its four edges built
                        // from the two corner points. Example: corners (-400,-200) and (400,200)
                        // give 400 for the short side, 400 for the horizontal edges and 800 for
                        // the vertical ones, so 400.
                        if (PointInPolygonPath(graph.Path, location))
                        {
                            minSize = Math.Min(minSize, Math.Min(
                                                          Math.Abs(graph.Path.FCoordinates[0].Fx - graph.Path.FCoordinates[1].Fx),
                                                          Math.Abs(graph.Path.FCoordinates[0].Fy - graph.Path.FCoordinates[1].Fy)));

                            minSize = (int)Math.Min(minSize, 2L * Math.Round(GeometryUtils.PointToLineDist(
                                                                                       0, 0, graph.Path.FCoordinates[0].Fx, graph.Path.FCoordinates[0].Fy,
                                                                                       graph.Path.FCoordinates[1].Fx, graph.Path.FCoordinates[0].Fy)));

                            minSize = (int)Math.Min(minSize, 2L * Math.Round(GeometryUtils.PointToLineDist(
                                                                                 0, 0, graph.Path.FCoordinates[1].Fx, graph.Path.FCoordinates[0].Fy,
                                                                                 graph.Path.FCoordinates[1].Fx, graph.Path.FCoordinates[1].Fy)));

                            minSize = (int)Math.Min(minSize, 2L * Math.Round(GeometryUtils.PointToLineDist(
                                                                                 0, 0, graph.Path.FCoordinates[1].Fx, graph.Path.FCoordinates[1].Fy,
                                                                                 graph.Path.FCoordinates[0].Fx, graph.Path.FCoordinates[1].Fy)));

                            minSize = (int)Math.Min(minSize, 2L * Math.Round(GeometryUtils.PointToLineDist(
                                                                                 0, 0, graph.Path.FCoordinates[0].Fx, graph.Path.FCoordinates[1].Fy,
                                                                                 graph.Path.FCoordinates[0].Fx, graph.Path.FCoordinates[0].Fy)));
                        }
                    }
                }

                // Fallback from merged bounding rectangles: 40% of the smaller side, each side
                // rounded separately. Example: a 1000 by 500 union gives min(400, 200) = 200.
                if (a.x1 != 999990000)
                {
                    double width = 1.0 * (a.x2 - a.x1);
                    double height = 1.0 * (a.y2 - a.y1);

                    result = (int)Math.Min(Math.Round(width * 0.4), Math.Round(height * 0.4));
                }

                // The larger of the candidate and the fallback is returned. Example: minSize 150
                // with a fallback of 200 returns 200; with no candidate the fallback or 0 is
                // returned unchanged.
                if (minSize < 999990000)
                    result = Math.Max(minSize, result);

                return result;
            }

            /// <summary>
            /// New pads start with unknown shape, zero sizes and offset, and an empty but non-null
            /// custom object list, so Count checks on FCustomObjs work until something assigns null
            /// through CustomObjs.
            /// </summary>
            public TMELayerPad()
            {
                fName = "";
                fAttributes = 0;
                FShape = MELibUtils.TMEPadShape.eMEPadShapeUnknown;
                fDim0 = 0;
                fDim1 = 0;
                fDim2 = 0;
                fOriginOffset.x = 0;
                fOriginOffset.y = 0;
                fCrossWidth = 0;
                fCrossLength = 0;
                FCustomObjs = new List<MELibGraphic.TMELibGraphic>();
            }

            /// <summary>
            /// Reports whether the pad has usable dimensions for its shape. Round, square and
            /// octagon need Dimension0 above zero; obround, rectangle, oboctagon, the finger
            /// shapes, rounded and chamfered rectangles need both Dimension0 and Dimension1; custom
            /// needs at least one object. Every other shape gives false. The log methods only
            /// report pads that pass this check.
            /// </summary>
            public bool HasSize()
            {
                bool result = false;

                switch (FShape)
                {
                    case MELibUtils.TMEPadShape.eMEPadShapeRound:
                    case MELibUtils.TMEPadShape.eMEPadShapeSquare:
                    case MELibUtils.TMEPadShape.eMEPadShapeOctagon:
                        result = fDim0 > 0;
                        break;
                    case MELibUtils.TMEPadShape.eMEPadShapeObround:
                    case MELibUtils.TMEPadShape.eMEPadShapeRectangle:
                    case MELibUtils.TMEPadShape.eMEPadShapeOboctagon:
                    case MELibUtils.TMEPadShape.eMEPadShapeRoundFinger:
                    case MELibUtils.TMEPadShape.eMEPadShapeOctagonFinger:
                    case MELibUtils.TMEPadShape.eMEPadShapeRoundRect:
                    case MELibUtils.TMEPadShape.eMEPadShapeChamferRect:
                        result = fDim0 > 0 && fDim1 > 0;
                        break;
                    case MELibUtils.TMEPadShape.eMEPadShapeCustom:
                        result = FCustomObjs.Count > 0;
                        break;
                }

                return result;
            }

            /// <summary>
            /// Compares two pads by shape, the three dimensions and the cross length and width.
            /// Name, attributes, origin offset and custom objects are not compared. other must not
            /// be null, as its Shape is read straight away.
            /// </summary>
            public bool IsEqual(TMELayerPad other)
            {
                bool result = false;

                if (Shape != other.Shape)
                    return result;
                // Unknown, thermal and custom shapes never compare equal, even when both sides
                // hold identical values or are the same instance.
                switch (Shape)
                {
                    case MELibUtils.TMEPadShape.eMEPadShapeUnknown:
                    case MELibUtils.TMEPadShape.eMEPadShapeRoundTherm4Web:
                    case MELibUtils.TMEPadShape.eMEPadShapeRoundTherm4Web45:
                    case MELibUtils.TMEPadShape.eMEPadShapeRoundTherm2Web:
                    case MELibUtils.TMEPadShape.eMEPadShapeRoundTherm2Web45:
                    case MELibUtils.TMEPadShape.eMEPadShapeSquareTherm4Web:
                    case MELibUtils.TMEPadShape.eMEPadShapeSquareTherm4Web45:
                    case MELibUtils.TMEPadShape.eMEPadShapeCustom:
                        return result;
                }

                if (Dimension0 != other.Dimension0)
                    return result;
                if (Dimension1 != other.Dimension1)
                    return result;
                if (Dimension2 != other.Dimension2)
                    return result;
                if (CrossLength != other.CrossLength)
                    return result;
                if (CrossWidth != other.CrossWidth)
                    return result;

                return true;
            }

            public string Name { get => fName; set => fName = value; }
            public int Attributes { get => fAttributes; set => fAttributes = value; }
            public MELibUtils.TMEPadShape Shape { get => FShape; set => FShape = value; }
            public int Dimension0 { get => fDim0; set => fDim0 = value; }
            public int Dimension1 { get => fDim1; set => fDim1 = value; }
            public int Dimension2 { get => fDim2; set => fDim2 = value; }
            public RT_PCB.TCoordPoint OriginOffset { get => fOriginOffset; set => fOriginOffset = value; }
            public List<MELibGraphic.TMELibGraphic> CustomObjs { get => FCustomObjs; set => FCustomObjs = value; }
            public int CrossLength { get => fCrossLength; set => fCrossLength = value; }
            public int CrossWidth { get => fCrossWidth; set => fCrossWidth = value; }

            /// <summary>
            /// Recognises a custom pad made of exactly two straight two-point polyline paths of
            /// equal width whose endpoint coordinates match in absolute value in the pattern the
            /// condition lists. On a match crossWidth becomes the stroke width and crossLength the
            /// longer span. Example: (-500,0)-(500,0) and (0,-500)-(0,500), width 100, give
            /// crossLength max(1000, 0) = 1000 and crossWidth 100. Without a match the ref
            /// arguments are left untouched.
            /// </summary>
            private bool HasCustomCrossThermal(ref int crossLength, ref int crossWidth)
            {
                bool result = false;
                if (this.FCustomObjs.Count == 2)
                {
                    Path.TPath path = this.FCustomObjs[0].Path;
                    Path.TPath path2 = this.FCustomObjs[1].Path;
                    if (path.PathType == Path.TPathType.eMEPolylinePath && path.PathType == path2.PathType &&
                        path.FCoordinates.Length - 1 == path2.FCoordinates.Length - 1 && path.FCoordinates.Length - 1 == 1 &&
                        path.Width == path2.Width &&
                        Math.Abs(path.FCoordinates[0].Fx) == Math.Abs(path.FCoordinates[1].Fx) &&
                        Math.Abs(path.FCoordinates[0].Fy) == Math.Abs(path.FCoordinates[1].Fy) &&
                        Math.Abs(path2.FCoordinates[0].Fx) == Math.Abs(path2.FCoordinates[1].Fx) &&
                        Math.Abs(path2.FCoordinates[0].Fy) == Math.Abs(path2.FCoordinates[1].Fy) &&
                        Math.Abs(path.FCoordinates[0].Fx) == Math.Abs(path2.FCoordinates[0].Fy) &&
                        Math.Abs(path.FCoordinates[0].Fy) == Math.Abs(path2.FCoordinates[1].Fx) &&
                        Math.Abs(path.FCoordinates[1].Fx) == Math.Abs(path2.FCoordinates[1].Fy) &&
                        Math.Abs(path.FCoordinates[1].Fy) == Math.Abs(path2.FCoordinates[1].Fx))
                    {
                        crossWidth = path.Width;
                        crossLength = Math.Max(Math.Abs(path.FCoordinates[0].Fx) + Math.Abs(path.FCoordinates[1].Fx),
                                                        Math.Abs(path.FCoordinates[0].Fy) + Math.Abs(path.FCoordinates[1].Fy));
                        result = true;
                    }
                }
                return result;
            }            
            
            /// <summary>
            /// Integer size divided by 200 from the smaller side, truncated. Example: 10000 by 6000
            /// gives 6000 / 200 = 30.
            /// </summary>
            internal static int ComputeMaskExpansion(int xSize, int ySize)
            {
                return Math.Min(xSize, ySize) / 200;
            }
        }

        public partial class TMEPadstackTechnology
        {
            /// <summary>
            /// Public field also exposed as TechnologyName. The name "(Default)" is looked for by
            /// TMEPadstack as the fallback technology.
            /// </summary>
            public string FTechnologyName;
            /// <summary>
            /// Attributes copied by CreateAndAssignPadstackTechnologies from the technology record;
            /// nothing in this file reads them back.
            /// </summary>
            private int fTechAttributes;
            /// <summary>
            /// Hole shared with TMEPadstackDefs.fHoles; null until AssignPadstackHoles finds one
            /// for this technology.
            /// </summary>
            private TMEPadstackHole fHole;
            /// <summary>
            /// Nine pad slots whose order is fixed by the properties below: 0 top, 1 internal, 2
            /// bottom, 3 plane clearance, 4 plane thermal, 5 top soldermask, 6 bottom soldermask, 7
            /// top solderpaste, 8 bottom solderpaste. The log and expansion code index this array
            /// with literal numbers, so the order must not change.
            /// </summary>
            private TMELayerPad[] fPads = new TMELayerPad[9];
            /// <summary>
            /// Derived expansions written only by InitADMaskExpansions and exposed read-only; each
            /// holds cNoMaskExpansionVal when no uniform value was found.
            /// </summary>
            private int fADSmExpTop;
            private int fADSmExpBtm;
            private int fADPmExpTop;
            private int fADPmExpBtm;

            /// <summary>
            /// Pad slots and hole start empty and every expansion starts at the sentinel, so an
            /// unlinked technology reports no uniform expansion.
            /// </summary>
            public TMEPadstackTechnology(string aTechnologyName)
            {
                FTechnologyName = aTechnologyName;
                fTechAttributes = 0;
                fHole = null;
                fPads[0] = null;
                fPads[1] = null;
                fPads[2] = null;
                fPads[3] = null;
                fPads[4] = null;
                fPads[5] = null;
                fPads[6] = null;
                fPads[7] = null;
                fPads[8] = null;
                fADSmExpTop = cNoMaskExpansionVal;
                fADSmExpBtm = cNoMaskExpansionVal;
                fADPmExpTop = cNoMaskExpansionVal;
                fADPmExpBtm = cNoMaskExpansionVal;
            }

            /// <summary>
            /// Recomputes the four expansions from the current pad slots. All four are reset to the
            /// sentinel first, so each call reflects only the pads present now, and a slot whose
            /// conditions fail keeps the sentinel.
            /// </summary>
            public void InitADMaskExpansions()
            {
                // Two sizes grow equally when the growth in X and in Y differ by at most 2 units.
                // Example: mask 1200 by 800 over copper 1000 by 600 gives 200 - 200 = 0, so they
                // match; mask 1300 by 800 over the same copper gives 100 and does not.
                bool sameSize(int aX, int bX, int aY, int bY)
                {
                    return Math.Abs(aX - bX - (aY - bY)) <= 2;
                }

                RT_PCB.TShape shape = default;
                int dim0 = 0;
                int dim1 = 0;
                int dim2 = 0;

                RT_PCB.TShape bShape = default;
                int bdim0 = 0;
                int bdim1 = 0;
                int bdim2 = 0;
                RT_PCB.TShapeSubKind shapeSubKind = 0;

                fADSmExpTop = cNoMaskExpansionVal;
                fADSmExpBtm = cNoMaskExpansionVal;
                fADPmExpTop = cNoMaskExpansionVal;
                fADPmExpBtm = cNoMaskExpansionVal;

                if (fPads[5] != null)
                {
                    // Shape parameters for the mask pad go into bShape and bdim*, those for the
                    // copper pad into shape and dim*; both are fetched through GetADPadShapeParams
                    // for the named layers.
                    this.GetADPadShapeParams(MELibUtils.TMEPadLayer.eMEPadTopSoldermask, ref bShape, ref bdim0, ref bdim1, ref bdim2, ref shapeSubKind);
                    this.GetADPadShapeParams(MELibUtils.TMEPadLayer.eMEPadTopLayer, ref shape, ref dim0, ref dim1, ref dim2, ref shapeSubKind);
                    // A missing copper pad still passes; a present one must share the mask pad's
                    // origin offset, otherwise the expansion stays at the sentinel.
                    if (fPads[0] == null || ((fPads[0].OriginOffset.x == fPads[5].OriginOffset.x) && (fPads[0].OriginOffset.y == fPads[5].OriginOffset.y)))
                    {
                        // A zero shape value from the mask lookup never qualifies, and mask and
                        // copper must have the same shape value.
                        if ((bShape != 0) && (bShape == shape))
                        {
                            if (sameSize(bdim0, dim0, bdim1, dim1))
                            {
                                // The expansion is half the growth of the first dimension, using
                                // integer division that truncates toward zero. Example: mask 1200
                                // and copper 1000 give (1200 - 1000) / 2 = 100; a growth of 201
                                // gives 100 as well.
                                fADSmExpTop = (bdim0 - dim0) / 2;
                            }
                        }
                    }
                }

                // Bottom soldermask (slot 6) against bottom copper (slot 2), using the same
                // offset, shape and size rules as the top soldermask.
                if (fPads[6] != null)
                {
                    this.GetADPadShapeParams(MELibUtils.TMEPadLayer.eMEPadBottomSoldermask, ref bShape, ref bdim0, ref bdim1, ref bdim2, ref shapeSubKind);
                    this.GetADPadShapeParams(MELibUtils.TMEPadLayer.eMEPadBottomLayer, ref shape, ref dim0, ref dim1, ref dim2, ref shapeSubKind);
                    if (fPads[2] == null || ((fPads[2].OriginOffset.x == fPads[6].OriginOffset.x) && (fPads[2].OriginOffset.y == fPads[6].OriginOffset.y)))
                    {
                        if ((bShape != 0) && (bShape == shape))
                        {
                            if (sameSize(bdim0, dim0, bdim1, dim1))
                            {
                                fADSmExpBtm = (bdim0 - dim0) / 2;
                            }
                        }
                    }
                }

                // Top solderpaste (slot 7) against top copper (slot 0), with the same rules; the
                // result goes to the top paste expansion.
                if (fPads[7] != null)
                {
                    this.GetADPadShapeParams(MELibUtils.TMEPadLayer.eMEPadTopSolderpaste, ref bShape, ref bdim0, ref bdim1, ref bdim2, ref shapeSubKind);
                    this.GetADPadShapeParams(MELibUtils.TMEPadLayer.eMEPadTopLayer, ref shape, ref dim0, ref dim1, ref dim2, ref shapeSubKind);
                    if (
                        (fPads[0] == null)
                        || ((fPads[0].OriginOffset.x == fPads[7].OriginOffset.x) && (fPads[0].OriginOffset.y == fPads[7].OriginOffset.y))
                       )
                    {
                        if ((bShape != 0) && (bShape == shape))
                        {
                            if (sameSize(bdim0, dim0, bdim1, dim1))
                            {
                                fADPmExpTop = (bdim0 - dim0) / 2;
                            }
                        }
                    }
                }

                // Bottom solderpaste (slot 8) against bottom copper (slot 2), with the same rules;
                // the result goes to the bottom paste expansion.
                if (fPads[8] != null)
                {
                    this.GetADPadShapeParams(MELibUtils.TMEPadLayer.eMEPadBottomSolderpaste, ref bShape, ref bdim0, ref bdim1, ref bdim2, ref shapeSubKind);
                    this.GetADPadShapeParams(MELibUtils.TMEPadLayer.eMEPadBottomLayer, ref shape, ref dim0, ref dim1, ref dim2, ref shapeSubKind);
                    if (
                        (fPads[2] == null)
                        || ((fPads[2].OriginOffset.x == fPads[8].OriginOffset.x) && (fPads[2].OriginOffset.y == fPads[8].OriginOffset.y))
                       )
                    {
                        if ((bShape != 0) && (bShape == shape))
                        {
                            if (sameSize(bdim0, dim0, bdim1, dim1))
                            {
                                fADPmExpBtm = (bdim0 - dim0) / 2;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Checks whether the signal-layer pads share one origin offset. aOrigin returns the
            /// offset found and originLayer the layers whose pad has a non-zero offset. The result
            /// is false only when all signal pads have the same shape and some present pad among
            /// slots 0 to 2 has an offset different from aOrigin.
            /// </summary>
            public bool SignalLayerPadOriginsAreConsistent(ref RT_PCB.TCoordPoint aOrigin, ref ISet<MELibUtils.TMEPadLayer> originLayer)
            {
                bool result = true;

                aOrigin.x = 0;
                aOrigin.y = 0;
                // The caller's set is replaced by a fresh set, so entries passed in are discarded
                // rather than added to.
                originLayer = new HashSet<MELibUtils.TMEPadLayer>();
                bool differentShapes = false;
                MELibUtils.TMEPadShape shape = MELibUtils.TMEPadShape.eMEPadShapeUnknown;

                // The pad slot is the layer's offset from eMEPadTopLayer, so this walk covers the
                // signal-layer slots starting at slot 0.
                for (MELibUtils.TMEPadLayer padLayer = MELibUtils.TMEPadLayer.eMEPadTopLayer; padLayer <= MELibUtils.TMEPadLayer.eMEPadBottomLayer; padLayer++)
                {
                    if (fPads[(int)padLayer - (int)MELibUtils.TMEPadLayer.eMEPadTopLayer] != null)
                    {
                        // The first present pad with a known shape sets the reference shape; any
                        // later present pad with another shape marks the shapes as different.
                        if (shape == MELibUtils.TMEPadShape.eMEPadShapeUnknown)
                        {
                            shape = fPads[(int)padLayer - (int)MELibUtils.TMEPadLayer.eMEPadTopLayer].Shape;
                        }
                        else if (shape != fPads[(int)padLayer - (int)MELibUtils.TMEPadLayer.eMEPadTopLayer].Shape)
                        {
                            differentShapes = true;
                        }

                        // Every pad with a non-zero offset overwrites aOrigin, so the last such
                        // pad in layer order wins, and its layer is recorded.
                        if (fPads[(int)padLayer - (int)MELibUtils.TMEPadLayer.eMEPadTopLayer].OriginOffset.x != 0 ||
                           fPads[(int)padLayer - (int)MELibUtils.TMEPadLayer.eMEPadTopLayer].OriginOffset.y != 0)
                        {
                            aOrigin = fPads[(int)padLayer - (int)MELibUtils.TMEPadLayer.eMEPadTopLayer].OriginOffset;
                            originLayer.Add(padLayer);
                        }
                    }
                }

                // With no non-zero offset, or with differing shapes, the result stays true.
                // Example: top offset (100,0) and bottom offset (0,0) with equal shapes give
                // aOrigin (100,0), and the bottom pad's (0,0) differs, so the result is false.
                if (aOrigin.x != 0 || aOrigin.y != 0)
                {
                    if (!(differentShapes))
                    {
                        if (fPads[0] != null && GeometryUtils.AreNotEqual(fPads[0].OriginOffset, aOrigin))
                        {
                            result = false;
                        }
                        else if (fPads[1] != null && GeometryUtils.AreNotEqual(fPads[1].OriginOffset, aOrigin))
                        {
                            result = false;
                        }
                        else if (fPads[2] != null && GeometryUtils.AreNotEqual(fPads[2].OriginOffset, aOrigin))
                        {
                            result = false;
                        }
                    }
                }

                return result;
            }

            public string TechnologyName { get => FTechnologyName; set => FTechnologyName = value; }
            public int TechAttributes { get => fTechAttributes; set => fTechAttributes = value; }
            public TMEPadstackHole Hole { get => fHole; set => fHole = value; }
            /// <summary>
            /// Returns the array itself, so writes through it change this technology's slots and
            /// the indexed properties below.
            /// </summary>
            public TMELayerPad[] Pads { get => fPads; set => fPads = value; }
            public TMELayerPad PadTopLayer { get => fPads[0]; set => fPads[0] = value; }
            public TMELayerPad PadInternalLayer { get => fPads[1]; set => fPads[1] = value; }
            public TMELayerPad PadBottomLayer { get => fPads[2]; set => fPads[2] = value; }
            public TMELayerPad PadClearance { get => fPads[3]; set => fPads[3] = value; }
            public TMELayerPad PadThermal { get => fPads[4]; set => fPads[4] = value; }
            public TMELayerPad PadTopSoldermask { get => fPads[5]; set => fPads[5] = value; }
            public TMELayerPad PadBottomSoldermask { get => fPads[6]; set => fPads[6] = value; }
            public TMELayerPad PadTopSolderpaste { get => fPads[7]; set => fPads[7] = value; }
            public TMELayerPad PadBottomSolderpaste { get => fPads[8]; set => fPads[8] = value; }
            /// <summary>
            /// Read-only views of the values computed by InitADMaskExpansions.
            /// </summary>
            public int ADSmExpansionTop { get => fADSmExpTop; }
            public int ADSmExpansionBtm { get => fADSmExpBtm; }
            public int ADPmExpansionTop { get => fADPmExpTop; }
            public int ADPmExpansionBtm { get => fADPmExpBtm; }
        }

        public partial class TMEPadstack : MELibBaseObj.TMELibBaseObj
        {
            /// <summary>
            /// Padstack name from the padstack name section; FindPadstackByName matches it
            /// case-insensitively.
            /// </summary>
            private string fName;
            /// <summary>
            /// Only OutputLogFileMessages reads this flag in this file; an unused padstack is
            /// logged as such and its technologies are skipped.
            /// </summary>
            private bool fIsUsed;
            private int fAttributes;
            /// <summary>
            /// Padstack type decoded from the attributes in CreatePadstacks; it selects the via
            /// hole messages and the fiducial or surface-mount exemption for paste messages.
            /// </summary>
            private MELibUtils.TMEPadstackType fType;
            /// <summary>
            /// Grows by one entry per AddTechnology call; starts empty rather than null because the
            /// constructor resizes it to length 0.
            /// </summary>
            private TMEPadstackTechnology[] fPadstackTechs;
            /// <summary>
            /// Target of every hole and pad property of this class; changed only by
            /// SetCurrentTechnology and null while the padstack has no technology.
            /// </summary>
            private TMEPadstackTechnology fCurrentTech;
            /// <summary>
            /// Pads with the layer name they belong to, taken from the layer info records.
            /// AssignPadstackCustomPads appends to this one list for every technology of the
            /// padstack.
            /// </summary>
            private List<KeyValuePair<TMELayerPad, string>> fUserPads;
            /// <summary>
            /// Override pads with the layer id byte read from the override layer record; filled
            /// only while an internal pad record exists for the technology.
            /// </summary>
            private List<KeyValuePair<TMELayerPad, int>> fOverridePads;
            /// <summary>
            /// Indexer wrappers over fUserPads and fOverridePads, created in TMEPadstackInit and
            /// returned by reference from UserPads and OverridePads.
            /// </summary>
            private _UserPads userPads;
            private _OverridePads overridePads;

            /// <summary>
            /// The pad and hole setters write into the current technology only; with no current
            /// technology the assignment is silently dropped.
            /// </summary>
            private void SetCurrentTechHole(TMEPadstackHole aHole)
            {
                if (fCurrentTech != null)
                    fCurrentTech.Hole = aHole;
            }

            private void SetCurrentTechPadTopLayer(TMELayerPad aLayerPad)
            {
                if (fCurrentTech != null)
                    fCurrentTech.PadTopLayer = aLayerPad;
            }

            private void SetCurrentTechPadInternalLayer(TMELayerPad aLayerPad)
            {
                if (fCurrentTech != null)
                    fCurrentTech.PadInternalLayer = aLayerPad;
            }

            private void SetCurrentTechPadBottomLayer(TMELayerPad aLayerPad)
            {
                if (fCurrentTech != null)
                    fCurrentTech.PadBottomLayer = aLayerPad;
            }

            private void SetCurrentTechPadClearance(TMELayerPad aLayerPad)
            {
                if (fCurrentTech != null)
                    fCurrentTech.PadClearance = aLayerPad;
            }

            private void SetCurrentTechPadThermal(TMELayerPad aLayerPad)
            {
                if (fCurrentTech != null)
                    fCurrentTech.PadThermal = aLayerPad;
            }

            private void SetCurrentTechPadTopSoldermask(TMELayerPad aLayerPad)
            {
                if (fCurrentTech != null)
                    fCurrentTech.PadTopSoldermask = aLayerPad;
            }

            private void SetCurrentTechPadBottomSoldermask(TMELayerPad aLayerPad)
            {
                if (fCurrentTech != null)
                    fCurrentTech.PadBottomSoldermask = aLayerPad;
            }

            private void SetCurrentTechPadTopSolderpaste(TMELayerPad aLayerPad)
            {
                if (fCurrentTech != null)
                    fCurrentTech.PadTopSolderpaste = aLayerPad;
            }

            private void SetCurrentTechPadBottomSolderpaste(TMELayerPad aLayerPad)
            {
                if (fCurrentTech != null)
                    fCurrentTech.PadBottomSolderpaste = aLayerPad;
            }

            /// <summary>
            /// The hole and pad getters return the current technology's value, fall back to the
            /// "(Default)" technology when that is null, and give null when neither has one.
            /// Example: a current technology without a top pad returns the default technology's top
            /// pad.
            /// </summary>
            private TMEPadstackHole GetCurrentTechHole()
            {
                TMEPadstackHole result = null;

                if (fCurrentTech != null)
                    result = fCurrentTech.Hole;
                if (result == null)
                {
                    if (GetDefaultTech() != null)
                        result = GetDefaultTech().Hole;
                }

                return result;
            }

            private TMELayerPad GetCurrentTechPadTopLayer()
            {
                TMELayerPad result = null;

                if (fCurrentTech != null)
                    result = fCurrentTech.PadTopLayer;
                if (result == null)
                {
                    if (GetDefaultTech() != null)
                        result = GetDefaultTech().PadTopLayer;
                }
                return result;
            }

            private TMELayerPad GetCurrentTechPadInternalLayer()
            {
                TMELayerPad result = null;

                if (fCurrentTech != null)
                    result = fCurrentTech.PadInternalLayer;
                if (result == null)
                {
                    if (GetDefaultTech() != null)
                        result = GetDefaultTech().PadInternalLayer;
                }

                return result;
            }

            private TMELayerPad GetCurrentTechPadBottomLayer()
            {
                TMELayerPad result = null;

                if (fCurrentTech != null)
                    result = fCurrentTech.PadBottomLayer;
                if (result == null)
                {
                    if (GetDefaultTech() != null)
                        result = GetDefaultTech().PadBottomLayer;
                }

                return result;
            }

            private TMELayerPad GetCurrentTechPadClearance()
            {
                TMELayerPad result = null;

                if (fCurrentTech != null)
                    result = fCurrentTech.PadClearance;
                if (result == null)
                {
                    if (GetDefaultTech() != null)
                        result = GetDefaultTech().PadClearance;
                }

                return result;
            }

            private TMELayerPad GetCurrentTechPadThermal()
            {
                TMELayerPad result = null;

                if (fCurrentTech != null)
                    result = fCurrentTech.PadThermal;
                if (result == null)
                {
                    if (GetDefaultTech() != null)
                        result = GetDefaultTech().PadThermal;
                }

                return result;
            }

            private TMELayerPad GetCurrentTechPadTopSoldermask()
            {
                TMELayerPad result = null;

                if (fCurrentTech != null)
                    result = fCurrentTech.PadTopSoldermask;
                if (result == null)
                {
                    if (GetDefaultTech() != null)
                        result = GetDefaultTech().PadTopSoldermask;
                }

                return result;
            }

            private TMELayerPad GetCurrentTechPadBottomSoldermask()
            {
                TMELayerPad result = null;

                if (fCurrentTech != null)
                    result = fCurrentTech.PadBottomSoldermask;
                if (result == null)
                {
                    if (GetDefaultTech() != null)
                        result = GetDefaultTech().PadBottomSoldermask;
                }
                return result;
            }

            private TMELayerPad GetCurrentTechPadTopSolderpaste()
            {
                TMELayerPad result = null;

                if (fCurrentTech != null)
                    result = fCurrentTech.PadTopSolderpaste;
                if (result == null)
                {
                    if (GetDefaultTech() != null)
                        result = GetDefaultTech().PadTopSolderpaste;
                }
                return result;
            }

            private TMELayerPad GetCurrentTechPadBottomSolderpaste()
            {
                TMELayerPad result = null;

                if (fCurrentTech != null)
                    result = fCurrentTech.PadBottomSolderpaste;
                return result;
            }

            /// <summary>
            /// Expansion getters read only the current technology and return the sentinel when none
            /// is set.
            /// </summary>
            private int GetCurrentTechADSmExpansionTop()
            {
                int result = cNoMaskExpansionVal;
                if (fCurrentTech != null)
                    result = fCurrentTech.ADSmExpansionTop;
                return result;
            }

            private int GetCurrentTechADSmExpansionBtm()
            {
                int result = cNoMaskExpansionVal;
                if (fCurrentTech != null)
                    result = fCurrentTech.ADSmExpansionBtm;
                return result;
            }

            private int GetCurrentTechADPmExpansionTop()
            {
                int result = cNoMaskExpansionVal;
                if (fCurrentTech != null)
                    result = fCurrentTech.ADPmExpansionTop;
                return result;
            }

            private int GetCurrentTechADPmExpansionBtm()
            {
                int result = cNoMaskExpansionVal;
                if (fCurrentTech != null)
                    result = fCurrentTech.ADPmExpansionBtm;
                return result;
            }

            /// <summary>
            /// Finds the first technology whose name matches "(Default)" through
            /// DXP.StringUtils.SameText, or returns null. Each getter above calls it twice, so the
            /// list is scanned twice per fallback.
            /// </summary>
            private TMEPadstackTechnology GetDefaultTech()
            {
                for (int i = 0; i <= (fPadstackTechs.Length - 1); i++)
                {
                    if (DXP.StringUtils.SameText(fPadstackTechs[i].FTechnologyName, "(Default)"))
                        return fPadstackTechs[i];
                }

                return null;
            }
            /// <summary>
            /// The index is passed straight to the List indexer, which throws
            /// ArgumentOutOfRangeException outside 0..Count-1; UserPadsCount gives the valid range.
            /// </summary>
            private KeyValuePair<TMELayerPad, string> GetUserPad(int index)
            {
                return fUserPads[index];
            }
            private int GetUserPadsCount()
            {
                return fUserPads.Count;
            }
            /// <summary>
            /// Same direct List access for override pads, bounded by OverridePadsCount.
            /// </summary>
            private KeyValuePair<TMELayerPad, int> GetOverridePad(int index)
            {
                return fOverridePads[index];
            }
            private int GetOverridePadsCount()
            {
                return fOverridePads.Count;
            }

            /// <summary>
            /// TMEPadstackInit runs first so the wrapper structs hold this instance before any
            /// other setup.
            /// </summary>
            public TMEPadstack()
            {
                TMEPadstackInit();
                fName = "";
                fIsUsed = false;
                fAttributes = 0;
                fType = MELibUtils.TMEPadstackType.eMEPadstackTypeUnknown;
                // Array.Resize on a null array creates a new empty array, so every loop over
                // fPadstackTechs can use Length safely.
                System.Array.Resize(ref fPadstackTechs, 0);
                fCurrentTech = null;
                fUserPads = new List<KeyValuePair<TMELayerPad, string>>();
                fOverridePads = new List<KeyValuePair<TMELayerPad, int>>();
            }

            /// <summary>
            /// Recomputes the expansions of every technology; AssignPadstackPads calls this after
            /// each technology is linked, so earlier technologies are recomputed too.
            /// </summary>
            public void InitADMaskExpansions()
            {
                for (int i = 0; i <= (fPadstackTechs.Length - 1); i++)
                {
                    fPadstackTechs[i].InitADMaskExpansions();
                }
            }

            /// <summary>
            /// Adds a technology unless one with the same name ignoring case exists; the first
            /// spelling seen is kept. The current technology is not changed here.
            /// </summary>
            public void AddTechnology(string aTechnologyName)
            {
                string sTechName = aTechnologyName.ToUpper();
                for (int i = 0; i <= (fPadstackTechs.Length - 1); i++)
                {
                    if (fPadstackTechs[i].TechnologyName.ToUpper().Equals(sTechName))
                    {
                        return;
                    }
                }

                // The array grows by exactly one and the new technology goes last, so the order of
                // the file's technology list is kept.
                Array.Resize(ref fPadstackTechs, fPadstackTechs.Length + 1);
                fPadstackTechs[fPadstackTechs.Length - 1] = new TMEPadstackTechnology(aTechnologyName);
            }

            /// <summary>
            /// Makes the named technology current, matching ignoring case. If no name matches,
            /// "(Default)" is used, then the first technology; with none, the current technology
            /// stays null. Example: technologies "(Default)" and "HDI" give "HDI" for "hdi" and
            /// "(Default)" for "XYZ".
            /// </summary>
            public void SetCurrentTechnology(string aTechnologyName)
            {
                int vDefaultTechIndex = -1;
                fCurrentTech = null;
                string sTechName = aTechnologyName.ToUpper();
                for (int i = 0; i <= (fPadstackTechs.Length - 1); i++)
                {
                    // The default index is recorded while scanning; because the loop stops at a
                    // match, it only matters when nothing matches, and then every entry has been
                    // scanned.
                    if (DXP.StringUtils.SameText(fPadstackTechs[i].TechnologyName, "(Default)"))
                        vDefaultTechIndex = i;
                    if (fPadstackTechs[i].TechnologyName.ToUpper().Equals(sTechName))
                    {
                        fCurrentTech = fPadstackTechs[i];
                        break;
                    }
                }

                if (fCurrentTech == null)
                {
                    if (vDefaultTechIndex >= 0)
                    {
                        fCurrentTech = fPadstackTechs[vDefaultTechIndex];
                    }
                    else if (fPadstackTechs.Length != 0)
                        fCurrentTech = fPadstackTechs[0];
                }
            }

            /// <summary>
            /// True only when a current technology exists and its name equals aTechnologyName
            /// exactly, case included; null or empty names give false. The loaders call it after
            /// SetCurrentTechnology to skip technologies that fell back to another one.
            /// </summary>
            public bool IsCurrentTechnologySet(string aTechnologyName)
            {
                return ((fCurrentTech != null) && !string.IsNullOrEmpty(aTechnologyName) && fCurrentTech.TechnologyName.Equals(aTechnologyName));
            }

            /// <summary>
            /// Case-insensitive membership test over the technology list; false for an empty list.
            /// </summary>
            public bool HasTechnology(string aTechnologyName)
            {
                string sTechName;
                bool result = false;

                sTechName = aTechnologyName.ToUpper();

                for (int i = 0; i <= (fPadstackTechs.Length - 1); i++)
                {
                    if (fPadstackTechs[i].TechnologyName.ToUpper().Equals(sTechName))
                    {
                        result = true;
                        break;
                    }
                }

                return result;
            }

            /// <summary>
            /// Runs the consistency check on the current technology only. Without one it returns
            /// true with a zero origin and leaves aOriginLayer as passed.
            /// </summary>
            public bool SignalLayerPadOriginsAreConsistent(ref RT_PCB.TCoordPoint aOrigin, ref ISet<MELibUtils.TMEPadLayer> aOriginLayer)
            {
                bool result = true;
                aOrigin.x = 0;
                aOrigin.y = 0;
                if (fCurrentTech != null)
                {
                    result = fCurrentTech.SignalLayerPadOriginsAreConsistent(ref aOrigin, ref aOriginLayer);
                }

                return result;
            }

            /// <summary>
            /// Writes messages for every technology of this padstack into the current log section,
            /// one subsection per technology, listing pad features that will be approximated or
            /// omitted.
            /// </summary>
            public void OutputLogFileMessages()
            {
                RT_PCB.TCoordPoint aOrigin;
                aOrigin = new RT_PCB.TCoordPoint();

                ISet<MELibUtils.TMEPadLayer> aOriginLayer = new HashSet<MELibUtils.TMEPadLayer>();
                string padName = string.Empty;

                RT_Importer.ILogSection Log = TranslateUtils.GetLogSection();

                // An unused padstack gets a message and a blank line and no per-technology detail.
                if (!(fIsUsed))
				{
					Log.AddLogMessage("Padstack " + fName + " is not in use.");
					Log.AddLogMessage("");
					return;
				}

                RT_Importer.ILogSection tLog;

                for (int i = 0; i <= (fPadstackTechs.Length - 1); i++)
                {
                    // The "(Unplated)" tag appears only when the technology has a hole that is not
                    // plated; a technology without a hole is logged as plated.
                    if ((fPadstackTechs[i].Hole != null) && (!(fPadstackTechs[i].Hole.IsPlated)))
                    {
                        tLog = Log.AddSubSection("Padstack " + fName + " (Unplated), technology " + fPadstackTechs[i].FTechnologyName + ", is in use.");
                    }
                    else
                    {
                        tLog = Log.AddSubSection("Padstack " + fName + ", technology " + fPadstackTechs[i].FTechnologyName + ", is in use.");
                    }
                    // Via padstacks with square or slot holes get an approximation note; round
                    // holes and other padstack types get none.
                    if ((fType == MELibUtils.TMEPadstackType.eMEPadstackTypeVia) && (fPadstackTechs[i].Hole != null))
                    {
                        if (fPadstackTechs[i].Hole.Shape == MELibUtils.TMEHoleShape.eMEHoleShapeSquare)
                        {
                            tLog.AddLogMessage("Via padstack square hole approximated as round.");
                        }
                        else if (fPadstackTechs[i].Hole.Shape == MELibUtils.TMEHoleShape.eMEHoleShapeSlot)
                        {
                            tLog.AddLogMessage("Via padstack slot hole approximated as round.");
                        }
                    }

                    // aOrigin and aOriginLayer are overwritten by each call, so only the current
                    // technology's values are used for these two messages.
                    if (!(fPadstackTechs[i].SignalLayerPadOriginsAreConsistent(ref aOrigin, ref aOriginLayer)))
                    {
                        tLog.AddLogMessage("Individual pad origin offsets are ignored due to inconsistencies.");
                    }
                    else if ((aOrigin.x != 0) || (aOrigin.y != 0))
                    {
                        tLog.AddLogMessage("Pad origin offset is applied.");
                    }

                    // Names the signal layer for the messages; the pad slot is the layer's offset
                    // from eMEPadTopLayer, matching slots 0 to 2.
                    for (MELibUtils.TMEPadLayer cPadId = MELibUtils.TMEPadLayer.eMEPadTopLayer; cPadId <= MELibUtils.TMEPadLayer.eMEPadBottomLayer; cPadId++)
                    {
                        switch (cPadId)
                        {
                            case MELibUtils.TMEPadLayer.eMEPadTopLayer:
                                padName = "Top";
                                break;
                            case MELibUtils.TMEPadLayer.eMEPadInternalLayer:
                                padName = "Internal";
                                break;
                            case MELibUtils.TMEPadLayer.eMEPadBottomLayer:
                                padName = "Bottom";
                                break;
                        }

                        var tPad = fPadstackTechs[i].Pads[cPadId - MELibUtils.TMEPadLayer.eMEPadTopLayer];
                        // Only pads that exist and pass HasSize are reported, so pads with zero
                        // dimensions produce no message.
                        if ((tPad != null) && tPad.HasSize())
                        {
                            if (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeRoundFinger)
                            {
                                tLog.AddLogMessage(padName + " layer round finger pad shape approximated as obround shape.");
                            }
                            else if (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeOctagonFinger)
                            {
                                tLog.AddLogMessage(padName + " layer octagon finger pad shape approximated as oboctagon shape.");
                            }
                            else if (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeChamferRect)
                            {
                                tLog.AddLogMessage(padName + " layer chamfered rectangle pad shape approximated as rounded rectangle shape.");
                            }
                            else if ((tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeRoundTherm4Web) ||
                                     (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeRoundTherm4Web45) ||
                                    (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeRoundTherm2Web) ||
                                    (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeRoundTherm2Web45) ||
                                    (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeSquareTherm4Web) ||
                                    (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeSquareTherm4Web45))

                            {
                                tLog.AddLogMessage(padName + " layer explicitly defined thermal shape omitted.");
                            }
                            else if (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeRoundDonut)
                            {
                                tLog.AddLogMessage(padName + " layer round donut shape omitted.");
                            }
                            else if (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeSquareDonut)
                            {
                                tLog.AddLogMessage(padName + " layer square donut shape omitted.");
                            }
                            else if (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeCustom)
                            {
                                tLog.AddLogMessage(padName + " layer custom pad shape approximated as rectangle shape.");
                            }

                        }
                    }

                    {
                        // Slots 3 and 4 are the plane clearance and plane thermal pads; each is
                        // reported as omitted when present with a size.
                        var tPad = fPadstackTechs[i].Pads[3];
                        if ((tPad != null) && tPad.HasSize())
                        {
                            tLog.AddLogMessage("Plane Clearance pad shape omitted.");
                        }
                    }
                    {
                        var tPad = fPadstackTechs[i].Pads[4];
                        if ((tPad != null) && tPad.HasSize())
                        {
                            tLog.AddLogMessage("Plane Thermal pad shape omitted.");
                        }
                    }

                    // A mask expansion is uniform only when top and bottom are equal; otherwise
                    // the sentinel stays. Example: top 10 and bottom 12 give the sentinel; both at
                    // the sentinel also give the sentinel.
                    int aSmTopExp = cNoMaskExpansionVal;
                    int aSmBtmExp = cNoMaskExpansionVal;

                    if (fPadstackTechs[i].ADSmExpansionTop == fPadstackTechs[i].ADSmExpansionBtm)
                    {
                        aSmTopExp = fPadstackTechs[i].ADSmExpansionTop;
                    }

                    if (fPadstackTechs[i].ADPmExpansionTop == fPadstackTechs[i].ADPmExpansionBtm)
                    {
                        aSmBtmExp = fPadstackTechs[i].ADPmExpansionTop;
                    }

                    // With no uniform mask expansion, sized soldermask pads in slots 5 and 6 are
                    // reported as free objects.
                    if (aSmTopExp == cNoMaskExpansionVal)
                    {
                        var tPad = fPadstackTechs[i].Pads[5];
                        if ((tPad != null) && tPad.HasSize())
                        {
                            tLog.AddLogMessage(
                              "Pad-independent free object(s) will be placed on Top Soldermask layer due to non-uniform soldermask expansion.");
                        }

                        tPad = fPadstackTechs[i].Pads[6];
                        if ((tPad != null) && tPad.HasSize())
                        {
                            tLog.AddLogMessage(
                              "Pad-independent free object(s) will be placed on Bottom Soldermask layer due to non-uniform soldermask expansion.");
                        }
                    }

                    // With no uniform paste expansion, sized paste pads in slots 7 and 8 are
                    // reported as free objects.
                    if (aSmBtmExp == cNoMaskExpansionVal)
                    {
                        var tPad = fPadstackTechs[i].Pads[7];
                        if ((tPad != null) && tPad.HasSize())
                        {
                            tLog.AddLogMessage(
                              "Pad-independent free object(s) will be placed on Top Solderpaste layer due to non-uniform soldermask expansion.");
                        }

                        tPad = fPadstackTechs[i].Pads[8];
                        if ((tPad != null) && tPad.HasSize())
                        {
                            tLog.AddLogMessage(
                              "Pad-independent free object(s) will be placed on Bottom Solderpaste layer due to non-uniform soldermask expansion.");
                        }
                    }
                    else
                    {
                        // With a uniform paste expansion, paste shapes are reported as omitted
                        // unless the padstack is a fiducial or surface-mount pad.
                        if ((PsType != MELibUtils.TMEPadstackType.eMEPadstackTypeFiducial) && (PsType != MELibUtils.TMEPadstackType.eMEPadstackTypeSMDPad))
                        {
                            var tPad = fPadstackTechs[i].Pads[7];
                            if ((tPad != null) && tPad.HasSize())
                            {
                                tLog.AddLogMessage(
                                  "Top Solderpaste shape is omitted for non-fiducial/non-surfacemount pad.");
                            }

                            tPad = fPadstackTechs[i].Pads[8];
                            if ((tPad != null) && tPad.HasSize())
                            {
                                tLog.AddLogMessage(
                                  "Bottom Solderpaste shape is omitted for non-fiducial/non-surfacemount pad.");
                            }
                        }
                    }
                }

            }

            /// <summary>
            /// Writes the same kinds of messages for the current technology only, into a new
            /// subsection under the current log section, and returns whether any message was
            /// written. A current technology must be set, as it is dereferenced straight away.
            /// </summary>
            public bool OutputPCBLogFileMessages()
            {
                RT_PCB.TCoordPoint aOrigin;
                aOrigin = new RT_PCB.TCoordPoint();

                ISet<MELibUtils.TMEPadLayer> aOriginLayer = new HashSet<MELibUtils.TMEPadLayer>();
                string padName = string.Empty;

                RT_Importer.ILogSection Log = TranslateUtils.GetLogSection();

                // Outer carries the subsection and the "written" flag by reference through
                // Printf_QuoteString.
                Outer message = new Outer();

                message.message_Output = false;

                // The subsection is created even when no message follows; the return value tells
                // the caller whether it holds anything.
                if ((fCurrentTech.Hole != null) && (!(fCurrentTech.Hole.IsPlated)))
                {
                    message.psLog = Log.AddSubSection("Padstack " + fName + " (Unplated)");
                }
                else
                {
                    message.psLog = Log.AddSubSection("Padstack " + fName);
                }

                // Makes the padstack subsection the current log section; this method does not set
                // it back, so later log calls through TranslateUtils land in it.
                TranslateUtils.SetLogSection(message.psLog);

                if ((fType == MELibUtils.TMEPadstackType.eMEPadstackTypeVia) && (fCurrentTech.Hole != null))
                {
                    if (fCurrentTech.Hole.Shape == MELibUtils.TMEHoleShape.eMEHoleShapeSquare)
                    {
                        Printf_QuoteString("Via padstack square hole approximated as round.", ref message);
                    }
                    else if (fCurrentTech.Hole.Shape == MELibUtils.TMEHoleShape.eMEHoleShapeSlot)
                    {
                        Printf_QuoteString("Via padstack slot hole approximated as round.", ref message);
                    }
                }

                // The origin check uses the current technology directly, without the "(Default)"
                // fallback used by the pad getters.
                if (!(fCurrentTech.SignalLayerPadOriginsAreConsistent(ref aOrigin, ref aOriginLayer)))
                {
                    Printf_QuoteString("Individual pad origin offsets are ignored due to inconsistencies.", ref message);
                }
                else if ((aOrigin.x != 0) || (aOrigin.y != 0))
                {
                    Printf_QuoteString("Pad origin offset is applied.", ref message);
                }

                for (MELibUtils.TMEPadLayer cPadId = MELibUtils.TMEPadLayer.eMEPadTopLayer; cPadId <= MELibUtils.TMEPadLayer.eMEPadBottomLayer; cPadId++)
                {
                    switch (cPadId)
                    {
                        case MELibUtils.TMEPadLayer.eMEPadTopLayer:
                            padName = "Top";
                            break;
                        case MELibUtils.TMEPadLayer.eMEPadInternalLayer:
                            padName = "Internal";
                            break;
                        case MELibUtils.TMEPadLayer.eMEPadBottomLayer:
                            padName = "Bottom";
                            break;
                    }

                    // The pad slot is the layer's offset from eMEPadTopLayer, read from the
                    // current technology's own array.
                    var tPad = fCurrentTech.Pads[cPadId - MELibUtils.TMEPadLayer.eMEPadTopLayer];

                    if (tPad != null && tPad.HasSize())
                    {
                        if (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeRoundFinger)
                        {
                            Printf_QuoteString(padName + " layer round finger pad shape approximated as obround shape.", ref message);
                        }
                        else if (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeOctagonFinger)
                        {
                            Printf_QuoteString(padName + " layer octagon finger pad shape approximated as oboctagon shape.", ref message);
                        }
                        else if (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeChamferRect)
                        {
                            Printf_QuoteString(padName + " layer chamfered rectangle pad shape approximated as rounded rectangle shape.", ref message);
                        }
                        else if ((tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeRoundTherm4Web) ||
                                 (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeRoundTherm4Web45) ||
                                (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeRoundTherm2Web) ||
                                (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeRoundTherm2Web45) ||
                                (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeSquareTherm4Web) ||
                                (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeSquareTherm4Web45))
                        {
                            Printf_QuoteString(padName + " layer explicitly defined thermal shape omitted.", ref message);
                        }
                        else if (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeRoundDonut)
                        {
                            Printf_QuoteString(padName + " layer round donut shape omitted.", ref message);
                        }
                        else if (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeSquareDonut)
                        {
                            Printf_QuoteString(padName + " layer square donut shape omitted.", ref message);
                        }
                        else if (tPad.FShape == MELibUtils.TMEPadShape.eMEPadShapeCustom)
                        {
                            Printf_QuoteString(padName + " layer custom pad shape approximated as rectangle shape.", ref message);
                        }
                    }
                }

                {
                    // Plane clearance slot 3 and plane thermal slot 4 are only reported as omitted
                    // when present with a size.
                    TMELayerPad tPad = fCurrentTech.Pads[3];
                    if ((tPad != null) && tPad.HasSize())
                    {
                        Printf_QuoteString("Plane Clearance pad shape omitted.", ref message);
                    }
                }

                {
                    TMELayerPad tPad = fCurrentTech.Pads[4];
                    if ((tPad != null) && tPad.HasSize())
                    {
                        Printf_QuoteString("Plane Thermal pad shape omitted.", ref message);
                    }
                }

                // Uniform expansion check as in OutputLogFileMessages: the value is kept only when
                // top equals bottom, otherwise the sentinel remains.
                int aSmTopExp = cNoMaskExpansionVal;
                int aSmBtmExp = cNoMaskExpansionVal;

                if (fCurrentTech.ADSmExpansionTop == fCurrentTech.ADSmExpansionBtm)
                {
                    aSmTopExp = fCurrentTech.ADSmExpansionTop;
                }
                if (fCurrentTech.ADPmExpansionTop == fCurrentTech.ADPmExpansionBtm)
                {
                    aSmBtmExp = fCurrentTech.ADPmExpansionTop;
                }

                // Non-uniform mask expansion: sized top and bottom soldermask pads are reported as
                // free objects.
                if (aSmTopExp == cNoMaskExpansionVal)
                {
                    var tPad = fCurrentTech.Pads[5];

                    if ((tPad != null) && tPad.HasSize())
                    {
                        Printf_QuoteString(
                          "Pad-independent free object(s) will be placed on Top Soldermask layer due to non-uniform soldermask expansion.", ref message);
                    }

                    tPad = fCurrentTech.Pads[6];
                    if ((tPad != null) && tPad.HasSize())
                    {
                        Printf_QuoteString(
                          "Pad-independent free object(s) will be placed on Bottom Soldermask layer due to non-uniform soldermask expansion.", ref message);
                    }
                }

                // Non-uniform paste expansion reports paste pads as free objects; a uniform one
                // reports them as omitted for padstacks that are neither fiducial nor
                // surface-mount.
                if (aSmBtmExp == cNoMaskExpansionVal)
                {
                    var tPad = fCurrentTech.Pads[7];

                    if ((tPad != null) && tPad.HasSize())
                    {
                        Printf_QuoteString(
                          "Pad-independent free object(s) will be placed on Top Solderpaste layer due to non-uniform soldermask expansion.", ref message);
                    }

                    tPad = fCurrentTech.Pads[8];
                    if ((tPad != null) && tPad.HasSize())
                    {
                        Printf_QuoteString(
                          "Pad-independent free object(s) will be placed on Bottom Solderpaste layer due to non-uniform soldermask expansion.", ref message);
                    }
                }
                else
                if ((PsType != MELibUtils.TMEPadstackType.eMEPadstackTypeFiducial) && (PsType != MELibUtils.TMEPadstackType.eMEPadstackTypeSMDPad))
                {
                    var tPad = fCurrentTech.Pads[7];

                    if ((tPad != null) && tPad.HasSize())
                    {
                        Printf_QuoteString(
                          "Top Solderpaste shape is omitted for non-fiducial/non-surfacemount pad.", ref message);
                    }

                    tPad = fCurrentTech.Pads[8];
                    if ((tPad != null) && tPad.HasSize())
                    {
                        Printf_QuoteString(
                          "Bottom Solderpaste shape is omitted for non-fiducial/non-surfacemount pad.", ref message);
                    }
                }

                // True once any Printf_QuoteString call has run for this padstack.
                return message.message_Output;
            }

            /// <summary>
            /// Appends without checking for duplicates, so the same pad can be listed more than
            /// once.
            /// </summary>
            public void AddUserPad(KeyValuePair<TMELayerPad, string> pair)
            {
                fUserPads.Add(pair);
            }

            public void AddOverridePad(KeyValuePair<TMELayerPad, int> pair)
            {
                fOverridePads.Add(pair);
            }

            public string Name { get => fName; set => fName = value; }
            public bool IsUsed { get => fIsUsed; set => fIsUsed = value; }
            public int Attributes { get => fAttributes; set => fAttributes = value; }
            public MELibUtils.TMEPadstackType PsType { get => fType; set => fType = value; }
            public TMEPadstackTechnology[] PadstackTechs { get => fPadstackTechs; }
            public TMEPadstackTechnology CurrentTech { get => fCurrentTech; }
            /// <summary>
            /// Reads fall back to the "(Default)" technology; writes go only to the current
            /// technology.
            /// </summary>
            public TMEPadstackHole Hole { get => GetCurrentTechHole(); set => SetCurrentTechHole(value); }
            public TMELayerPad PadTopLayer { get => GetCurrentTechPadTopLayer(); set => SetCurrentTechPadTopLayer(value); }
            public TMELayerPad PadInternalLayer { get => GetCurrentTechPadInternalLayer(); set => SetCurrentTechPadInternalLayer(value); }
            public TMELayerPad PadBottomLayer { get => GetCurrentTechPadBottomLayer(); set => SetCurrentTechPadBottomLayer(value); }
            public TMELayerPad PadClearance { get => GetCurrentTechPadClearance(); set => SetCurrentTechPadClearance(value); }
            public TMELayerPad PadThermal { get => GetCurrentTechPadThermal(); set => SetCurrentTechPadThermal(value); }
            public TMELayerPad PadTopSoldermask { get => GetCurrentTechPadTopSoldermask(); set => SetCurrentTechPadTopSoldermask(value); }
            public TMELayerPad PadBottomSoldermask { get => GetCurrentTechPadBottomSoldermask(); set => SetCurrentTechPadBottomSoldermask(value); }
            public TMELayerPad PadTopSolderpaste { get => GetCurrentTechPadTopSolderpaste(); set => SetCurrentTechPadTopSolderpaste(value); }
            public TMELayerPad PadBottomSolderpaste { get => GetCurrentTechPadBottomSolderpaste(); set => SetCurrentTechPadBottomSolderpaste(value); }
            public int ADSmExpansionTop { get => GetCurrentTechADSmExpansionTop(); }
            public int ADSmExpansionBtm { get => GetCurrentTechADSmExpansionBtm(); }
            public int ADPmExpansionTop { get => GetCurrentTechADPmExpansionTop(); }
            public int ADPmExpansionBtm { get => GetCurrentTechADPmExpansionBtm(); }
            /// <summary>
            /// Returns a reference to the wrapper field; indexing it reads fUserPads live, so later
            /// additions are visible.
            /// </summary>
            public ref _UserPads UserPads { get => ref userPads; }
            public int UserPadsCount { get => GetUserPadsCount(); }
            public ref _OverridePads OverridePads { get => ref overridePads; }
            public int OverridePadsCount { get => GetOverridePadsCount(); }
            /// <summary>
            /// Binds both wrapper structs to this instance; must run before UserPads or
            /// OverridePads are indexed.
            /// </summary>
            protected void TMEPadstackInit()
            {
                userPads = new _UserPads(this);
                overridePads = new _OverridePads(this);
            }

            /// <summary>
            /// Writes the message to the section in f and sets its flag; the flag is never cleared
            /// here, so once true it stays true.
            /// </summary>
            internal static void Printf_QuoteString(string message, ref Outer f)
            {
                f.psLog.AddLogMessage(message);
                f.message_Output = true;
            }

            /// <summary>
            /// Read-only indexer view of the user pad list; each read goes through GetUserPad on
            /// the owning padstack.
            /// </summary>
            public struct _UserPads
            {
                private readonly TMEPadstack outer;
                public _UserPads(TMEPadstack outer)
                {
                    this.outer = outer;
                }
                public KeyValuePair<TMELayerPad, string> this[int index]
                {
                    get
                    {
                        return outer.GetUserPad(index);
                    }
                }
            }

            /// <summary>
            /// Read-only indexer view of the override pad list through GetOverridePad.
            /// </summary>
            public struct _OverridePads
            {
                private readonly TMEPadstack outer;
                public _OverridePads(TMEPadstack outer)
                {
                    this.outer = outer;
                }
                public KeyValuePair<TMELayerPad, int> this[int index]
                {
                    get
                    {
                        return outer.GetOverridePad(index);
                    }
                }
            }

            /// <summary>
            /// Log section and "message written" flag passed by ref to Printf_QuoteString so the
            /// flag change is seen by the caller.
            /// </summary>
            internal struct Outer
            {
                public RT_Importer.ILogSection psLog;
                public bool message_Output;
            }
        }

        /// <summary>
        /// Owns every hole, pad and padstack read from one padstack file. The arrays start empty,
        /// so counts and lookups before CreatePadstackDefs see no items.
        /// </summary>
        public class TMEPadstackDefs
        {
            private TMEPadstackHole[] fHoles = Array.Empty<TMEPadstackHole>();
            private TMELayerPad[] fPads = Array.Empty<TMELayerPad>();
            private TMEPadstack[] fPadstacks = Array.Empty<TMEPadstack>();
            private _Items items;

            public TMEPadstackDefs()
            {
                TMEPadstackDefsInit();
            }

            /// <summary>
            /// Creates holes in two passes. The first builds one hole per name record, keyed by its
            /// index as MEFileDbId; the second looks up attributes, dimensions and tolerances by
            /// that id. If any required section is missing, fHoles stays as it was.
            /// </summary>
            private void CreateHoles()
            {
                int i;
                MEReader.TDataItem tmpDataItem;
                int size1 = 0;
                int size2 = 0;

                if (MELibGlobals.Gv_PadstackSctnHoleName == null ||
                    MELibGlobals.Gv_PadstackSctnHoleAttributes == null ||
                    MELibGlobals.Gv_PadstackSctnHoleDimensions == null)
                    return;

                Array.Resize(ref fHoles, MELibGlobals.Gv_PadstackSctnHoleName.Data.Count);

                for (i = 0; i <= (MELibGlobals.Gv_PadstackSctnHoleName.Data.Count - 1); i++)
                {
                    fHoles[i] = new TMEPadstackHole();
                    fHoles[i].MEFileDbId = MELibGlobals.Gv_PadstackSctnHoleName.Items[i].FIndex;
                    fHoles[i].Name = MELibGlobals.Gv_PadstackSctnHoleName.Items[i].AsString();
                }

                for (i = 0; i <= (fHoles.Length - 1); i++)
                {
                    // A hole without an attribute record keeps the constructor defaults:
                    // attributes 0 and plated.
                    tmpDataItem = MELibGlobals.Gv_PadstackSctnHoleAttributes.FindDataItemByIndex(fHoles[i].MEFileDbId);
                    if (tmpDataItem != null)
                    {
                        fHoles[i].Attributes = tmpDataItem.AsInteger();
                        fHoles[i].IsPlated = MELibUtils.GetMEIsHolePlatedFromAttributes(fHoles[i].Attributes);
                    }

                    tmpDataItem = MELibGlobals.Gv_PadstackSctnHoleDimensions.FindDataItemByIndex(fHoles[i].MEFileDbId);
                    if (tmpDataItem != null)
                    {
                        tmpDataItem.AsTwoIntegers(ref size1, ref size2);

                        // The two dimension values pick the shape: first 0 and second non-zero
                        // gives a square of the second value; both non-zero give a slot with the
                        // second as Dimension0 and the first as Dimension1; anything else gives a
                        // round hole of the first value. Example: (0,500) is a 500 square,
                        // (300,800) an 800 by 300 slot, (400,0) a 400 round.
                        if (size1 == 0 && size2 != 0)
                        {
                            fHoles[i].Shape = MELibUtils.TMEHoleShape.eMEHoleShapeSquare;
                            fHoles[i].Dimension0 = size2;
                            fHoles[i].Dimension1 = 0;
                        }
                        else
                        if (size1 != 0 && size2 != 0)
                        {
                            fHoles[i].Shape = MELibUtils.TMEHoleShape.eMEHoleShapeSlot;
                            fHoles[i].Dimension0 = size2;
                            fHoles[i].Dimension1 = size1;
                        }
                        else
                        {
                            // Both values zero also land here, giving a round hole of size 0 that
                            // HasSize rejects.
                            fHoles[i].Shape = MELibUtils.TMEHoleShape.eMEHoleShapeRound;
                            fHoles[i].Dimension0 = size1;
                            fHoles[i].Dimension1 = 0;
                        }
                    }


                    // Gv_PadstackSctnHoleTolerances is optional and may be null.
                    tmpDataItem = MELibGlobals.Gv_PadstackSctnHoleTolerances?.FindDataItemByIndex(fHoles[i].MEFileDbId);

                    if (tmpDataItem != null)
                    {
                        // size1 and size2 are reused from the dimension read; AsTwoIntegers
                        // overwrites them before they are stored as tolerances.
                        tmpDataItem.AsTwoIntegers(ref size1, ref size2);
                        fHoles[i].ToleranceP = size1;
                        fHoles[i].ToleranceN = size2;
                    }
                }
            }

            /// <summary>
            /// Creates pads in the same two-pass way as holes, then reads shape from attributes,
            /// three dimensions and the origin offset. Custom pads also collect their outline paths
            /// and embedded hole paths. Missing required sections leave fPads unchanged.
            /// </summary>
            private void CreatePads()
            {
                int i, j;
                MEReader.TDataItem tmpDataItem;
                int size1 = 0;
                int size2 = 0;
                int size3 = 0;

                int[] customIds = null;
                int[] holeIds = null;

                if (MELibGlobals.Gv_PadstackSctnPadName == null
                   || MELibGlobals.Gv_PadstackSctnPadAttributes == null
                   || MELibGlobals.Gv_PadstackSctnPadDimensions == null
                   || MELibGlobals.Gv_PadstackSctnPadOriginOffset == null)

                    return;

                Array.Resize(ref fPads, MELibGlobals.Gv_PadstackSctnPadName.Data.Count);

                for (i = 0; i <= (MELibGlobals.Gv_PadstackSctnPadName.Data.Count - 1); i++)
                {
                    fPads[i] = new TMELayerPad();
                    fPads[i].MEFileDbId = MELibGlobals.Gv_PadstackSctnPadName.Items[i].FIndex;
                    fPads[i].Name = MELibGlobals.Gv_PadstackSctnPadName.Items[i].AsString();
                }

                for (i = 0; i <= (fPads.Length - 1); i++)
                {
                    tmpDataItem = MELibGlobals.Gv_PadstackSctnPadAttributes.FindDataItemByIndex(fPads[i].MEFileDbId);
                    if (tmpDataItem != null)
                    {
                        fPads[i].Attributes = tmpDataItem.AsInteger();
                        // The shape is decoded from the attributes; a pad without an attribute
                        // record keeps the unknown shape.
                        fPads[i].Shape = MELibUtils.GetMEPadShapeFromAttributes(fPads[i].Attributes);
                    }

                    tmpDataItem = MELibGlobals.Gv_PadstackSctnPadDimensions.FindDataItemByIndex(fPads[i].MEFileDbId);

                    if (tmpDataItem != null)
                    {
                        tmpDataItem.AsThreeIntegers(ref size1, ref size2, ref size3);
                        fPads[i].Dimension0 = size1;
                        fPads[i].Dimension1 = size2;
                        fPads[i].Dimension2 = size3;
                    }

                    tmpDataItem = MELibGlobals.Gv_PadstackSctnPadOriginOffset.FindDataItemByIndex(fPads[i].MEFileDbId);
                    if (tmpDataItem != null)
                    {
                        fPads[i].OriginOffset = tmpDataItem.AsCoordPoint();
                    }

                    // Custom geometry is read only for custom pads and only when both custom
                    // sections exist; the geometry record lists ids of shape records, each
                    // becoming one graphic.
                    if (fPads[i].Shape == MELibUtils.TMEPadShape.eMEPadShapeCustom && MELibGlobals.Gv_PadstackSctnCustomPadGeometry != null && MELibGlobals.Gv_PadstackSctnCustomPadShape != null)
                    {
                        tmpDataItem = MELibGlobals.Gv_PadstackSctnCustomPadGeometry.FindDataItemByIndex(fPads[i].MEFileDbId);
                        if (tmpDataItem != null)
                        {
                            tmpDataItem.AsIntegerArray(out customIds);
                            for (j = 0; j <= (customIds.Length - 1); j++)
                            {
                                tmpDataItem = MELibGlobals.Gv_PadstackSctnCustomPadShape.FindDataItemByIndex(customIds[j]);
                                if (tmpDataItem != null)
                                {
                                    fPads[i].FCustomObjs.Add(new MELibGraphic.TMELibGraphic());

                                    fPads[i].FCustomObjs.Last().Path = tmpDataItem.AsPath();
                                    fPads[i].FCustomObjs.Last().IsKeepout = false;
                                }
                            }
                        }


                        // A second pass over the same geometry ids looks up embedded hole lists
                        // and appends each hole path after the outlines.
                        if (MELibGlobals.Gv_PadstackSctnCustomPadGeometry != null && MELibGlobals.Gv_GeometryEmbeddedHoles != null && MELibGlobals.Gv_EmbeddedHoleGeometry != null)
                        {
                            tmpDataItem = MELibGlobals.Gv_PadstackSctnCustomPadGeometry.FindDataItemByIndex(fPads[i].MEFileDbId);
                            if (tmpDataItem != null)
                            {
                                tmpDataItem.AsIntegerArray(out customIds);
                                for (j = 0; j <= (customIds.Length - 1); j++)
                                {
                                    tmpDataItem = MELibGlobals.Gv_GeometryEmbeddedHoles.FindDataItemByIndex(customIds[j]);
                                    if (tmpDataItem != null)
                                    {
                                        tmpDataItem.AsIntegerArray(out holeIds);
                                        // Each embedded hole record lists ids into the hole
                                        // geometry section; every found entry becomes a further
                                        // graphic of the pad.
                                        for (int j_ = 0; j_ <= (holeIds.Length - 1); j_++)
                                        {
                                            tmpDataItem = MELibGlobals.Gv_EmbeddedHoleGeometry.FindDataItemByIndex(holeIds[j_]);
                                            if (tmpDataItem != null)
                                            {
                                                fPads[i].FCustomObjs.Add(new MELibGraphic.TMELibGraphic());

                                                fPads[i].FCustomObjs.Last().Path = tmpDataItem.AsPath();
                                                fPads[i].FCustomObjs.Last().IsKeepout = false;
                                            }
                                        }
                                    }
                                }

                            }
                        }

                    }
                }
            }

            /// <summary>
            /// Creates one padstack per name record and then decodes attributes into PsType;
            /// padstacks without an attribute record keep the unknown type.
            /// </summary>
            private void CreatePadstacks()
            {
                if (MELibGlobals.Gv_PadstackSctnPadstackName == null || MELibGlobals.Gv_PadstackSctnPadstackAttributes == null)
                    return;

                Array.Resize(ref fPadstacks, MELibGlobals.Gv_PadstackSctnPadstackName.Data.Count);

                for (int i = 0; i <= (MELibGlobals.Gv_PadstackSctnPadstackName.Data.Count - 1); i++)
                {
                    fPadstacks[i] = new TMEPadstack();
                    fPadstacks[i].MEFileDbId = MELibGlobals.Gv_PadstackSctnPadstackName.Items[i].FIndex;
                    fPadstacks[i].Name = MELibGlobals.Gv_PadstackSctnPadstackName.Items[i].AsString();

                }

                for (int i = 0; i <= (fPadstacks.Length - 1); i++)
                {
                    var tmpDataItem = MELibGlobals.Gv_PadstackSctnPadstackAttributes.FindDataItemByIndex(fPadstacks[i].MEFileDbId);

                    if (tmpDataItem != null)
                    {
                        fPadstacks[i].Attributes = tmpDataItem.AsInteger();
                        fPadstacks[i].PsType = MELibUtils.GetMEPadstackTypeFromAttributes(fPadstacks[i].Attributes);
                    }
                }

            }

            /// <summary>
            /// For each padstack, reads its list of technology ids; each technology record points
            /// to a name record, and the name is added and made current. Technology attributes are
            /// copied only when the current technology really matches that name.
            /// </summary>
            private void CreateAndAssignPadstackTechnologies()
            {
                MEReader.TDataItem tmpDataItem;
                int[] ids = null;

                if (MELibGlobals.Gv_PadstackSctnTechnologyPadstackList == null || MELibGlobals.Gv_PadstackSctnTechnology == null || MELibGlobals.Gv_PadstackSctnTechnologyName == null)
                    return;

                int techId;
                string techName;

                for (int i = 0; i <= (fPadstacks.Length - 1); i++)
                {
                    tmpDataItem = MELibGlobals.Gv_PadstackSctnTechnologyPadstackList.FindDataItemByIndex(fPadstacks[i].MEFileDbId);

                    if (tmpDataItem != null)
                    {
                        tmpDataItem.AsIntegerArray(out ids);

                        for (int j = 0; j <= (ids.Length - 1); j++)
                        {
                            techId = ids[j];
                            // techName is reset per technology so a failed name lookup leaves it
                            // empty and IsCurrentTechnologySet rejects it.
                            techName = "";
                            tmpDataItem = MELibGlobals.Gv_PadstackSctnTechnology.FindDataItemByIndex(techId);

                            if (tmpDataItem != null)
                            {
                                tmpDataItem = MELibGlobals.Gv_PadstackSctnTechnologyName.FindDataItemByIndex(tmpDataItem.AsInteger());
                                if (tmpDataItem != null)
                                {
                                    techName = tmpDataItem.AsString();
                                    fPadstacks[i].AddTechnology(techName);
                                    fPadstacks[i].SetCurrentTechnology(techName);
                                }
                            }

                            if (MELibGlobals.Gv_PadstackSctnTechnologyPadstackAttributes != null)
                            {
                                if (fPadstacks[i].IsCurrentTechnologySet(techName))
                                {
                                    tmpDataItem = MELibGlobals.Gv_PadstackSctnTechnologyPadstackAttributes.FindDataItemByIndex(techId);
                                    if (tmpDataItem != null)
                                    {
                                        fPadstacks[i].CurrentTech.TechAttributes = tmpDataItem.AsInteger();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Links one hole per technology. Each technology is made current by name, and only
            /// when that succeeded is the hole list read; the hole found in fHoles by database id
            /// is assigned through the Hole property.
            /// </summary>
            private void AssignPadstackHoles()
            {
                MEReader.TDataItem tmpDataItem;
                int[] ids = null;

                int techId;
                string techName;
                int[] holeIds = null;

                if (MELibGlobals.Gv_PadstackSctnTechnologyPadstackList == null || MELibGlobals.Gv_PadstackSctnTechnology == null || MELibGlobals.Gv_PadstackSctnTechnologyName == null || MELibGlobals.Gv_PadstackSctnHoleList == null || MELibGlobals.Gv_PadstackSctnHole == null)
                    return;

                for (int i = 0; i <= (fPadstacks.Length - 1); i++)
                {
                    tmpDataItem = MELibGlobals.Gv_PadstackSctnTechnologyPadstackList.FindDataItemByIndex(fPadstacks[i].MEFileDbId);
                    if (tmpDataItem != null)
                    {
                        tmpDataItem.AsIntegerArray(out ids);

                        for (int j = 0; j <= (ids.Length - 1); j++)
                        {
                            techId = ids[j];
                            techName = "";
                            tmpDataItem = MELibGlobals.Gv_PadstackSctnTechnology.FindDataItemByIndex(techId);

                            if (tmpDataItem != null)
                            {
                                tmpDataItem = MELibGlobals.Gv_PadstackSctnTechnologyName.FindDataItemByIndex(tmpDataItem.AsInteger());
                                if (tmpDataItem != null)
                                {
                                    techName = tmpDataItem.AsString();
                                    fPadstacks[i].SetCurrentTechnology(techName);
                                }
                            }

                            if (fPadstacks[i].IsCurrentTechnologySet(techName))
                            {
                                tmpDataItem = MELibGlobals.Gv_PadstackSctnHoleList.FindDataItemByIndex(techId);

                                if (tmpDataItem != null)
                                {
                                    tmpDataItem.AsIntegerArray(out holeIds);

                                    // Only the first id of the technology's hole list is used.
                                    tmpDataItem = MELibGlobals.Gv_PadstackSctnHole.FindDataItemByIndex(holeIds[0]);
                                    if (tmpDataItem != null)
                                    {
                                        // The lookup searches fHoles, so CreateHoles must have run
                                        // before this method.
                                        var searchHole = (TMEPadstackHole)MELibUtils.FindObjByDbId(fHoles, tmpDataItem.AsInteger());
                                        if (searchHole != null)
                                        {
                                            fPadstacks[i].Hole = searchHole;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Links pads to every technology of every padstack. Each technology is made current by
            /// name, and each available slot record gives a pad database id that is looked up in
            /// fPads and assigned through the matching slot property. Afterwards user pads are
            /// added and expansions recomputed.
            /// </summary>
            private void AssignPadstackPads()
            {
                MEReader.TDataItem tmpDataItem;
                int[] ids = null;

                int techId;
                string techName;
                int[] overridePadIds = null;

                if (MELibGlobals.Gv_PadstackSctnTechnologyPadstackList == null || MELibGlobals.Gv_PadstackSctnTechnology == null || MELibGlobals.Gv_PadstackSctnTechnologyName == null)
                    return;

                int padIndex;
                int layerId;
                TMELayerPad padPtr;

                for (int i = 0; i <= (fPadstacks.Length - 1); i++)
                {
                    tmpDataItem = MELibGlobals.Gv_PadstackSctnTechnologyPadstackList.FindDataItemByIndex(fPadstacks[i].MEFileDbId);
                    if (tmpDataItem != null)
                    {
                        tmpDataItem.AsIntegerArray(out ids);

                        for (int j = 0; j <= (ids.Length - 1); j++)
                        {
                            techId = ids[j];
                            techName = "";
                            tmpDataItem = MELibGlobals.Gv_PadstackSctnTechnology.FindDataItemByIndex(techId);

                            if (tmpDataItem != null)
                            {
                                tmpDataItem = MELibGlobals.Gv_PadstackSctnTechnologyName.FindDataItemByIndex(tmpDataItem.AsInteger());
                                if (tmpDataItem != null)
                                {
                                    techName = tmpDataItem.AsString();
                                    fPadstacks[i].SetCurrentTechnology(techName);
                                }
                            }

                            if (fPadstacks[i].IsCurrentTechnologySet(techName))
                            {
                                if (MELibGlobals.Gv_PadstackSctnTopPad != null)
                                {
                                    tmpDataItem = MELibGlobals.Gv_PadstackSctnTopPad.FindDataItemByIndex(techId);
                                    if (tmpDataItem != null)
                                    {
                                        padIndex = tmpDataItem.AsInteger();
                                        // Pads are found in fPads by database id, so CreatePads
                                        // must have run; an id not found leaves the slot
                                        // unchanged.
                                        padPtr = (TMELayerPad)MELibUtils.FindObjByDbId(fPads, padIndex);
                                        if (padPtr != null)
                                        {
                                            fPadstacks[i].PadTopLayer = padPtr;
                                        }
                                    }
                                }

                                if (MELibGlobals.Gv_PadstackSctnInternalPad != null)
                                {
                                    tmpDataItem = MELibGlobals.Gv_PadstackSctnInternalPad.FindDataItemByIndex(techId);
                                    if (tmpDataItem != null)
                                    {
                                        padIndex = tmpDataItem.AsInteger();
                                        padPtr = (TMELayerPad)MELibUtils.FindObjByDbId(fPads, padIndex);
                                        if (padPtr != null)
                                        {
                                            fPadstacks[i].PadInternalLayer = padPtr;
                                        }


                                        // Override pads are read only inside the internal pad
                                        // record branch, so a technology without an internal pad
                                        // record gets no override pads.
                                        if (MELibGlobals.Gv_OverridePadList != null)
                                        {
                                            tmpDataItem = MELibGlobals.Gv_OverridePadList.FindDataItemByIndex(techId);
                                            if (tmpDataItem != null)
                                            {
                                                tmpDataItem.AsIntegerArray(out overridePadIds);
                                                for (int j_ = 0; j_ <= (overridePadIds.Length - 1); j_++)
                                                {
                                                    tmpDataItem = MELibGlobals.Gv_OverridePad.FindDataItemByIndex(overridePadIds[j_]);
                                                    if (tmpDataItem != null)
                                                    {
                                                        padIndex = tmpDataItem.AsInteger();
                                                        padPtr = (TMELayerPad)MELibUtils.FindObjByDbId(fPads, padIndex);
                                                        if (padPtr != null)
                                                        {
                                                            tmpDataItem = MELibGlobals.Gv_OverridePadLayer.FindDataItemByIndex(overridePadIds[j_]);
                                                            if (tmpDataItem != null)
                                                            {
                                                                // The layer id is stored as one byte widened to int.
                                                                layerId = tmpDataItem.AsByte();
                                                                fPadstacks[i].AddOverridePad(new KeyValuePair<TMELayerPad, int>(padPtr, layerId));
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                if (MELibGlobals.Gv_PadstackSctnBottomPad != null)
                                {
                                    tmpDataItem = MELibGlobals.Gv_PadstackSctnBottomPad.FindDataItemByIndex(techId);
                                    if (tmpDataItem != null)
                                    {
                                        padIndex = tmpDataItem.AsInteger();
                                        padPtr = (TMELayerPad)MELibUtils.FindObjByDbId(fPads, padIndex);
                                        if (padPtr != null)
                                        {
                                            fPadstacks[i].PadBottomLayer = padPtr;
                                        }
                                    }
                                }

                                if (MELibGlobals.Gv_PadstackSctnClearancePad != null)
                                {
                                    tmpDataItem = MELibGlobals.Gv_PadstackSctnClearancePad.FindDataItemByIndex(techId);
                                    if (tmpDataItem != null)
                                    {
                                        padIndex = tmpDataItem.AsInteger();
                                        padPtr = (TMELayerPad)MELibUtils.FindObjByDbId(fPads, padIndex);
                                        if (padPtr != null)
                                        {
                                            fPadstacks[i].PadClearance = padPtr;
                                        }
                                    }
                                }

                                if (MELibGlobals.Gv_PadstackSctnThermalPad != null)
                                {
                                    tmpDataItem = MELibGlobals.Gv_PadstackSctnThermalPad.FindDataItemByIndex(techId);
                                    if (tmpDataItem != null)
                                    {
                                        padIndex = tmpDataItem.AsInteger();
                                        padPtr = (TMELayerPad)MELibUtils.FindObjByDbId(fPads, padIndex);
                                        if (padPtr != null)
                                        {
                                            fPadstacks[i].PadThermal = padPtr;
                                        }
                                    }
                                }

                                if (MELibGlobals.Gv_PadstackSctnTopSoldermaskPad != null)
                                {
                                    tmpDataItem = MELibGlobals.Gv_PadstackSctnTopSoldermaskPad.FindDataItemByIndex(techId);
                                    if (tmpDataItem != null)
                                    {
                                        padIndex = tmpDataItem.AsInteger();
                                        padPtr = (TMELayerPad)MELibUtils.FindObjByDbId(fPads, padIndex);
                                        if (padPtr != null)
                                        {
                                            fPadstacks[i].PadTopSoldermask = padPtr;
                                        }
                                    }
                                }

                                if (MELibGlobals.Gv_PadstackSctnBottomSoldermaskPad != null)
                                {
                                    tmpDataItem = MELibGlobals.Gv_PadstackSctnBottomSoldermaskPad.FindDataItemByIndex(techId);
                                    if (tmpDataItem != null)
                                    {
                                        padIndex = tmpDataItem.AsInteger();
                                        padPtr = (TMELayerPad)MELibUtils.FindObjByDbId(fPads, padIndex);
                                        if (padPtr != null)
                                        {
                                            fPadstacks[i].PadBottomSoldermask = padPtr;
                                        }
                                    }
                                }

                                if (MELibGlobals.Gv_PadstackSctnTopSolderpastePad != null)
                                {
                                    tmpDataItem = MELibGlobals.Gv_PadstackSctnTopSolderpastePad.FindDataItemByIndex(techId);
                                    if (tmpDataItem != null)
                                    {
                                        padIndex = tmpDataItem.AsInteger();
                                        padPtr = (TMELayerPad)MELibUtils.FindObjByDbId(fPads, padIndex);
                                        if (padPtr != null)
                                        {
                                            fPadstacks[i].PadTopSolderpaste = padPtr;
                                        }
                                    }
                                }

                                if (MELibGlobals.Gv_PadstackSctnBottomSolderpastePad != null)
                                {
                                    tmpDataItem = MELibGlobals.Gv_PadstackSctnBottomSolderpastePad.FindDataItemByIndex(techId);
                                    if (tmpDataItem != null)
                                    {
                                        padIndex = tmpDataItem.AsInteger();
                                        padPtr = (TMELayerPad)MELibUtils.FindObjByDbId(fPads, padIndex);
                                        if (padPtr != null)
                                        {
                                            fPadstacks[i].PadBottomSolderpaste = padPtr;
                                        }
                                    }
                                }

                                // Runs last for each technology. InitADMaskExpansions recomputes
                                // every technology of the padstack, so all values are final after
                                // its last technology is processed.
                                AssignPadstackCustomPads(i, techId);
                                fPadstacks[i].InitADMaskExpansions();
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Adds user pads for one technology: each layer info id gives a pad database id and a
            /// layer name, and found pairs are appended to the padstack's single user pad list.
            /// Missing sections or records add nothing.
            /// </summary>
            private void AssignPadstackCustomPads(int padStacksId, int techId)
            {
                MEReader.TDataItem tmpDataItem;
                int[] customPadIds = null;

                int padIndex;
                TMELayerPad padPtr;
                string padName;

                if (MELibGlobals.Gv_PadStackTechLayerInfoList == null || MELibGlobals.Gv_PadstackLayerInfoPad == null || MELibGlobals.Gv_PadstackLayerInfoName == null)
                    return;

                tmpDataItem = MELibGlobals.Gv_PadStackTechLayerInfoList.FindDataItemByIndex(techId);
                if (tmpDataItem != null)
                {
                    tmpDataItem.AsIntegerArray(out customPadIds);
                    for (int i = 0; i <= (customPadIds.Length - 1); i++)
                    {
                        tmpDataItem = MELibGlobals.Gv_PadstackLayerInfoPad.FindDataItemByIndex(customPadIds[i]);

                        if (tmpDataItem != null)
                        {
                            padIndex = tmpDataItem.AsInteger();
                            padPtr = (TMELayerPad)MELibUtils.FindObjByDbId(fPads, padIndex);
                            if (padPtr != null)
                            {
                                tmpDataItem = MELibGlobals.Gv_PadstackLayerInfoName.FindDataItemByIndex(customPadIds[i]);
                                if (tmpDataItem != null)
                                {
                                    padName = tmpDataItem.AsString();
                                    fPadstacks[padStacksId].AddUserPad(new KeyValuePair<TMELayerPad, string>(padPtr, padName));
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Equals fPadstacks.Length.
            /// </summary>
            private int GetPadstackCount()
            {
                return fPadstacks.Length - 1 + 1;
            }

            /// <summary>
            /// Returns null for an index outside the array instead of throwing.
            /// </summary>
            private TMEPadstack GetPadstack(int index)
            {
                TMEPadstack result = null;
                if (index >= 0 && index <= (fPadstacks.Length - 1))
                    result = fPadstacks[index];
                return result;
            }

            /// <summary>
            /// Loads the whole padstack file. The order matters: holes and pads must exist before
            /// padstacks link them, and technologies must exist before holes and pads are assigned,
            /// as SetCurrentTechnology does not create them. The progress steps add up to 12,
            /// matching PercentBegin(12); aHandler may be null.
            /// </summary>
            public void CreatePadstackDefs(MEReader.TMEReader aMEReaderPadstack, RT_Importer.IHandler_Status aHandler)
            {
                if (aHandler != null)
                {
                    aHandler.Set_StatusText1("Analyzing Padstacks : ...\\" + System.IO.Path.GetFileName(aMEReaderPadstack.FileName));
                    aHandler.PercentBegin(12);
                }

                // The reader's sections are made available through MELibGlobals for the Create and
                // Assign methods below.
                MELibGlobals.InitGlobalPadstackSections(aMEReaderPadstack);

                if (aHandler != null)
                    aHandler.PercentInc(1);

                CreateHoles();

                if (aHandler != null)
                    aHandler.PercentInc(2);

                CreatePads();

                if (aHandler != null)
                    aHandler.PercentInc(2);

                CreatePadstacks();

                if (aHandler != null)
                    aHandler.PercentInc(2);

                CreateAndAssignPadstackTechnologies();

                if (aHandler != null)
                    aHandler.PercentInc(2);

                AssignPadstackHoles();

                if (aHandler != null)
                    aHandler.PercentInc(1);

                AssignPadstackPads();

                if (aHandler != null)
                    aHandler.PercentInc(2);

                // Null is passed to release the sections loaded at the start, so the Create and
                // Assign methods are only meaningful inside this call.
                MELibGlobals.InitGlobalPadstackSections(null);

                if (aHandler != null)
                    aHandler.PercentEnd();
            }

            /// <summary>
            /// Returns the first padstack whose name matches ignoring case, or null when none does.
            /// </summary>
            public TMEPadstack FindPadstackByName(string aName)
            {
                TMEPadstack result = null;

                for (int i = 0; i <= (fPadstacks.Length - 1); i++)
                {
                    if (fPadstacks[i].Name.ToUpper().Equals(aName.ToUpper()))
                    {
                        result = fPadstacks[i];
                        break;
                    }
                }

                return result;
            }

            /// <summary>
            /// Switches every padstack to the named technology, with each padstack falling back to
            /// "(Default)" or its first technology when it lacks that name.
            /// </summary>
            public void SetCurrentTechnology(string aTechnologyName)
            {
                for (int i = 0; i <= (fPadstacks.Length - 1); i++)
                {
                    fPadstacks[i].SetCurrentTechnology(aTechnologyName);
                }
            }

            /// <summary>
            /// Logs every padstack, then restores the log section that was current before the loop.
            /// </summary>
            public void OutputLogFileMessages()
            {
                RT_Importer.ILogSection Log = TranslateUtils.GetLogSection();

                for (int i = 0; i <= (fPadstacks.Length - 1); i++)
                {
                    fPadstacks[i].OutputLogFileMessages();
                }

                TranslateUtils.SetLogSection(Log);
            }

            public int PadStackCount { get => GetPadstackCount(); }
            /// <summary>
            /// Returns a reference to the wrapper; its indexer gives the same bounds-checked result
            /// as this[index].
            /// </summary>
            public ref _Items Items { get => ref items; }
            public TMEPadstack this[int index] { get => GetPadstack(index); }

            /// <summary>
            /// Binds the Items wrapper to this instance; the constructor calls it before anything
            /// else.
            /// </summary>
            protected void TMEPadstackDefsInit()
            {
                items = new _Items(this);
            }
            /// <summary>
            /// Read-only indexer view that forwards to GetPadstack, so out-of-range indexes return
            /// null.
            /// </summary>
            public struct _Items
            {
                private readonly TMEPadstackDefs outer;
                public _Items(TMEPadstackDefs outer)
                {
                    this.outer = outer;
                }
                public TMEPadstack this[int index]
                {
                    get
                    {
                        return outer.GetPadstack(index);
                    }
                }
            }
        }
    }
}
