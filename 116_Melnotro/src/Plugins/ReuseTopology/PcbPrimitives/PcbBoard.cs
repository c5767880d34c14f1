/*
 * Wraps a board primitive and exposes its nets and components as sets built on first read, with
 * ToPcbNet and ToPcbComponent resolving raw net and component objects through the shared context.
 */
using ORMapping;
using PCB;
using RT_PCB;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Melnotro.Plugins.ReuseTopology.PcbPrimitives
{
    public partial class PcbBoard : PcbPrimitive
    {
        private System.Lazy<HashSet<PcbNet>> nets;
        private System.Lazy<HashSet<PcbComponent>> components;
        public IPCB_Board Primitive => (IPCB_Board)base.Primitive;
        public ICollection<PcbNet> Nets => nets.Value;
        public ICollection<PcbComponent> Components => components.Value;

        public PcbBoard(PcbContext pcbContext, IPCB_Board board)
            : base(pcbContext, board)
        {
            // The Lazy wrappers defer LoadNets and LoadComponents until Nets or Components is
            // first read.
            nets = new Lazy<HashSet<PcbNet>>(LoadNets);
            components = new Lazy<HashSet<PcbComponent>>(LoadComponents);
        }

        private PcbNet ToPcbNet(IPCB_Net x) => Context.GetNet(x);
        private PcbComponent ToPcbComponent(IPCB_Component x) => Context.GetComponent(x);
    }
}
