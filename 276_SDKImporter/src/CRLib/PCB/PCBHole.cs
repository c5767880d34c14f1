/*
 * Hole primitive with lock flags, drill and hole type, geometry and an optional span of conductive
 * layers; its extent comes from the geometry, and its used layers include both ends of the span.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CRLib.PCB
{
    class PCBHole : PCBPrimitive
    {
        public PCBHole(PCBLayer layer, int tag)
            : base(layer, tag)
        {}

        public bool? DeleteLock { get; set; } // 'Delete_Lock' attribute

        public bool? MoveLock { get; set; } // 'Move_Lock' attribute

        public ConductiveLayerPair FromTo { get; set; }

        public DrillType DrillType { get; set; } // 'dType' attribute

        public int HoleType { get; set; } // 'Hole_type' attribute

        public Geometry Geometry { get; set; }

        //
        // abstraction realization
        //

        public override CoordRect Rect()
        {
            // No geometry gives an empty rect.
            if (Geometry == null)
                return new CoordRect();

            return Geometry.Rect();
        }

        public override void GetUsedLayers(HashSet<PCBLayer> layers)
        {
            // The base adds the hole's own layer first; the from and to layers follow and are
            // skipped when unresolved, and the Contains check keeps a layer that is already
            // present from being added again.
            base.GetUsedLayers(layers);

            if (FromTo == null)
                return;

            if (FromTo.FromLayer != null && !layers.Contains(FromTo.FromLayer))
                layers.Add(FromTo.FromLayer);

            if (FromTo.ToLayer != null && !layers.Contains(FromTo.ToLayer))
                layers.Add(FromTo.ToLayer);
        }

        public override string ToString()
        {
            // Geometry without a point prints "undefined" just as a missing geometry does.
            string xCoord = (Geometry != null && Geometry.Pt != null) ? Geometry.Pt.X.ToString() : "undefined";
            string yCoord = (Geometry != null && Geometry.Pt != null) ? Geometry.Pt.Y.ToString() : "undefined";

            return $"Hole on [{xCoord},{yCoord}]";
        }
    }
}
