/*
 * Models a harness logical signal as a line whose location and corner are worked out from the wire
 * network, not stored. Each end is named by a component id plus a pin id, or by a no-connect id
 * with an empty pin id. GetPin resolves each end into a ConnectionPin, which is cached until
 * SetConnection1 or SetConnection2 clears it. GetLocation and GetCorner each clear the shared
 * visitedItems set. Each then walks the wires depth-first through GetHintLocation from one end
 * toward the other, following pins, splices and inline splices, and records the closest distance
 * found. IsFullyConnected runs both walks and reads those recorded distances.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_SchDataModel;
using Rt_Schematic;
using RtBasicExt = Melnotro.Sch.DataModel.Utils.RtBasicExt;
using TLocation = rt_basic.TLocation;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    public class SchDataHarnessLogicalSignal : SchDataLine, ISchDataHarnessLogicalSignal
    {
        /// <summary>
        /// Holds one resolved end, either a harness pin or a no-connect; the default value holds
        /// neither, so it reports not visible, no location and an empty wire list.
        /// </summary>
        private readonly struct ConnectionPin
        {
            private readonly ISchDataHarnessPin pin;

            private readonly ISchDataHarnessNoConnect noConnect;

            public bool IsVisible
            {
                get
                {
                    // A pin counts as visible when the component that owns it is in a container; a
                    // no-connect is checked directly.
                    if (pin?.GetOwnerContainer()?.GetInContainer() == true)
                    {
                        return true;
                    }

                    return noConnect?.GetInContainer() == true;
                }
            }

            /// <summary>
            /// The location comes from the pin only when the pin is also an ISchDataPin; otherwise
            /// it is the no-connect's location, or null when neither applies.
            /// </summary>
            public TLocation? EndLocation => pin is ISchDataPin dataPin ? dataPin.GetEndLocation() : noConnect?.GetLocation();

            /// <summary>
            /// Falls back to an empty array so callers can enumerate the result without checking
            /// for null.
            /// </summary>
            public IReadOnlyList<string> ConnectedWiresUniqueIds => pin?.ConnectedWiresUniqueIds ?? noConnect?.ConnectedWiresUniqueIds ?? System.Array.Empty<string>();

            public ConnectionPin(ISchDataHarnessPin pin)
            {
                this.pin = pin;
                noConnect = null;
            }

            public ConnectionPin(ISchDataHarnessNoConnect noConnect)
            {
                pin = null;
                this.noConnect = noConnect;
            }
        }

        /// <summary>Object ids that are allowed for being connected to a <see cref="SchDataHarnessLogicalSignal"/>.</summary>
        public static readonly TObjectSet AllowedConnectedObjects = new TObjectSet(TObjectId.eHarnessComponent, TObjectId.eHarnessNoConnect);

        /// <summary>
        /// Wire ids already walked in the current GetLocation or GetCorner run; every recursive
        /// GetHintLocation call shares it, so loops in the wire network end, and it is cleared at
        /// the start of each run.
        /// </summary>
        private HashSet<string> visitedItems = new HashSet<string>();

        /// <summary>
        /// Smallest distance reached by the last GetLocation walk toward the second end; it stays
        /// at MaxValue until that walk runs, and IsFullyConnected reads it.
        /// </summary>
        private double locationDistanceSqrt = double.MaxValue;

        /// <summary>
        /// Same as locationDistanceSqrt, but for the GetCorner walk toward the first end.
        /// </summary>
        private double cornerDistanceSqrt = double.MaxValue;

        /// <summary>
        /// Resolved first end; null means it has not been looked up yet. A failed lookup stores a
        /// default ConnectionPin, which still has a value, so the lookup is not retried until
        /// SetConnection1 clears it.
        /// </summary>
        private ConnectionPin? cachedPin1;

        private ConnectionPin? cachedPin2;

        /// <inheritdoc />
        public string Connection1Comp { get; set; }

        /// <inheritdoc />
        public string Connection1Pin { get; set; }

        /// <inheritdoc />
        public string Connection2Comp { get; set; }

        /// <inheritdoc />
        public string Connection2Pin { get; set; }

        /// <inheritdoc />
        public string Name { get; set; }

        /// <inheritdoc />
        public int FontId => SchDataFontManager.Instance.GetDefaultHorizontalSysFontId();

        /// <inheritdoc />
        public string SystemDesignUniqueId { get; set; }

        /// <inheritdoc />
        public SchDataHarnessWire RoutingWire { get; set; }

        /// <inheritdoc />
        public bool IsFullyConnected
        {
            get
            {
                // Both calls are made only to refresh locationDistanceSqrt and cornerDistanceSqrt;
                // without them the check would read stale distances or MaxValue.
                GetLocation();
                GetCorner();
                // True when either walk found a qualifying wire that reaches the far end, shown by
                // a distance below double.Epsilon.
                return locationDistanceSqrt < double.Epsilon || cornerDistanceSqrt < double.Epsilon;
            }
        }

        /// <summary>
        /// Looked up on first access; assigning Connection1Comp or Connection1Pin directly leaves
        /// the cached end in place, and only SetConnection1 clears it.
        /// </summary>
        private ConnectionPin DataHarnessConnectionPin1 => cachedPin1 ??= GetPin(Connection1Comp, Connection1Pin);

        private ConnectionPin DataHarnessConnectionPin2 => cachedPin2 ??= GetPin(Connection2Comp, Connection2Pin);

        /// <inheritdoc />
        public SchDataHarnessLogicalSignal(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
        }

        /// <inheritdoc />
        public bool IsEndVertex1ConnectedToAnyPin()
        {
            // A pin connection needs both a component id and a pin id, while a no-connect end has
            // only the component id; both strings must be non-null, and SetDefault makes them
            // empty.
            return IsEndVertex1ConnectedToAnyComponent() && Connection1Pin.Length != 0;
        }

        /// <inheritdoc />
        public bool IsEndVertex2ConnectedToAnyPin()
        {
            return IsEndVertex2ConnectedToAnyComponent() && Connection2Pin.Length != 0;
        }

        /// <inheritdoc />
        public bool IsEndVertex1ConnectedToAnyComponent()
        {
            return Connection1Comp.Length != 0;
        }

        /// <inheritdoc />
        public bool IsEndVertex2ConnectedToAnyComponent()
        {
            return Connection2Comp.Length != 0;
        }

        /// <summary>
        /// Sets both ids together and drops cachedPin1, so the next access resolves the new end.
        /// </summary>
        public void SetConnection1(string comp, string pin)
        {
            Connection1Comp = comp;
            Connection1Pin = pin;
            cachedPin1 = null;
        }

        public void SetConnection2(string comp, string pin)
        {
            Connection2Comp = comp;
            Connection2Pin = pin;
            cachedPin2 = null;
        }

        /// <inheritdoc />
        public override TLocation GetLocation()
        {
            TLocation? location1 = DataHarnessConnectionPin1.EndLocation;
            TLocation? location2 = DataHarnessConnectionPin2.EndLocation;
            // When either end can't be resolved, the first end's location is returned, or
            // EmptyLocation when that is missing too.
            if (!location1.HasValue || !location2.HasValue)
            {
                return location1 ?? RtBasicExt.EmptyLocation;
            }

            // Resets the walk state so visited ids and distances from an earlier run don't carry
            // over.
            visitedItems.Clear();
            locationDistanceSqrt = double.MaxValue;
            // Copied into a new list because the routing wire id may be appended below.
            List<string> uniqueIds = DataHarnessConnectionPin1.ConnectedWiresUniqueIds.ToList();
            bool useRoutingWire = false;
            // The routing wire joins the walk only when its vertex at index 1 sits exactly on the
            // first end.
            if (RoutingWire != null && location1.Equals(RoutingWire.GetVertices().GetLocation(1)))
            {
                uniqueIds.Add(RoutingWire.GetUniqueId());
                useRoutingWire = true;
            }

            // Starts at the first end; GetHintLocation replaces it only when it finds a closer
            // point.
            TLocation resultLocation = location1.Value;
            GetHintLocation(uniqueIds, location2.Value, ref locationDistanceSqrt, ref resultLocation, useRoutingWire);
            // A distance below Epsilon means the wiring reaches the second end, and the origin
            // (0,0) is returned instead of a point.
            if (locationDistanceSqrt < double.Epsilon)
            {
                return new TLocation { X = 0, Y = 0 };
            }

            return resultLocation;
        }

        /// <inheritdoc />
        public override TLocation GetCorner()
        {
            // Mirrors GetLocation with the ends swapped: it walks from the second end's wires
            // toward the first end and writes cornerDistanceSqrt.
            TLocation? location1 = DataHarnessConnectionPin1.EndLocation;
            TLocation? location2 = DataHarnessConnectionPin2.EndLocation;
            if (!location1.HasValue || !location2.HasValue)
            {
                // When either end can't be resolved, the second end's location is returned, or
                // EmptyLocation.
                return location2 ?? RtBasicExt.EmptyLocation;
            }

            visitedItems.Clear();
            cornerDistanceSqrt = double.MaxValue;
            List<string> uniqueIds = DataHarnessConnectionPin2.ConnectedWiresUniqueIds.ToList();
            bool useRoutingWire = false;
            if (RoutingWire != null && location2.Value.Equals(RoutingWire.GetVertices().GetLocation(1)))
            {
                uniqueIds.Add(RoutingWire.GetUniqueId());
                useRoutingWire = true;
            }

            TLocation resultLocation = location2.Value;
            GetHintLocation(uniqueIds, location1.Value, ref cornerDistanceSqrt, ref resultLocation, useRoutingWire);
            // When the walk reaches the first end, EmptyLocation is returned here rather than a
            // point.
            if (cornerDistanceSqrt < double.Epsilon)
            {
                return RtBasicExt.EmptyLocation;
            }

            return resultLocation;
        }

        /// <inheritdoc />
        public override void CopyFieldsTo(RT_SchDataModel.ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);
            if (!(dataObject is ISchDataHarnessLogicalSignal dataHarnessLogicalSignal))
            {
                return;
            }

            // Only the id strings, the name and the system design id are set on the target;
            // RoutingWire and the cached ends are not.
            dataHarnessLogicalSignal.Connection1Comp = Connection1Comp;
            dataHarnessLogicalSignal.Connection1Pin = Connection1Pin;
            dataHarnessLogicalSignal.Connection2Comp = Connection2Comp;
            dataHarnessLogicalSignal.Connection2Pin = Connection2Pin;
            dataHarnessLogicalSignal.Name = Name;
            dataHarnessLogicalSignal.SystemDesignUniqueId = SystemDesignUniqueId;
        }

        /// <inheritdoc />
        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);
            SetLineWidth(TSize.eZeroSize);
            // Empty strings keep the Length checks in the IsEndVertex methods from failing on
            // null.
            Connection1Comp = string.Empty;
            Connection1Pin = string.Empty;
            Connection2Comp = string.Empty;
            Connection2Pin = string.Empty;
            Name = string.Empty;
            SystemDesignUniqueId = string.Empty;
        }

        /// <inheritdoc />
        public bool IsVisible()
        {
            // Visible only when both ends are visible; an end that could not be resolved counts as
            // not visible.
            if (DataHarnessConnectionPin1.IsVisible)
            {
                return DataHarnessConnectionPin2.IsVisible;
            }

            return false;
        }

        private ConnectionPin GetPin(string componentId, string pinId)
        {
            // Scans the owner's sheet for harness components and no-connects whose unique id
            // equals componentId. For a component it then searches that component's pins for
            // pinId; a no-connect is returned without looking at pinId. If a matching component
            // has no such pin, the scan moves on.
            var objectIterator = new SchDataIterator(GetOwnerContainer());
            objectIterator.SetDepth(TLookupDepth.eLookupSheet);
            objectIterator.AddObjectIdFilter(AllowedConnectedObjects);
            foreach (ISchDataObject dataObject in objectIterator)
            {
                if (!string.Equals(dataObject.GetUniqueId(), componentId))
                {
                    continue;
                }

                if (dataObject is SchDataHarnessComponent dataHarnessComponent)
                {
                    var pinIterator = new SchDataIterator(dataHarnessComponent);
                    pinIterator.SetDepth(TLookupDepth.eLookupSheet);
                    pinIterator.AddObjectIdFilter(new TObjectSet(TObjectId.eHarnessPin));
                    foreach (ISchDataObject childDataObject in pinIterator)
                    {
                        if (childDataObject is ISchDataHarnessPin pin && string.Equals(pin.GetUniqueId(), pinId))
                        {
                            return new ConnectionPin(pin);
                        }
                    }
                }
                else if (dataObject is SchDataHarnessNoConnect dataHarnessNoConnect)
                {
                    return new ConnectionPin(dataHarnessNoConnect);
                }
            }

            // No match gives a ConnectionPin with neither a pin nor a no-connect set.
            return default;
        }

        private void GetHintLocation(IReadOnlyList<string> wiresUniqueIds, TLocation destination, ref double distanceSqrt,
            ref TLocation resultLocation, bool useRoutingWire)
        {
            // Each unvisited wire that connects only to this signal's two ends, or that is the
            // routing wire when useRoutingWire is set, is passed to FindShortestDistance, which
            // lowers distanceSqrt toward destination. Every wire, qualifying or not, is then
            // followed through both end vertices and its inline splices.
            foreach (string uniqueId in wiresUniqueIds)
            {
                if (visitedItems.Contains(uniqueId))
                {
                    continue;
                }

                // Marked before the recursion, so a wire reached again through its own end pins is
                // skipped.
                visitedItems.Add(uniqueId);
                SchDataHarnessWire wire = GetWire(uniqueId);
                if (wire == null)
                {
                    // Ids with no matching wire are skipped but stay marked as visited.
                    continue;
                }

                // Example: with ends P1 and P2, a wire connected to P1 and P2 leaves nothing after
                // Except and qualifies; one connected to P1 and P3 leaves P3 and is only walked
                // through. A wire with no connected pins also qualifies.
                if (!wire.GetConnectedToPins().Except(new[] { GetPinOrComponentId(Connection1Comp, Connection1Pin), GetPinOrComponentId(Connection2Comp, Connection2Pin) }).Any()
                    || useRoutingWire && uniqueId == RoutingWire?.GetUniqueId())
                {
                    // FindShortestDistance writes into a copy, and resultLocation takes that copy
                    // only when the call returns true.
                    TLocation shortest = resultLocation;
                    if (wire.FindShortestDistance(destination, ref distanceSqrt, ref shortest))
                    {
                        resultLocation = shortest;
                    }
                }

                // Continues through whatever the first end vertex is attached to; null means there
                // is nothing to follow.
                IReadOnlyList<string> connectionWiresFromPin = GetConnectionWiresFromPin(wire.EndVertex1ConnectedObjectUniqueId);
                if (connectionWiresFromPin != null)
                {
                    GetHintLocation(connectionWiresFromPin, destination, ref distanceSqrt, ref resultLocation, useRoutingWire);
                }

                connectionWiresFromPin = GetConnectionWiresFromPin(wire.EndVertex2ConnectedObjectUniqueId);
                if (connectionWiresFromPin != null)
                {
                    GetHintLocation(connectionWiresFromPin, destination, ref distanceSqrt, ref resultLocation, useRoutingWire);
                }

                // This always returns a list, possibly empty, so this recursion runs for every
                // wire.
                connectionWiresFromPin = GetConnectionWiresFromInlineSplices(wire.ConnectedInlineSplicesUniqueIds);
                if (connectionWiresFromPin != null)
                {
                    GetHintLocation(connectionWiresFromPin, destination, ref distanceSqrt, ref resultLocation, useRoutingWire);
                }
            }

            return;

            // A no-connect end has an empty pin id, so its own id stands in for it.
            string GetPinOrComponentId(string compId, string pinId)
            {
                if (!string.IsNullOrEmpty(pinId))
                {
                    return pinId;
                }

                return compId;
            }
        }

        private SchDataHarnessWire GetWire(string uniqueId)
        {
            // The routing wire is matched by id before any scan. Otherwise the sheet's wires are
            // scanned, and null is returned when no harness wire has this id.
            if (uniqueId == RoutingWire?.GetUniqueId())
            {
                return RoutingWire;
            }

            var objectIterator = new SchDataIterator(GetOwnerContainer());
            objectIterator.SetDepth(TLookupDepth.eLookupSheet);
            objectIterator.AddObjectIdFilter(new TObjectSet(TObjectId.eWire));
            foreach (ISchDataObject dataObject in objectIterator)
            {
                if (dataObject is SchDataHarnessWire schDataHarnessWire && string.Equals(schDataHarnessWire.GetUniqueId(), uniqueId))
                {
                    return schDataHarnessWire;
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves an id that may name a splice, a no-connect or a harness pin, and returns that
        /// object's wire ids; it returns null for an empty id or when nothing matches.
        /// </summary>
        private IReadOnlyList<string> GetConnectionWiresFromPin(string uniqueId)
        {
            if (string.IsNullOrEmpty(uniqueId))
            {
                return null;
            }

            var objectIterator = new SchDataIterator(GetOwnerContainer());
            objectIterator.SetDepth(TLookupDepth.eLookupSheet);
            objectIterator.AddObjectIdFilter(new TObjectSet(TObjectId.eHarnessComponent, TObjectId.eHarnessSplice, TObjectId.eHarnessNoConnect));
            foreach (ISchDataObject dataObject in objectIterator)
            {
                if (string.Equals(dataObject.GetUniqueId(), uniqueId))
                {
                    if (dataObject is SchDataHarnessSplice splice)
                    {
                        IReadOnlyList<string> result = splice.ConnectedWiresUniqueIds;
                        // An I-style splice with an inline wire also reports that wire; the
                        // combined ids go into a new list, and the splice's own list is not
                        // changed.
                        if (splice.Style == THarnessSpliceStyle.eI && !string.IsNullOrEmpty(splice.ConnectedInlineWireUniqueId))
                        {
                            result = result.Concat(splice.ConnectedInlineWireUniqueId).ToList();
                        }

                        return result;
                    }

                    if (dataObject is SchDataHarnessNoConnect noConnect)
                    {
                        return noConnect.ConnectedWiresUniqueIds;
                    }

                    // A component matched by its own id gives no wires, and its pins are not
                    // searched.
                    continue;
                }

                // The pins of every other component are searched for the id.
                if (dataObject is SchDataHarnessComponent dataHarnessComponent)
                {
                    var pinIterator = new SchDataIterator(dataHarnessComponent);
                    pinIterator.SetDepth(TLookupDepth.eLookupSheet);
                    pinIterator.AddObjectIdFilter(new TObjectSet(TObjectId.eHarnessPin));
                    foreach (ISchDataObject childDataObject in pinIterator)
                    {
                        if (childDataObject is ISchDataHarnessPin pin && string.Equals(pin.GetUniqueId(), uniqueId))
                        {
                            return pin.ConnectedWiresUniqueIds;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// For each inline splice id, scans the whole sheet for that splice and gathers its wire
        /// ids; duplicates are kept, and visitedItems filters them in the walk.
        /// </summary>
        private IReadOnlyList<string> GetConnectionWiresFromInlineSplices(IReadOnlyList<string> connectedInlineSplicesUniqueIds)
        {
            List<string> result = new List<string>();
            foreach (string connectedInlineSplicesUniqueId in connectedInlineSplicesUniqueIds)
            {
                var objectIterator = new SchDataIterator(GetOwnerContainer());
                objectIterator.SetDepth(TLookupDepth.eLookupSheet);
                objectIterator.AddObjectIdFilter(new TObjectSet(TObjectId.eHarnessSplice));
                foreach (ISchDataObject dataObject in objectIterator)
                {
                    if (string.Equals(dataObject.GetUniqueId(), connectedInlineSplicesUniqueId)
                        && dataObject is SchDataHarnessSplice schDataHarnessSplice)
                    {
                        result.AddRange(schDataHarnessSplice.ConnectedWiresUniqueIds);
                    }
                }
            }

            return result;
        }
    }
}
