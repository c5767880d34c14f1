/*
 * After the base step, collects the graphical objects of the current part at sheet depth below the
 * given container, leaving out three object types and any object whose hidden attribute is not
 * false.
 */
using Melnotro.Sch.DataModel.Iterator.Filters;
using Melnotro.Sch.DataModel.Utils;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle
{
    public class BrNoParameterNoHiddenObject : BoundingRectangle
    {
        #region Private fields

        /// <summary>
        /// Shared by all instances and built once: the spatial set minus eParameter,
        /// eObjectId_GraphicalObject and eObjectId_SymbolMark, so the iterator never visits those
        /// types.
        /// </summary>
        private static readonly TObjectSet filter =
            SchDataConsts.SpatialObjectSet.CreateExcept(
                new TObjectSet(
                    new[] {       TObjectId.eParameter,
                                  TObjectId.eObjectId_GraphicalObject,
                                  TObjectId.eObjectId_SymbolMark}));

        #endregion

        #region Constructors
        public BrNoParameterNoHiddenObject(IGraphicalObject graphicalObject) : base(graphicalObject)
        {
        }

        protected override void GetRelevantObjects(IGraphicalObject graphicalObject)
        {
            base.GetRelevantObjects(graphicalObject);
            var iterator =
                new Iterator.SchIterator(
                    (IBasicContainer)graphicalObject,
                    RT_SchDataModel.TLookupDepth.eLookupSheet,
                    filter);
            iterator.AddFilter_CurrentPartPrimitives();
            // The set above excludes types; this filter additionally drops hidden objects of any
            // remaining type.
            iterator.AddFilter(new SchDataIteratorFilterOrdinal((Rt_Schematic.TObjectAttribute)Rt_Schematic.TObjectAttribute.eObjectAttribute_IsHidden, SchDataIteratorFilterAbstract.BoolToInt(false)));
            // Containers that do not implement IGraphicalObject are skipped.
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
