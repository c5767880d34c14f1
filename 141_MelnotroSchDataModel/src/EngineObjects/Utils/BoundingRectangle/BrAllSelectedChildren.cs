/*
 * Gathers the selected, non-hidden graphical objects of the current part found at sheet depth from
 * the given container. For a selected object that lacks its own bounding rectangle, it also
 * gathers that object's enabled, non-hidden direct children. GetRelevantObjects drives the sheet
 * walk and calls GetChildren for each such object, and both append to the same RelevantObjects
 * collection.
 */
using Melnotro.Sch.DataModel.Iterator.Filters;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle
{
    public class BrAllSelectedChildren : BoundingRectangle
    {
        public BrAllSelectedChildren(IGraphicalObject graphicalObj) : base(graphicalObj)
        {
        }

        protected override void GetRelevantObjects(IGraphicalObject graphicalObj)
        {
            base.GetRelevantObjects(graphicalObj);
            var iterator =
                new Iterator.SchIterator(
                    (IBasicContainer)graphicalObj,
                    RT_SchDataModel.TLookupDepth.eLookupSheet,
                    SchDataConsts.SpatialObjectSet);
            iterator.AddFilter_CurrentPartPrimitives();
            iterator.AddFilter(new SchDataIteratorFilterOrdinal(
                (Rt_Schematic.TObjectAttribute)Rt_Schematic.TObjectAttribute.eObjectAttribute_IsHidden,
                SchDataIteratorFilterAbstract.BoolToInt(false)));

            foreach (IGraphicalObject container in
                     iterator.GetObjects<IGraphicalObject>())
            {
                if (container.GetState_Selection())
                {
                    // When the selected object has no bounding rectangle of its own, its children
                    // are added so their extents count; the object itself is added afterwards in
                    // both cases.
                    if (!container.HasOwnBoundingRectangle())
                    {
                        GetChildren(container);
                    }
                    RelevantObjects.Add(container);
                }
            }
        }

        /// <summary>
        /// Looks only one level below graphicalObj and applies both the disabled and hidden filters
        /// through the iterator, so only enabled, visible children of the current part are
        /// appended.
        /// </summary>
        private void GetChildren(IGraphicalObject graphicalObj)
        {
            var iterator =
                new Iterator.SchIterator(
                    (IBasicContainer)graphicalObj,
                    RT_SchDataModel.TLookupDepth.eLookupFirstLevel,
                    SchDataConsts.SpatialObjectSet);
            iterator.AddFilter_CurrentPartPrimitives();
            iterator.AddFilter(new SchDataIteratorFilterOrdinal(
                (Rt_Schematic.TObjectAttribute)Rt_Schematic.TObjectAttribute.eObjectAttr_Disabled,
                SchDataIteratorFilterAbstract.BoolToInt(false)));
            iterator.AddFilter(new SchDataIteratorFilterOrdinal(
                (Rt_Schematic.TObjectAttribute)Rt_Schematic.TObjectAttribute.eObjectAttribute_IsHidden,
                SchDataIteratorFilterAbstract.BoolToInt(false)));

            foreach (IGraphicalObject container in
                     iterator.GetObjects<IGraphicalObject>())
            {
                RelevantObjects.Add(container);
            }
        }
    }
}
