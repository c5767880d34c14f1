/*
 * Turns Allegro design data into objects on a PCB board, mostly as static helpers plus two nested
 * classes. TBoardRegionStackupInfo picks which stackup view of a multi-stackup design a board
 * region uses, from the layers that hold primitives inside the region's bounding rectangle.
 * TAllegroTranslator keeps per-translation state (target board, net and pin lookups, net classes,
 * a cached electrical layer set) and converts regions into poured polygons. The static helpers
 * classify pad shape strings, recover rounded-rectangle pad sizes from outlines of 8 or 4 drawn
 * pieces, cut voids into regions, attach custom pad shapes and order outline builders by area.
 */
namespace Melnotro.Importers.Allegro.AllegroFile;

using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Importers.Allegro.Logging;
using Melnotro.Importers.Allegro.Utils;
using Melnotro.Importers.Allegro.Utils.Geometry;
using Melnotro.Importers.Allegro.Utils.Geometry.BuilderObject;
using Clipper2Lib;
using DXP;
using PCB;
using RT_Importer;
using RT_Importer_Allegro;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Basic;
using BaseGeometry = Melnotro.Importers.Allegro.Utils.BaseGeometry;

using static Melnotro.Importers.Allegro.WIP.AllegroFileStubs.Utils.AllegroUtils;
using static Melnotro.Importers.Allegro.AllegroFile.AllegroFile;

public static partial class AllegroTranslator
{
    /// <summary>
    /// Static and mutable, so its value is shared by every user of AllegroTranslator in the
    /// process.
    /// </summary>
    public static int Gv_RoomId = 0;    
    public const string cDrillLayerName = "~DRILL";
    public const int cAllegroSplitPlaneFrameWidth = 100000; //0.1 mm
    public const string cMidLayerDefaultName = "internal_pad_def";
    public const int DefaultOverallHeight = 1500000;

    /// <summary>
    /// Matches one board region to one view of a TAllegroMultiStackupView by comparing the layer
    /// subclass names that have primitives in the region with each view's subclass names.
    /// </summary>
    public class TBoardRegionStackupInfo
    {

        /// <summary>
        /// Exposed unchanged through LayerDictionary; nothing in this class writes entries to it.
        /// </summary>
        private Dictionary<string, bool> fLayerDictionary;
        private TAllegroMultiStackupView fLayerSource;
        private IPCB_BoardRegion fRegion;
        private IPCB_Board fIBoard;
        /// <summary>
        /// Subclass names seen on primitives in the region, filled by FindLayerStack. It is never
        /// cleared, so calling FindLayerStack again adds to the same set.
        /// </summary>
        private HashSet<string> fLayerList;

