/*
 * Compares probes with exactly the property set and matching methods of the parameter-set
 * comparer, since the override below only calls the base registration.
 */
using System;
using System.Collections.Generic;
using TeldeZa.Contracts;

namespace TeldeZa.Sch.Comparer
{
    internal class SchProbeComparer : SchParameterSetComparer<Rt_Schematic.ISch_Probe>
    {
        public SchProbeComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
        {
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // ISch_Probe has no additional properties.
        }
    }
}
