/*
 * Extends the basic polyline comparison for ISch_Polyline with the shapes drawn at each line end
 * and their size, leaving the inherited matching methods unchanged.
 */
using System;
using System.Collections.Generic;
using TeldeZa.Contracts;

namespace TeldeZa.Sch.Comparer
{
    internal class SchPolylineComparer : SchBasicPolylineComparer<Rt_Schematic.ISch_Polyline>
    {
        public SchPolylineComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
        {
        }

        public override void RegisterProperties()
        {
            // Called first so the inherited properties stay registered alongside the end-shape
            // ones.
            base.RegisterProperties();

            this.RegisterProperty("StartLineShape", obj => obj.GetState_StartLineShape());
            this.RegisterProperty("EndLineShape", obj => obj.GetState_EndLineShape());
            this.RegisterProperty("LineShapeSize", obj => obj.GetState_LineShapeSize());
        }
    }
}