        public TBoardRegionStackupInfo(TAllegroMultiStackupView layerSource, IPCB_BoardRegion region)
        {
            // The board comes from the region, so the primitive search in FindLayerStack runs over
            // the region's own board.
            this.fIBoard = region.GetState_Board();
            this.fRegion = region;
            this.fLayerDictionary = new Dictionary<string, bool>();
            this.fLayerSource = layerSource;

            // Case-insensitive, so subclass names that differ only in letter case count as one
            // name.
            this.fLayerList = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Works in three passes: map each board layer used by any view to a subclass name, collect
        /// the names of mapped layers that carry primitives in the region's rectangle, then return
        /// the stack of the first view whose layers match that set. Example: found names {TOP, GND,
        /// BOTTOM}; a 4-layer view fails the count test, a 3-layer view TOP/GND/BOTTOM matches and
        /// its stack is returned. Returns null when no view matches.
        /// </summary>
        public IPCB_LayerStack FindLayerStack()
        {
            IPCB_LayerStack aStack = null;
            Dictionary<TV7_Layer, string> layerDict = new Dictionary<TV7_Layer, string>();
            for (int i = 0; i < fLayerSource.Count; i = (i + 1))
            {
                for (int j = 0; j < fLayerSource.Data[i].Count; j = (j + 1))
                {
                    string layerSubclass = fLayerSource.Data[i].LayerInfo[j].Layer_Subclass;
                    PCB.V7_Layer cylelorLayer = fLayerSource.Data[i].LayerInfo[j].CylelorLayer;
                    // The first view to name a layer wins; the ContainsKey test skips later views
                    // that reuse the layer, which also keeps Add from throwing on a duplicate key.
                    if ((!cylelorLayer.IsNoLayer() && !layerDict.ContainsKey(cylelorLayer.ToTV7())))
                    {
                        layerDict.Add(cylelorLayer.ToTV7(), layerSubclass);
                    }
                }
            }

            // The layer set holds only the mapped layers, so primitives on other layers are never
            // visited by the iterator.
            IPCB_LayerSet layerSet = PCB.GlobalVars.PCBServer.LayerSet().EmptySet();
            foreach (TV7_Layer i in layerDict.OrderedKeys().ToList())
            {
                layerSet.Include(i);
            }

            TCoordRect rect = fRegion.BoundingRectangle();

            IPCB_BoardIterator iterator = fIBoard.BoardIterator_Create();
            iterator.AddFilter_LayerSet(layerSet);
            // The filter is given the region's bounding rectangle, not its outline, so for a
            // non-rectangular region primitives inside the rectangle but outside the shape are
            // counted too.
            iterator.AddFilter_Area(rect.x1, rect.y1, rect.x2, rect.y2);

            rect.InflateRect(10000, 10000);
            IPCB_Primitive primitive = iterator.FirstPCBObject();
            while (primitive != null)
            {
                TV7_Layer primitiveLayer = primitive.GetState_V7Layer();
                string layerSubclass = primitiveLayer.ToV7().ToString();
                // Only layers present in layerDict add a subclass name to fLayerList.
                if (layerDict.ContainsKey(primitiveLayer))
                {
                    layerSubclass = layerDict[primitiveLayer];
                    fLayerList.Add(layerSubclass);
                }

                primitive = iterator.NextPCBObject();
            }

            int cmpCounter = 0;
            for (int i = 0; i < fLayerSource.Count; i = (i + 1))
            {
                // A view matches only when its layer count equals the number of names found and
                // each of its subclasses is among them.
                if (fLayerSource.Data[i].Count == this.fLayerList.Count)
                {
                    // Reset for each candidate view so counts from a rejected view do not carry
                    // over.
                    cmpCounter = 0;
                    for (int j = 0; j < fLayerSource.Data[i].Count; j = (j + 1))
                    {
                        string layerSubclass = fLayerSource.Data[i].LayerInfo[j].Layer_Subclass;
                        if (this.fLayerList.Contains(layerSubclass))
                        {
                            cmpCounter++;
                        }
                    }

                    if (cmpCounter == this.fLayerList.Count)
                    {
                        aStack = fLayerSource.Data[i].CylelorLayerStack;

                        return aStack;
                    }
                }
            }

            // Null here means no view had exactly the found set of subclasses.
            return aStack;
        }

        public Dictionary<string, bool> LayerDictionary
        {
            get
            {
                return fLayerDictionary;
            }
        }
    }

    public partial class TAllegroTranslator
    {
        private IHandler_Status fStatusHandler;
        private ILogSection fLogSection;
        private TAllegroDesign fAllegroFile;
        private IPCB_Board fIBoard;
        private bool fIsLibrary;
        /// <summary>
        /// Net objects looked up by net name.
        /// </summary>
        private Dictionary<string, IPCB_Net> fNetList = new Dictionary<string, IPCB_Net>();
        private Dictionary<string, IPCB_Pad> fPinDict = new Dictionary<string, IPCB_Pad>();
        /// <summary>
        /// A list of pairs rather than a dictionary, so the same class name may appear more than
        /// once and insertion order is kept.
        /// </summary>
        private List<KeyValuePair<string, IPCB_ObjectClass>> fNetClasses = new List<KeyValuePair<string, IPCB_ObjectClass>>();
        /// <summary>
        /// Built on first use by BoardElectricalLayers and reused afterwards.
        /// </summary>
        private IPCB_LayerSet fBoardElectricalLayers;

        private bool inCompPlacementMode;
        private bool isCompPlacedOnTop;

        public bool ImportAutoCutouts { get; set; }
        public bool PolygonConnectStyleDirect { get; set; }
        public bool PlaneConnectStyleDirect { get; set; }

