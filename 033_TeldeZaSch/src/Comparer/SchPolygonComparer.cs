/*
 * Compares schematic polygons by the graphical-object properties of the base class plus line
 * width, fill, transparency and vertex count. Matching uses the inherited methods, followed by a
 * text form of the whole object.
 */
using System;
using System.Collections.Generic;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Matching;

namespace TeldeZa.Sch.Comparer
{
    internal class SchPolygonComparer<TObj> : SchGraphicalObjectComparer<TObj> where TObj : Rt_Schematic.ISch_Polygon
    {
        public SchPolygonComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
        {
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            this.RegisterProperty("LineWidth", obj => obj.GetState_LineWidth());
            this.RegisterProperty("IsSolid", obj => obj.GetState_IsSolid());
            this.RegisterProperty("Transparent", obj => obj.GetState_Transparent());
            this.RegisterProperty("VerticesCount", obj => obj.GetState_VerticesCount());
        }

        protected override IEnumerable<MatchingMethodsProvider<TObj>.MatchingMethod> GetMatchingMethods()
        {
            // Adds the Helper.ToString form of the object after the inherited matching methods.
            return this.ConcatMatchingMethods(base.GetMatchingMethods(), [obj => Helper.ToString(obj)]);
        }
    }
}
