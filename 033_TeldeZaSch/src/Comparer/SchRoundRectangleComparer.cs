/*
 * Compares rounded rectangles with all the properties and corner-based matching of the generic
 * rectangle comparer, and adds the horizontal and vertical corner radii as separate properties.
 */
using System;
using System.Collections.Generic;
using TeldeZa.Contracts;

namespace TeldeZa.Sch.Comparer
{
    internal class SchRoundRectangleComparer : SchRectangleComparer<Rt_Schematic.ISch_RoundRectangle>
    {
        public SchRoundRectangleComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
        {
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            this.RegisterProperty("CornerXRadius", obj => obj.GetState_CornerXRadius());
            this.RegisterProperty("CornerYRadius", obj => obj.GetState_CornerYRadius());
        }
    }
}