        /// <summary>
        /// Only the two exact names (case ignored) map to square or round holes; every other
        /// string, including unknown ones, maps to a slot hole. A null argument throws on the
        /// Equals call.
        /// </summary>
        private static TExtendedHoleType GetHoleType(string antiPadShape)
        {
            if (antiPadShape.Equals("RECTANGLE SLOT", StringComparison.OrdinalIgnoreCase))
                return TExtendedHoleType.eSquareHole;
            else if (antiPadShape.Equals("CIRCLE_DRILL", StringComparison.OrdinalIgnoreCase))
                return TExtendedHoleType.eRoundHole;

            return TExtendedHoleType.eSlotHole;
        }
        /// <summary>
        /// Returns the direction of the chord from start to end point turned by a quarter turn, +90
        /// for clockwise arcs and -90 otherwise. Example: a chord angle of 0 gives 90 for a
        /// clockwise arc and -90 for a counter-clockwise one.
        /// </summary>
        private static double GetFingerRotation(TAllegroArc semiArc)
        {
            bool clockwise = semiArc.Direction == TAllegroArcDirection.eClockwise;
            return Melnotro.Importers.Allegro.Utils.BaseGeometry.GetAngleFromPoints(semiArc.StartPt, semiArc.EndPt) + (clockwise ? 90 : -90);
        }
        /// <summary>
        /// Mils, inches and micro-inches give imperial display, millimetres and DXF-defined units
        /// give metric; any other unit value leaves the board's display unit unchanged.
        /// </summary>
        private void Set_BoardDisplayUnits()
        {
            TAllegroUnits lAllegroUnits = Melnotro.Importers.Allegro.AllegroFile.AllegroFile.Gv_UserUnits;
            switch (lAllegroUnits)
            {
                case TAllegroUnits.eUserUnitsMils:
                case TAllegroUnits.eUserUnitsInch:
                case TAllegroUnits.eMicroInches:
                    fIBoard.SetState_DisplayUnit(TUnit.eImperial);
                    return;
                case TAllegroUnits.eUserUnitsMM:
                case TAllegroUnits.eDxfDefined:
                    fIBoard.SetState_DisplayUnit(TUnit.eMetric);
                    return;
            }
        }
        /// <summary>
        /// Starts from an empty set with all layers excluded, then includes the top layer, the
        /// EnumRange from MidLayer1 to MidLayer30 and the bottom layer. Later calls return the
        /// cached set.
        /// </summary>
        private IPCB_LayerSet BoardElectricalLayers()
        {
            if (fBoardElectricalLayers == null)
            {
                fBoardElectricalLayers = PCB.GlobalVars.PCBServer.LayerSet().EmptySet();
                fBoardElectricalLayers = fBoardElectricalLayers.ExcludeAllLayers();
                List<TV6_Layer> layersToInclude = new List<TV6_Layer>();
                layersToInclude.Add(TV6_Layer.eV6_TopLayer);
                layersToInclude.AddRange(EnumRange(TV6_Layer.eV6_MidLayer1, TV6_Layer.eV6_MidLayer30));
                layersToInclude.Add(TV6_Layer.eV6_BottomLayer);
                RT_PCB.TV6_LayerSet includeSet = new RT_PCB.TV6_LayerSet(layersToInclude.ToArray());
                fBoardElectricalLayers = fBoardElectricalLayers.Include(ref includeSet);
            }
            return fBoardElectricalLayers;
        }
        /// <summary>
        /// Copies a region outline into a new solid poured polygon on layer. Returns null when
        /// the factory does not give a polygon.
        /// </summary>
        private IPCB_Polygon Region2Polygon(IPCB_Region region, TV7_Layer layer, string netName)
        {
            IPCB_Polygon result = default;
            IPCB_RegionShape regionShape = null;
            TPolySegment seg = default;

            // Explicit cast, so a region that is not an IPCB_RegionShape throws
            // InvalidCastException.
            regionShape = (IPCB_RegionShape)region;

            IPCB_Polygon poly = WIP.AllegroFileStubs.Utils.AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.ePolyObject) as IPCB_Polygon;
            if (poly != null)
            {
                // The point count is set before any segment is written, because the loop below
                // fills segment indexes 0 to count-1.
                poly.SetState_PointCount(regionShape.GetState_ShapeSegmentCount());
                poly.SetState_V7Layer(layer);
                poly.SetState_PolyHatchStyle(TPolyHatchStyle.ePolySolid);
                poly.SetState_PourOver(TPolygonPourOver.ePolygonPourOver_SameNet);
                poly.SetState_TrackSize(Melnotro.Importers.Allegro.AllegroFile.AllegroFile.ConvertFloatStrToDbUnits("1mil"));
                poly.SetState_PrimitiveLock(false);

                for (int i = 0, loopTo = regionShape.GetState_ShapeSegmentCount(); i < loopTo; i++)
                {
                    seg = poly.GetState_Segments(i);
                    seg.Kind = regionShape.GetState_ShapeSegment(i).Kind;
                    seg.vx = regionShape.GetState_ShapeSegment(i).vx;
                    seg.vy = regionShape.GetState_ShapeSegment(i).vy;
                    // Centre, angles and radius are copied only for arc segments; a line segment
                    // keeps whatever the polygon already held in those fields.
                    if (seg.Kind == TPolySegmentType.ePolySegmentArc)
                    {
                        seg.cx = regionShape.GetState_ShapeSegment(i).cx;
                        seg.cy = regionShape.GetState_ShapeSegment(i).cy;
                        seg.Angle1 = regionShape.GetState_ShapeSegment(i).Angle1;
                        seg.Angle2 = regionShape.GetState_ShapeSegment(i).Angle2;
                        seg.Radius = regionShape.GetState_ShapeSegment(i).Radius;
                    }
                    poly.SetState_Segments(i, seg);
                }
                // Closes the outline: the first segment's vertex is written again at index
                // PointCount as a line. Example: with 4 segments, indexes 0 to 3 are copied and
                // index 4 repeats index 0's vertex.
                seg = poly.GetState_Segments(0);
                seg.Kind = TPolySegmentType.ePolySegmentLine;
                poly.SetState_Segments(poly.GetState_PointCount(), seg);

                // An empty net name leaves the polygon with no net; a null name throws on Length.
                if (netName.Length > 0)
                    AddNetToObject(poly, netName);
                else
                {
                    poly.SetState_InNet(false);
                    poly.SetState_Net(null);
                }

                this.CheckPolygonIslandSize(poly);
                result = poly;
            }

