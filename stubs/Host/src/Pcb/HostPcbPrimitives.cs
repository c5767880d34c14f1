// Stands in for the native host program's PCB editor where the tools look for a board's primitives:
// its list containers (ListContainer_intf.IListContainerImplementation: a list of the objects inserted),
// the data model's flat iterator over a board (PCBDataModel.Interfaces.Iterators.IPCBDM_FlatIterator: the
// board's tracks and vias of the kinds filtered, in file order) and its primitive geometry
// (DatamodelCompatibility_intf.IPrimPrimTools): two primitives touch when their copper meets, a track
// a segment as wide as the track with round ends, a via a circle of its size; on the same layer, a via
// (multi-layer) on every layer.
using System;
using System.Collections.Generic;
using System.Linq;
using AbstractContainer_intf;
using ContainedObject_intf;
using Datalib0_intf;
using Melnotro.Pcb.DataModel.Wrappers;
using PCBDataModel.Interfaces.Iterators;
using RT_PCB;

namespace Host.Pcb
{
    public static class HostPcbPrimitives
    {
        /// <summary>A host list container: the objects inserted, in order.</summary>
        public static Object ListContainer(Type type)
        {
            var items = new List<IContainedObjectImplementation>();
            return HostPcbBoard.HostImplementation(type, new Dictionary<String, Func<Object[], Object>>
            {
                ["Insert"] = a => { items.Add((IContainedObjectImplementation)a[0]); return null; },
                ["Count"] = a => items.Count,
                ["At_IListContainerImplementation"] = a => items[(Int32)a[0]],
                ["At"] = a => items[(Int32)a[0]],
                ["Exists"] = a => items.Contains((IContainedObjectImplementation)a[0]),
                ["DeleteAll"] = a => { items.Clear(); return null; },
                ["DoDispose"] = a => null,
            });
        }

        /// <summary>The data model's iterator over the board's primitives of the kinds filtered (all at first).</summary>
        public static IPCBDM_FlatIterator FlatIterator(Func<IEnumerable<Primitive>> primitives)
        {
            TObjectSet? kinds = null;
            IEnumerator<Primitive> position = null;
            IPCB_ClientDataHandler Step()
            {
                while (position.MoveNext())
                    if (kinds == null || kinds.Value.ContainsValue(position.Current.ObjectID))
                        return (IPCB_ClientDataHandler)position.Current.Implementation;
                return null;
            }
            return HostObject.Of<IPCBDM_FlatIterator>(new Dictionary<String, Func<Object[], Object>>
            {
                ["FilterObject"] = a => { kinds = (TObjectSet)a[0]; return null; },
                ["FilterAll"] = a => { kinds = null; return null; },
                // Its boards' primitives all lie on the signal layers (tracks) or the multi-layer (vias).
                ["FilterLayers"] = a => null,
                ["FilterAllLayers"] = a => null,
                ["FilterMethod"] = a => null,
                ["SetFreePrimitiveCallback"] = a => null,
                ["Reset"] = a => null,
                ["First"] = a => { position = primitives().ToList().GetEnumerator(); return Step(); },
                ["Next"] = a => Step(),
            });
        }

        /// <summary>The touching primitives and touch test over the boards' tracks and vias.</summary>
        public static DatamodelCompatibility_intf.IPrimPrimTools PrimPrimTools(Func<IEnumerable<Primitive>> primitives)
        {
            Primitive Find(Object implementation) => primitives().FirstOrDefault(p => ReferenceEquals(p.Implementation, implementation))
                ?? throw new InvalidOperationException("the host holds no such primitive");
            return HostObject.Of<DatamodelCompatibility_intf.IPrimPrimTools>(new Dictionary<String, Func<Object[], Object>>
            {
                ["GetState_TouchingPrimitivesForPrimitive"] = a =>
                {
                    var primitive = Find(a[0]);
                    var kinds = (TObjectSet)a[3];
                    var any = kinds.GetValues().Length == 0;
                    foreach (var other in primitives().ToList())
                        if (other != primitive && (any || kinds.ContainsValue(other.ObjectID)) && Touch(primitive, other))
                            ((IContainerImplementation)a[1]).Insert((IContainedObjectImplementation)other.Implementation);
                    return null;
                },
                ["PrimitivesTouch"] = a => Touch(Find(a[0]), Find(a[1])),
            });
        }

        /// <summary>A primitive's copper: the segment it runs along and its half width (a via: its centre, half its size).</summary>
        private static (Double x1, Double y1, Double x2, Double y2, Double radius) Shape(Primitive primitive)
        {
            switch (primitive)
            {
                case Track t:
                    return (t.x1, t.y1, t.x2, t.y2, t.Width.Value / 2.0);
                case Via v:
                    return (v.x, v.y, v.x, v.y, v.Size / 2.0);
                default:
                    throw new NotImplementedException($"the host's touch test of a {primitive.ObjectID}");
            }
        }

        public static Boolean Touch(Primitive a, Primitive b)
        {
            if (!(a is Via) && !(b is Via) && a.Layer != b.Layer)
                return false;
            var p = Shape(a);
            var q = Shape(b);
            return SegmentDistance(p.x1, p.y1, p.x2, p.y2, q.x1, q.y1, q.x2, q.y2) <= p.radius + q.radius;
        }

        private static Double PointDistance(Double px, Double py, Double x1, Double y1, Double x2, Double y2)
        {
            Double dx = x2 - x1, dy = y2 - y1, length = dx * dx + dy * dy;
            var t = length == 0 ? 0 : Math.Max(0, Math.Min(1, ((px - x1) * dx + (py - y1) * dy) / length));
            return Math.Sqrt(Math.Pow(px - (x1 + t * dx), 2) + Math.Pow(py - (y1 + t * dy), 2));
        }

        private static Double Cross(Double ax, Double ay, Double bx, Double by, Double cx, Double cy) => (bx - ax) * (cy - ay) - (by - ay) * (cx - ax);

        private static Double SegmentDistance(Double ax, Double ay, Double bx, Double by, Double cx, Double cy, Double dx, Double dy)
        {
            // Crossing segments are 0 apart; else the nearest end to the other segment.
            Double d1 = Cross(ax, ay, bx, by, cx, cy), d2 = Cross(ax, ay, bx, by, dx, dy), d3 = Cross(cx, cy, dx, dy, ax, ay), d4 = Cross(cx, cy, dx, dy, bx, by);
            if (d1 * d2 < 0 && d3 * d4 < 0)
                return 0;
            return new[]
            {
                PointDistance(ax, ay, cx, cy, dx, dy), PointDistance(bx, by, cx, cy, dx, dy),
                PointDistance(cx, cy, ax, ay, bx, by), PointDistance(dx, dy, ax, ay, bx, by),
            }.Min();
        }
    }
}
