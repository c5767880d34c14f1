namespace Melnotro.Sch.DataModel.ObjectDraggerExtended
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Melnotro.Sch.Base.Extensions;
    using Melnotro.Sch.DataModel.Extensions;
    using rt_basic;
    using SCHInterfaces;

    internal class DragStrategyUtils
    {
        /// <summary>
        /// Returns a dictionary with a key location and a list of wires that can be found at that location.
        /// This function only searches through vertices of the provided wire set. To find all wires at a given
        /// location, first obtain all wires within the design and send the call to this function.
        /// </summary>
        internal static Dictionary<TLocation, HashSet<Tuple<IWire, int>>> GetWiresWithIndexesAtLocation(
            IEnumerable<IWire> inputWires, Dictionary<TLocation, HashSet<Tuple<IWire, int>>>? wiresWithIndexesAtLocation = null)
        {
            // When a dictionary is passed in, it is filled in place and the same instance is
            // returned.
            wiresWithIndexesAtLocation ??= new Dictionary<TLocation, HashSet<Tuple<IWire, int>>>();
            // A quickly-assembled look-up dictionary for finding haloed and centipede wires.
            foreach (var wire in inputWires)
            {
                var state_VerticesCount = wire.GetState_VerticesCount();
                // Vertex indexes are 1-based.
                for (var index = 1; index <= state_VerticesCount; index++)
                {
                    var wireStartLoc = wire.GetState_Vertex(index);

                    if (!wiresWithIndexesAtLocation.TryGetValue(wireStartLoc, out var asocWires))
                    {
                        asocWires = new HashSet<Tuple<IWire, int>>();
                        wiresWithIndexesAtLocation.Add(wireStartLoc, asocWires);
                    }

                    // Tuple equality is by value, so adding the same wire and index twice stores
                    // only one entry.
                    asocWires.Add(Tuple.Create(wire, index));
                }
            }

            return wiresWithIndexesAtLocation;
        }

        /// <summary>
        /// Finds and sets a centipede flag to the wires in the given dictionary.
        /// </summary>
        /// <returns>Details about all centipedes in the document.</returns>
        internal static HashSet<StaggeredWire>? FindWireCentipedes(
            Dictionary<IWire, StaggeredWire>? staggeredWires,
            IEnumerable<IWire>?               movedWires)
        {
            // If we already have movable wires, clear the centipede state, as we will recalculate it anyway.
            staggeredWires?.Values.ForEach(x => x.SetIsCentipede(false));
            // The flags above are reset even when this returns null, so callers never see stale
            // centipede state.
            if (staggeredWires is null || staggeredWires.Count < 2)
            {
                return null;
            }

            // Loacted all wires and their indexes assembled into the form Dictionary<TLocation, Tuple<Wire, Index>>.
            var wiresWithIndexesAtLocation = GetWiresWithIndexesAtLocation(staggeredWires.Keys);
            if (movedWires is not null)
            {
                // Merge movable wires.
                wiresWithIndexesAtLocation = GetWiresWithIndexesAtLocation(movedWires, wiresWithIndexesAtLocation);
            }

            // Filter out all locations that contain more than one wire vertex. These are candidates for centipede wires.
            foreach (var tuple in wiresWithIndexesAtLocation.Values.Where(tupleSet => tupleSet.Count > 1)
                        .SelectMany(tupleSet => tupleSet))
            {
                // Moved wires only add vertices to the shared locations. Only staggered wires
                // record moved indexes.
                if (staggeredWires.TryGetValue(tuple.Item1, out var staggered))
                {
                    staggered.AddMovedIndex(tuple.Item2);
                }
            }

            // Group all staggered wires by locations to find centipede candidates.
            var wiresControversialAtLocation =
                wiresWithIndexesAtLocation
                    .Select(oneLoc => oneLoc.Value.Select(x => x.Item1).ToHashSet()); // This ensures distinct values.

            // Counts distinct wires per location, so a wire meeting itself at one point does not
            // make that location shared.
            var centipedeWires = wiresControversialAtLocation.Where(wire => wire.Count > 1).SelectMany(x => x);

            // This will contain all wires that form a centipede and the head and tails of all the wires.
            var centipedes =
                staggeredWires
                    .Where(staggered => centipedeWires.Contains(staggered.Key))
                    .Where(staggered => staggered.Value.MovedVertexIndexes!.Count > 1)
                    .Select(staggered => staggered.Value)
                    .ToHashSet();

            centipedes.ForEach(centipede => centipede.SetIsCentipede(true));

            return centipedes;
        }

        /// <summary>
        /// This returns a dictionary with a key of the end vertex of a wire and a hashset of vertices that are
        /// connected to this location.
        /// </summary>
        internal static Dictionary<TLocation, HashSet<TLocation>> GetConnectedToFirstAndLastVertex(IEnumerable<IWire> wires)
        {
            var dict = new Dictionary<TLocation, HashSet<TLocation>>();

            foreach (var wire in wires)
            {
                // Assumes every wire has at least two vertices. Each end location maps to the next
                // vertex inward, and an end shared by several wires collects all of their
                // neighbours.
                var wireVertices = wire.GetState_VerticesCount();
                var startVertex  = wire.GetState_Vertex(1);
                var endVertex    = wire.GetState_Vertex(wireVertices);

                if (!dict.TryGetValue(startVertex, out var startNeighbours))
                {
                    startNeighbours = new HashSet<TLocation>();
                    dict.Add(startVertex, startNeighbours);
                }

                startNeighbours.Add(wire.GetState_Vertex(2));

                if (!dict.TryGetValue(endVertex, out var endNeighbours))
                {
                    endNeighbours = new HashSet<TLocation>();
                    dict.Add(endVertex, endNeighbours);
                }

                endNeighbours.Add(wire.GetState_Vertex(wireVertices - 1));
            }

            return dict;
        }

        /// <summary>
        /// Find vertices connected to the segment that form the heads of tails of a wire.
        /// </summary>
        internal static IEnumerable<(IWire Wire, int Index, TLocation MovedVertex, TLocation AttachedPoint)> FindHeadOrTail(
            Dictionary<TLocation, HashSet<TLocation>> attachedSegments,
            IWire wire)
        {
            var vertexCount  = wire.GetState_VerticesCount();
            var loc1 = wire.GetState_Vertex(1);
            var loc2 = wire.GetState_Vertex(2);
            if (attachedSegments.TryGetValue(loc1, out var wire1Attached))
            {
                // Keeps only attached points that lie on the line through the first segment,
                // whether that segment is vertical (same X) or horizontal (same Y). If this wire's
                // own ends were put into the map, its own second vertex passes this test too.
                foreach (var location in wire1Attached.Where(location => loc1.X == loc2.X && loc2.X == location.X || loc1.Y == loc2.Y && loc2.Y == location.Y))
                {
                    yield return (wire, 1, location, loc1);
                }
            }

            var locM = wire.GetState_Vertex(vertexCount  - 1);
            var locN = wire.GetState_Vertex(vertexCount);
            if (attachedSegments.TryGetValue(locN, out var wireNAttached))
            {
                foreach (var location in wireNAttached.Where(location => locN.X == locM.X && locM.X == location.X || locN.Y == locM.Y && locM.Y == location.Y))
                {
                    // The tail is reported with index vertexCount + 1, one past the last vertex, while the
                    // head uses 1.
                    yield return (wire, vertexCount + 1, location, locN);
                }
            }
        }

        /// <summary>
        /// Returns a copy of the wire with all vertices removed. When calling this method, make sure that
        /// the returned copy is added to the document.
        /// </summary>
        internal static IWire MakeEmptyWireCopy(IWire wire)
        {
            // The copy keeps no link to the original. After clearing, vertices can be inserted
            // starting at index 1.
            var staggerWire = (IWire)wire.I_Replicate_ForgetOriginal();
            staggerWire.ClearAllVertices();
            return staggerWire;
        }
    }

    public class MovedObject {
        public IGraphicalObject Moved { get; }
        
        #region Locations
        
        private IEnumerable<TLocation>? locations;
        
        #endregion

        /// <summary>
        /// Builds a new set on each read. It is null for object types not listed in the constructor
        /// and empty after ClearLocations.
        /// </summary>
        public IReadOnlyCollection<TLocation>? Locations => locations?.ToHashSet();
        
        public MovedObject(IGraphicalObject movedObject) {
            Moved = movedObject;

            locations = Moved switch {
                IWire wire => wire.GetLocations(),
                ISchComponent component => component.GetPinEndLocations(),
                ISchPowerObject power => new [] { power.GetState_Location() },
                _ => null
            };
        }

        public void ClearLocations() {
            locations = Enumerable.Empty<TLocation>();
        }
    }
    
    public readonly record struct NetStaggerData : IEquatable<NetStaggerData>
    {
        public NetStaggerData(Sch.DataModel.ObjectDragger.NativeNetStagger.NativeStaggeredWire staggered)
        {
            Wire = staggered;
            Insider = staggered.VertexAtHotSpot();
            MidInsider = staggered.VertexToBeChanged();
            // Which two vertices become MidOutsider and Outsider depends on whether the changed
            // vertex is the start vertex.
            if (staggered.VertexToBeChanged1Index == TVertexIndex.StartVertex)
            {
                MidOutsider = staggered.VertexToBeKeptConst();
                Outsider = staggered.VertexBeforeKeptConst();
            }
            else
            {
                MidOutsider = staggered.VertexToBeChanged1();
                Outsider = staggered.VertexToBeKeptConst();
            }

            // This count is read once at construction and is not updated if the wire changes
            // later.
            VertexCount = staggered.WireToBeChanged.GetState_VerticesCount();
            IsCollisionEscapable = staggered.IsWireStaggerCapable();
        }
        
        public readonly bool IsCollisionEscapable;
        // This is the wire that needs to be staggered.
        public readonly Sch.DataModel.ObjectDragger.NativeNetStagger.NativeStaggeredWire Wire;
        public readonly TLocation Insider;
        public readonly TLocation MidInsider;
        public readonly TLocation MidOutsider;
        public readonly TLocation Outsider;
        public readonly int VertexCount;
    }

    /// <summary>
    /// This class holds information about wires that will need to be staggered during a wire move.
    /// </summary>
    public class StaggeredWire
    {
        private HashSet<int>? indexes;

        private HashSet<IWire>? movedStaggerHooks;

        /// <summary>
        /// Created on first access, so MovedVertexIndexes never returns null even though it is
        /// typed as nullable.
        /// </summary>
        private HashSet<int>? Indexes => indexes ??= new HashSet<int>();

        public IWire Wire { get; }
        /// <summary>
        /// If a wire is a centipede, we need to be more careful when choosing shortest direction out of overlapping objects.
        /// </summary>
        public bool IsCentipede { get; private set; }

        /// <summary>
        /// Returns positions of vertices to be moved. This collection could be presenting vertices that span
        /// the whole wire for a whole wire move.
        /// </summary>
        public IReadOnlyCollection<int>? MovedVertexIndexes => Indexes;

        public IReadOnlyCollection<IWire>? MovedStaggerHooks => movedStaggerHooks;

        /// <param name="wire">A wire on the source sheet.</param>
        public StaggeredWire(IWire wire)
        {
            Wire = wire;
        }

        /// <summary>
        /// Sets the centipede state.
        /// </summary>
        public void SetIsCentipede(bool state)
            => this.IsCentipede = state;

        public void AddMovedIndex(int index)
            => Indexes!.Add(index);

        public void ClearMovedIndexes()
            => Indexes!.Clear();

        public void ClearSegments()
        {
            this.movedStaggerHooks?.Clear();
            this.movedStaggerHooks = null;
        }

        /// <summary>
        /// Clears and repopulates the moved stagger hooks: new wires made of the consecutive moved vertices
        /// of this wire.
        /// </summary>
        public bool ExtractMovedStaggerHooks()
        {
            var count = Wire.GetState_VerticesCount();

            // Returns false, and leaves hooks from an earlier call in place, for wires with two or
            // fewer vertices or when no index set exists yet. Once past this check it returns
            // true, even if no hook was formed.
            if (count <= 2 || this.indexes is null)
            {
                return false;
            }

            ClearSegments();

            IWire? staggerHook = null;
            var insertIndex = 1;

            void FinalizeGathering()
            {
                if (staggerHook is null)
                {
                    return;
                }

                this.movedStaggerHooks ??= new HashSet<IWire>();
                this.movedStaggerHooks.Add(staggerHook);
                staggerHook = null;
                // Each new hook starts filling at vertex 1 again.
                insertIndex = 1;
            }

            var locationsPerStaggerHook = new Dictionary<IWire, HashSet<TLocation>>();

            for (var i = 1; i < count; i++)
            {
                var loc1 = Wire.GetState_Vertex(i);
                var loc2 = Wire.GetState_Vertex(i + 1);

                var assemble = false;
                // The centipede checks read one vertex before and one after the segment, so they
                // only run when i - 1 and i + 2 are both valid 1-based indexes.
                if (IsCentipede && i >= 2 && i + 2 <= count)
                {
                    var loc0 = Wire.GetState_Vertex(i - 1);
                    var loc3 = Wire.GetState_Vertex(i + 2);
                    // Pick locations from centipede wires as well.
                    if (!indexes.Contains(i) && indexes.Contains(i + 1))
                    {
                        // This keeps an unmoved lead-in segment when a corner sits at its outer
                        // end and it runs straight on into the moved segment that follows.
                        if (loc0.X != loc1.X && loc1.X == loc2.X && loc2.X == loc3.X || loc0.Y != loc1.Y && loc1.Y == loc2.Y && loc2.Y == loc3.Y)
                        {
                            assemble = true;
                        }
                    }
                    
                    if (indexes.Contains(i) && !indexes.Contains(i + 1))
                    {
                        // This is the mirrored case at the far end: a moved straight run whose
                        // last unmoved segment is followed by a corner.
                        if (loc0.X == loc1.X && loc1.X == loc2.X && loc2.X != loc3.X || loc0.Y == loc1.Y && loc1.Y == loc2.Y && loc2.Y != loc3.Y)
                        {
                            assemble = true;
                        }
                    }
                }

                // A segment joins the current hook when both its ends are moved, or when the
                // centipede check above marked it. Any other segment closes the hook, so each hook
                // holds one unbroken run of moved vertices in wire order.
                if (indexes.Contains(i) && indexes.Contains(i + 1) || assemble)
                {
                    staggerHook ??= DragStrategyUtils.MakeEmptyWireCopy(Wire);
                    var assembleLoc1 = true;
                    var assembleLoc2 = true;
                    // Consecutive segments share a vertex, so this set stops that point from being
                    // inserted twice. With segments 1-2 and 2-3 both moved, the hook gets v1, v2,
                    // v3 instead of v1, v2, v2, v3. A location already in the hook is also skipped
                    // if the wire passes it again later.
                    if (locationsPerStaggerHook.TryGetValue(staggerHook, out var locations))
                    {
                        if (locations.Contains(loc1))
                        {
                            assembleLoc1 = false;
                        }

                        if (locations.Contains(loc2))
                        {
                            assembleLoc2 = false;
                        }
                    }
                    else
                    {
                        locations = new HashSet<TLocation>();
                        locationsPerStaggerHook.Add(staggerHook, locations);
                    }

                    if (assembleLoc1)
                    {
                        staggerHook.InsertVertex(insertIndex);
                        staggerHook.SetState_Vertex(insertIndex, loc1);
                        locations.Add(loc1);
                        insertIndex++;
                    }

                    if (assembleLoc2)
                    {
                        staggerHook.InsertVertex(insertIndex);
                        staggerHook.SetState_Vertex(insertIndex, loc2);
                        locations.Add(loc2);
                        insertIndex++;
                    }
                }
                else
                {
                    // Break the wire's vertex chain and spawn a new wire with the next set of consecutive vertices.
                    FinalizeGathering();
                }
            }

            // Flushes a run that reaches the last segment, since no later segment is left to close
            // it.
            FinalizeGathering();
            locationsPerStaggerHook.Clear();
            return true;
        }
    }
}