            return result;
        }

        /// <summary>
        /// Recomputes the polygon size first so the area compared with the island threshold is
        /// current. When the polygon's whole area is at or below that threshold, area-based island
        /// removal is switched off for it.
        /// </summary>
        private void CheckPolygonIslandSize(IPCB_Polygon poly)
        {
            poly.SetState_XSizeYSize();
            if (poly.GetState_AreaSize() <= poly.GetState_IslandAreaThreshold())
                poly.SetState_RemoveIslandsByArea(false);
        }
    }

    /// <summary>
    /// Every contour of every void is added to region's geometry as a hole. Each void's net is
    /// cleared, and the caller's list is emptied afterwards.
    /// </summary>
    private static void UpdateRegionWithVoids(IPCB_Region region, List<IPCB_Region> voids)
    {
        IPCB_GeometricPolygon pslGeom = region.GetGeometricPolygon();
        for (int j = 0, loopTo = voids.Count; j < loopTo; j++)
        {
            IPCB_GeometricPolygon poly = voids[j].GetGeometricPolygon();
            for (int k = 0, contourCount = poly.GetState_Count(); k < contourCount; k++)
            {
                // Each contour is passed as a replica and flagged as a hole in the region's
                // geometry.
                pslGeom.AddContourIsHole(poly.GetState_Contour(k).Replicate(), true);
            }

            voids[j].SetState_Net(null);
        }
        voids.Clear();
    }

    /// <summary>
    /// Folds a line's direction into the range 0 to under 180 degrees, so a line and its reverse
    /// give the same value. Examples: -90 becomes 270 then 90; 225 becomes 45; 0 becomes 360 then
    /// 180 then 0.
    /// </summary>
    private static double ComputeSimpleAngle(TAllegroLine aLine)
    {
        double lineAngle = BaseGeometry.GetAngleFromPoints(aLine.StartPt, aLine.EndPt);

        while (lineAngle <= 0)
            lineAngle = lineAngle + 360;
        while (lineAngle >= 180)
            lineAngle = lineAngle - 180;

        return lineAngle;
    }
    /// <summary>
    /// True when the folded angles differ by at most 1 degree, so parallel lines match whichever
    /// way they run. Example: lines at 10 and 190 degrees both fold to 10 and match.
    /// </summary>
    internal static bool LineAnglesMatch(TAllegroLine aLine1, TAllegroLine aLine2)
    {
        double lineAngleRef = ComputeSimpleAngle(aLine1);
        double lineAngleTest = ComputeSimpleAngle(aLine2);

        return (Math.Abs(lineAngleTest - lineAngleRef) <= 1);
    }

