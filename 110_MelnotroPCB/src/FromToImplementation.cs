/*
 * The managed implementation of a from-to stores a net name and two pad names as strings, and
 * looks up the actual net and pads only when asked. FindPad searches the net's pad members for a
 * pin descriptor equal to the name, ignoring case. The routed length adds up the tracks and arcs
 * in PrimitivesList. CopyTo passes the strings and the same PrimitivesList value to the target.
 */
using System;
using Melnotro.Pcb.DataModel.Primitives;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;

namespace Melnotro.Pcb
{
    /// <summary>
    /// The managed implementation of a from-to: a named connection of a net from one pad to
    /// another, with the primitives that route it.
    /// </summary>
    public class FromToImplementation : PrimitiveImplementation
    {
        public FromToImplementation(object managedWrapper) : base(managedWrapper)
        {
        }

        public override void InitAfterCreation()
        {
            base.InitAfterCreation();
            // The base initialisation runs first, and the kind set here is the one that stays.
            ObjectID = TObjectId.eFromToObject;
        }

        public string NetName { get; set; } = string.Empty;
        public string FromPad { get; set; } = string.Empty;
        public string ToPad { get; set; } = string.Empty;

        /// <summary>
        /// The tracks and arcs that route the from-to.
        /// </summary>
        public Container PrimitivesList { get; set; }

        /// <summary>
        /// If vNet is not a Net, this gives null, and both pad lookups then give null too.
        /// </summary>
        public Net GetNet() => vNet as Net;

        public Pad GetFromPad() => FindPad(FromPad);

        public Pad GetToPad() => FindPad(ToPad);

        /// <summary>
        /// A pad of the net by its name (designator-pin).
        /// </summary>
        private Pad FindPad(string name)
        {
            var net = GetNet();
            if (net == null || string.IsNullOrEmpty(name))
                return null;
            Pad found = null;
            net.ProcessItems((Action<Primitive>)(p =>
            {
                // The found == null test keeps the first match; the walk still visits every pad
                // but ignores later matches.
                if (found == null && p is Pad pad && string.Equals(pad.GetState_PinDescriptorString(), name, StringComparison.OrdinalIgnoreCase))
                    found = pad;
            }), new TObjectSet(TObjectId.ePadObject));
            return found;
        }

        /// <summary>
        /// The length of the routing primitives.
        /// </summary>
        public int GetState_RoutedLength()
        {
            var list = PrimitivesList;
            if (list == null)
                return 0;
            // The sum is kept in a long and cast to int only at the end; each track length is
            // rounded before it is added, so a length of 2.5 adds 2 (Math.Round rounds halves to
            // even).
            long length = 0;
            for (int i = 0; i < list.Count(); i++)
            {
                switch (list.At(i))
                {
                    case Track track:
                        length += (long)Math.Round(Melnotro.Pcb.Common.BaseGeometry.LineDistance(track.x1, track.y1, track.x2, track.y2));
                        break;
                    case Arc arc:
                        // An arc with no ArcImplementation adds 0, and any other kind of primitive
                        // in the list is skipped.
                        length += ImplementationOf<ArcImplementation>(arc)?.GetSegmentLength() ?? 0;
                        break;
                }
            }
            return (int)length;
        }

        public override void CopyTo(ContainedObject p, TCopyMode copyMode)
        {
            base.CopyTo(p, copyMode);
            var target = ImplementationOf<FromToImplementation>(p);
            if (target == null)
                return;
            target.NetName = NetName;
            target.FromPad = FromPad;
            target.ToPad = ToPad;
            target.PrimitivesList = PrimitivesList;
        }
    }
}
