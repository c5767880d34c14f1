/*
 * After the base step, collects the non-hidden direct children of the given container that belong
 * to the current part and have any spatial type other than templates.
 */
using Melnotro.Sch.DataModel.Iterator.Filters;
using Melnotro.Sch.DataModel.Utils;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle
{
    public class BrNoTemplateNoHiddenParameter : BoundingRectangle
    {
        public BrNoTemplateNoHiddenParameter(IGraphicalObject graphicalObj) : base(graphicalObj)
        {
        }
        #region Protected methods
        protected override void GetRelevantObjects(IGraphicalObject graphicalObj)
        {
            base.GetRelevantObjects(graphicalObj);
            // Unlike the static filters in sibling classes, this set is rebuilt on every call.
            var filterSet =
                SchDataConsts.SpatialObjectSet.CreateExcept(new TObjectSet(new[] { TObjectId.eTemplate }));

            var iterator =
                new Iterator.SchIterator(
                    (IBasicContainer)graphicalObj,
                    RT_SchDataModel.TLookupDepth.eLookupFirstLevel,
                    filterSet);
            iterator.AddFilter_CurrentPartPrimitives();
            // Hiddenness is tested for every object type, not only for parameters, so any hidden
            // child is left out.
            iterator.AddFilter(new SchDataIteratorFilterOrdinal(
                (Rt_Schematic.TObjectAttribute)Rt_Schematic.TObjectAttribute.eObjectAttribute_IsHidden,
                SchDataIteratorFilterAbstract.BoolToInt(false)));
            // Children that do not implement IGraphicalObject are skipped.
            foreach (SchBasicContainer container in iterator)
            {
                if (container is IGraphicalObject contGraphicalObject)
                {
                    RelevantObjects.Add(contGraphicalObject);
                }
            }
        }
        #endregion

    }
}
