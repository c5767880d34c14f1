/*
 * Collects the objects whose extents form the bounding rectangle: after the base step, it appends
 * the direct children of the given container that belong to the current part and are neither
 * hidden nor disabled to RelevantObjects.
 */
using Melnotro.Sch.DataModel.Iterator.Filters;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle
{
    public class BrAllEnabledChildren : BoundingRectangle
    {
        #region Constructors
        public BrAllEnabledChildren(IGraphicalObject graphicalObj) : base(graphicalObj)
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
                    RT_SchDataModel.TLookupDepth.eLookupFirstLevel,
                    SchDataConsts.SpatialObjectSet);
            iterator.AddFilter_CurrentPartPrimitives();
            iterator.AddFilter(new SchDataIteratorFilterOrdinal(
                (Rt_Schematic.TObjectAttribute)Rt_Schematic.TObjectAttribute.eObjectAttribute_IsHidden,
                SchDataIteratorFilterAbstract.BoolToInt(false)));

            // The iterator filters only by current part and hidden attribute, so the disabled
            // state is checked for each yielded object here, and children that do not implement
            // IGraphicalObject are skipped.
            foreach (SchBasicContainer container in iterator)
            {
                if (container is IGraphicalObject contGraphicalObject && !contGraphicalObject.GetState_Disabled())
                {
                    RelevantObjects.Add(contGraphicalObject);
                }
            }
        }    
        #endregion

    }
}
