/*
 * Builds the object list used to paint a selection: the container itself unless its object id is a
 * document or library id, then each selected direct child and that child's non-hidden direct
 * children. GetRelevantObjects walks the first level and hands every selected child to
 * GetChildren, and both write into RelevantObjects.
 */
using Melnotro.Sch.DataModel.Iterator.Filters;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle
{
    public class BrAllSelectedObjectsAndTheirChildrenForPainting : BrPainting
    {
        #region Constructors
        public BrAllSelectedObjectsAndTheirChildrenForPainting(IGraphicalObject graphicalObj) : base(graphicalObj)
        {
        }

        protected override void GetRelevantObjects(IGraphicalObject graphicalObj)
        {
            // Clears the list itself instead of calling the base step, so results from an earlier
            // run are discarded before the new collection starts.
            RelevantObjects.Clear();
            if (!DocumentUtils.IsDocumentOrLibraryObjectId(graphicalObj.GetState_ObjectId()))
            {
                RelevantObjects.Add(graphicalObj);
            }
            var iterator =
                new Iterator.SchIterator(
                    (IBasicContainer)graphicalObj,
                    RT_SchDataModel.TLookupDepth.eLookupFirstLevel,
                    SchDataConsts.SpatialObjectSet);
            iterator.AddFilter_CurrentPartPrimitives();
            // This walk has no hidden filter, so a selected child is considered even when hidden;
            // only that child's own children are filtered by visibility.
            foreach (SchBasicContainer container in iterator)
            {
                if (container is IGraphicalObject contGraphicalObject)
                {
                    if (contGraphicalObject.GetState_Selection())
                    {
                        // A selected child is added only when it has its own bounding rectangle,
                        // but its children are gathered either way.
                        if (contGraphicalObject.HasOwnBoundingRectangle())
                        {
                            RelevantObjects.Add(contGraphicalObject);
                        }

                        GetChildren(contGraphicalObject);
                    }
                }
            }
        }

        #endregion

        #region private methods
        private void GetChildren(IGraphicalObject graphicalObj)
        {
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

        #endregion
    }
}
