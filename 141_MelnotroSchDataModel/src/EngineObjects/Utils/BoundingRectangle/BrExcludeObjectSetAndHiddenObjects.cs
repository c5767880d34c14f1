/*
 * Collects the graphical objects of the current part at sheet depth below the given container,
 * limited to spatial types minus the caller's exclusion set and to objects whose hidden attribute
 * is false.
 */
using Melnotro.Sch.DataModel.Iterator.Filters;
using Melnotro.Sch.DataModel.Utils;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle
{
    /// <summary>
    /// Like BrExcludeObjectSet but also drops hidden descendants.
    /// </summary>
    internal class BrExcludeObjectSetAndHiddenObjects : BoundingRectangle
    {
        /// <summary>
        /// The spatial set minus the excluded types, built once in the constructor from the set the
        /// factory passes through.
        /// </summary>
        private readonly TObjectSet objectsFilter;

        public BrExcludeObjectSetAndHiddenObjects(IGraphicalObject graphicalObject, TObjectSet objectsToExclude) : base(graphicalObject)
        {
            objectsFilter = SchDataConsts.SpatialObjectSet.CreateExcept(objectsToExclude);
        }

        protected override void  GetRelevantObjects(IGraphicalObject graphicalObject)
        {
            base.GetRelevantObjects(graphicalObject);
            var iterator =
                new Iterator.SchIterator(
                    (IBasicContainer) graphicalObject,
                    RT_SchDataModel.TLookupDepth.eLookupSheet,
                    objectsFilter);
            iterator.AddFilter(new SchDataIteratorFilterOrdinal((Rt_Schematic.TObjectAttribute)Rt_Schematic.TObjectAttribute.eObjectAttribute_IsHidden, SchDataIteratorFilterAbstract.BoolToInt(false)));
            iterator.AddFilter_CurrentPartPrimitives();
            // Both filters are applied by the iterator, so every yielded object is added without
            // further checks in the loop.
            foreach (IGraphicalObject container in
                     iterator.GetObjects<IGraphicalObject>())
            {
                    RelevantObjects.Add(container);
            }
        }

    }
}
