/*
 * After the base step, gathers every graphical object of the current part at sheet depth below the
 * given container whose type is in the spatial set but not in the caller's exclusion set; hidden
 * objects are not filtered out.
 */
using Melnotro.Sch.DataModel.Utils;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle
{
    internal class BrExcludeObjectSet : BoundingRectangle
    {

        private readonly TObjectSet objectsFilter;

        public BrExcludeObjectSet(IGraphicalObject graphicalObject, TObjectSet objectsToExclude) : base(graphicalObject)
        {
            // The difference set is computed once per instance and reused by every
            // GetRelevantObjects call.
            objectsFilter = SchDataConsts.SpatialObjectSet.CreateExcept(objectsToExclude);
        }

        protected override void GetRelevantObjects(IGraphicalObject graphicalObject)
        {
            base.GetRelevantObjects(graphicalObject);
            var iterator =
                new Iterator.SchIterator(
                    (IBasicContainer)graphicalObject,
                    RT_SchDataModel.TLookupDepth.eLookupSheet,
                    objectsFilter);
            iterator.AddFilter_CurrentPartPrimitives();

            foreach (SchBasicContainer container in iterator)
            {
                if (container is IGraphicalObject contGraphicalObject)
                {
                    RelevantObjects.Add(contGraphicalObject);
                }
            }
        }
    }
}
