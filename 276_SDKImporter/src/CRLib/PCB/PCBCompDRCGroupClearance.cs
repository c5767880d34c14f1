/*
 * Records one clearance value between two component DRC groups on a placement layer, and collects
 * such records in a plain list.
 */
using System.Collections.Generic;
using System.Linq;

namespace CRLib.PCB
{
    class PCBCompDRCGroupClearance : PCBObject
    {
        public PCBCompDRCGroupClearance(double? value, string group1, string group2, PlacementLayer placementLayer)
        {
            Value = value;
            CompDRCGroup1 = group1;
            CompDRCGroup2 = group2;
            PlacementLayer = placementLayer;
        }

        public PlacementLayer PlacementLayer { get; set; } // from 'Placement_Layer' attribute

        public string CompDRCGroup1 { get; private set; }

        public string CompDRCGroup2 { get; private set; }

        public double? Value { get; private set; } // 'Value' attribute

        public override string ToString()
        {
            // For value 0.5 and groups A and B this prints the layer, then "0.5 (A-B)"; a null
            // Value leaves an empty gap.
            return $"{PlacementLayer} {Value} ({CompDRCGroup1}-{CompDRCGroup2})";
        }
    }

    class PCBCompDRCGroupClearanceList : List<PCBCompDRCGroupClearance>
    {
    }
}
