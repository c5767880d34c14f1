/*
 * Coordinates dragging of items whose connection points belong to several connection groups,
 * creating one drag behaviour per group and sending each call on to all of them. BeginDragItems
 * clears the obstacle cache, groups the connected points by ConnectionGroup and picks, per group,
 * either a delta move or a branch rebuild. EndDrag, Invalidate and EndEdit go to every group
 * behaviour, and HasErrors combines their errors with the collision service's check on the last
 * host.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.Interfaces.Graphics;
using Melnotro.Infrastructure.Composition;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection
{
    public class MultiConnectionGroupDragBehaviour
    {
        /// <summary>
        /// One behaviour per connection group, filled only on the first BeginDragItems call of an
        /// instance.
        /// </summary>
        private readonly Dictionary<ConnectionGroupDrawingDocumentItem, IConnectionGroupDragBehaviour> groupDragBehaviours = new Dictionary<ConnectionGroupDrawingDocumentItem, IConnectionGroupDragBehaviour>();
        /// <summary>
        /// Shared by every branch behaviour created here and cleared at the start of each
        /// BeginDragItems.
        /// </summary>
        private readonly PathObstacleDataCache pathObstacleDataCache = new PathObstacleDataCache();

        [Import]
        private IComponentCompositionService componentCompositionService;

        [Import]
        private ICollisionService collisionService;

        private ItemsHostDrawingDocumentItem host;

        public static MultiConnectionGroupDragBehaviour BeginEdit(IComponentCompositionService compositionService)
        {
            var preDragConnection = new MultiConnectionGroupDragBehaviour();
            compositionService.SatisfyImportsOnce(preDragConnection);
            return preDragConnection;
        }

        public void BeginDragItems(ItemsHostDrawingDocumentItem host, IEnumerable<DrawingDocumentItem> items, bool forceRebuildPath)
        {
            pathObstacleDataCache.Clear();
            InitDragConnectionGroups(host, items, forceRebuildPath);
        }

        private void InitDragConnectionGroups(ItemsHostDrawingDocumentItem host, IEnumerable<DrawingDocumentItem> items, bool forceRebuildPath)
        {
            this.host = host;
            // Later calls only update host and keep the behaviours and item sets chosen on the
            // first call.
            if (groupDragBehaviours.Count > 0)
            {
                return;
            }

            // Items with no connected connection point are dropped; the rest keep their drawing
            // item alongside the point.
            var connectionPoints = items
                .Select(i => new
                {
                    DrawingItem = i,
                    ConnectionPoint = GraphicConnectionHelper.GetConnectionPointConnected(i)
                })
                .Where(i => i.ConnectionPoint != null)
                .ToList();

            // A host that is itself a connection point joins the set, so its own group is dragged
            // too.
            if (host is ConnectionPointDocumentItem ownerConnectionPoint)
            {
                connectionPoints.Add(new
                {
                    DrawingItem = (DrawingDocumentItem)ownerConnectionPoint,
                    ConnectionPoint = ownerConnectionPoint
                });
            }

            var pointsByGroup = connectionPoints.GroupBy(i => i.ConnectionPoint.ConnectionGroup);
            foreach (var pointsGroup in pointsByGroup)
            {
                if (!groupDragBehaviours.ContainsKey(pointsGroup.Key))
                {
                    var behaviour = GetGroupPointDragBehaviour(host, pointsGroup.Key, forceRebuildPath);
                    behaviour.BeginDragItems(host, pointsGroup.Select(i => i.DrawingItem).ToArray());
                    groupDragBehaviours[pointsGroup.Key] = behaviour;
                }
            }
        }

        private IConnectionGroupDragBehaviour GetGroupPointDragBehaviour(ItemsHostDrawingDocumentItem host, ConnectionGroupDrawingDocumentItem group, bool forceRebuildPath)
        {
            var currentModule = GraphicConnectionHelper.GetBlockObjects(group).FirstOrDefault();
            IConnectionGroupDragBehaviour behaviour;

            // A delta move needs no forced rebuild, the group's first block object being the host,
            // and every module entry parented to it. Dragging a module whose group touches only
            // that module and has no inter-connection moves by delta; any other module entry, or a
            // forced rebuild, gives a branch behaviour.
            if (!forceRebuildPath && currentModule != null && currentModule == host && GraphicConnectionHelper.GetModuleEntries(group).All(c => c.Parent == currentModule))
            {
                // All ConnectionPoints are connected to the current Module and could be simply moved.
                if (GraphicConnectionHelper.GetConnectionEntries(group).All(c => !c.IsInterConnection))
                {
                    behaviour = new ConnectionGroupDragByDeltaBehaviour();
                }
                else
                {
                    // Inter-Connection is also directly connected to the moved Module. Only move MultiConnectionPoints.
                    behaviour = new ConnectionGroupDragBranchBehaviour(pathObstacleDataCache);
                }
            }
            else
            {
                behaviour = new ConnectionGroupDragBranchBehaviour(pathObstacleDataCache);
            }

            // Each behaviour gets its imports filled before BeginDragItems is called on it.
            componentCompositionService.SatisfyImportsOnce(behaviour);
            return behaviour;
        }

        public void EndEdit(bool cancel)
        {
            ExecuteBehaviours(i => i.EndEdit(cancel));
        }

        /// <summary>
        /// Collects all Behaviors and use them to drag preview.
        /// </summary>
        /// <typeparam name="T">Type of child items to have drag perview</typeparam>
        /// <param name="host">Host item which holds child items</param>
        public void BeginDragChildren<T>(ItemsHostDrawingDocumentItem host, bool forceRebuildPath = false) where T : DrawingDocumentItem
        {
            BeginDragItems(host, host.Children.OfType<T>(), forceRebuildPath);
        }

        public void BeginDragItem(ItemsHostDrawingDocumentItem host, bool forceRebuildPath = false)
        {
            BeginDragItems(host, new[] { host }, forceRebuildPath);
        }

        public void EndDrag()
        {
            // Ends every drag at the default point, then refreshes collisions so that
            // ValidateItems sees the current collision state.
            ExecuteBehaviours(i => i.EndDrag(new Point()));
            collisionService.InvalidateCollisions();
            ExecuteBehaviours(i => i.ValidateItems());
        }

        /// <summary>
        /// Collisions are checked against the host stored by the last BeginDragItems.
        /// </summary>
        public bool HasErrors => groupDragBehaviours.Any(b => b.Value.HasErrors) || collisionService.HasCollisions(host, false);

        public void Invalidate()
        {
            ExecuteBehaviours(i => i.Invalidate());
        }

        private void ExecuteBehaviours(Action<IConnectionGroupDragBehaviour> action)
        {
            foreach (var behaviour in groupDragBehaviours)
            {
                action(behaviour.Value);
            }
        }
    }
}
