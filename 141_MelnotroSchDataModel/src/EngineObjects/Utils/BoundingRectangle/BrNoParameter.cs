/*
 * After the base step, collects every graphical object of the current part at sheet depth below
 * the given container except parameters; hidden and disabled objects are not filtered out.
 */
using Melnotro.Sch.DataModel.Utils;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle
{
    public class BrNoParameter : BoundingRectangle
    {
        #region Private fields
        /// <summary>
        /// Static, so the spatial set minus parameters is built once when the type is first used
        /// and shared by every instance.
        /// </summary>
        private static readonly TObjectSet filter =
            SchDataConsts.SpatialObjectSet.CreateExcept(new TObjectSet(new []{TObjectId.eParameter}));

        #endregion
        #region Constructors
        public BrNoParameter(IGraphicalObject graphicalObject) : base(graphicalObject)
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
            // Objects that do not implement IGraphicalObject are skipped.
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
