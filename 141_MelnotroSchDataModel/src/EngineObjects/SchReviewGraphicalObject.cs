/*
 * Collects polylines for a review comment, keeps their combined bounding rectangle, and attaches
 * itself to a comment thread. AddLine only stores a line, and the bounds change only when
 * UpdateBounds runs, so callers must call UpdateBounds after adding lines before
 * GetState_OwnBoundingRectangle reflects them. SetCommentThread moves the registration from the
 * old thread to the new one, and visibility is asked of the current thread.
 */
using System.Collections.Generic;
using System.Linq;
using RT_SafeInterfaceList;
using SCHInterfaces;
using Melnotro.Edp.Classes.Utils;
using Rt_Schematic;
using Melnotro.Sch.DataModel.Objects;
using Basic;
using Melnotro.Sch.DataModel.EngineObjects.Utils;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchReviewGraphicalObject : SchGraphicalObject, IReviewGraphicalObject, ICommentThreadChild
    {
        private ICommentThread commentThread;
        private List<IPolyline> polylines;
        /// <summary>
        /// Keeps its default value until UpdateBounds sees at least one line.
        /// </summary>
        private TCoordRect bounds;

        private SchReviewGraphicalObject(SchDataGraphicalObject dataObject) : base(dataObject)
        {
        }

        public static SchReviewGraphicalObject Create(SchDataCommentThread dataObject)
        {
            var result = new SchReviewGraphicalObject(dataObject);
            result.Init();
            return result;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataCommentThread);
        }

        protected override void Init()
        {
            base.Init();
            // The list is created in Init, so AddLine and GetLines need an instance built through
            // Create.
            this.polylines = new List<IPolyline>();
            this.SetState_Default(this.DefaultUnitSystem, true, this.CreatedByDataObject);
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eReviewGraphicalObject;
        }

        public ISafeInterfaceList GetLines()
        {
            // Builds a new list, so lines added afterwards do not appear in a list that was
            // already returned.
            return new SafeInterfaceList(this.polylines.Select(l => (object)l).ToList());
        }

        public void UpdateBounds()
        {
            // The first line seeds the bounds and each later line is unioned in. With no lines,
            // the previous bounds are kept unchanged.
            bool inited = false;
            foreach (IPolyline line in this.polylines)
            {
                if (!inited)
                {
                    this.bounds = line.GetState_OwnBoundingRectangle();
                    inited = true;
                }
                else
                {
                    this.bounds = this.bounds.UnionCoordRect(line.GetState_OwnBoundingRectangle());
                }
            }
        }

        public void AddLine(IPolyline line)
        {
            this.polylines.Add(line);
        }

        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            return this.bounds;
        }

        public ICommentThread GetCommentThread()
        {
            return this.commentThread;
        }

        /// <summary>
        /// A non-null thread must be a SchCommentThread, or this cast throws.
        /// </summary>
        private SchCommentThread SchCommentThread => (SchCommentThread)this.commentThread;

        public void SetCommentThread(ICommentThread value)
        {
            // Setting the same thread again returns early instead of removing and re-adding this
            // child.
            if (Equals(this.commentThread, value))
            {
                return;
            }
            this.SchCommentThread?.RemoveChild(this);
            this.commentThread = value;
            this.SchCommentThread?.AddChild(this);
        }

        public bool GetIsVisible()
        {
            // Without a thread the object counts as visible.
            return this.SchCommentThread?.IsChildVisible(this) ?? true;
        }

        public void UpdateFromObject(IGraphicalObject argObject)
        {
        }
    }
}
