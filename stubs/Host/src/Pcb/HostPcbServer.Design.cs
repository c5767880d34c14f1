// Stands in for the native host program's PCB editor server (see HostPcbServer.cs): what an importer
// asks of it while it translates a design onto a new board. Its object factory makes the board objects
// of the kind asked for (RT_PCB.IPCB_<kind> and the kind's later interfaces, IPCB_<kind>2 ...), each
// keeping what is set on it (HostPcbDataModel.KeptState; a simple via's size is the size on its layers); the
// system options keep what is set on them.
using System;
using System.Collections.Generic;
using System.Linq;
using RT_PCB;

namespace Host.Pcb
{
    public sealed partial class HostPcbServer
    {
        private static readonly Dictionary<TObjectId, String> KindNames = new Dictionary<TObjectId, String>
        {
            [TObjectId.eArcObject] = "Arc",
            [TObjectId.ePadObject] = "Pad",
            [TObjectId.eViaObject] = "Via",
            [TObjectId.eTrackObject] = "Track",
            [TObjectId.eTextObject] = "Text",
            [TObjectId.eFillObject] = "Fill",
            [TObjectId.eNetObject] = "Net",
            [TObjectId.eComponentObject] = "Component",
            [TObjectId.ePolyObject] = "Polygon",
            [TObjectId.eRegionObject] = "Region",
            [TObjectId.eComponentBodyObject] = "ComponentBody",
            [TObjectId.eClassObject] = "ObjectClass",
            [TObjectId.eDifferentialPairObject] = "DifferentialPair",
        };

        /// <summary>The boards the server has read or made.</summary>
        public IEnumerable<HostPcbBoard> Boards => boards.Values;

        private readonly Dictionary<String, Object> systemOptions = new Dictionary<String, Object>();

        private Dictionary<String, Func<Object[], Object>> DesignMembers() => new Dictionary<String, Func<Object[], Object>>
        {
            ["PCBObjectFactory"] = a => NewObject((TObjectId)a[0]),
            ["GetState_SystemOptions"] = a => HostPcbDataModel.KeptState(typeof(IPCB_SystemOptions), new Dictionary<String, Func<Object[], Object>>(), systemOptions),
            ["SendMessageToRobots"] = a => null,
            ["PCBContourFactory"] = a => HostPcbContours.NewContour(),
            ["PCBContourMaker"] = a => HostPcbContours.Maker,
            // A batch of edits (PreProcess, then PostProcess): the editor keeps no undo and draws no view, so
            // there is nothing to gather or redraw after it.
            ["PreProcess"] = a => null,
            ["PostProcess"] = a => null,
        };

