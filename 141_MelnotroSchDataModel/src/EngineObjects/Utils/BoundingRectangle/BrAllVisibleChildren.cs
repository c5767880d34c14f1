/*
 * After the base step, collects the direct, non-hidden graphical children of the given container
 * that belong to the current part, as the objects whose extents make up the rectangle.
 */
using Melnotro.Sch.DataModel.Iterator.Filters;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle
{
    public class BrAllVisibleChildren : BoundingRectangle
    {
        public BrAllVisibleChildren(IGraphicalObject graphicalObj) : base(graphicalObj)
        {
        }

        /// <summary>
        /// Lets one instance be reused for another object: it clears the gathered list first,
        /// tolerating a null list through the null-conditional, so nothing from the previous object
        /// remains, then passes the new object to SetState_Object.
        /// </summary>
        public void Update(IGraphicalObject graphicalObj)
        {
            RelevantObjects?.Clear();
            SetState_Object(graphicalObj);
        }

        protected override void GetRelevantObjects(IGraphicalObject graphicalObj)
        {
            base.GetRelevantObjects(graphicalObj);
            var iterator =
                new Iterator.SchIterator(
                    (IBasicContainer)graphicalObj,
                    RT_SchDataModel.TLookupDepth.eLookupFirstLevel,
                    SchDataConsts.SpatialObjectSet);
            iterator.AddFilter_CurrentPartPrimitives();
            iterator.AddFilter(new SchDataIteratorFilterOrdinal(
                (Rt_Schematic.TObjectAttribute)Rt_Schematic.TObjectAttribute.eObjectAttribute_IsHidden,
                SchDataIteratorFilterAbstract.BoolToInt(false)));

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
