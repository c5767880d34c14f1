/*
 * Abstract base that adds the XSize and YSize of rectangular groups to the parametrized-group
 * properties. Subclasses supply the concrete object type and inherit these two registrations.
 */
using System;
using System.Collections.Generic;
using TeldeZa.Contracts;

namespace TeldeZa.Sch.Comparer
{
    internal abstract class SchRectangularGroupComparer<TObj> : SchParametrizedGroupComparer<TObj> where TObj : Rt_Schematic.ISch_RectangularGroup
    {
        public SchRectangularGroupComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
        {
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            this.RegisterProperty("XSize", obj => obj.GetState_XSize());
            this.RegisterProperty("YSize", obj => obj.GetState_YSize());
        }
    }
}