    /// <summary>
    /// Tests substrings through ContainsIgnoreCase in a fixed order and the first hit wins, so
    /// "CIRCLE_DRILL" gives eRounded and "RECTANGLE SLOT" gives eRectangular before the slot test
    /// is reached. A string with no listed substring gives eNoShape.
    /// </summary>
    public static TShape ConvertAllegroPadShapeToCylelorShape(string shapeTypeStr)
    {
        TShape retVal = TShape.eNoShape;

        if (WIP.AllegroFileStubs.Utils.AllegroUtils.ContainsIgnoreCase(shapeTypeStr, "Circle"))
        {
            retVal = TShape.eRounded;
        }
        else if (WIP.AllegroFileStubs.Utils.AllegroUtils.ContainsIgnoreCase(shapeTypeStr, "Rectangle") || WIP.AllegroFileStubs.Utils.AllegroUtils.ContainsIgnoreCase(shapeTypeStr, "Square"))
        {
            retVal = TShape.eRectangular;
        }
        else if (WIP.AllegroFileStubs.Utils.AllegroUtils.ContainsIgnoreCase(shapeTypeStr, "Oblong_X") || WIP.AllegroFileStubs.Utils.AllegroUtils.ContainsIgnoreCase(shapeTypeStr, "Oblong_Y"))
        {
            retVal = TShape.eRounded;
        }
        else if (WIP.AllegroFileStubs.Utils.AllegroUtils.ContainsIgnoreCase(shapeTypeStr, "OVAL_SLOT") || WIP.AllegroFileStubs.Utils.AllegroUtils.ContainsIgnoreCase(shapeTypeStr, "Hexagon_X") || WIP.AllegroFileStubs.Utils.AllegroUtils.ContainsIgnoreCase(shapeTypeStr, "Hexagon_Y"))
        {
            retVal = TShape.eRoundedRectangular;
        }
        else if (WIP.AllegroFileStubs.Utils.AllegroUtils.ContainsIgnoreCase(shapeTypeStr, "Octagon"))
        {
            retVal = TShape.eOctagonal;
        }

        return retVal;
    }

