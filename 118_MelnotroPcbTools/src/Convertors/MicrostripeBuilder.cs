/*
 * Turns the selected tracks of a board into filled regions whose right-angle joints are mitred.
 * MakeMicrostrip groups the selection by net. DoMakeMicrostripe then wraps each track in a
 * TMicrostripe, pairs tracks whose ends share a point and layer through a dictionary keyed by an
 * end string, and calls TrimTracks on each pair. For a perpendicular pair, BuildContour gives each
 * track a rounded outline, CalcMicrostripe computes ten corner points in the track's local frame,
 * and CreateLeftOfMicrostripe or CreateRightOfMicrostripe splices five of them in place of the
 * shared end. The joined tracks are then ordered, square-ended where only one end was mitred and
 * unioned run by run per layer into registered regions, and tracks whose outline went into a union
 * are removed.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.DataModel.Wrappers.Common;
using Melnotro.Pcb.Tools.Common;
using Melnotro.PolygonClipper;
using RT_PCB;
using PCB;
using PCBInterfaces;
using static System.Math;
using static Melnotro.Pcb.Common.BaseGeometry;
using static Melnotro.Pcb.Common.RT_Geometry;
using static RT_PCB.RT_GeometryUtils;

using Utils = Melnotro.Pcb.DataModel.Wrappers.Common.Utils;
using CoordinateWrapper = System.Double;
using TCoord = System.Int32;

namespace Melnotro.Pcb.Tools.Convertors;

/// <summary>
/// Its only instance field is the board interface used to delete converted tracks; the per-run
/// lists and the end dictionary are locals of DoMakeMicrostripe.
/// </summary>
public class MicrostripeBuilder
{
    /// <summary>
    /// Obtained once in the constructor; DoMakeMicrostripe uses it to remove each track whose
    /// outline went into a placed region.
    /// </summary>
    private readonly IPCB_Board2 iBoard;
    /// <summary>
    /// Indices into the ten-entry intersection-point arrays: p1..p5 (0..4) hold the points built
    /// around the right end in the track's local frame, and p6..p10 (5..9) the matching points for
    /// the left end, copied from p1..p5 with a mirror and a 180-degree turn about the track
    /// midpoint.
    /// </summary>
    private const int
        p1 = 0, p2 = 1, p3 = 2, p4 = 3, p5 = 4, p6 = 5,
        p7 = 6, p8 = 7, p9 = 8, p10 = 9;


    /// <summary>
    /// Bit flags packed into TMicrostripe.fBitField; each mask has a single bit, so flags are
    /// tested and changed independently of each other.
    /// </summary>
    private const uint
        leftMirroredMask = 1,
        rightMirroredMask = 2,
        leftMitredMask = 0x4,
        rightMitredMask = 0x8,
        addedToMergeListMask = 0x10,
        contourBuildedMask = 0x20,
        polygonPlacedMask = 0x40;

    /// <summary>
    /// Wraps one track with its editable outline, normalized end coordinates, per-end cache keys
    /// and status flags. BuildContour must run before the Create*OfMicrostripe methods, which
    /// return without work while ContourBuilded is false.
    /// </summary>
    public class TMicrostripe
    {
        /// <summary>
        /// Number of vertices the right end occupies after SkipRightIndex; it starts at half the
        /// outline and CreateRightOfMicrostripe sets it to the count it wrote, so
        /// CreateLeftOfMicrostripe knows how many vertices to copy.
        /// </summary>
        public int SkipVertCountLToR;
        /// <summary>
        /// SkipLeftIndex is the first outline index after the left-end vertices, where
        /// CreateRightOfMicrostripe starts writing; SkipRightIndex is where CreateLeftOfMicrostripe
        /// starts copying the right part. Both start at (PointCount + 1) / 2, so a PointCount of 20
        /// gives 10.
        /// </summary>
        public int SkipLeftIndex, SkipRightIndex;
        private readonly IPCB_ServerInterface pcbServer = GlobalVars.PCBServer;
        /// <summary>
        /// Holds the flags defined by the outer masks; zero means every flag is false.
        /// </summary>
        private uint fBitField;
        /// <summary>
        /// Cached end keys; setting a coordinate of an end clears its key, and the next read of
        /// LeftEndUniqueString or RightEndUniqueString rebuilds it.
        /// </summary>
        private string fLeftEndUniqueString;
        private string fRightEndUniqueString;
        private readonly Track fTrack;
        /// <summary>
        /// Created lazily by GetState_TrackContour; CreateLeftOfMicrostripe swaps in a newly built
        /// region and disposes the previous one.
        /// </summary>
        private PolyRegion fTrackContour;
        private readonly Melnotro.Pcb.DataModel.Wrappers.Board board;

        /// <summary>
        /// Both key caches start cleared, so the first read builds them from the track's current
        /// ends.
        /// </summary>
        public TMicrostripe(Melnotro.Pcb.DataModel.Wrappers.Board aBoard, Track aTrack)
        {
            fTrack = aTrack;
            board = aBoard;
            ResetLeftUniqueString();
            ResetRightUniqueString();
        }

        #region GetPropery

        /// <summary>
        /// True only when every bit of aMask is set; with the single-bit masks used here that is a
        /// plain flag test.
        /// </summary>
        private bool GetBitField(uint aMask) => (fBitField & aMask) == aMask;
        private bool GetState_AddedToMergeList() => GetBitField(addedToMergeListMask);
        private bool GetState_LeftMirrored() => GetBitField(leftMirroredMask);
        private bool GetState_LeftMitred() => GetBitField(leftMitredMask);
        private bool GetState_RightMirrored() => GetBitField(rightMirroredMask);
        private bool GetState_RightMitred() => GetBitField(rightMitredMask);
        private bool GetState_ContourBuilded() => GetBitField(contourBuildedMask);
        private bool GetState_PolygonPlaced() => GetBitField(polygonPlacedMask);
        /// <summary>
        /// The ends are ordered so that the left end has the smaller x, or the smaller y when x is equal.
        /// Both coordinates of an end always come from the same track end.
        /// </summary>
        private int GetProperty_x1() => (fTrack.x1 < fTrack.x2 || (fTrack.x1 == fTrack.x2 && fTrack.y1 <= fTrack.y2)) ? fTrack.x1 : fTrack.x2;
        /// <summary>
        /// Same ordering test as GetProperty_x1, taking the other end; a track from (5,0) to (2,7)
        /// gives x1=2, y1=7, x2=5, y2=0.
        /// </summary>
        private int GetProperty_x2() => (fTrack.x1 < fTrack.x2 || (fTrack.x1 == fTrack.x2 && fTrack.y1 <= fTrack.y2)) ? fTrack.x2 : fTrack.x1;
        private int GetProperty_y1() => (fTrack.x1 < fTrack.x2 || (fTrack.x1 == fTrack.x2 && fTrack.y1 <= fTrack.y2)) ? fTrack.y1 : fTrack.y2;
        private int GetProperty_y2() => (fTrack.x1 < fTrack.x2 || (fTrack.x1 == fTrack.x2 && fTrack.y1 <= fTrack.y2)) ? fTrack.y2 : fTrack.y1;
        /// <summary>
        /// Goes through GetState_TrackContour, so an empty region is created if none exists yet.
        /// </summary>
        private PolygonalShape GetProperty_Shape() => GetState_TrackContour().PolyShape;

        private PolyRegion GetState_TrackContour()
        {
            // Lazily creating the region means Contour and Shape never return null.
            if (fTrackContour == null) fTrackContour = new PolyRegion();
            return fTrackContour;
        }

        private Track GetState_Track() => fTrack;
        private Group GetState_TrackNet()
        {
            return fTrack.vNet;
        }

        #endregion
        #region SetPropery

        /// <summary>
        /// Sets the mask bits when aSigned is true and clears them otherwise; bits outside the mask
        /// are untouched.
        /// </summary>
        private void SetBitField(uint aMask, bool aSigned)
        {
            if (aSigned) fBitField |= aMask;
            else fBitField &= ~aMask;

        }

        private void SetSate_AddedToMergeList(bool value) => SetBitField(addedToMergeListMask, value);
        private void SetSate_LeftMirrored(bool value) => SetBitField(leftMirroredMask, value);
        private void SetSate_LeftMitred(bool value) => SetBitField(leftMitredMask, value);
        private void SetSate_RightMirrored(bool value) => SetBitField(rightMirroredMask, value);
        private void SetSate_RightMitred(bool value) => SetBitField(rightMitredMask, value);
        private void SetSate_ContourBuilded(bool value) => SetBitField(contourBuildedMask, value);
        private void SetSate_PolygonPlaced(bool value) => SetBitField(polygonPlacedMask, value);

        /// <summary>
        /// Writes the raw track field and clears the cached left key only when the value actually
        /// changes, so assigning an equal value keeps the cache.
        /// </summary>
        private void SetProperty_x1(int value)
        {
            if (fTrack.x1 == value) return;
            fTrack.x1 = value;
            ResetLeftUniqueString();
        }

        /// <summary>
        /// Right-end counterpart of SetProperty_x1: a changed value clears the cached right key.
        /// </summary>
        private void SetProperty_x2(int value)
        {
            if (fTrack.x2 == value) return;
            fTrack.x2 = value;
            ResetRightUniqueString();
        }

        private void SetProperty_y1(int value)
        {
            if (fTrack.y1 == value) return;
            fTrack.y1 = value;
            ResetLeftUniqueString();
        }

        private void SetProperty_y2(int value)
        {
            if (fTrack.y2 == value) return;
            fTrack.y2 = value;
            ResetRightUniqueString();
        }

        /// <summary>
        /// Builds the left key from the normalized x1/y1 on first use after a reset and returns the
        /// cached string on later reads.
        /// </summary>
        private string GetSate_LeftEndUniqueString()
        {
            if (string.Equals(fLeftEndUniqueString, string.Empty))
            {
                fLeftEndUniqueString = GetUniqueString(x1, y1);
            }
            return fLeftEndUniqueString;
        }

        private string GetSate_RightEndUniqueString()
        {
            if (string.Equals(fRightEndUniqueString, string.Empty))
            {
                fRightEndUniqueString =  GetUniqueString(x2, y2);
            }
            return fRightEndUniqueString;
        }

        #endregion

        private void ResetLeftUniqueString()
        {
            fLeftEndUniqueString = string.Empty;
        }

        private void ResetRightUniqueString()
        {
            fRightEndUniqueString = string.Empty;
        }

        /// <summary>
        /// Both Trim*Arc wrappers pass aCanMirror false, so the flat end built by TrimArcs is
        /// spliced in without mirroring.
        /// </summary>
        private void TrimLeftArc(GeoPointType[] aIntersectionPoints)
        {
            CreateLeftOfMicrostripe(aIntersectionPoints, false);
        }

        private void TrimRightArc(GeoPointType[] aIntersectionPoints)
        {
            CreateRightOfMicrostripe(aIntersectionPoints, false);
        }

        /// <summary>
        /// The key joins both coordinates with the layer's concise string, so two ends meet in
        /// DoMakeMicrostripe's dictionary only when they coincide exactly on the same layer; an end
        /// at (100,200) yields a key starting "x:100;y:200;layer:".
        /// </summary>
        private string GetUniqueString(int x, int y) => $"x:{x};y:{y};layer:{Track.Layer.ToConciseString()}";

        /// <summary>
        /// Clears every flag at once, including ContourBuilded, the mitre and mirror states and
        /// AddedToMergeList.
        /// </summary>
        public void SetFalseAllFields()
        {
            fBitField = 0;
        }

        public void BuildContour()
        {
            // A built contour is kept, so later calls return at once and ends already spliced in
            // are not overwritten.
            if (ContourBuilded) return;
            SetFalseAllFields();
            fTrackContour?.Dispose();

            int a = 0; // 0 - без сдвига краев трека
            // получаем копию дорожки, сдвинутой на половину ширины
            Polygon receivePolygon = new Polygon(new Common.ContourMaker() {ArcResolution = 10}
                .MakeContour(Track, a, Track.Layer)
                .GetState_Polygon());

            Contour.GeometricPolygon = receivePolygon.Implementation;

            // The shape is refreshed from the geometric polygon and its point count lowered by
            // one; the Skip fields then mark the middle of the outline, which the splicing methods
            // treat as the border between the two ends.
            Contour.UpdateShapeFromContour();
            Shape.DecrementPointCount();
            // With PointCount 21 after the decrement, all three Skip fields become 11.
            SkipLeftIndex = (Shape.PointCount + 1) / 2;
            SkipRightIndex = SkipLeftIndex;
            SkipVertCountLToR = SkipRightIndex;
            
            ContourBuilded = true;
        }

        /// <summary>
        /// Fills the ten entries of aIntersectionPoints with corner points for a mitre at the right
        /// end, built in a frame rotated by the negative track angle about (x2,y2); entries 0..4
        /// belong to the right end and 5..9 are their copies for the left end. aOutsideMiter scales
        /// the diagonal that places the cut line l4, and aInsideMiter moves a shifted copy of l4
        /// further left. The track itself is not changed.
        /// </summary>
        public void CalcMicrostripe(double aOutsideMiter, double aInsideMiter, ref GeoPointType[] aIntersectionPoints)
        {
            LineType Line(double aX1, double aY1, double aX2, double aY2)
            {
                return new LineType { x1 = aX1, y1 = aY1, x2 = aX2, y2 = aY2 };
            }

            // alpha = (180 - Angle) / 2;
            const double a = PI / 4;
            GeoPointType p1 = new(), p2 = new();
            LineType l4 = new();
            TCoordPoint s1 = new()
            {
                x = this.x1,
                y = this.y1
            }, s2 = new()
            {
                x = this.x2,
                y = this.y2
            };
            // The track angle is truncated to whole degrees; only p1 is rotated, because p2 is the
            // pivot and stays in place.
            var angle = (int)(GetAngleFromPoints(s2, s1));
            p1.x = s1.x;
            p1.y = s1.y;
            p2.x = s2.x;
            p2.y = s2.y;

            RotateGeoCoordsAroundXY(ref p1, x2, y2, -angle);
            // Both widths are truncated to whole units, so a Width of 101 gives halfTrackWidth 50
            // and trackDiag 101.
            CoordinateWrapper halfTrackWidth = (int)(Track.Width/2);
            
            CoordinateWrapper trackDiag = (int)Track.Width;

            // With Width 100 and aOutsideMiter 0.5, hypo is 141.42, minus half is 70.71, and
            // dividing by the square root of 2 gives 50; alphaB equals a (45 degrees), so LegB =
            // 50 + 50 = 100 and LegC = 100.
            CoordinateWrapper hypo = Sqrt(trackDiag*trackDiag*2);
            hypo -= hypo * aOutsideMiter;
            hypo = Sqrt(hypo * hypo /2);
            
            double alphaB = PI - (PI / 2) - a;
            double LegB = hypo * Sin(alphaB) / Sin(a);
            LegB += hypo;
            // l4 is a 45-degree line; in the example above it runs from (p2.x + 50, p2.y - 50) to
            // (p2.x - 50, p2.y + 50).
            l4.x1 = p2.x + LegB - halfTrackWidth;
            l4.y1 = p2.y - halfTrackWidth;
            
            double LegC = LegB * Sin(a) / Sin(alphaB);
            
            l4.x2 = p2.x - halfTrackWidth;
            l4.y2 = p2.y - halfTrackWidth + LegC;

            // Index 4 is where l4 meets the upper edge y = p2.y + halfTrackWidth; the return value
            // is ignored because LinesIntersect writes the point for any non-parallel pair. The
            // example gives (p2.x - 50, p2.y + 50).
            LinesIntersect(Line(p2.x - trackDiag, p2.y + halfTrackWidth, p2.x + trackDiag, p2.y + halfTrackWidth), l4,
                ref aIntersectionPoints[p5]);

            // Index 3 comes from the lower edge when l4 crosses it within both segments, otherwise
            // from the vertical line x = p2.x + halfTrackWidth; in the example the lower edge
            // matches at its end, giving (p2.x + 50, p2.y - 50).
            if (!LinesIntersect(Line(p2.x - halfTrackWidth, p2.y - halfTrackWidth, p2.x + halfTrackWidth, p2.y - halfTrackWidth), l4,
                    ref aIntersectionPoints[p4]))
                LinesIntersect(Line(p2.x + halfTrackWidth, p2.y - 2 * halfTrackWidth, p2.x + halfTrackWidth, p2.y + halfTrackWidth),
                    l4, ref aIntersectionPoints[p4]);

            // Index 2 lies on the lower edge at the x of index 3.
            aIntersectionPoints[2].y = p2.y - halfTrackWidth;
            aIntersectionPoints[2].x = aIntersectionPoints[p4].x;

            // d moves l4 so its first end lands at x = p2.x - halfTrackWidth, and then a further
            // trackDiag * aInsideMiter to the left; in the example, aInsideMiter 0 gives d = 100
            // and 0.5 gives d = 150.
            double d = (trackDiag * aInsideMiter) + Abs(l4.x1 - p2.x + halfTrackWidth);
            l4.x1 -= d;
            l4.x2 -= d;

            // Index 0 is where the shifted line meets the lower edge left of x = p2.x -
            // halfTrackWidth, and index 1 is where it meets the vertical x = p2.x - halfTrackWidth
            // below the track; with aInsideMiter 0 both fall on (p2.x - 50, p2.y - 50).
            LinesIntersect(Line(p2.x - (halfTrackWidth + trackDiag * 2), p2.y - halfTrackWidth,
                    p2.x - halfTrackWidth, p2.y - halfTrackWidth),
                l4, ref aIntersectionPoints[0]);

            LinesIntersect(Line(p2.x - halfTrackWidth, p2.y - halfTrackWidth, p2.x - halfTrackWidth,
                    p2.y - (halfTrackWidth + trackDiag * 2)), l4,
                ref aIntersectionPoints[1]);

            // d is half the rotated track length, so p2.x - d is the midpoint; each of points 0..4
            // is mirrored about p2.y and turned 180 degrees about that midpoint to give points
            // 5..9, which then have integer coordinates.
            d = (p2.x - p1.x) / 2;
            for (int i = 0; i <= 4; i++)
            {
                aIntersectionPoints[i + 5] = aIntersectionPoints[i];
                RotateGeoCoordsAroundXY(ref aIntersectionPoints[i + 5], p2.x - d, p2.y, 180, true, TMirrorOperation.MirrorOperation_X,
                    p2.y);
            }
        }

        /// <summary>
        /// Builds a new region whose first vertices are left-end points 5..9 mapped back to board
        /// coordinates, followed by the outline's right part from SkipRightIndex, and makes it the
        /// contour. It acts once per end, returning when the contour is not built or the left end
        /// is already mitred.
        /// </summary>
        public void CreateLeftOfMicrostripe(GeoPointType[] aIntersectionPoints, bool aCanMirror)
        {
            // Walks aStartIndex to aEndIndex inclusive, one step at a time in either direction;
            // the two indices must differ because range is a divisor. Each point is mirrored about
            // aXis when LeftMirrored, rotated about (x2,y2), truncated and written at aIterator,
            // and the array entry keeps the board-coordinate result.
            void AddLeftVertices(int aStartIndex, int aEndIndex, int aTrackAngle, double aXis, PolyRegion aNewPolygon, ref int aIterator)
            {
                int range = Abs(aEndIndex - aStartIndex);
                int step = (aEndIndex - aStartIndex) / range;
                for (var i = 0; i <= range; i++)
                {
                    CheckNeedMoreVertexForPolygon(aNewPolygon, aIterator);
                    RotateGeoCoordsAroundXY(ref aIntersectionPoints[aStartIndex], x2, y2, aTrackAngle,
                        LeftMirrored, TMirrorOperation.MirrorOperation_X, aXis);
                    TPolySegment newPolygonSegment = aNewPolygon.PolyShape.Segments[aIterator];
                    newPolygonSegment.vx = (TCoord)Truncate(aIntersectionPoints[aStartIndex].x);
                    newPolygonSegment.vy = (TCoord)Truncate(aIntersectionPoints[aStartIndex].y);
                    aNewPolygon.PolyShape.Segments[aIterator] = newPolygonSegment;
                    aIterator = aIterator + 1;
                    aStartIndex += step;
                }
            }

            if (!ContourBuilded) return;
            if (LeftMitred) return;
            LeftMitred = true;
            LeftMirrored = aCanMirror;
            GeoPointType point = new();

            point.x = x1;
            point.y = y1;

            // The left end is turned into the local frame only to supply the mirror axis point.y
            // for AddLeftVertices.
            int angle = (int)(Truncate(GetAngleFromPoints(x2, y2, x1, y1)));

            RotateGeoCoordsAroundXY(ref point, x2, y2, -angle);
            PolyRegion newPolygon = new PolyRegion();
            // Starts empty; CheckNeedMoreVertexForPolygon grows it by one vertex per new index.
            newPolygon.PolyShape.SetState_PointCount(0);
            try
            {
                int iterator = 0;
                GeoPointType Info;
                // The condition reduces to LeftMirrored && (RightMitred || !RightMirrored); in
                // that case the points run from 5 to 9, otherwise from 9 to 5, and Info keeps the
                // first one written for closing the outline.
                if ((!RightMirrored && RightMitred && LeftMirrored) || (RightMirrored && RightMitred && LeftMirrored) ||
                    (!RightMirrored && !RightMitred && LeftMirrored))
                {
                    AddLeftVertices(p6, p10, angle, point.y, newPolygon, ref iterator);
                    Info = aIntersectionPoints[p6];
                }
                else
                {
                    AddLeftVertices(p10, p6, angle, point.y, newPolygon, ref iterator);
                    Info = aIntersectionPoints[p10];
                }

                // Left-end vertices occupy 0..iterator-1, so a later CreateRightOfMicrostripe
                // starts writing here.
                SkipLeftIndex = iterator;

                // Copies SkipVertCountLToR + 1 vertices starting at SkipRightIndex: the unmitred
                // right half after BuildContour, or the five spliced right-end points plus their
                // closing vertex after CreateRightOfMicrostripe.
                for (var i = SkipRightIndex; i <= SkipRightIndex + SkipVertCountLToR; i++)
                {
                    if (Shape.PointCount <= 0) break;
                    CheckNeedMoreVertexForPolygon(newPolygon, iterator);
                    newPolygon.PolyShape.Segments[iterator] = Shape.Segments[i];
                    iterator++;
                }

                // The last copied vertex is stepped back over and replaced by Info, so the outline
                // ends where it started, and PointCount becomes that last index.
                iterator--;
                CheckNeedMoreVertexForPolygon(newPolygon, iterator);
                TPolySegment polySegment = newPolygon.PolyShape.Segments[iterator];
                polySegment.vx = (TCoord) Truncate(Info.x);
                polySegment.vy = (TCoord) Truncate(Info.y);
                newPolygon.PolyShape.Segments[iterator] = polySegment;

                newPolygon.PolyShape.SetState_PointCount(iterator);

                // Redundant vertices are removed only when the converted primitive exposes
                // IPCB_RegionShape_Utils.
                if (Utils.ConvertPrimitive(newPolygon) is IPCB_RegionShape_Utils regionShape)
                    regionShape.RemoveRedundantVertices();
            }
            finally
            {
                // Runs even when an exception escapes, so the old contour is disposed and the new
                // region takes its place in every case.
                fTrackContour.Dispose();
                fTrackContour = newPolygon;
            }
        }

        /// <summary>
        /// Unlike the left variant, it edits the existing contour in place. Points 0..4, mapped to
        /// board coordinates, are written from SkipLeftIndex on, followed by a copy of vertex 0
        /// that closes the outline, and PointCount is cut to that index so the old right half drops
        /// off.
        /// </summary>
        public void CreateRightOfMicrostripe(GeoPointType[] aIntersectionPoints, bool aCanMirror)
        {
            // Same walk as AddLeftVertices, but it mirrors about y2 when RightMirrored and writes
            // into Shape, growing the contour through CheckNeedMoreVertexForPolygon.
            void AddRightVertices(int aStartIndex, int aEndIndex, int aTrackAngle, ref int aIterator)
            {
                int range = Abs(aEndIndex - aStartIndex);
                int step = (aEndIndex - aStartIndex) / range;
                for (var i = 0; i <= range; i++)
                {
                    CheckNeedMoreVertexForPolygon(Contour, aIterator);
                    RotateGeoCoordsAroundXY(ref aIntersectionPoints[aStartIndex], x2, y2, aTrackAngle,
                        RightMirrored, TMirrorOperation.MirrorOperation_X, y2);
                    var shapeSegment = Shape.Segments[aIterator];
                    shapeSegment.vx = (TCoord) Truncate(aIntersectionPoints[aStartIndex].x);
                    shapeSegment.vy = (TCoord) Truncate(aIntersectionPoints[aStartIndex].y);
                    Shape.Segments[aIterator] = shapeSegment;
                    aStartIndex += step;
                    aIterator = aIterator + 1;
                }
            }

            if (!ContourBuilded) return;
            if (RightMitred) return;

            RightMitred = true;
            RightMirrored = aCanMirror;

            var point = new TCoordPoint
            {
                x = x1,
                y = y1
            };

            int angle = (int)(Truncate(GetAngleFromPoints(new TCoordPoint
            {
                x = x2,
                y = y2
            }, point)));

            int iterator = SkipLeftIndex;
            // Reduces to RightMirrored && (LeftMitred || !LeftMirrored); in that case the points
            // run from 4 to 0, otherwise from 0 to 4.
            if ((!LeftMirrored && LeftMitred && RightMirrored) || (LeftMirrored && LeftMitred && RightMirrored) ||
                (!LeftMirrored && !LeftMitred && RightMirrored))
            {
                AddRightVertices(p5, p1, angle, ref iterator);
            }
            else
            {
                AddRightVertices(p1, p5, angle, ref iterator);
            }

            // Records the five right-end vertices just written, so a later CreateLeftOfMicrostripe
            // copies them together with the closing vertex.
            SkipVertCountLToR = iterator - SkipLeftIndex;

            GeoPointType Info = new();

            // Vertex 0 of the outline is reused as the closing vertex.
            Info.x = Contour.PolyShape.Segments[p1].vx;
            Info.y = Contour.PolyShape.Segments[p1].vy;

            CheckNeedMoreVertexForPolygon(Contour, iterator);
            TPolySegment polySegment = Shape.Segments[iterator];
            polySegment.vx = (TCoord) Truncate(Info.x);
            polySegment.vy = (TCoord) Truncate(Info.y);
            Shape.Segments[iterator] = polySegment;

            Shape.SetState_PointCount(iterator);
        }

        /// <summary>
        /// For a track with exactly one mitred end, replaces the other, still rounded end with a
        /// straight end through the track's endpoint; with both or neither end mitred it does
        /// nothing. The points are built in the local frame CalcMicrostripe uses and are spliced in
        /// without mirroring.
        /// </summary>
        public void TrimArcs()
        {
            var intersectionPoints = new GeoPointType[10];

            // Copies points 0..4 to 5..9 the same way CalcMicrostripe does, mirrored about y2 and
            // turned 180 degrees about the track midpoint, so it must run after FillRightEnd.
            void FillLeftEnd(int aHeight)
            {
                GeoPointType tmpPoint = new();
                int angle = (int)(Truncate(GetAngleFromPoints(x2, y2, x1, y1)));

                tmpPoint.x = x1;
                tmpPoint.y = y1;
                RotateGeoCoordsAroundXY(ref tmpPoint, x2, y2, -angle);

                var d = (x2 - tmpPoint.x) / 2;
                for (var i = p1; i <= p5; i++)
                {
                    intersectionPoints[i + 5] = intersectionPoints[i];
                    RotateGeoCoordsAroundXY(ref intersectionPoints[i + 5], x2 - d, y2, 180, true, TMirrorOperation.MirrorOperation_X,
                        y2);
                }
            }

            // Puts index 0 at (x2, y2 - aHeight) and indices 1..4 at (x2, y2 + aHeight), so the
            // five slots describe one straight edge across the end; an end at (1000,200) with
            // aHeight 50 gives (1000,150) and then (1000,250) four times.
            void FillRightEnd(int aHeight)
            {
                intersectionPoints[p1].x = x2;
                intersectionPoints[p1].y = (y2 - aHeight);
                intersectionPoints[p5].x = x2;
                intersectionPoints[p5].y = (y2 + aHeight);
                for (var i = p2; i <= p4; i++)
                    intersectionPoints[i] = intersectionPoints[p5];
            }

            // Half width truncated to whole units: the distance from the centre line to each edge.
            TCoord trackHalfWidth = (int) (Track.Width / 2);
            // Left end still rounded: both halves are filled because CreateLeftOfMicrostripe reads
            // points 5..9.
            if ((!LeftMitred) && RightMitred)
            {
                FillRightEnd(trackHalfWidth);
                FillLeftEnd(trackHalfWidth);
                TrimLeftArc(intersectionPoints);
            }

            // Right end still rounded: CreateRightOfMicrostripe only needs points 0..4.
            if ((!RightMitred) && LeftMitred)
            {
                FillRightEnd(trackHalfWidth);
                TrimRightArc(intersectionPoints);
            }
        }
        
                public int x1
        {
            get => GetProperty_x1();
            set => SetProperty_x1(value);
        }


        public int y1
        {
            get => GetProperty_y1();
            set => SetProperty_y1(value);
        }

        public int x2
        {
            get => GetProperty_x2();
            set => SetProperty_x2(value);
        }

        public int y2
        {
            get => GetProperty_y2();
            set => SetProperty_y2(value);
        }

        public PolygonalShape Shape => GetProperty_Shape();

        public Track Track => GetState_Track();

        public Group TrackNet => GetState_TrackNet();

        public PolyRegion Contour => GetState_TrackContour();

        public bool LeftMirrored
        {
            get => GetState_LeftMirrored();
            set => SetSate_LeftMirrored(value);
        }

        public bool RightMirrored
        {
            get => GetState_RightMirrored();
            set=> SetSate_RightMirrored(value); 
        }

        public bool LeftMitred
        {
            get => GetState_LeftMitred();
            set => SetSate_LeftMitred(value);
        }

        public bool RightMitred
        {
            get => GetState_RightMitred();
            set => SetSate_RightMitred(value);
        }

        /// <summary>
        /// Set once a microstripe enters the ordered result list, so it is never inserted twice.
        /// </summary>
        public bool AddedToMergeList
        {
            get => GetState_AddedToMergeList();
            set => SetSate_AddedToMergeList(value);
        }

        /// <summary>
        /// Set by BuildContour; the splicing methods do nothing while it is false.
        /// </summary>
        public bool ContourBuilded
        {
            get => GetState_ContourBuilded();
            set => SetSate_ContourBuilded(value);
        }

        /// <summary>
        /// Set when the outline went into a union; at the end of DoMakeMicrostripe only these
        /// tracks are removed from the board.
        /// </summary>
        public bool PolygonPlaced
        {
            get => GetState_PolygonPlaced();
            set => SetSate_PolygonPlaced(value);
        }

        public string LeftEndUniqueString => GetSate_LeftEndUniqueString();

        public string RightEndUniqueString => GetSate_RightEndUniqueString();

        /// <summary>
        /// Intersects the infinite lines through l1 and l2, with Ua measured along l1 and Ub along
        /// l2, and writes the point to p whenever the lines are not parallel, even when the result
        /// is false. Strict mode is true only if the point lies on both segments, loose mode if it
        /// lies on at least one; parallel lines return false and leave p untouched. For l1
        /// (0,0)-(10,0) and l2 (5,-5)-(5,5): div is 100, Ua = Ub = 0.5 and p = (5,0).
        /// </summary>
        internal static bool LinesIntersect(LineType l1, LineType l2, ref GeoPointType p, bool aStrictCheck = true)
        {
            bool Result;

            double l1x1 = l1.x1;
            double l1y1 = l1.y1;

            double dx1 = l1.x2 - l1x1;
            double dy1 = l1.y2 - l1y1;
            double dx2 = l2.x2 - l2.x1;
            double dy2 = l2.y2 - l2.y1;
            double dxl1l2 = l1.x1 - l2.x1;
            double dyl1l2 = l1.y1 - l2.y1;
            double div = (dy2 * dx1) - (dx2 * dy1);

            if (div != 0)
            {
                div = 1 / div;
                double Ua = ((dx2 * dyl1l2) - (dy2 * dxl1l2)) * div;
                double Ub = ((dx1 * dyl1l2) - (dy1 * dxl1l2)) * div;
                p.x = l1x1 + (dx1 * Ua);
                p.y = l1y1 + (dy1 * Ua);
                if (aStrictCheck)
                    Result = (Ua >= 0) && (Ua <= 1) && (Ub >= 0) && (Ub <= 1);
                else
                    Result = ((Ua >= 0) && (Ua <= 1)) || ((Ub >= 0) && (Ub <= 1));
            }
            else
                Result = false;

            return Result;
        }
    }

    /// <summary>
    /// Holds the selected primitives of one net, in selection order.
    /// </summary>
    public class NetPrims
    {
        public Net net { get; set; }
        public List<Primitive> prims { get; set; }
    }

    public MicrostripeBuilder(Board board)
    {
        iBoard = Utils.GetIPCBBoard(board);
    }


    /// <summary>
    /// Creates a builder and converts the board's current selection with the given options.
    /// </summary>
    public static void Execute(Board board, TMicrostripeOptions aOptions)
    {
        MicrostripeBuilder conv = new MicrostripeBuilder(board);
        conv.MakeMicrostrip(board, aOptions);
    }

    public void MakeMicrostrip(Board board, TMicrostripeOptions aOptions)
    {
        var LNPRIMS = new List<NetPrims>();
        ///сложить выбранные Track'и в список по Net
        SelectedObjects sel = board.SelectedObjects;
        int m_Count = sel.Count();
        // Primitives are grouped by net with a linear search comparing with ==, so groups keep
        // first-seen order; each group is converted separately, so tracks of different nets are
        // never paired with each other.
        for (int i = 0; i < m_Count; i++)
        {
            Primitive prim = sel.At(i);
            var net = (Net)prim.vNet;

            NetPrims lNetPrims = LNPRIMS.FirstOrDefault(j => j.net == net);
            if (lNetPrims == null)
            {
                lNetPrims = new NetPrims
                {
                    net = net,
                    prims = new List<Primitive>()
                };

                LNPRIMS.Add(lNetPrims);
            }

            lNetPrims.prims.Add(prim);
        }

        foreach (var lNetPrims in LNPRIMS)
        {
            DoMakeMicrostripe(board, aOptions, lNetPrims.prims);
        }
    }

    public void DoMakeMicrostripe(Board board, TMicrostripeOptions aOptions, List<Primitive> primList)
    {
        // Keeps joined tracks next to each other: a microstripe goes right after the first entry
        // sharing any endpoint with it, or at the end if none does, and the flag makes repeated
        // calls for the same track do nothing.
        void AddMicrostripeToList(TMicrostripe aMicrostripe, List<TMicrostripe> aList)
        {
            if (aMicrostripe.AddedToMergeList) return;

            for (var i = 0; i < aList.Count; i++)
            {
                if ((aMicrostripe.x1 == aList[i].x1 && aMicrostripe.y1 == aList[i].y1) ||
                    (aMicrostripe.x1 == aList[i].x2 && aMicrostripe.y1 == aList[i].y2) ||
                    (aMicrostripe.x2 == aList[i].x1 && aMicrostripe.y2 == aList[i].y1) ||
                    (aMicrostripe.x2 == aList[i].x2 && aMicrostripe.y2 == aList[i].y2))
                {
                    aList.Insert(i + 1, aMicrostripe);
                    aMicrostripe.AddedToMergeList = true;
                    return;
                }
            }

            aList.Add(aMicrostripe);
            aMicrostripe.AddedToMergeList = true;
        }

        if (primList == null) return;

        // Work goes on only if at least one of the two mitre fractions lies in [0, 1).
        if (!(((aOptions.OutsideMiter >= 0) && (aOptions.OutsideMiter < 1)) ||
              ((aOptions.InsideMiter >= 0) && (aOptions.InsideMiter < 1))))
            return;
        List<TMicrostripe> aSortTrackList = null;
        List<TMicrostripe> aResultTrackList = null;

        // Maps each end key to the first track registered with that end; a later track reaching
        // the same key is paired with it instead of being added.
        var aEndList = new Dictionary<string, TMicrostripe>(20);
        try
        {
            int len = primList.Count;
            if (len > 0)
            {
                aSortTrackList = new List<TMicrostripe>();
                aResultTrackList = new List<TMicrostripe>();
            }

            for (int i = 0; i < len; i++)
            {
                Primitive prim = primList[i];
                if (prim.ObjectID != TObjectId.eTrackObject) continue;
                TMicrostripe aMicrostripe = new TMicrostripe(board, (Track) prim);
                // A match means both tracks end at the same point on the same layer, so the pair
                // is trimmed and both move to the result list.
                if (aEndList.TryGetValue(aMicrostripe.LeftEndUniqueString, out var l1AtLeftEnd))
                {
                    TrimTracks(aMicrostripe, l1AtLeftEnd, aOptions.OutsideMiter,
                        aOptions.InsideMiter);

                    AddMicrostripeToList(aMicrostripe, aResultTrackList);
                    AddMicrostripeToList(l1AtLeftEnd, aResultTrackList);
                }
                else
                {
                    aEndList.Add(aMicrostripe.LeftEndUniqueString, aMicrostripe);
                }


                if (aEndList.TryGetValue(aMicrostripe.RightEndUniqueString, out var l2AtRightEnd))
                {
                    TrimTracks(aMicrostripe, l2AtRightEnd, aOptions.OutsideMiter,
                        aOptions.InsideMiter);
                    AddMicrostripeToList(aMicrostripe, aResultTrackList);
                    AddMicrostripeToList(l2AtRightEnd, aResultTrackList);
                }
                else
                {
                    aEndList.Add(aMicrostripe.RightEndUniqueString, aMicrostripe);
                }

                // Tracks with no shared end so far wait in aSortTrackList; SortTracks may later
                // attach them next to a joined neighbour.
                if (!aMicrostripe.AddedToMergeList)
                {
                    aSortTrackList?.Add(aMicrostripe);
                }
            }

            if ((aSortTrackList == null) || (aSortTrackList.Count <= 0)) return;
            SortTracks(aSortTrackList, aResultTrackList);
            if ((aResultTrackList == null) || (aResultTrackList.Count <= 0)) return;
            // m walks the result list and j marks where the next run begins; each pass of the
            // outer loop handles one run of consecutive entries on the same layer and places its
            // union as one or more regions.
            int m = 0;
            int j = 0;
            while (j < aResultTrackList.Count)
            {
                TMicrostripe aMicrostripe = aResultTrackList[m];
                Polygon polygon = new Polygon();
                try
                {
                    while (m < aResultTrackList.Count && aMicrostripe.Track.Layer == aResultTrackList[m].Track.Layer)
                    {
                        aMicrostripe = aResultTrackList[m];
                        // TrimArcs squares off a rounded end left over when only one end was
                        // mitred; microstripes with no mitred end are not unioned, and their
                        // tracks stay on the board.
                        aMicrostripe.TrimArcs();
                        if (aMicrostripe.LeftMitred || aMicrostripe.RightMitred)
                        {
                            polygon = MakeSinglePolygon(board, aMicrostripe, polygon);
                            aMicrostripe.PolygonPlaced = true;
                        }

                        m++;
                    }

                    // Layer and net come from the last microstripe of the run; an empty polygon
                    // places nothing.
                    PlaceABPolygon(board, aMicrostripe.Track.Layer, aMicrostripe.TrackNet, polygon);
                }
                finally
                {
                    // Advancing j in finally keeps the outer loop in step with m.
                    j = m;
                }
            }
        }
        finally
        {
            aEndList.Clear();
            // Tracks whose outline was placed are deleted through iBoard; entries are nulled and
            // both lists and the dictionary are cleared whether or not an exception occurred.
            if ((aResultTrackList != null) && (aResultTrackList.Count > 0))
            {
                int len = aResultTrackList.Count;
                for (var i = 0; i < len; i++)
                {
                    TMicrostripe aMicrostripe = aResultTrackList[i];
                    if ((aMicrostripe?.Track != null))
                        if (aMicrostripe.PolygonPlaced)
                            iBoard.RemovePCBObject(Utils.ConvertPrimitive(aMicrostripe.Track));

                    aResultTrackList[i] = null;
                }

                aResultTrackList.Clear();
            }

            if ((aSortTrackList != null) && (aSortTrackList.Count > 0))
            {
                int len = aSortTrackList.Count;
                for (var i = 0; i < len; i++)
                    aSortTrackList[i] = null;
                aSortTrackList.Clear();
            }
        }
    }

    /// <summary>
    /// Truncates the point to integers, mirrors it about aAxis when aDoMirror is set, then rotates
    /// it by a non-zero aAngle about the truncated pivot (aAX, aAY); the point written back is
    /// always integral. Mirroring happens before the turn, in the local frame.
    /// </summary>
    private static void RotateGeoCoordsAroundXY(ref GeoPointType aPointToRotate, double aAX, double aAY, double aAngle,
        bool aDoMirror = false, TMirrorOperation aMirrorOperation = TMirrorOperation.MirrorOperation_X, double aAxis = 0)
    {
        // или здесь из Floats в целые
        var aX = (TCoord) Truncate(aPointToRotate.x);
        var aY = (TCoord) Truncate(aPointToRotate.y);

        if (aDoMirror)
            // do it mirror
            MirrorCoords(ref aX, ref aY, (TCoord) Truncate(aAxis), aMirrorOperation);

        // if do rotate
        if (aAngle != 0)
            // ЗДЕСЬ ИЗ double В Integer и ОБРАТНО
            RotateCoordsAroundXY(ref aX, ref aY, (TCoord) Truncate(aAX), (TCoord) Truncate(aAY), aAngle);

        aPointToRotate.x = aX;
        aPointToRotate.y = aY;
    }

    /// <summary>
    /// Makes slot aIncrementer exist and resets it to an empty vertex. The point count grows by at
    /// most one per call, so callers fill indices in order, never more than one past PointCount;
    /// with PointCount 5, index 6 adds a vertex while index 4 only resets the existing one.
    /// </summary>
    private static void CheckNeedMoreVertexForPolygon(PolyRegion aPolygon, int aIncrementer)
    {
        TPolySegment emptyVertex = new TPolySegment();

        if (aIncrementer > aPolygon.PolyShape.PointCount)
        {
            //not elegant - because no low level method
            aPolygon.PolyShape.IncrementPointCount(); // new vertex as copy of old last one
        }

        aPolygon.PolyShape.Segments[aIncrementer] = emptyVertex;
    }

    /// <summary>
    /// Copies the microstripe's normalized endpoints into aLine.
    /// </summary>
    private void SetLine(ref LineType aLine, TMicrostripe aMicrostripe, double aRotX, double aRotY, double aAngleCorrection)
    {
        aLine.x1 = aMicrostripe.x1;
        aLine.y1 = aMicrostripe.y1;
        aLine.x2 = aMicrostripe.x2;
        aLine.y2 = aMicrostripe.y2;
    }

    /// <summary>
    /// Takes the angle between the two direction vectors from their dot product, rounds it to
    /// hundredths of a degree and truncates it to an integer, so angles from roughly 89.995 up to
    /// 90.995 degrees count as right angles.
    /// </summary>
    private bool Is90DegAngle(Track aLiNe1, Track aLine2)
    {
        GeoPointType v1 = new();

        GeoPointType v2 = new();

        v1.x = aLiNe1.x2 - aLiNe1.x1;
        v1.y = aLiNe1.y2 - aLiNe1.y1;
        v2.x = aLine2.x2 - aLine2.x1;
        v2.y = aLine2.y2 - aLine2.y1;
        double m = v1.x * v2.x + v1.y * v2.y;
        double absL1 = Sqrt((v1.x * v1.x) + (v1.y * v1.y));
        double absL2 = Sqrt((v2.x * v2.x) + (v2.y * v2.y));

        return (int)(Round(Radians2Degrees(Acos(m / (absL1 * absL2))) * 100) / 100) == 90;
    }

    /// <summary>
    /// Moves each unpaired microstripe that shares an endpoint with an entry of aResultList to just
    /// after that entry and removes it from aMicrostripeList. After every move the scan restarts,
    /// so a track can attach to one inserted earlier in the same call; tracks that never touch stay
    /// in aMicrostripeList.
    /// </summary>
    private void SortTracks(List<TMicrostripe> aMicrostripeList, List<TMicrostripe> aResultList)
    {
        if (((aMicrostripeList?.Count <= 0)) || (aResultList == null)) return;
        for (var i = 0; ((aMicrostripeList != null) && (aMicrostripeList.Count > 0) && (i < aMicrostripeList.Count));
            i++)
        {
            TMicrostripe aMicrostripe = aMicrostripeList[i];
            int len = aResultList.Count;
            for (var j = 0; j < len; j++)
            {
                TMicrostripe aAddedMicrostripe = aResultList[j];
                if ((aAddedMicrostripe == null) || (aMicrostripe == null)) continue;


                if ((aAddedMicrostripe.x1 == aMicrostripe.x1 && aAddedMicrostripe.y1 == aMicrostripe.y1) ||
                    (aAddedMicrostripe.x1 == aMicrostripe.x2 && aAddedMicrostripe.y1 == aMicrostripe.y2) ||
                    (aAddedMicrostripe.x2 == aMicrostripe.x1 && aAddedMicrostripe.y2 == aMicrostripe.y1) ||
                    (aAddedMicrostripe.x2 == aMicrostripe.x2 && aAddedMicrostripe.y2 == aMicrostripe.y2))
                {
                    if (!aMicrostripe.AddedToMergeList)
                    {
                        aResultList.Insert(j + 1, aMicrostripe);
                        aMicrostripe.AddedToMergeList = true;
                    }

                    aMicrostripeList.RemoveAt(i);
                    // i = -1 becomes 0 after the loop increment, restarting the scan over the
                    // shortened list.
                    i = -1;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Moves the line so it starts at the origin and returns in aAngle its angle to the +X axis in
    /// degrees (0 to 180, from acos). aQuadrantNumber gives the quadrant of its direction: 1 for dx
    /// &gt;= 0 and dy &gt;= 0, 2 for dx &lt; 0 and dy &gt;= 0, 3 for both negative, 4 for dx &gt;=
    /// 0 and dy &lt; 0. For example, (0,0) to (0,-5) gives 90 and quadrant 4.
    /// </summary>
    private void SetAbsolutePositionAndAngle(double l1X1,
        double l1Y1,
        double l1X2,
        double l1Y2,
        ref int aQuadrantNumber,
        ref double aAngle)
    {
        LineType line = new();
        line.x2 = l1X2 - l1X1;
        line.y2 = l1Y2 - l1Y1;
        line.x1 = 0;
        line.y1 = 0;
        LineType axisX = new()
        {
            x2 = line.x1 + 1,
            y2 = line.y1
        };

        GeoPointType vl1 = new(), vl2 = new();

        vl1.x = line.x2 - line.x1;
        vl1.y = line.y2 - line.y1;
        vl2.x = axisX.x2 - axisX.x1;
        vl2.y = axisX.y2 - axisX.y1;
        double M = vl1.x * vl2.x + vl1.y * vl2.y;
        double absl1 = Sqrt((vl1.x * vl1.x) + (vl1.y * vl1.y));
        double absl2 = Sqrt((vl2.x * vl2.x) + (vl2.y * vl2.y));
        aAngle = Radians2Degrees(Acos(M / (absl1 * absl2)));

        if (line.x2 >= 0 && line.y2 >= 0)
        {
            aQuadrantNumber = 1;
        }
        else if (line.x2 < 0 && line.y2 >= 0)
        {
            aQuadrantNumber = 2;
        }
        else if (line.x2 < 0 && line.y2 < 0)
        {
            aQuadrantNumber = 3;
        }
        else
        {
            aQuadrantNumber = 4;
        }
    }

    /// <summary>
    /// Builds both outlines. Only for a perpendicular pair does it compute the mitre points and
    /// splice them into the ends the two tracks share, handling the first of the four endpoint
    /// matches below that fits. The mirror flag comes from the quadrants of the two tracks, each
    /// measured from the shared point.
    /// </summary>
    private void TrimTracks(TMicrostripe aMicrostripe1, TMicrostripe aMicrostripe2, double aOutsideMiter,
        double aInsideMiter)
    {
        var p1 = new GeoPointType[10];
        var p2 = new GeoPointType[10];
        LineType line = new();
        LineType axisY = new();

        double angleFromXAxis = 0;
        double l2AngleFromXAxis = 0;
        int l1QuadrantNumber = 0;
        int l2QuadrantNumber = 0;


        if ((aMicrostripe1 == null) || (aMicrostripe2 == null)) return;
        aMicrostripe1.BuildContour();
        aMicrostripe2.BuildContour();
        if (Is90DegAngle(aMicrostripe1.Track, aMicrostripe2.Track))
        {
            aMicrostripe1.CalcMicrostripe(aOutsideMiter, aInsideMiter, ref p1);
            aMicrostripe2.CalcMicrostripe(aOutsideMiter, aInsideMiter, ref p2);

            bool mirror;
            // Left ends meet: both tracks get a left splice, with opposite mirror flags.
            if ((aMicrostripe1.x1 == aMicrostripe2.x1) && (aMicrostripe1.y1 == aMicrostripe2.y1))
            {
                SetLine(ref line, aMicrostripe1, aMicrostripe1.x1, aMicrostripe1.y1, 0);
                SetAbsolutePositionAndAngle(aMicrostripe1.x1, aMicrostripe1.y1, aMicrostripe1.x2, aMicrostripe1.y2,
                    ref l1QuadrantNumber, ref angleFromXAxis);
                SetLine(ref axisY, aMicrostripe2, aMicrostripe1.x1, aMicrostripe1.y1, 90);
                SetAbsolutePositionAndAngle(aMicrostripe1.x1, aMicrostripe1.y1, aMicrostripe2.x2, aMicrostripe2.y2,
                    ref l2QuadrantNumber, ref l2AngleFromXAxis);

                mirror = (l1QuadrantNumber == 1 && l2QuadrantNumber == 1 && (angleFromXAxis != 0) &&
                           (l2AngleFromXAxis != 90)) ||
                          (l1QuadrantNumber == 1 && l2QuadrantNumber == 4);
                aMicrostripe1.CreateLeftOfMicrostripe(p1, !mirror);
                aMicrostripe2.CreateLeftOfMicrostripe(p2, mirror);
                return;
            }

            // The first track's left end meets the second's right end: both sides get the same
            // mirror flag.
            if ((aMicrostripe1.x1 == aMicrostripe2.x2) && (aMicrostripe1.y1 == aMicrostripe2.y2))
            {
                SetLine(ref line, aMicrostripe1, aMicrostripe1.x1, aMicrostripe1.y1, 0);
                SetAbsolutePositionAndAngle(aMicrostripe1.x1, aMicrostripe1.y1, line.x2, line.y2, ref l1QuadrantNumber,
                    ref angleFromXAxis);
                SetLine(ref axisY, aMicrostripe2, aMicrostripe1.x1, aMicrostripe1.y1, 90);
                // axisY holds the second track's endpoints, so its x1/y1 is that track's far end.
                SetAbsolutePositionAndAngle(aMicrostripe1.x1, aMicrostripe1.y1, axisY.x1, axisY.y1, ref l2QuadrantNumber,
                    ref l2AngleFromXAxis);
                mirror = l1QuadrantNumber == 1 && l2QuadrantNumber == 2;
                aMicrostripe1.CreateLeftOfMicrostripe(p1, mirror);
                aMicrostripe2.CreateRightOfMicrostripe(p2, mirror);
                return;
            }

            // The first track's right end meets the second's left end: both receive !mirror.
            if ((aMicrostripe1.x2 == aMicrostripe2.x1) && (aMicrostripe1.y2 == aMicrostripe2.y1))
            {
                SetLine(ref line, aMicrostripe1, aMicrostripe1.x2, aMicrostripe1.y2, 0);
                SetAbsolutePositionAndAngle(aMicrostripe1.x2, aMicrostripe1.y2, aMicrostripe1.x1, aMicrostripe1.y1,
                    ref l1QuadrantNumber, ref angleFromXAxis);
                SetLine(ref axisY, aMicrostripe2, aMicrostripe1.x2, aMicrostripe1.y2, 90);
                SetAbsolutePositionAndAngle(aMicrostripe1.x2, aMicrostripe1.y2, aMicrostripe2.x2, aMicrostripe2.y2,
                    ref l2QuadrantNumber, ref l2AngleFromXAxis);
                mirror = l1QuadrantNumber == 4 && l2QuadrantNumber == 1;
                aMicrostripe1.CreateRightOfMicrostripe(p1, !mirror);
                aMicrostripe2.CreateLeftOfMicrostripe(p2, !mirror);
                return;
            }

            // Right ends meet: the first track receives !mirror and the second receives mirror.
            if ((aMicrostripe1.x2 == aMicrostripe2.x2) && (aMicrostripe1.y2 == aMicrostripe2.y2))
            {
                SetLine(ref line, aMicrostripe1, aMicrostripe1.x2, aMicrostripe1.y2, 0);
                SetAbsolutePositionAndAngle(aMicrostripe1.x2, aMicrostripe1.y2, aMicrostripe1.x1, aMicrostripe1.y1,
                    ref l1QuadrantNumber, ref angleFromXAxis);
                SetLine(ref axisY, aMicrostripe2, aMicrostripe1.x2, aMicrostripe1.y2, 90);
                SetAbsolutePositionAndAngle(aMicrostripe1.x2, aMicrostripe1.y2, aMicrostripe2.x1, aMicrostripe2.y1,
                    ref l2QuadrantNumber,
                    ref l2AngleFromXAxis);
                mirror = (l1QuadrantNumber == 2) && (l2QuadrantNumber == 4) ||
                          (l1QuadrantNumber == 2) && (l2QuadrantNumber == 3);
                aMicrostripe1.CreateRightOfMicrostripe(p1, !mirror);
                aMicrostripe2.CreateRightOfMicrostripe(p2, mirror);
            }
        }
        else
        {
            // Not perpendicular: no mitre is cut, and the first vertex is copied into the last
            // slot so each outline closes on its start.
            aMicrostripe1.Shape.Segments[aMicrostripe1.Shape.PointCount] = aMicrostripe1.Shape.Segments[0];
            aMicrostripe2.Shape.Segments[aMicrostripe2.Shape.PointCount] = aMicrostripe2.Shape.Segments[0];
        }
    }

    /// <summary>
    /// Registers one region on aLayer and aNet, built from the first contour of aPolygon that is
    /// not a hole, with each vertex rounded to the nearest integer; holes and further outer
    /// contours are not placed. An empty polygon returns without placing anything.
    /// </summary>
    private void PlaceABPolygon(Board board, TV7_LayerWrapper aLayer, Group aNet, Polygon aPolygon)
    {
        if (aPolygon != null && aPolygon.Count() <= 0) return;
        PolyRegion newPolygon = new PolyRegion();

        newPolygon.Layer = aLayer;
        newPolygon.vNet = aNet;
        newPolygon.PolyShape.SetState_PointCount(0);

        Contour contour = null;

        int len = aPolygon?.Count() ?? 0;

        for (int i = 0; i < len; i++)
        {
            Contour newContour = aPolygon.GetContour(i);
            if (newContour.GetHole() == 0)
            {
                contour = newContour;
                break;
            }
        }
        
        len = contour?.Count() ?? -1;

        for (int i = 0; i <= len; i++)
        {
            CheckNeedMoreVertexForPolygon(newPolygon, i);
            TPolySegment polyVertex = newPolygon.PolyShape.Segments[i];
            TPoint2D point = contour.GetVertex(i);
            polyVertex.vx = (int) Round(point.x);
            polyVertex.vy = (int) Round(point.y);
            newPolygon.PolyShape.Segments[i] = polyVertex;
        }
        
        (Utils.ConvertPrimitive(newPolygon) as IPCB_RegionShape_Utils)?.RemoveRedundantVertices();
        // Brings the region's GPC polygon in line with the edited shape before it is registered
        // with the board.
        newPolygon.SynchronizeGPCPolyFromShape(true);
        board.RegisterWithPrimaryWarehouse(newPolygon);
    }

    /// <summary>
    /// Unions the microstripe's outline with the accumulated polygon. If the union has exactly one
    /// outer contour, it is returned to keep accumulating; otherwise aOldPolygon is placed as a
    /// region at once and the microstripe's own polygon becomes the new accumulator. Two touching
    /// tracks thus merge into one region, while a track apart from the rest starts a new one.
    /// </summary>
    private Polygon MakeSinglePolygon(Board aBoard, TMicrostripe aMicrostripe, Polygon aOldPolygon)
    {
        Polygon newPolygon = null;

        if ((aMicrostripe?.Shape != null))
        {
            newPolygon = new Polygon();
            Contour contour = new Contour();
            // Vertices 0..PointCount inclusive make up the outline.
            for (var i = 0; i <= aMicrostripe.Shape.PointCount; i++)
            {
                contour.AddVertex(Point2D(aMicrostripe.Shape.Segments[i].vx, aMicrostripe.Shape.Segments[i].vy), false);
            }

            newPolygon.AddContour(contour);
        }

        
        Polygon result = PolygonClipperService.Instance.BatchUnionPolygon(new[] {newPolygon, aOldPolygon});
        int contouridx = -1;
        int len = result.Count();
        // Starts true only if the union has any contours; a second contour with GetHole() == 0
        // turns it false.
        bool singleOuterContour = len > 0;
        for (int j = 0; j < len; j++)
        {
            if (result.GetContour(j).GetHole() == 0)
            {
                if (contouridx < 0)
                {
                    contouridx = j;
                }
                else
                {
                    singleOuterContour = false;
                    break;
                }
            }
        }

        
        if (!singleOuterContour)
        {
            PlaceABPolygon(aBoard, aMicrostripe.Track.Layer, aMicrostripe.TrackNet, aOldPolygon);
            result = newPolygon;
        }

        return result;
    }
}