        /// <summary>A new board object of the kind, on no board yet, keeping what is set on it; null for a kind the host does not make here.</summary>
        public static IPCB_Primitive NewObject(TObjectId kind)
        {
            if (!KindNames.TryGetValue(kind, out var name))
                return null;
            var interfaces = Enumerable.Range(1, 4)
                .Select(n => typeof(IPCB_Primitive).Assembly.GetType("RT_PCB.IPCB_" + name + (n == 1 ? "" : n.ToString())))
                .Where(t => t != null && t.IsInterface)
                .Concat(new[] { typeof(IPCB_Primitive2) })
                .Concat(kind == TObjectId.eRegionObject || kind == TObjectId.eComponentBodyObject ? new[] { typeof(IPCB_RegionShape) } : Type.EmptyTypes)
                .ToArray();
            var state = new Dictionary<String, Object> { ["ObjectID"] = kind };
            IPCB_Primitive self = null;
            var members = new Dictionary<String, Func<Object[], Object>>
            {
                // Its layer, by either numbering; a layer past the old numbering is kept when set again by its old number.
                ["SetState_Layer"] = a =>
                {
                    if (!(state.TryGetValue("V7Layer", out var v7) && PCB.V7_Layer.V7ToV6((Basic.TV7_Layer)v7) == (TV6_Layer)a[0]))
                        state["V7Layer"] = PCB.V7_Layer.V6ToV7((TV6_Layer)a[0]);
                    state["Layer"] = a[0];
                    return null;
                },
                ["SetState_V7Layer"] = a => { state["V7Layer"] = a[0]; state["Layer"] = PCB.V7_Layer.V7ToV6((Basic.TV7_Layer)a[0]); return null; },
            };
            // Moved by an offset: its points (ends, centre, location, a shape's segments) and, for a group, its objects.
            members["MoveByXY"] = a =>
            {
                Int32 dx = (Int32)a[0], dy = (Int32)a[1];
                if (kind == TObjectId.eComponentObject || kind == TObjectId.ePadObject || kind == TObjectId.eViaObject || kind == TObjectId.eTextObject)
                    foreach (var key in new[] { "XLocation", "YLocation" })
                        if (!state.ContainsKey(key))
                            state[key] = 0;
                foreach (var key in state.Keys.ToList())
                {
                    if (state[key] is Int32 value && (key == "X1" || key == "X2" || key == "XLocation" || key == "CenterX"))
                        state[key] = value + dx;
                    else if (state[key] is Int32 other && (key == "Y1" || key == "Y2" || key == "YLocation" || key == "CenterY"))
                        state[key] = other + dy;
                    else if (state[key] is TPolySegment segment)
                    {
                        segment.vx += dx; segment.vy += dy; segment.cx += dx; segment.cy += dy;
                        state[key] = segment;
                    }
                }
                if (self is IPCB_Group moved)
                {
                    var iterator = moved.GroupIterator_Create();
                    for (var member = iterator.FirstPCBObject(); member != null; member = iterator.NextPCBObject())
                        member.MoveByXY(dx, dy);
                }
                return null;
            };
            // Moved to a place: its location (a track its first end, an arc its centre) goes there.
            members["MoveToXY"] = a =>
            {
                var (x, y) = new[] { ("XLocation", "YLocation"), ("X1", "Y1"), ("CenterX", "CenterY") }.FirstOrDefault(k => state.ContainsKey(k.Item1) || state.ContainsKey(k.Item2));
                self.MoveByXY((Int32)a[0] - (x != null && state.TryGetValue(x, out var fromX) ? (Int32)fromX : 0),
                    (Int32)a[1] - (y != null && state.TryGetValue(y, out var fromY) ? (Int32)fromY : 0));
                return null;
            };
            if (kind == TObjectId.eComponentObject)
            {
                // A component's designator and comment are texts of its own.
                state["Name"] = NewObject(TObjectId.eTextObject);
                state["Comment"] = NewObject(TObjectId.eTextObject);
            }
            // A net's connection lines are drawn from its objects when shown: there is nothing to rebuild.
            if (kind == TObjectId.eNetObject)
                members["Rebuild"] = a => null;
            // A polygon's copper is poured by the host's pour engine, which is not stood in for: marked for a
            // new pour and rebuilt, a polygon keeps its outline and pours nothing.
            if (kind == TObjectId.ePolyObject)
            {
                members["SetState_CopperPourInvalid"] = a => null;
                members["Rebuild"] = a => null;
            }
            // Mirrored across the line x = axis (eVMirror) or y = axis (eHMirror): its points go to the other side,
            // an arc's angles turn the other way round (start and end swapped), a text reads the other way.
            members["Mirror"] = a =>
            {
                var axis = (Int32)a[0];
                var vertical = (TMirrorOperation)a[1] == TMirrorOperation.eVMirror;
                foreach (var key in state.Keys.ToList())
                {
                    if (state[key] is Int32 value && (vertical ? key == "X1" || key == "X2" || key == "XLocation" || key == "CenterX"
                        : key == "Y1" || key == "Y2" || key == "YLocation" || key == "CenterY"))
                        state[key] = 2 * axis - value;
                    else if (state[key] is TPolySegment segment)
                    {
                        if (vertical)
                        {
                            segment.vx = 2 * axis - segment.vx;
                            segment.cx = 2 * axis - segment.cx;
                        }
                        else
                        {
                            segment.vy = 2 * axis - segment.vy;
                            segment.cy = 2 * axis - segment.cy;
                        }
                        state[key] = segment;
                    }
                }
                if (state.TryGetValue("StartAngle", out var start) | state.TryGetValue("EndAngle", out var end))
                {
                    Double Turned(Object angle) => ((vertical ? 540 : 360) - (angle is Double d ? d : 0)) % 360;
                    state["StartAngle"] = Turned(end);
                    state["EndAngle"] = Turned(start);
                }
                if (kind == TObjectId.eTextObject)
                    state["Mirrored"] = !(state.TryGetValue("Mirrored", out var mirrored) && (Boolean)mirrored);
                return null;
            };
            // The host sizes a text from its font.
            if (kind == TObjectId.eTextObject)
                members["SetState_XSizeYSize"] = a => true;
            if (kind == TObjectId.eViaObject)
            {
                // A simple via has one size on its layers: its size is its stack's size (on its low layer, else the
                // size set on it), and a size set on it is the size on each layer of its stack.
                members["GetState_Size"] = a =>
                {
                    var via = (IPCB_Via)self;
                    var onLayers = via.GetState_Mode() == TPadMode.ePadMode_Simple ? via.GetState_StackSizeOnLayer(via.GetState_LowLayer()) : 0;
                    return onLayers != 0 ? onLayers : state.TryGetValue("Size", out var size) ? size : 0;
                };
                members["SetState_Size"] = a =>
                {
                    state["Size"] = a[0];
                    if (((IPCB_Via)self).GetState_Mode() == TPadMode.ePadMode_Simple)
                        foreach (var key in state.Keys.Where(k => k.StartsWith("StackSizeOnLayer[", StringComparison.Ordinal)).ToList())
                            state[key] = a[0];
                    return null;
                };
            }
            if (kind == TObjectId.eRegionObject || kind == TObjectId.eComponentBodyObject)
            {
                // A shape's contour follows its segments: its area is the area their points enclose.
                members["UpdateContourFromShape"] = a =>
                {
                    var count = state.TryGetValue("ShapeSegmentCount", out var n) ? (Int32)n : 0;
                    var points = Enumerable.Range(0, count).Select(i => state.TryGetValue($"ShapeSegment[{i}]", out var segment) ? (TPolySegment)segment : default).ToList();
                    state["Area"] = (Int64)Math.Round(Math.Abs(points.Select((p, i) => (Double)p.vx * points[(i + 1) % count].vy - (Double)points[(i + 1) % count].vx * p.vy).Sum()) / 2);
                    return null;
                };
            }
            if (typeof(IPCB_Group).IsAssignableFrom(interfaces[0]))
            {
                // A group (a net, a component ...) holds the objects added to it; they belong to it.
                var objects = new List<IPCB_Primitive>();
                members["AddPCBObject"] = a =>
                {
                    var added = (IPCB_Primitive)a[0];
                    objects.Add(added);
                    if (self is IPCB_Net net)
                        added.SetState_Net(net);
                    else if (self is IPCB_Component component)
                        added.SetState_Component(component);
                    return null;
                };
                members["RemovePCBObject"] = a => { objects.Remove((IPCB_Primitive)a[0]); return null; };
                members["GetPrimitiveCount"] = a => objects.Count(o => Contains((TObjectSet)a[0], o.GetState_ObjectID()));
                members["GroupIterator_Create"] = a => Iterator(typeof(IPCB_GroupIterator), () => objects);
                members["GroupIterator_Destroy"] = a => null;
            }
            return self = (IPCB_Primitive)Identified(members, () => HostPcbDataModel.KeptState(interfaces[0], members, state, interfaces.Skip(1).ToArray()));
        }