    /// <summary>
    /// Recognises a rounded rectangle drawn as two pairs of perpendicular lines and four arcs of
    /// one radius, and returns its width, height, corner radius and rotation. Collinear line pieces
    /// are merged into a kept line and removed from aContainer.Pins, so the container is changed by
    /// this call. On success aHeight is at least aWidth. Height, width and radius are zeroed at the
    /// start; aRotation is written only on success.
    /// </summary>
    public static bool GetPinRoundedRectParamsFromContainedObjs8(TAllegroContainer aContainer, ref int aHeight, ref int aWidth, ref int aRadius, ref double aRotation)
    {
        bool lineAnglesMatch(TAllegroLine line1, TAllegroLine line2)
        {
            double angle1 = ComputeSimpleAngle(line1);
            return Math.Abs(ComputeSimpleAngle(line2) - angle1) <= 1;
        }

        // Sorts a line into one of two angle groups of at most two lines each and returns false
        // when it fits neither. A group with one line accepts only a line of matching angle; an
        // empty second group accepts a line without checking it against the first group, and the
        // perpendicularity test after the main loop rejects a wrong grouping.
        bool InsertLine(TAllegroLine aLine, List<TAllegroLine> aLinesAng1, List<TAllegroLine> aLinesAng2)
        {
            bool bLineInserted = false;

            if (aLinesAng1.Count >= 2 && aLinesAng2.Count >= 2)
                return bLineInserted;

            if (aLinesAng1.Count == 0)
            {
                if (aLinesAng2.Count == 0 || aLinesAng2.Count == 2)
                {
                    aLinesAng1.Add(aLine);
                    bLineInserted = true;
                }
                else if (lineAnglesMatch(aLine, aLinesAng2[0]))
                {
                    aLinesAng2.Add(aLine);
                    bLineInserted = true;
                }
                else
                {
                    aLinesAng1.Add(aLine);
                    bLineInserted = true;
                }

            }
            else if (aLinesAng1.Count == 1)
            {
                if (lineAnglesMatch(aLine, aLinesAng1[0]))
                {
                    aLinesAng1.Add(aLine);
                    bLineInserted = true;
                }
                else
                {
                    if (aLinesAng2.Count == 0)
                    {
                        aLinesAng2.Add(aLine);
                        bLineInserted = true;
                    }
                    else if (aLinesAng2.Count == 1)
                    {
                        if (lineAnglesMatch(aLine, aLinesAng2[0]))
                        {
                            aLinesAng2.Add(aLine);
                            bLineInserted = true;
                        }
                    }
                }
            }
            else
            {
                if (aLinesAng2.Count == 0)
                {
                    aLinesAng2.Add(aLine);
                    bLineInserted = true;
                }
                else if (aLinesAng2.Count == 1)
                {
                    if (lineAnglesMatch(aLine, aLinesAng2[0]))
                    {
                        aLinesAng2.Add(aLine);
                        bLineInserted = true;
                    }
                }
            }

            return bLineInserted;
        }

        bool locationsEqual(TCoordPoint l1, TCoordPoint l2)
        {
            return (l1.x == l2.x && l1.y == l2.y);
        }

        // Extends the first stored line of matching angle that shares an endpoint with aLine,
        // replacing the shared point by aLine's far end. Example: stored (0,0)-(10,0) and new
        // (10,0)-(20,0) share (10,0), so the stored end becomes (20,0). Lines taken from Pins are
        // the container's own objects, so the container's line changes too.
        bool TryMergeLines(List<TAllegroLine> aLines, TAllegroLine aLine)
        {
            bool retVal = true;

            int lineCount = aLines.Count;
            for (int i = 0, loopTo = lineCount; i < loopTo; i++)
            {
                if (lineAnglesMatch(aLines[i], aLine))
                {
                    if (locationsEqual(aLines[i].StartPt, aLine.StartPt))
                    {
                        aLines[i].StartPt = aLine.EndPt;
                        return retVal;
                    }
                    else if (locationsEqual(aLines[i].StartPt, aLine.EndPt))
                    {
                        aLines[i].StartPt = aLine.StartPt;
                        return retVal;
                    }
                    else if (locationsEqual(aLines[i].EndPt, aLine.StartPt))
                    {
                        aLines[i].EndPt = aLine.EndPt;
                        return retVal;
                    }
                    else if (locationsEqual(aLines[i].EndPt, aLine.EndPt))
                    {
                        aLines[i].EndPt = aLine.StartPt;
                        return retVal;
                    }
                }
            }

            retVal = false;

            return retVal;
        }

        bool FAILED_RESULT = false;

        List<TAllegroLine> lines = new List<TAllegroLine>();
        List<TAllegroLine> lines2 = new List<TAllegroLine>();
        List<TAllegroArc> arcs = new List<TAllegroArc>();
        List<TAllegroObj> linesAndArcs = new List<TAllegroObj>();
        aHeight = 0;
        aWidth = 0;
        aRadius = 0;

        //Exit with failure result if there are fewer than 8 objects
        if (aContainer.Pins.Count < 8)
            return FAILED_RESULT;

        // The index advances only when nothing was removed, because RemoveAt shifts the next piece
        // into slot i.
        for (int i = 0; i < aContainer.Pins.Count; )
        {
            TAllegroObj pinPart = aContainer.Pins[i];
            if (pinPart is TAllegroArc)
            {
                TAllegroArc arc = (TAllegroArc)pinPart;
                arcs.Add(arc);
            }
            else if (pinPart is TAllegroLine)
            {
                TAllegroLine line = (TAllegroLine)pinPart;
                // A line that no group accepts is merged into the first group if possible, else
                // into the second, and the merged piece is then removed from Pins.
                if (!InsertLine(line, lines, lines2))
                {
                    if (TryMergeLines(lines, line))
                    {
                        aContainer.Pins.RemoveAt(i);
                        continue;
                    }
                    else
                    {
                        if (TryMergeLines(lines2, line))
                        {
                            aContainer.Pins.RemoveAt(i);
                            continue;
                        }
                        else
                        {
                            //Exit with failure if the line could not be inserted
                            return FAILED_RESULT;
                        }
                    }
                }
            }
            else if (pinPart is TAllegroPinViaLayer layer)
            {
                if (StringUtils.SameText(layer.GDataName, "Line"))
                {
                    TAllegroLine line = new TAllegroLine();
                    line.StartPt = layer.StartPt;
                    line.EndPt = layer.EndPt;
                    linesAndArcs.Add(line);
                    if (!InsertLine(line, lines, lines2))
                    {
                        if (TryMergeLines(lines, line))
                        {
                            aContainer.Pins.RemoveAt(i);
                            continue;
                        }
                        else
                        {
                            if (TryMergeLines(lines2, line))
                            {
                                aContainer.Pins.RemoveAt(i);
                                continue;
                            }
                            else
                            {
                                //Exit with failure if the line could not be inserted
                                return FAILED_RESULT;
                            }
                        }
                    }
                }
                else if (StringUtils.SameText(layer.GDataName, "Arc"))
                {
                    TAllegroArc arc = new TAllegroArc();
                    arc.StartPt = layer.StartPt;
                    arc.EndPt = layer.EndPt;
                    arc.CenterPt = layer.CenterPt;
                    arc.Radius = layer.Radius;
                    arc.Direction = layer.Direction;
                    arcs.Add(arc);
                    linesAndArcs.Add(arc);
                }
            }
            else
            {
                //Exit with failure result if an unexpected object type is found
                return FAILED_RESULT;
            }

            i++;
        }

        //Exit with failure result if there are not 4 lines and 4 arcs
        if (lines.Count != 2 || lines2.Count != 2 || arcs.Count != 4)
            return FAILED_RESULT;

        //Exit with failure result if some arc radiuses are different
        int arcsCount = arcs.Count;
        // Radii must be exactly equal; there is no tolerance.
        for (int i = 1, loopTo1 = arcsCount; i < loopTo1; i++)
        {
            if (arcs[i].Radius != arcs[0].Radius)
            {
                return FAILED_RESULT;
            }
        }

        // The two groups must be perpendicular within 1 degree. Example: folded angles 0 and 90
        // give |90-90| = 0 and pass; 10 and 95 give 5 and fail.
        if (Math.Abs(Math.Abs(ComputeSimpleAngle(lines[0]) - ComputeSimpleAngle(lines2[0])) - 90) > 1)
        {
            return FAILED_RESULT;
        }

        aRadius = arcs[0].Radius;
        int length1 = BaseGeometry.Distance(lines[0].StartPt, lines[0].EndPt);
        int length2 = BaseGeometry.Distance(lines[1].StartPt, lines[1].EndPt);
        // Both lines of a pair must have exactly the same integer length.
        if (length1 != length2)
        {
            return FAILED_RESULT;
        }

        // Example: straight length 10 and radius 5 give a width of 10 + 2*5 = 20.
        aWidth = length1 + (2 * aRadius);

        length1 = BaseGeometry.Distance(lines2[0].StartPt, lines2[0].EndPt);
        length2 = BaseGeometry.Distance(lines2[1].StartPt, lines2[1].EndPt);
        if (length1 != length2)
        {
            return FAILED_RESULT;
        }

        aHeight = length1 + (2 * aRadius);

        // The side sizes are swapped when needed so aHeight ends up the larger, and the rotation
        // is taken from the pair with the shorter straight length. Example: pair lengths 10 and 30
        // with radius 5 give width 20 and height 40, and the rotation is that of lines[0].
        if (aHeight >= aWidth)
        {
            aRotation = ComputeSimpleAngle(lines[0]);
        }
        else
        {
            aRotation = ComputeSimpleAngle(lines2[0]);
            int integerTmp = aWidth;
            aWidth = aHeight;
            aHeight = integerTmp;
        }

        return true;
    }


