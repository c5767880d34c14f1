/*
 * Compares Bezier curves using exactly the properties registered for basic polylines, because the
 * override adds nothing beyond calling the base registration.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Comparer
{
    internal class SchBezierComparer : SchBasicPolylineComparer<ISch_Bezier>
    {
        public SchBezierComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
        {
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();
        }
    }
}
