// Stands in for the native host program's PCB layer sets (RT_PCB.IPCB_LayerSetUtils, IPCB_LayerSet)
// and its layer utilities' search for a free layer of a kind (IPCB_LayerUtils.FirstLayerInRange), as
// the importers use them while they map a design's layers, and the signal layers the tools iterate: a set
// holds layers by their V7 id, which its iterator walks.
using System;
using System.Collections.Generic;
using System.Linq;
using Basic;
using RT_PCB;

namespace Host.Pcb
{
    public static class HostLayerSets
    {
        public static IPCB_LayerSetUtils Utils { get; } = HostObject.Of<IPCB_LayerSetUtils>(new Dictionary<String, Func<Object[], Object>>
        {
            ["EmptySet"] = a => NewSet(new HashSet<UInt32>()),
            ["CreateLayerSet"] = a => NewSet(new HashSet<UInt32>()),
            ["SignalLayers"] = a => NewSet(new HashSet<UInt32>(Enumerable.Range(1, 32).Select(i => ((TV7_Layer)TV7_LayerWrapper.SignalLayer((UInt64)i)).ID))),
        });

        public static IPCB_LayerUtils LayerUtils { get; } = HostObject.Of<IPCB_LayerUtils>(new Dictionary<String, Func<Object[], Object>>
        {
            ["FirstLayerInRange"] = a => FirstLayerInRange((TLayerPartition)a[0], (IPCB_LayerSet)a[1]),
        });

        /// <summary>A set of layers; Include and Exclude change it and give it back; its iterator walks its layers by id.</summary>
        internal static IPCB_LayerSet NewSet(HashSet<UInt32> ids)
        {
            IPCB_LayerSet set = null;
            set = HostObject.Of<IPCB_LayerSet>(new Dictionary<String, Func<Object[], Object>>
            {
                ["Contains"] = a => ids.Contains(((TV7_Layer)a[0]).ID),
                ["Include"] = a =>
                {
                    if (!(a[0] is TV7_Layer layer))
                        throw new NotImplementedException("IPCB_LayerSet.Include of " + a[0]?.GetType().Name);
                    ids.Add(layer.ID);
                    return set;
                },
                ["Exclude"] = a =>
                {
                    ids.Remove(((TV7_Layer)a[0]).ID);
                    return set;
                },
                ["IsEmpty"] = a => ids.Count == 0,
                ["LayerIterator"] = a => LayerIterator(ids.OrderBy(id => id).ToList()),
            });
            return set;
        }

        private static IPCB_LayerIterator LayerIterator(List<UInt32> ids)
        {
            var index = -1;
            return HostObject.Of<IPCB_LayerIterator>(new Dictionary<String, Func<Object[], Object>>
            {
                ["SetBeforeFirst"] = a => { index = -1; return null; },
                ["First"] = a => { index = 0; return ids.Count > 0; },
                ["Next"] = a => ++index < ids.Count,
                ["Layer"] = a => new TV7_Layer { ID = ids[index] },
            });
        }

        /// <summary>
        /// The first layer of the partition that the set does not hold (mid layers 1-30, internal planes
        /// 1-16, mechanical layers 1-32); no layer when all are taken.
        /// </summary>
        private static TV7_Layer FirstLayerInRange(TLayerPartition partition, IPCB_LayerSet taken)
        {
            IEnumerable<TV7_Layer> range;
            switch (partition)
            {
                case TLayerPartition.eMidLayers:
                    range = Enumerable.Range(2, 30).Select(i => (TV7_Layer)TV7_LayerWrapper.SignalLayer((UInt64)i));
                    break;
                case TLayerPartition.eInternalPlaneLayers:
                    range = Enumerable.Range(1, 16).Select(i => (TV7_Layer)TV7_LayerWrapper.InternalPlaneLayer((UInt64)i));
                    break;
                case TLayerPartition.eMechanicalLayers:
                    range = Enumerable.Range(1, 32).Select(i => (TV7_Layer)TV7_LayerWrapper.MechanicalLayer((UInt64)i));
                    break;
                default:
                    range = Enumerable.Empty<TV7_Layer>();
                    break;
            }
            foreach (var layer in range)
            {
                if (!taken.Contains(layer))
                    return layer;
            }
            return new TV7_Layer { ID = (UInt32)TV6_Layer.eNoLayer };
        }
    }
}
