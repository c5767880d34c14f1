/*
 * After the base step, collects every graphical object of the current part at sheet depth below
 * the given container whose disabled attribute is false.
 */
using Melnotro.Sch.DataModel.Iterator.Filters;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle
{
    public class BrNonAccessibleChildren : BoundingRectangle
    {
        #region Constructors
        public BrNonAccessibleChildren(IGraphicalObject graphicalObj) : base(graphicalObj)
        {
        }
        #endregion

        #region Protected methods
        protected override void GetRelevantObjects(IGraphicalObject graphicalObj)
        {
            base.GetRelevantObjects(graphicalObj);
            var iterator =
                new Iterator.SchIterator(
                    (IBasicContainer)graphicalObj,
                    RT_SchDataModel.TLookupDepth.eLookupSheet,
                    SchDataConsts.SpatialObjectSet);
            iterator.AddFilter_CurrentPartPrimitives();
            // Only the disabled attribute is filtered here, so hidden objects are kept, unlike in
            // most sibling classes, and disabled ones are dropped by the iterator rather than by a
            // check in the loop.
            iterator.AddFilter(new SchDataIteratorFilterOrdinal(
                (Rt_Schematic.TObjectAttribute)Rt_Schematic.TObjectAttribute.eObjectAttr_Disabled,
                SchDataIteratorFilterAbstract.BoolToInt(false)));
            foreach (IGraphicalObject graphicalObject in iterator.GetObjects<IGraphicalObject>())
            {
                RelevantObjects.Add(graphicalObject);
            }
        }
        #endregion
    }
}
