/*
 * Compares power objects as labels with their style and net-name visibility added, but matches
 * them by handle alone.
 */
using System;
using System.Collections.Generic;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Matching;

namespace TeldeZa.Sch.Comparer
{
    internal class SchPowerObjectComparer<TObj> : SchLabelComparer<TObj> where TObj : Rt_Schematic.ISch_PowerObject
    {
        public SchPowerObjectComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
        {
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            this.RegisterProperty("Style", obj => obj.GetState_Style());
            this.RegisterProperty("ShowNetName", obj => obj.GetState_ShowNetName());
        }

        protected override IEnumerable<MatchingMethodsProvider<TObj>.MatchingMethod> GetMatchingMethods()
        {
            // Does not call the base matching methods, so the inherited label keys are dropped and
            // two power objects pair up only through GetState_Handle.
            return
            [
                obj => obj.GetState_Handle()
            ];
        }
    }
}
