/*
 * Computes one rectangle that encloses a set of graphical objects gathered from a root object.
 * Calculate rebuilds RelevantObjects from the constructor's object when there is one, then joins
 * the own bounding rectangle of each relevant object that has one. Rectangles equal to the
 * DefaultMaxMinRect sentinel are skipped. If nothing contributed, it returns a fixed square around
 * the first relevant object's location. Subclasses change which objects count through
 * GetRelevantObjects and how one rectangle is read through GetObjectOwnBoundingRectangle.
 */
using System.Collections.Generic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle
{
    public abstract class BoundingRectangle : IBoundingRectangle
    {
        /// <summary>
        /// Half the side of the fallback square. For example, a location of (1000, 2000) gives Left
        /// -499000, Right 501000, Bottom -498000 and Top 502000, so Y grows toward Top.
        /// </summary>
        private const int DefaultHalfSize = 500000;

        /// <summary>
        /// Shared by GetRelevantObjects, which clears and refills it, and Calculate, which reads
        /// it.
        /// </summary>
        protected IList<IGraphicalObject> RelevantObjects { get; set; } = new List<IGraphicalObject>();
        private readonly IGraphicalObject graphicalObject;
        public BoundingRectangle(IGraphicalObject graphicalObj)
        {
            this.graphicalObject = graphicalObj;
        }

        public Basic.TCoordRect Calculate()
        {
            // With a null constructor object, the set left by the last SetState_Object call is
            // used as it stands.
            if (graphicalObject != null)
            {
                GetRelevantObjects(graphicalObject);
            }

            // Starts at the sentinel, which later also shows whether any object contributed a
            // rectangle.
            var resultRect = Melnotro.Sch.DataModel.Utils.RtSchematicExt.DefaultMaxMinRect;

            foreach (IGraphicalObject childGraphicalObject in RelevantObjects)
            {
                if (childGraphicalObject.HasOwnBoundingRectangle())
                {
                    Basic.TCoordRect rect = GetObjectOwnBoundingRectangle(childGraphicalObject);

                    // A sentinel rectangle means the object had no usable bounds, so it must not
                    // widen the result.
                    if (!GeometryUtils.RectangleEqualRectangle(rect, Melnotro.Sch.DataModel.Utils.RtSchematicExt.DefaultMaxMinRect))
                    {
                        resultRect = GeometryUtils.EnclosingRectangle(rect, resultRect);
                    }
                }
            }

            if (GeometryUtils.RectangleEqualRectangle(resultRect, Melnotro.Sch.DataModel.Utils.RtSchematicExt.DefaultMaxMinRect) && RelevantObjects.Count > 0)
            {
                var position = RelevantObjects[0].GetState_Location();
                resultRect.Left = position.X - DefaultHalfSize;
                resultRect.Right = position.X + DefaultHalfSize;
                resultRect.Bottom = position.Y - DefaultHalfSize;
                resultRect.Top = position.Y + DefaultHalfSize;
            }

            return resultRect;
        }

        protected virtual Basic.TCoordRect GetObjectOwnBoundingRectangle(IGraphicalObject graphicalObj)
        {
            return graphicalObj.GetState_OwnBoundingRectangle();
        }

        /// <summary>
        /// By default the set holds at most the object itself, and only if its id passes
        /// IsRelevantObjectId.
        /// </summary>
        protected virtual void GetRelevantObjects(IGraphicalObject graphicalObj)
        {
            RelevantObjects.Clear();

            if (IsRelevantObjectId(graphicalObj.GetState_ObjectId()))
            {
                RelevantObjects.Add(graphicalObj);
            }
        }

        private bool IsRelevantObjectId(Rt_Schematic.TObjectId objectId)
        {
            // Document or library objects and designators never count toward the bounds.
            return !DocumentUtils.IsDocumentOrLibraryObjectId(objectId) &&
                !(objectId == Rt_Schematic.TObjectId.eDesignator);
        }

        public void SetState_Object(IGraphicalObject graphicalObj)
        {
            if (graphicalObj != null)
            {
                GetRelevantObjects(graphicalObj);
            }
        }
    }
}