        private static Boolean Contains(TObjectSet set, TObjectId kind) => Basic.SetConverter<TObjectId>.ContainsValue((Byte)kind, set.RawData);

        /// <summary>
        /// An iterator (of the iterator interface given) over the objects, filtered by object kind when a
        /// filter is added; layer filters keep all.
        /// </summary>
        public static Object Iterator(Type type, Func<IEnumerable<IPCB_Primitive>> all)
        {
            var sets = new List<TObjectSet>();
            List<IPCB_Primitive> objects = null;
            var next = 0;
            IPCB_Primitive Next()
            {
                objects ??= all().Where(o => sets.Count == 0 || sets.Exists(set => Contains(set, o.GetState_ObjectID()))).ToList();
                return next < objects.Count ? objects[next++] : null;
            }
            return HostObject.Of(type, new Dictionary<String, Func<Object[], Object>>
            {
                ["SetState_FilterAll"] = a => { sets.Clear(); return null; },
                ["AddFilter_ObjectSet"] = a => { sets.Add((TObjectSet)a[0]); return null; },
                ["AddFilter_LayerSet"] = a => null,
                ["AddFilter_IPCB_LayerSet"] = a => null,
                ["AddFilter_AllLayers"] = a => null,
                ["FirstPCBObject"] = a => { next = 0; objects = null; return Next(); },
                ["NextPCBObject"] = a => Next(),
            }, null);
        }

        /// <summary>The object <paramref name="make"/> makes with the members given, equal only to itself (as the host's objects are, by their address).</summary>
        public static Object Identified(Dictionary<String, Func<Object[], Object>> members, Func<Object> make)
        {
            Object self = null;
            members["Equals"] = a => ReferenceEquals(self, a[0]);
            members["GetHashCode"] = a => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(self);
            return self = make();
        }
    }
}
