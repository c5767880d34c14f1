/*
 * Wraps a native net and reads its pin count, name and routing state once, at construction. Its
 * pads, and the components behind them, are loaded lazily on first access. Loading goes through
 * the shared context, so the pads are the same wrappers used elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RT_PCB;

namespace Melnotro.Plugins.ReuseTopology.PcbPrimitives
{
    public class PcbNet : PcbPrimitive
    {
        private Lazy<HashSet<PcbPad>> pads;
        private Lazy<HashSet<PcbComponent>> components;

        public PcbNet(PcbContext pcbContext, IPCB_Net net) : base(pcbContext, net)
        {
            pads = new Lazy<HashSet<PcbPad>>(LoadPads);
            components = new Lazy<HashSet<PcbComponent>>(LoadComponents);
            PinCount = Primitive.GetState_PinCount();
            Name = Primitive.GetState_Name();
            var net2 = net as IPCB_Net2;
            // The net counts as routed only if it supports IPCB_Net2, has a positive routed length
            // and has a Manhattan length of zero.
            IsNetRouted = net2 != null && net2.GetState_RoutedLength64() > 0 && net2.GetState_ManhattanLength() == 0;
        }

        public override string ToString()
        {
            return Name;
        }

        public new IPCB_Net Primitive => (IPCB_Net)base.Primitive;

        public ICollection<PcbPad> Pads => pads.Value;

        public ICollection<PcbComponent> Components => components.Value;

        public int PinCount { get; private set; }

        public string Name { get; private set; }
        public bool IsNetRouted { get; private set; }

        private HashSet<PcbPad> LoadPads()
        {
            using (var iter = Primitive.GetIterator())
            {
                // The HashSet is filled eagerly inside the using block, so the native iterator is
                // disposed only after every pad has been read.
                return new HashSet<PcbPad>(iter.Where(x => x.GetState_ObjectID() == TObjectId.ePadObject).Cast<IPCB_Pad>().Select(x => Context.GetPad(x)));
            }
        }

        private HashSet<PcbComponent> LoadComponents()
        {
            return new HashSet<PcbComponent>(Pads.Select(x => x.Component).Where(x => x != null).Distinct());
        }

        public int NonFreePadsCount()
        {
            return Pads.Where(x => x.Component != null).Count();
        }

        public int NonFreePadsCount(IEnumerable<PcbComponent> components)
        {
            // Counts the pads of the given components that sit on this net. A component passed
            // twice has its pads counted twice.
            return components.SelectMany(x => x.Pads).Where(x => x.Net == this).Count();
        }
    }
}
