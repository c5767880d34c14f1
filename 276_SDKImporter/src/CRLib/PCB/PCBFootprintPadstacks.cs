/*
 * Padstack placements that point by name to a footprint padstack definition and report that
 * definition's layers, plus a simple name with optional from/to layer numbers kept in a list.
 */
using System.Collections.Generic;

namespace CRLib.PCB
{
    abstract class PCBPadstack : PCBPrimitive
    {
        public PCBPadstack(PCBLayer layer, int tag)
            : base(layer, tag)
        {}

        public string FootprintPadstackName { get; set; } // 'Ref' attribute

        public PCBFootprintPadstack FootprintPadstack { get; set; }

        //
        // queries
        //

        public Pt Pt { get; set; } // but content

        public double? Angle { get; set; } // 'angle' attribute

        public PCBPin Pin { get; set; }

        public override string ToString()
        {
            // A missing point prints "undefined" for both coordinates.
            string xCoord = Pt != null ? Pt.X.ToString() : "undefined";
            string yCoord = Pt != null ? Pt.Y.ToString() : "undefined";

            return $"Padstack {FootprintPadstackName} on [{xCoord},{yCoord}]";
        }

        //
        // methods
        //

        public override void GetUsedLayers(HashSet<PCBLayer> layers)
        {
            // The base is not called, so the placement's own Layer is not added; only the layers
            // that the resolved definition reports are added, and nothing is added until
            // FootprintPadstack is set.
            if (FootprintPadstack != null)
                FootprintPadstack.GetUsedLayers(layers);
        }
    }

    class PCBQualifiedPadstack
    {
        public string Name { get; set; }

        /// <summary>
        /// Plain layer numbers, not resolved to layer objects as ConductiveLayerPair does.
        /// </summary>
        public int? From { get; set; }

        public int? To { get; set;  }
    }

    class PCBQualifiedPadstackList : List<PCBQualifiedPadstack>
    {
    }

}
