/*
 * Compares arc objects. It adds radius, line width and start and end angles to the
 * graphical-object properties the base registers. It adds the arc's location text as one more
 * matching key after the base matching methods.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Matching;
using TeldeZa.Sch.Converters;
using Rt_Schematic;
using rt_basic;
using System.Collections.Generic;

namespace TeldeZa.Sch.Comparer
{
    internal class SchArcComparer<TObj> : SchGraphicalObjectComparer<TObj>
        where TObj : ISch_Arc
    {
        public SchArcComparer(SchComparer schComparer, IComparisonContext context)
            : base(schComparer, context)
        {
        }

        public override void RegisterProperties()
        {
            // The base registration runs first, so the arc-specific properties are added after it.
            base.RegisterProperties();
            RegisterProperty(@"Radius", obj => obj.GetState_Radius());
            RegisterProperty(@"LineWidth", obj => obj.GetState_LineWidth());
            RegisterProperty(@"StartAngle", obj => obj.GetState_StartAngle());
            RegisterProperty(@"EndAngle", obj => obj.GetState_EndAngle());
        }

        protected override IEnumerable<MatchingMethodsProvider<TObj>.MatchingMethod> GetMatchingMethods()
        {
            // Uses the static context-free location text, so matching keys never depend on the
            // document's unit.
            return ConcatMatchingMethods(
                base.GetMatchingMethods(),
                obj => SchLocationConverter.ToString(obj.GetState_Location())
            );
        }
    }
}
