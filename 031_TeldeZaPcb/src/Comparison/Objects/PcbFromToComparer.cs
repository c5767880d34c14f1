/*
 * Describes from-to connections for comparison. It names them by their two pads, replaces the base
 * net and layer check with explicit pad and net-name properties, and records pad and net handles
 * as metadata.
 */
using RT_PCB;
using TeldeZa.Contracts.Differences;
using TeldeZa.Helpers;
using System;

namespace TeldeZa.Pcb.Comparison.Objects
{
    internal class PcbFromToComparer<TObj>
        : PcbPrimitiveComparer<TObj>
        where TObj : IPCB_FromTo
    {
        public PcbFromToComparer(PcbComparer parent, Contracts.IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj) => "FromTo";

        /// <summary>
        /// If a pad is missing, the null-conditional gives null, which concatenates as empty text,
        /// so the name becomes, for example, "-U1-2".
        /// </summary>
        protected override string GetDisplayName(TObj obj) => obj.GetFromPad()?.GetFullName() + "-" + obj.GetToPad()?.GetFullName();
        protected override string GetDisplayNet(TObj obj) => obj.GetState_NetName();

        /// <summary>
        /// Turns off the base net and layer comparison; the net is compared by name through the
        /// NetName property below.
        /// </summary>
        protected override bool CompareNetAndLayer => false;

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // Pads are compared by identifier, so a missing pad compares as null; the pad handle
            // is kept as metadata.
            base.RegisterProperty("FromPad", obj => obj.GetFromPad()?.GetState_Identifier(), getPropertyMetadataFunc: obj => obj.GetFromPad()?.GetHandle());
            base.RegisterProperty("ToPad", obj => obj.GetToPad()?.GetState_Identifier(), getPropertyMetadataFunc: obj => obj.GetToPad()?.GetHandle());
            base.RegisterProperty("NetName", obj => obj.GetState_NetName(), getPropertyMetadataFunc: obj => obj.GetNet().GetHandle());
        }
    }
}
