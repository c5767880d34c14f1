/*
 * Holds an optional pattern width with its shape type, and a plain list of such widths.
 */
using System.Collections.Generic;
using System.Linq;

namespace CRLib.PCB
{
    class PCBPatternWidth : PCBObject
    {
        public PCBPatternWidth(double? width)
        {
            Width = width;
        }

        //
        public double? Width { get; private set; }

        public PatterWidthShape Shape { get; set; } // from 'shape_type' attribute
    }

    class PCBPatternWidthList : List<PCBPatternWidth>
    {
    }
}
