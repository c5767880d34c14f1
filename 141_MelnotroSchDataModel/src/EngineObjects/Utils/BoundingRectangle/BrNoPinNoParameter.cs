/*
 * After the base step, collects the direct children of the given container that belong to the
 * current part, have a spatial type outside a fixed exclusion list, and are neither hidden nor
 * disabled.
 */
using Melnotro.Sch.DataModel.Iterator.Filters;
using Melnotro.Sch.DataModel.Utils;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle
{
    public class BrNoPinNoParameter : BoundingRectangle
    {
        #region Private fields

        /// <summary>
        /// Static and built once for all instances: the spatial set minus the seven listed object
        /// ids, among them parameters, designators and several shape types; any type not listed
        /// here stays visible to the iterator.
        /// </summary>
        private static readonly TObjectSet filter =
            SchDataConsts.SpatialObjectSet.CreateExcept(
                new TObjectSet(new[]
                {
                    TObjectId.eParameter,
                    TObjectId.eDesignator,
                    TObjectId.eObjectId_GraphicalObject,
                    TObjectId.eObjectId_ArcShape,
                    TObjectId.eObjectId_RectangleShape,
                    TObjectId.eObjectId_LineShape,
                    TObjectId.eObjectId_SwitchSymbolShape
                }));

        #endregion

        #region Constructors
        public BrNoPinNoParameter(IGraphicalObject graphicalObj) : base(graphicalObj)
        {
        }

        protected override void GetRelevantObjects(IGraphicalObject graphicalObj)
        {
            base.GetRelevantObjects(graphicalObj);
            var iterator =
                new Iterator.SchIterator(
                    (IBasicContainer)graphicalObj,
                    RT_SchDataModel.TLookupDepth.eLookupFirstLevel,
                    filter);
            iterator.AddFilter_CurrentPartPrimitives();
            iterator.AddFilter(new SchDataIteratorFilterOrdinal(
                (Rt_Schematic.TObjectAttribute)Rt_Schematic.TObjectAttribute.eObjectAttribute_IsHidden,
                SchDataIteratorFilterAbstract.BoolToInt(false)));

            foreach (SchBasicContainer container in iterator)
            {
                // The disabled state is tested on each yielded object rather than by an iterator
                // filter, and objects that do not implement IGraphicalObject are skipped.
                if (container is IGraphicalObject contGraphicalObject && !contGraphicalObject.GetState_Disabled())
                {
                    RelevantObjects.Add(contGraphicalObject);
                }
            }
        }

        #endregion
    }
}