    /// <summary>
    /// Recognises a pad drawn as two equal straight lines and two arcs of one radius. Unlike the
    /// 8-piece variant it never merges pieces or changes the container, and an unknown GDataName
    /// makes it fail.
    /// </summary>
    public static bool GetPinRoundedRectParamsFromContainedObjs4(TAllegroContainer aContainer, ref int aHeight, ref int aWidth, ref int aRadius, ref double aRotation)
    {
        // This local version shadows the class-level ComputeSimpleAngle and only lifts
        // non-positive angles into the range above 0 up to 360, without folding to 180. Example:
        // -90 becomes 270.
        double ComputeSimpleAngle(TAllegroLine aLine)
        {
            double lineAngle = BaseGeometry.GetAngleFromPoints(aLine.StartPt, aLine.EndPt);
            while (lineAngle <= 0)
                lineAngle = lineAngle + 360;
            return lineAngle;
        }

        bool FAILED_RESULT = false;

        List<TAllegroLine> lines = new List<TAllegroLine>();
        List<TAllegroArc> arcs = new List<TAllegroArc>();
        List<TAllegroObj> linesAndArcs = new List<TAllegroObj>();
        aHeight = 0;
        aWidth = 0;
        aRadius = 0;

        //Exit with failure result if there are fewer than 4 objects
        if (aContainer.Pins.Count < 4)
            return FAILED_RESULT;

        int loopTo = aContainer.Pins.Count;
        for (int i = 0; i < loopTo; i++)
        {
            TAllegroObj pinPart = aContainer.Pins[i];
            if (pinPart is TAllegroArc arc)
            {
                arcs.Add(arc);
            }
            else if (pinPart is TAllegroLine line)
            {
                lines.Add(line);
            }
            else if (pinPart is TAllegroPinViaLayer layer)
            {
                if (StringUtils.SameText(layer.GDataName, "Line"))
                {
                    TAllegroLine layerLine = new TAllegroLine();
                    layerLine.StartPt = layer.StartPt;
                    layerLine.EndPt = layer.EndPt;
                    lines.Add(layerLine);
                    linesAndArcs.Add(layerLine);
                }
                else if (StringUtils.SameText(layer.GDataName, "Arc"))
                {
                    TAllegroArc layerArc = new TAllegroArc();
                    layerArc.StartPt = layer.StartPt;
                    layerArc.EndPt = layer.EndPt;
                    layerArc.CenterPt = layer.CenterPt;
                    layerArc.Radius = layer.Radius;
                    layerArc.Direction = layer.Direction;
                    arcs.Add(layerArc);
                    linesAndArcs.Add(layerArc);
                }
                else
                {
                    return FAILED_RESULT;
                }
            }
            else
            {
                //Exit with failure result if an unexpected object type is found
                return FAILED_RESULT;
            }
        }

        //Exit with failure result if there are not 2 lines and 2 arcs
        if (lines.Count != 2 || arcs.Count != 2)
            return FAILED_RESULT;

        if (arcs[0].Radius != arcs[1].Radius)
            return FAILED_RESULT;

        aRadius = arcs[0].Radius;
        int length1 = BaseGeometry.Distance(lines[0].StartPt, lines[0].EndPt);
        int length2 = BaseGeometry.Distance(lines[1].StartPt, lines[1].EndPt);
        if (length1 != length2)
        {
            return FAILED_RESULT;
        }

        // Height is straight length plus two radii, rounded to a multiple of 10000 units by
        // Math.Round, which rounds halves to even. Example: length 123456 and radius 20000 give
        // 163456, then 16.3456 rounds to 16, giving 160000.
        aHeight = (int)(Math.Round((length1 + 2 * aRadius) / 10000.0D) * 10000L);

        // Width is the distance between the two lines' start points and must equal the distance
        // between their end points.
        length1 = BaseGeometry.Distance(lines[0].StartPt, lines[1].StartPt);
        length2 = BaseGeometry.Distance(lines[0].EndPt, lines[1].EndPt);
        if (length1 != length2)
        {
            return FAILED_RESULT;
        }

        aWidth = (int)(Math.Round(length1 / 10000.0D) * 10000L);
        aRotation = ComputeSimpleAngle(lines[1]);

        // The rotation is turned a quarter turn only when the rounded height exceeds the rounded
        // width.
        if (aHeight > aWidth)
            aRotation = aRotation + 90;

        return true;
    }

