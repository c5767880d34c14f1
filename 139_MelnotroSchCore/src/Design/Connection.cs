/*
 * Models a schematic wire as an ordered list of junctions, each holding a point and possibly a pin
 * id, from which segments are built on demand by pairing consecutive junctions that are not
 * AutoJunction. Pins attach to an existing unpinned junction near the point, or to a new junction
 * inserted by index. An AutoJunction created for a pin in the middle of a segment is removed again
 * when that pin disconnects. Separate id lists record connected directive objects, blankets and
 * net labels. Move, rotate, mirror and grid alignment are applied junction by junction, and
 * Optimize then collapses adjacent junctions that share a location.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using NLog;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Core.Design
{
    /// <summary>
    /// Subclasses supply GetConnectionType. All path, pin and segment state lives in the junction
    /// list below, so every query here reads that list in index order.
    /// </summary>
    public abstract class Connection : SchematicObject, ILayer2Connection
    {
        /// <summary>
        /// Exposes the base object's id through the layer-2 interface without adding a second id.
        /// </summary>
        Layer2Id ILayer2Connection.Id => base.Id;

        public abstract ConnectionType GetConnectionType();

        /// <summary>
        /// Hides the base SchData and returns it cast to ISchDataWire, giving null when the
        /// attached data is not wire data.
        /// </summary>
        public new ISchDataWire SchData => base.SchData as ISchDataWire;

        /// <summary>
        /// The wire's location is its first junction; a wire with no junctions reports Point.Empty
        /// instead of throwing.
        /// </summary>
        public override Point Location => junctions.Count > 0 ? junctions[0].Location : Point.Empty;

        /// <summary>
        /// Represents the thickness of the line contained within the Line Width of the wire.
        /// </summary>
        public TSize LineWidth { get; private set; }
        /// <summary>
        /// Represents the thickness of the circle at the connection point of the wire.
        /// </summary>
        public virtual TSize ConnectionPointSize => LineWidth;

        /// <summary>
        /// Together with EsdSignalName, this is set only when wire data is attached or when a
        /// connection is cloned.
        /// </summary>
        public string EsdInterfaceName { get; private set; }
        public string EsdSignalName { get; private set; }

        /// <summary>
        /// Index order is path order: junction i and junction i+1 bound a segment unless an
        /// AutoJunction lies between them. This is not readonly because SetPath replaces the whole
        /// list.
        /// </summary>
        private List<Junction> junctions = new List<Junction>();

        /// <summary>
        /// This list and the two below hold ids only. The Connect methods keep them free of
        /// duplicates, and the bulk Disconnect methods swap in a fresh list.
        /// </summary>
        private List<Layer2Id> directiveObjectsIds = new List<Layer2Id>();
        private List<Layer2Id> blanketsIds = new List<Layer2Id>();
        private List<Layer2Id> netLabelsIds = new List<Layer2Id>();

        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();


        /// <summary>
        /// Starts with an empty path and empty id lists, from the field initializers.
        /// </summary>
        protected Connection(Layer2Id id) : base(id)
        {
        }

        /// <summary>
        /// clone constructor
        /// </summary>
        protected Connection(Connection connection) : base(connection)
        {
            //Clone junctions
            foreach (Junction junction in connection.junctions)
            {
                // Each junction is cloned with this new connection passed in, the same argument
                // the junction constructors in this class receive, so the copy's path does not
                // share list entries with the source's path.
                junctions.Add(junction.Clone(this));
            }

            // The ids are copied into this instance's own lists, so later Connect or Disconnect
            // calls on either connection do not change the other.
            directiveObjectsIds.AddRange(connection.directiveObjectsIds);
            blanketsIds.AddRange(connection.blanketsIds);
            netLabelsIds.AddRange(connection.netLabelsIds);

            LineWidth = connection.LineWidth;
            EsdInterfaceName = connection.EsdInterfaceName;
            EsdSignalName = connection.EsdSignalName;
        }

        public override void SetSchData(ISchDataGraphicalObject schData)
        {
            base.SetSchData(schData);
            // SchData is the wire-typed view here. If the new data is not wire data, the previous
            // width and ESD names are kept rather than cleared.
            if (SchData != null)
            {
                LineWidth = SchData.GetLineWidth();
                EsdInterfaceName = SchData.AssignedInterface;
                EsdSignalName = SchData.AssignedInterfaceSignal;
            }
        }

        /// <summary>
        /// Matching is exact, with no proximity delta. The first junction is tested before the
        /// last, so a one-junction or closed path returns the forward order. The forward result is
        /// the live list, while the reversed result is a snapshot copy.
        /// </summary>
        public IReadOnlyList<ILayer2Junction> GetPath(Point location)
        {
            if (junctions[0].Location == location)
            {
                return junctions;
            }

            if (junctions.Last().Location == location)
            {
                return GetJunctionsReverse().ToList();
            }

            // No junction at either end matches, so the attempt is logged and an empty path is
            // returned.
            Logger.Fatal($"Path starting in {location} not found in connection {string.Join(", ", junctions.Select(j => j.Location))}");
            return Array.Empty<ILayer2Junction>();
        }

        /// <summary>
        /// Lazy reverse walk; materialised by ToList in GetPath so the caller gets a stable list.
        /// </summary>
        private IEnumerable<Junction> GetJunctionsReverse()
        {
            for (int i = junctions.Count - 1; i >= 0; i--)
            {
                yield return junctions[i];
            }
        }

        /// <summary>
        /// Returns the live list, so callers see later inserts and removals.
        /// </summary>
        public IReadOnlyList<Junction> GetPath()
        {
            return junctions;
        }

        public IReadOnlyList<ILayer2Junction> GetLayer2Path()
        {
            return junctions;
        }

        /// <summary>
        /// Linear search by id. It returns the first match, or null when no junction has that id.
        /// </summary>
        public Junction GetJunction(Layer2Id id)
        {
            foreach (Junction junction in junctions)
            {
                if (junction.Id == id)
                {
                    return junction;
                }
            }

            return null;
        }

        public ILayer2Junction GetLayer2Junction(Layer2Id id)
        {
            return GetJunction(id);
        }

        /// <summary>
        /// Returns the first junction within proximityDelta of the point, whether or not it already
        /// holds a pin.
        /// </summary>
        public Junction GetJunction(Point location, int proximityDelta = 0)
        {
            return FindJunction(location, false, proximityDelta);
        }

        public Junction GetJunctionPreviousTo(Layer2Id id)
        {
            // Starts at 1 because the first junction has no predecessor, so asking for the first
            // junction's id yields null. For example, with ids [a, b, c], asking for b returns a.
            for (int i = 1; i < junctions.Count; i++)
            {
                if (junctions[i].Id == id)
                {
                    return junctions[i - 1];
                }
            }

            return null;
        }

        public Junction GetJunctionNextTo(Layer2Id id)
        {
            // Stops one short of the end because the last junction has no successor. With ids [a,
            // b, c], asking for c returns null.
            for (int i = 0; i < junctions.Count - 1; i++)
            {
                if (junctions[i].Id == id)
                {
                    return junctions[i + 1];
                }
            }

            return null;
        }

        public IReadOnlyList<Junction> GetJunctions()
        {
            return junctions;
        }

        public IReadOnlyList<ILayer2Junction> GetLayer2Junctions()
        {
            return GetJunctions();
        }

        /// <summary>
        /// This is faster version of GetPieceWises, that uses output buffer.
        /// Actually it does the same but doesn't use enumerables (yields) and doesn't include empty pieces (which are not needed to draw)
        /// </summary>
        public virtual void CollectAllSegments(List<Segment> outputBuffer)
        {
            Junction previousJunction = null;
            foreach (Junction junction in junctions)
            {
                // AutoJunctions are skipped, so a segment bridges across them. For example, the
                // path [A, Auto, B] yields the single segment A–B.
                if (!(junction is AutoJunction))
                {
                    if (previousJunction != null)
                    {
                        // Results are appended, so the buffer is not cleared here and any earlier
                        // contents are kept.
                        outputBuffer.Add(new Segment(previousJunction, junction));
                    }

                    previousJunction = junction;
                }
            }
        }

        //This method might be called multiple times in the single layout pass - we might want to cache it. Needs to be measured.
        public virtual IEnumerable<Segment> GetSegments(bool onlyNonEmpty = false)
        {
            Junction previousJunction = null;
            foreach (Junction junction in junctions)
            {
                // Segments are paired exactly as in CollectAllSegments, skipping AutoJunctions.
                if (!(junction is AutoJunction))
                {
                    if (previousJunction != null)
                    {
                        // When onlyNonEmpty is set, a pair whose two junctions share a location is
                        // dropped. Otherwise zero-length segments are yielded too.
                        if (!onlyNonEmpty || previousJunction.Location != junction.Location)
                        {
                            yield return new Segment(previousJunction, junction);
                        }
                    }

                    previousJunction = junction;
                }
            }
        }

        public IEnumerable<ILayer2Segment> GetLayer2Segments()
        {
            return GetSegments();
        }

        public IReadOnlyList<Layer2Id> GetDirectiveObjectsIds()
        {
            return directiveObjectsIds;
        }

        public IReadOnlyList<Layer2Id> GetBlanketsIds()
        {
            return blanketsIds;
        }

        public IReadOnlyList<Layer2Id> GetNetLabelsIds()
        {
            return netLabelsIds;
        }

        protected Junction CreateJunction(Point point, int idx = -1)
        {
            // Each created junction gets a freshly generated id.
            Junction junction = new Junction(Layer2Id.Create(), point, this);
            InsertJunction(junction, idx);
            return junction;
        }

        private Junction CreateAutoJunction(Point point, int idx)
        {
            // Like CreateJunction, but of the AutoJunction type, which DisconnectPin and
            // DisconnectPins later remove when the pin leaves.
            AutoJunction junction = new AutoJunction(Layer2Id.Create(), point, this);
            InsertJunction(junction, idx);
            return junction;
        }

        private void InsertJunction(Junction junction, int idx)
        {
            // An idx of -1 means append. Any other value goes to List.Insert, which accepts 0
            // through Count.
            if (idx == -1)
            {
                junctions.Add(junction);
            }
            else
            {
                junctions.Insert(idx, junction);
            }
        }


        private int FindJunctionIdx(Point point, bool notConnectedOnly, int proximityDelta = 0)
        {
            for (int i = 0; i < junctions.Count; i++)
            {
                // When notConnectedOnly is set, junctions that already hold a pin are skipped, so
                // the search finds a free junction at the point.
                if (!notConnectedOnly || !junctions[i].HasPin())
                {
                    if (point.AreConnected(junctions[i].Location, proximityDelta))
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        private int FindJunctionLastIdx(Point point, int proximityDelta = 0)
        {
            for (int i = 0; i < junctions.Count; i++)
            {
                // The first match starts a run, and the loop then advances while each junction is
                // connected to the next one, not to the original point. For example, with the
                // point (0,0) and junctions at (0,0), (0,0) and (5,0), it returns 1.
                if (point.AreConnected(junctions[i].Location, proximityDelta))
                {
                    while (i + 1 < junctions.Count && junctions[i].Location.AreConnected(junctions[i + 1].Location, proximityDelta))
                    {
                        i++;
                    }

                    return i;
                }
            }

            return -1;
        }

        private Junction FindJunction(Point point, bool notConnectedOnly, int proximityDelta = 0)
        {
            // An empty path yields null without searching.
            if (junctions.Count > 0)
            {
                int segmentIdx = FindJunctionIdx(point, notConnectedOnly, proximityDelta);
                if (segmentIdx != -1)
                {
                    return junctions[segmentIdx];
                }
            }

            return null;
        }

        private void RemoveJunction(int idx)
        {
            junctions.RemoveAt(idx);
        }

        /// <summary>
        /// Removes only the first junction with that id and does nothing when none matches.
        /// </summary>
        public void RemoveJunction(Layer2Id junctionId)
        {
            for (int i = 0; i < junctions.Count; i++)
            {
                if (junctions[i].Id == junctionId)
                {
                    RemoveJunction(i);
                    return;
                }
            }
        }

        public virtual void InsertPath(int idx, IEnumerable<Point> points)
        {
            // Inserts ordinary junctions with new ids, in the order given, starting at idx.
            junctions.InsertRange(idx, points.Select(p => new Junction(Layer2Id.Create(), p, this)));
        }

        public virtual void SetPath(IEnumerable<Point> points)
        {
            // Replaces the whole path. The old junctions, and any pins they held, are dropped from
            // this connection without Disconnect being called on them.
            junctions = points.Select(p => new Junction(Layer2Id.Create(), p, this)).ToList();
        }

        /// <summary>
        /// Method summary -- 	creates a junction in the middle of a segment -  The junction will be connected, 
        /// 					and may be either in a straight line or at right angles to the original segment.
        /// Parameters: -
        ///			    segmentIdx - the index in the connection of the segment to be split.
        ///             location - the location at which the junction should be created (or the closest part of the existing segment).
        ///Returns: -
        /// Junction - the junction that was created.
        /// </summary>
        /// <param name="segmentIdx"></param>
        /// <param name="location"></param>
        /// <returns></returns>
        public virtual Junction SplitSegment(int segmentIdx, Point location)
        {
            // segmentIdx must lie between 0 and Count-2 so that both endpoints exist. These are
            // raw list neighbours, so AutoJunctions count here.
            Junction fromSegJunction = junctions[segmentIdx];
            Junction toSegJunction = junctions[segmentIdx + 1];

            // A location off the segment is replaced by the nearest point on its line, so the new
            // junction stays on the wire.
            if (!MathematicalOperations.IsPointBetweenTwoOthers(location, fromSegJunction.Location, toSegJunction.Location))
            {
                location = MathematicalOperations.CalculateNearestPointBeingPartOfLine(location, fromSegJunction.Location, toSegJunction.Location);
            }

            // Inserted at segmentIdx+1, which places it between the two endpoints.
            return CreateJunction(location, segmentIdx + 1);
        }

        private int FindSegment(Segment segment)
        {
            // The search runs in three steps: a free junction at point 1 whose previous neighbour
            // is at point 2, then the same junction with its next neighbour at point 2, then the
            // last junction of the run of coincident junctions at point 1 followed by point 2.
            int idx = FindJunctionIdx(segment.GetPoint1(), true);
            // idx > 0 also covers the -1 "not found" result, so this never reads index -2.
            if (idx > 0 && junctions[idx - 1].Location == segment.GetPoint2())
            {
                return idx - 1;
            }

            if (idx + 1 < junctions.Count && junctions[idx + 1].Location == segment.GetPoint2())
            {
                return idx;
            }

            // Handles several coincident junctions at point 1, for example a pinned junction and a
            // bend sharing a location, where the true segment starts at the last one in the run.
            idx = FindJunctionLastIdx(segment.GetPoint1());
            if (idx + 1 < junctions.Count && junctions[idx + 1].Location == segment.GetPoint2())
            {
                return idx;
            }

            Logger.Fatal($"Segment not found {segment.GetPoint1()}, {segment.GetPoint2()}");
            return -1;
        }

        public void Clear()
        {
            // Clears only the path. The directive, blanket and net-label id lists are kept.
            junctions.Clear();
        }

        /// <summary>
        /// Method summary - 	Adds a junction to the connection with the specified coordinates and the pin ID.
        /// Parameters: -
        ///              point - Point of the new junction.
        ///              pinID - id of the pin to which the wire will be attached.
        /// </summary>
        public virtual bool ConnectPin(Point point, Layer2Id pinId, int proximityDelta = 0)
        {
            // Reusing a free junction at the point is preferred over creating a new one.
            Junction junction = FindJunction(point, true, proximityDelta);
            if (junction is null)
            {
                // A junction exists here but already holds a pin, so a new junction is inserted at
                // its index, just before it, and both share the location.
                int idx = FindJunctionIdx(point, false, proximityDelta);
                if (idx == -1)
                {
                    // The point is not at any junction, so it must lie on a segment. The new
                    // AutoJunction goes after that segment's start, splitting it.
                    int segmentIdx = this.FindSegmentIdx(point, proximityDelta);
                    if (segmentIdx == -1)
                    {
                        return false; //Can't connect pin here
                    }

                    junction = CreateAutoJunction(point, segmentIdx + 1);
                }
                else if (junctions[idx] is AutoJunction)
                {
                    junction = CreateAutoJunction(point, idx);
                }
                else
                {
                    junction = CreateJunction(point, idx);
                }
            }

            // At this point a junction always exists, either found free or newly inserted.
            junction.ConnectPin(pinId);
            return true;
        }

        public virtual bool DisconnectPin(Layer2Id pinId)
        {
            // Only the first junction holding this pin is disconnected. An ordinary junction stays
            // as a bend point, while an AutoJunction is removed.
            for (int i = 0; i < junctions.Count; i++)
            {
                Junction junction = junctions[i];
                if (junction.PinId == pinId)
                {
                    junction.Disconnect();

                    if (junction is AutoJunction)
                    {
                        RemoveJunction(i);
                    }

                    return true;
                }
            }

            return false;
        }

        public List<Layer2Id> DisconnectPins()
        {
            List<Layer2Id> disconnectedPinIds = new List<Layer2Id>();
            // Walks backwards so that RemoveAt does not shift the indexes still to be visited.
            for (int i = junctions.Count - 1; i >= 0; i--)
            {
                Junction junction = junctions[i];

                // Disconnect returns the released pin id, which is Layer2Id.Empty when the
                // junction held none, so only real ids are collected.
                Layer2Id pinId = junction.Disconnect();
                if (pinId != Layer2Id.Empty)
                {
                    disconnectedPinIds.Add(pinId);
                }

                if (junction is AutoJunction)
                {
                    RemoveJunction(i);
                }
            }

            return disconnectedPinIds;
        }

        /// <summary>
        /// Same test as GetConnectedPinsCount, but it stops at the first pinned junction.
        /// </summary>
        public bool ContainsConnectedPins()
        {
            foreach (Junction junction in junctions)
            {
                if (junction.PinId != Layer2Id.Empty)
                {
                    return true;
                }
            }

            return false;
        }

        public int GetConnectedPinsCount()
        {
            int count = 0;
            foreach (Junction junction in junctions)
            {
                if (junction.PinId != Layer2Id.Empty)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Lazily yields pin ids in path order, so changing the path during enumeration would
        /// disturb the list walk.
        /// </summary>
        public IEnumerable<Layer2Id> GetConnectedPinsIds()
        {
            foreach (Junction junction in junctions)
            {
                if (junction.PinId != Layer2Id.Empty)
                {
                    yield return junction.PinId;
                }
            }
        }

        public List<PinBase> GetConnectedPins(IObjectProvider objectProvider, in PooledObjectsReturnScope scope)
        {
            // The list comes from SchematicObjectPool and is registered with the given scope
            // through WithinScope.
            List<PinBase> pins = SchematicObjectPool.GetList<PinBase>().WithinScope(in scope);
            CollectConnectedPins(objectProvider, pins);
            return pins;
        }

        public void CollectConnectedPins(IObjectProvider objectProvider, List<PinBase> outputBuffer)
        {
            foreach (Junction junction in junctions)
            {
                Layer2Id pinId = junction.PinId;
                if (pinId != Layer2Id.Empty)
                {
                    // Ids that the provider does not resolve to a PinBase are skipped silently.
                    if (objectProvider.GetObject(pinId) is PinBase pin)
                    {
                        outputBuffer.Add(pin);
                    }
                }
            }
        }

        //This method simply remembers the id of the directive object to the list of connected
        //directive objects. The actual connection is handled by the junction that handles
        //connection of ports and auto junctions are created to handle connecting directives and junctions
        public void ConnectDirectiveObject(Layer2Id directiveObjectId)
        {
            // Adding an id that is already present does nothing.
            if (!directiveObjectsIds.Contains(directiveObjectId))
            {
                directiveObjectsIds.Add(directiveObjectId);
            }
        }

        public bool DisconnectDirectiveObject(Layer2Id directiveObjectId)
        {
            // Returns false when the id was not recorded.
            return directiveObjectsIds.Remove(directiveObjectId);
        }

        public List<Layer2Id> DisconnectDirectiveObjects()
        {
            // Hands the existing list to the caller and installs an empty one, so no copy is made
            // and the caller owns the returned list.
            var directiveObjectsIdsBackup = directiveObjectsIds;
            directiveObjectsIds = new List<Layer2Id>();
            return directiveObjectsIdsBackup;
        }

        public bool IsDirectiveObjectPartOfConnection(DirectiveObject directiveObject, int proximityDelta = 0)
        {
            // This is a purely geometric test over all segments, empty ones included, and does not
            // consult directiveObjectsIds.
            foreach (Segment piece in GetSegments())
            {
                if (piece.Contains(directiveObject.Location, proximityDelta))
                {
                    return true;
                }
            }

            return false;
        }

        public void ConnectBlanket(Layer2Id blanketId)
        {
            // Same dedupe rule as ConnectDirectiveObject.
            if (!blanketsIds.Contains(blanketId))
            {
                blanketsIds.Add(blanketId);
            }
        }

        public bool DisconnectBlanket(Layer2Id blanketId)
        {
            return blanketsIds.Remove(blanketId);
        }

        public List<Layer2Id> DisconnectBlankets()
        {
            // Same hand-over pattern as DisconnectDirectiveObjects.
            var blanketsIdsBackup = blanketsIds;
            blanketsIds = new List<Layer2Id>();
            return blanketsIdsBackup;
        }

        public void ConnectNetLabel(Layer2Id netLabelId)
        {
            // Same dedupe rule as the other id lists.
            if (!netLabelsIds.Contains(netLabelId))
            {
                netLabelsIds.Add(netLabelId);
            }
        }

        public bool DisconnectNetLabel(Layer2Id netLabelId)
        {
            return netLabelsIds.Remove(netLabelId);
        }

        public List<Layer2Id> DisconnectNetLabels()
        {
            // Same hand-over pattern as DisconnectDirectiveObjects.
            var netLabelsIdsBackup = netLabelsIds;
            netLabelsIds = new List<Layer2Id>();
            return netLabelsIdsBackup;
        }

        public bool IsNetLabelPartOfConnection(NetLabel netLabel, int proximityDelta = 0)
        {
            // Geometric test like IsDirectiveObjectPartOfConnection, and it ignores netLabelsIds.
            foreach (Segment piece in GetSegments())
            {
                if (piece.Contains(netLabel.Location, proximityDelta))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns whether or not the connection is dangling i.e. if it's not connected to anything
        /// and contains only a single point.
        /// </summary>
        /// <returns>true if it's empty connection</returns>
        public virtual bool IsEmpty()
        {
            // A path with fewer than two non-auto junctions yields no segments and so counts as
            // empty.
            foreach (Segment piece in GetSegments())
            {
                if (!piece.IsEmpty())
                {
                    return false;
                }
            }

            return true;
        }

        public override void AlignToGrid(int gridSize)
        {
            // Zero is rejected as well as negative sizes.
            if (gridSize <= 0)
            {
                throw new ArgumentException("Negative grid size");
            }

            // One hot-spot array is reused and reset for each junction, so every junction is
            // snapped to the grid independently of the others.
            IHotSpotArray hotSpotArray = HotSpotArrayFactory.Instance.CreateHotSpotArray();
            foreach (Junction junction in junctions)
            {
                hotSpotArray.Reset();
                hotSpotArray.AddSingleLocation(junction.Location.ToLocation());
                TLocation offset = HotSpotUtils.GetOffset_ForBestGrid(hotSpotArray, false, 0, true, gridSize);
                junction.MoveBy(offset.X, offset.Y);
            }
        }

        public override void MoveBy(int dx, int dy)
        {
            // Transforms are delegated to each junction in turn. Segments are derived from
            // junctions, so they follow automatically.
            junctions.ForEach(junction => junction.MoveBy(dx, dy));
        }

        public override void Rotate(Point centerPoint, TRotationBy90 rotation)
        {
            junctions.ForEach(junction => junction.Rotate(centerPoint, rotation));
        }

        public override void Mirror(Point axis)
        {
            junctions.ForEach(junction => junction.Mirror(axis));
        }

        /// <summary>
        /// Method summary -- Merges/discards junctions intelligently so to optimise the connection.
        /// A junction will be removed (i.e. merged or discarded) if :
        /// 1. The junction is located at the same coordinates as an adjacent junction
        /// 2. One of the two junctions is NOT a connected pin (nothing is removed if both are connected)
        /// Returns: -
        /// boolean - true if the optimization cause any junction to be merged/discarded and false otherwise.
        /// Notes: -
        /// This method is called after pins have been moved around as part of component, port or harness moves.
        /// </summary>
        public bool Optimize()
        {
            bool modified = false;

            // Walks backwards so that a removal at i or i-1 does not skip unvisited pairs. For
            // example, [pinned@A, free@A, free@A] loses index 2, then index 1, leaving [pinned@A].
            // Two pinned neighbours at one point are both kept.
            for (int i = junctions.Count - 1; i > 0; i--)
            {
                if (junctions[i].Location == junctions[i - 1].Location)
                {
                    if (!junctions[i].HasPin())
                    {
                        RemoveJunction(i);
                        modified = true;
                    }
                    else if (!junctions[i - 1].HasPin())
                    {
                        RemoveJunction(i - 1);
                        modified = true;
                    }
                }
            }

            return modified;
        }

        public void OptimizeConnectionAtPoint(Point point)
        {
        }

    }
}
