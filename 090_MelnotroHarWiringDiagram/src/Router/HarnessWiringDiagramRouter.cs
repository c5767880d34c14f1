/*
 * Adapts the shared router to harness wiring diagrams. Connection changes are read as recorded
 * HarnessWire changes, and part changes as recorded HarnessComponent changes. Both are taken from
 * the ModelEditHandler and filtered by the caller's predicate.
 */
using System.Collections.Generic;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.DesignUtils;
using Melnotro.Har.Base.DesignUtils.Interfaces;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;
using Melnotro.Sch.Layer2Base.Router;
using rt_basic;
using System;

namespace Melnotro.Har.WiringDiagram.Router
{
    public class HarnessWiringDiagramRouter : Sch.Layer2Base.Router.Router
    {
        /// <summary>
        /// Requires the handler passed to the constructor to be a ModelEditHandler; with any other
        /// type this property is null.
        /// </summary>
        private new ModelEditHandler EditHandler => base.EditHandler as ModelEditHandler;
        public HarnessWiringDiagramRouter(IRouteCanvas canvas, IModelEditHandler editHandler) : base(canvas, editHandler) { }

        protected override IEnumerable<IChange> GetConnectionChanges(Func<IChange, bool> predicate)
        {
            return GetChanges<HarnessWire>(predicate);
        }

        protected override IEnumerable<IChange> GetPartBaseChanges(Func<IChange, bool> predicate)
        {
            return GetChanges<HarnessComponent>(predicate);
        }

        /// <summary>
        /// Left empty: for harness diagrams, removing a connection takes nothing out of the
        /// obstacles or out of the managed set.
        /// </summary>
        protected override void RemoveFromObstaclesObjects(Obstacle obstacles, ILayer2Connection connection, HashSet<Sch.Layer2Base.Design.Layer2Id> managedObstacleObjects)
        {
        }
        private IEnumerable<IChange> GetChanges<T>(Func<IChange, bool> predicate) where T : PlaceableObject
        {
            // The caller's predicate is cast to a filter over ChangeData<PlaceableObject> entries
            // and applied to the changes recorded for type T.
            return EditHandler.GetChanges<T>((Func<ChangeData<PlaceableObject>, bool>)predicate);
        }
    }
}