    /// <summary>
    /// Returns 0 when the pad is not an IPCB_CustomPadShape, -1 when the layer already has a custom
    /// shape kind, and 1 after installing the region as that layer's custom shape. The caller's
    /// region is moved by the negative pad location first, making it pad-relative. Example: pad at
    /// (1000,2000) and vertex (1500,2500) becomes (500,500).
    /// </summary>
    private static int SetCustomShapeRegionOnLayer(IPCB_Region aDRegion, IPCB_Pad aDPad, V7_Layer aDLayer)
    {
        int Result = 0;
        IPCB_CustomPadShape aCustomShape = aDPad as IPCB_CustomPadShape;
        if (aCustomShape != null)
        {
            if (aCustomShape.GetProperty_CustomShapeKind(aDLayer.ToTV7()) == TShapeSubKind.eNoKind)
            {
                aDRegion.MoveByXY(-aDPad.GetState_XLocation(), -aDPad.GetState_YLocation());
                aDPad.SetState_StackShapeOnLayer(aDLayer.ToTV7(), TShape.eCustomShape);
                aCustomShape.SetProperty_CustomShape(aDLayer.ToTV7(), aDRegion);

                Result = 1;
            }
            else
            {
                Result = -1;
            }
        }

        return Result;
    }

    /// <summary>
    /// Comparison for sorting outline builders by descending area. A negative FArea marks an area
    /// not yet computed; it is filled from the polygon once and reused, and a null Poly counts as
    /// 0. Example: areas 50 and 80 return 1, so the 80 builder sorts first. Arguments that are not
    /// TOutlinePolygonBuilder throw on the cast.
    /// </summary>
    private static int ComparePolyBuilders(object p1, object p2)
    {
        Int32 RetVar = default;

        TOutlinePolygonBuilder Pol1 = (TOutlinePolygonBuilder)p1;
        TOutlinePolygonBuilder Pol2 = (TOutlinePolygonBuilder)p2;

        if (Pol1.FArea < 0)
        {
            Pol1.FArea = Pol1.Poly?.GetState_Area() ?? 0L;
        };

        long Area1 = Pol1.FArea;

        if (Pol2.FArea < 0)
        {
            Pol2.FArea = Pol2.Poly?.GetState_Area() ?? 0L;
        };

        long Area2 = Pol2.FArea;

        if (Area1 < Area2)
        {
            RetVar = 1;
        }
        else if (Area1 > Area2)
        {
            RetVar = -1;
        }
        else
        {
            RetVar = 0;
        }

        return RetVar;
    }

}
