/*
 * Collects the points where tracks of equal width meet, so that T-junctions can be found for
 * teardrops. Each end of a track, and each piece of a track cut where another track touches it, is
 * stored under a node. The node is keyed by rounded coordinates and layer, and it keeps the lines
 * and widths that meet there. AddTrackOrArc and AddTouchingPair fill the dictionary, and
 * RemoveWholeTrack takes an uncut track back out once it has been split. ProcessList is then
 * called to keep only nodes where at least three lines meet, outside every pad and via. Clear
 * empties both the nodes and the record of split tracks so the list can be used again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Melnotro.Pcb.Common.BaseGeometry;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_DocumentUtilities;
using RT_GeometryFactory;
using RT_GeometryInternal;
using RT_PCB;
using RT_PCB.UndoRedo;
using RT_Polygon;
using RT_Settings;
using RT_Design.Document;
using RT_Design.Document.Format;
using RT_PCB.Components;
using RT_Component.Generic;
using RT_Footprint;
using RT_Poly;
using RT_DocumentUtilities.Building.CGAL;
using RT_Math;
using RT_DesignRules;
using RT_DocumentUtilities.PCBToSchBridge.CoreModel;
namespace Melnotro.Pcb.Tools.Teardrops;

public static class TeardropTJunctionNodeList
{
    /// <summary>
    /// One line meeting at a node, with the width of the primitive it came from. The duplicate
    /// check in AddTrackLine compares whole entries, line and width together.
    /// </summary>
    public struct TNodeTrack
    {
        public LineType Line;
        public int Width;
    }

    public static TNodeTrack NodeTrack(LineType line, int width)
    {
        return new TNodeTrack() { Line = line, Width = width };
    }

    /// <summary>
    /// Serves as the dictionary key, made of whole-number coordinates plus a layer, so lines ending
    /// at the same rounded point on the same layer share one node.
    /// </summary>
    public struct TNodePoint
    {
        public int X, Y;
        public TV7_LayerWrapper Layer;


        /// <summary>
        /// Math.Round is called without a mode, so halves go to the even number: 10.6 becomes 11,
        /// 2.5 becomes 2 and -3.5 becomes -4. Points that round to the same values fall into the
        /// same node.
        /// </summary>
        public TNodePoint(GeoPointType aPoint, TV7_LayerWrapper aLayer)
        {
            X = (int)System.Math.Round(aPoint.x);
            Y = (int)System.Math.Round(aPoint.y);
            Layer = aLayer;
        }

        public TNodePoint(int aX, int aY, TV7_LayerWrapper aLayer)
        {
            X = aX;
            Y = aY;
            Layer = aLayer;
        }

        public GeoPointType AsGeoPoint()
        {
            return new GeoPointType() { x = X, y = Y };
        }
    }

    /// <summary>
    /// All the lines that meet at one point, plus the primitive that the first of them came from.
    /// </summary>
    public class TTeardropTJunctionNode
    {
        private void InitializeFromTrackOrArc(Primitive aTrackOrArc)
        {
            fReferencePrimitive = aTrackOrArc;
        }

        public TTeardropTJunctionNode(TNodePoint aNodePoint)
        {
            fTrackList = new List<TNodeTrack>();
            fNodePoint = aNodePoint;
        }

        public TTeardropTJunctionNode(TNodePoint aNodePoint, Track aTrack) : this(aNodePoint)
        {
            InitializeFromTrackOrArc(aTrack);
            fTrackList.Add(NodeTrack(TeardropUtils.GetLineFromTrack(aTrack, 0d), TeardropUtils.GetTracOrArcWidth(aTrack)));
        }

        /// <summary>
        /// Only a track adds a line. For an arc or null the node is still created, but with an
        /// empty list, so an arc end counts as a node without adding to its count.
        /// </summary>
        public TTeardropTJunctionNode(TNodePoint aNodePoint, Primitive aTrackOrArc) : this(aNodePoint)
        {
            if (aTrackOrArc == null)
                return;

            if (aTrackOrArc is Track)
            {
                InitializeFromTrackOrArc(aTrackOrArc);
                fTrackList.Add(NodeTrack(TeardropUtils.GetLineFromTrack(aTrackOrArc, 0d),
                                            TeardropUtils.GetTracOrArcWidth(aTrackOrArc)));
            }
        }

        /// <summary>
        /// Used for a piece of a split track: the given line is stored with the width of the
        /// primitive it was cut from. The first line added by any constructor is not passed through
        /// the length and duplicate tests of AddTrackLine.
        /// </summary>
        public TTeardropTJunctionNode(TNodePoint aNodePoint, Primitive aReferencePrimitive, LineType aTrackLine) :
            this(aNodePoint)

        {
            InitializeFromTrackOrArc(aReferencePrimitive);
            fTrackList.Add(NodeTrack(aTrackLine, TeardropUtils.GetTracOrArcWidth(aReferencePrimitive)));
        }

        public TTeardropTJunctionNode(int aX, int aY, TV7_LayerWrapper aLayer) :
            this(new TNodePoint(aX, aY, aLayer))
        {
        }

        public TTeardropTJunctionNode()
        {
        }

        private TNodePoint fNodePoint;
        private List<TNodeTrack> fTrackList;
        private Primitive fReferencePrimitive;
        public Primitive ReferencePrimitive => fReferencePrimitive;
        public TNodePoint NodePoint => fNodePoint;
        public List<TNodeTrack> TrackList => fTrackList;

        /// <summary>
        /// True when the node's point lies in a pad or via of the board on the node's layer.
        /// </summary>
        public bool CheckInPad(Board board)
        {
            bool inPad = false;
            // The flag stops further tests once a hit is found, because the board walks every pad
            // and every via whatever the local function does.
            void Check(Primitive p)
            {
                if (!inPad && TeardropUtils.PointInPadOrVia(fNodePoint.X, fNodePoint.Y, p, fNodePoint.Layer))
                    inPad = true;
            }
            board.ProcessAllPads(Check);
            board.ProcessAllVias(Check);
            return inPad;
        }

        /// <summary>
        /// Adds a line unless it is shorter than its own width or already listed. For example, a
        /// piece 8 long cut from a track 10 wide is dropped, which keeps short stubs left by a
        /// split near an end out of the count.
        /// </summary>
        public void AddTrackLine(TNodeTrack track)
        {
            if ((track.Line.P1.Dist(track.Line.P2)) < track.Width)
                return;

            if (fTrackList.IndexOf(track) < 0)
            {
                fTrackList.Add(track);
            }
        }

        public void Add(Primitive aTrackOrArc)
        {
            if (aTrackOrArc == null)
                return;

            if (aTrackOrArc is Track)
            {
                AddTrackLine(NodeTrack(TeardropUtils.GetLineFromTrack(aTrackOrArc, 0d), TeardropUtils.GetTracOrArcWidth(aTrackOrArc)));
            }
        }

        /// <summary>
        /// Gives the number of lines meeting at this point; ProcessList keeps a node only when this
        /// is three or more.
        /// </summary>
        public int Count()
        {
            return fTrackList.Count;
        }
    }

    public class TTeardropTJunctionNodeList
    {
        /// <summary>
        /// Holds one entry per point, however many primitives reach it.
        /// </summary>
        Dictionary<TNodePoint, TTeardropTJunctionNode> fDictionary;

        // Tracks split at a crossing; at their ends they count by their halves only, in whatever
        // order their touching pairs are added.
        readonly HashSet<Track> fSplitTracks = new HashSet<Track>();

        int GetCount()
        {
            return fDictionary.Count;
        }

        TTeardropTJunctionNode GetItem(int aIndex)
        {
            return null;
        }

        /// <summary>
        /// Finds where two primitives cross and returns how many points were found. Two tracks give
        /// 0 or 1, with the point written to aCollisionPoint1. Two arcs give the count from the arc
        /// intersection helper and may fill both out points.
        /// </summary>
        int GetCollisionPoints(Primitive aTrackOrArc1, Primitive aTrackOrArc2, out GeoPointType aCollisionPoint1,
            out GeoPointType aCollisionPoint2)
        {
            bool isCrossed = false;
            aCollisionPoint1 = new GeoPointType();
            aCollisionPoint2 = new GeoPointType();
            int result = 0;
            if ((aTrackOrArc1 is Track) && (aTrackOrArc2 is Track))
            {
                LineType line1 = aTrackOrArc1.GetLineFromTrack();
                LineType line2 = aTrackOrArc2.GetLineFromTrack();

                LineLineInt(line1, line2, true, ref aCollisionPoint1,
                    ref isCrossed);
                result = isCrossed ? 1 : 0;
            }
            else if (aTrackOrArc1 is Arc && aTrackOrArc2 is Arc)
            {
                ThinArcType thinArc1 = aTrackOrArc1.GetThinArcFromArc();
                ThinArcType thinArc2 = aTrackOrArc2.GetThinArcFromArc();
                result = TeardropUtils.GetArcAndArcIntersections(thinArc1, thinArc2, out aCollisionPoint1,
                    out aCollisionPoint2);
            }
            else if ((aTrackOrArc1 is Track && aTrackOrArc2 is Arc) ||
                (aTrackOrArc1 is Arc && aTrackOrArc2 is Track))
            {
                if (aTrackOrArc1 is Track && aTrackOrArc2 is Arc)
                {
                    LineType trackLine1 = aTrackOrArc1.GetLineFromTrack();
                    ThinArcType thinArc2 = aTrackOrArc2.GetThinArcFromArc();
                }
                else
                {
                    LineType trackLine2 = aTrackOrArc2.GetLineFromTrack();
                    ThinArcType thinArc1 = aTrackOrArc1.GetThinArcFromArc();
                }
            }

            return result;
        }

        /// <summary>
        /// Cuts the track's line at the point. If the point matches an end, one segment comes back
        /// as the whole line with that end replaced by the point, and 1 is returned. Otherwise two
        /// segments meet at the point and 2 is returned. For example, a track from (0,0) to (100,0)
        /// split at (40,0) gives (0,0)-(40,0) and (40,0)-(100,0).
        /// </summary>
        int SplitTrackAtPoint(Track aTrack, GeoPointType aPoint,
            out LineType aSegment1, out LineType aSegment2, double factor)
        {
            aSegment1 = new LineType();
            aSegment2 = new LineType();
            int result;
            LineType trackLine = aTrack.GetLineFromTrack(factor);
            if (aPoint.CheckSamePoint(trackLine.P1, true))
            {
                aSegment1.P1 = aPoint;
                aSegment1.P2 = trackLine.P2;
                result = 1;
            }
            else if (aPoint.CheckSamePoint(trackLine.P2, true))
            {
                aSegment1.P2 = aPoint;
                aSegment1.P1 = trackLine.P1;
                result = 1;
            }
            else
            {
                aSegment1.P1 = trackLine.P1;
                aSegment1.P2 = aPoint;
                aSegment2.P1 = aPoint;
                aSegment2.P2 = trackLine.P2;
                result = 2;
            }

            return result;
        }

        public TTeardropTJunctionNodeList()
        {
            fDictionary = new Dictionary<TNodePoint, TTeardropTJunctionNode>();
        }

        /// <summary>
        /// Marks the track as split and removes its uncut line from the nodes at both of its ends,
        /// so that from now on those ends count only its pieces.
        /// </summary>
        private void RemoveWholeTrack(Track aTrack)
        {
            fSplitTracks.Add(aTrack);
            TNodeTrack wholeTrack = NodeTrack(TeardropUtils.GetLineFromTrack(aTrack, 0d),
                TeardropUtils.GetTracOrArcWidth(aTrack));
            // The whole line was added from a split at its end, which may have left the end
            // point within tolerance only.
            Predicate<TNodeTrack> isWhole = t => t.Width == wholeTrack.Width &&
                t.Line.P1 == wholeTrack.Line.P1 && t.Line.P2 == wholeTrack.Line.P2;
            TTeardropTJunctionNode node;
            if (fDictionary.TryGetValue(new TNodePoint(aTrack.x1, aTrack.y1, aTrack.Layer), out node))
                node.TrackList.RemoveAll(isWhole);
            if (fDictionary.TryGetValue(new TNodePoint(aTrack.x2, aTrack.y2, aTrack.Layer), out node))
                node.TrackList.RemoveAll(isWhole);
        }

        /// <summary>
        /// Stores a track or arc under nodes at both of its ends. Teardrops themselves and other
        /// object types are skipped. An existing node gets the line through its filtered Add, while
        /// a new node is created with the line already in place.
        /// </summary>
        public void AddTrackOrArc(Primitive aTrackOrArc)
        {
            if (aTrackOrArc == null)
                return;
            if (aTrackOrArc.TearDrop())
                return;

            if ((aTrackOrArc.ObjectID != TObjectId.eTrackObject) && (aTrackOrArc.ObjectID != TObjectId.eArcObject))
                return;

            TNodePoint firstNodePoint, secondNodePoint;
            Track track = aTrackOrArc as Track;
            if (track != null)
            {
                firstNodePoint = new TNodePoint(track.x1, track.y1, track.Layer);
                secondNodePoint = new TNodePoint(track.x2, track.y2, track.Layer);
            }
            else
            {
                Arc arc = aTrackOrArc as Arc;
                if (arc != null)
                {
                    firstNodePoint = new TNodePoint(arc.Sx, arc.Sy, arc.Layer);
                    secondNodePoint = new TNodePoint(arc.Ex, arc.Ey, arc.Layer);
                }
                else
                {
                    return;
                }
            }

            TTeardropTJunctionNode teardropTJunctionNode;
            if (fDictionary.TryGetValue(firstNodePoint, out teardropTJunctionNode))
            {
                teardropTJunctionNode.Add(aTrackOrArc);
            }
            else
            {
                teardropTJunctionNode = new TTeardropTJunctionNode(firstNodePoint, aTrackOrArc);
                fDictionary.Add(firstNodePoint, teardropTJunctionNode);
            }

            if (fDictionary.TryGetValue(secondNodePoint, out teardropTJunctionNode))
            {
                teardropTJunctionNode.Add(aTrackOrArc);
            }
            else
            {
                teardropTJunctionNode = new TTeardropTJunctionNode(secondNodePoint, aTrackOrArc);
                fDictionary.Add(secondNodePoint, teardropTJunctionNode);
            }
        }

        /// <summary>
        /// Stores a line cut from a primitive under nodes at both of its rounded ends, and ignores
        /// a line whose two ends are equal. The width comes from the reference primitive, so every
        /// piece keeps the width of its track.
        /// </summary>
        public void AddTrackLine(LineType aTrackLine, Primitive aReferencePrimitive)
        {
            if ((aReferencePrimitive.ObjectID != TObjectId.eTrackObject) &&
                (aReferencePrimitive.ObjectID != TObjectId.eArcObject))
                return;

            if (aTrackLine.P1 == aTrackLine.P2)
                return;

            TTeardropTJunctionNode teardropTJunctionNode;
            TNodePoint firstNodePoint = new TNodePoint(aTrackLine.P1, aReferencePrimitive.Layer);
            TNodePoint secondNodePoint = new TNodePoint(aTrackLine.P2, aReferencePrimitive.Layer);
            if (fDictionary.TryGetValue(firstNodePoint, out teardropTJunctionNode))
            {
                teardropTJunctionNode.AddTrackLine(NodeTrack(aTrackLine,
                    TeardropUtils.GetTracOrArcWidth(aReferencePrimitive)));
            }
            else
            {
                teardropTJunctionNode =
                    new TTeardropTJunctionNode(firstNodePoint, aReferencePrimitive, aTrackLine);
                fDictionary.Add(firstNodePoint, teardropTJunctionNode);
            }

            if (fDictionary.TryGetValue(secondNodePoint, out teardropTJunctionNode))
            {
                teardropTJunctionNode.AddTrackLine(NodeTrack(aTrackLine,
                    TeardropUtils.GetTracOrArcWidth(aReferencePrimitive)));
            }
            else
            {
                teardropTJunctionNode =
                    new TTeardropTJunctionNode(secondNodePoint, aReferencePrimitive, aTrackLine);
                fDictionary.Add(secondNodePoint, teardropTJunctionNode);
            }
        }

        public void AddThinArc(ThinArcType aThinArc, Primitive aReferencePrimitive)
        {
        }

        /// <summary>
        /// Splits two touching tracks where they meet and stores the pieces. A pair containing an
        /// arc, or two tracks of different widths, is ignored, so only tracks of equal width can
        /// form a junction here.
        /// </summary>
        public void AddTouchingPair(Primitive aTrackOrArc1, Primitive aTrackOrArc2)
        {
            if (aTrackOrArc1 is Arc || aTrackOrArc2 is Arc)
                return;
            Track track1 = (Track)aTrackOrArc1;
            Track track2 = (Track)aTrackOrArc2;

            if (TeardropUtils.GetTracOrArcWidth(track1) != TeardropUtils.GetTracOrArcWidth(track2))
                return;

            GeoPointType collisionPoint1, collisionPoint2;

            int collisionCount = GetCollisionPoints(track1, track2, out collisionPoint1, out collisionPoint2);

            if (collisionCount == 0)
                return;

            double factor = collisionCount == 2 ? 0.99 : 0.0;
            LineType track1segment1, track1segment2;

            int track1Count = SplitTrackAtPoint(track1, collisionPoint1, out track1segment1, out track1segment2,
                factor);
            // When the touch is at an end of track1, its whole line is stored again only if the
            // track has not already been split elsewhere. Otherwise the whole line would come back
            // next to its pieces.
            if (track1Count == 2 || !fSplitTracks.Contains(track1))
            {
                AddTrackLine(track1segment1, track1);
            }

            // The first piece is stored before RemoveWholeTrack runs. That piece ends at the
            // crossing point, so it does not match the whole line being removed.
            if (track1Count == 2)
            {
                RemoveWholeTrack(track1);
                AddTrackLine(track1segment2, track1);
            }

            LineType track2segment1, track2segment2;
            // Track2 is split at the same crossing point as track1, so the pieces of both tracks
            // end at one shared node.
            int track2Count = SplitTrackAtPoint(track2, collisionPoint1, out track2segment1, out track2segment2,
                factor);
            if (track2Count == 2 || !fSplitTracks.Contains(track2))
            {
                AddTrackLine(track2segment1, track2);
            }

            if (track2Count == 2)
            {
                RemoveWholeTrack(track2);
                AddTrackLine(track2segment2, track2);
            }
        }

        /// <summary>
        /// Drops every node with fewer than three lines or with its point inside a pad or via. The
        /// keys are gathered first because removing from a dictionary while enumerating it throws.
        /// </summary>
        public void ProcessList(Board board)
        {
            List<TNodePoint> pointsToDelete = new List<TNodePoint>();
            foreach (TTeardropTJunctionNode teardropTJunctionNode in fDictionary.Values)
            {
                if (teardropTJunctionNode.Count() < 3 || teardropTJunctionNode.CheckInPad(board))
                {
                    pointsToDelete.Add(teardropTJunctionNode.NodePoint);
                }
            }

            foreach (TNodePoint nodePoint in pointsToDelete)
            {
                fDictionary.Remove(nodePoint);
            }
        }

        /// <summary>
        /// The split tracks are cleared too, so in a later pass a track is counted by its whole
        /// line until it is split again.
        /// </summary>
        public void Clear()
        {
            fDictionary.Clear();
            fSplitTracks.Clear();
        }

        public int Count => GetCount();

        /// <summary>
        /// Returns the live dictionary itself, so changes made through it change this list.
        /// </summary>
        public Dictionary<TNodePoint, TTeardropTJunctionNode> FDictionary => fDictionary;
    }
}
