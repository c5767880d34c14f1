/*
 * Keeps the router's obstacle grid in step with placed objects. Adding or removing an object runs
 * a new builder visitor over it, and that visitor reports grid cells through an Action bound to
 * the Obstacles collection. Wires are written through the collection's connection methods, and
 * every other object through its plain add and remove. Remove uses the same visitor as Add, so it
 * walks the same cells with the same fees.
 */
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Renderer;
using Melnotro.Sch.Layer2Base.Router;
using System;

namespace Melnotro.Har.WiringDiagram.Router
{
    public sealed class HarnessWiringDiagramObstacle : Obstacle
    {
        /// <summary>
        /// Re-exposes the base provider as the harness IDataProvider through an as cast, which is
        /// null when the base holds another provider type.
        /// </summary>
        private new IDataProvider DataProvider => base.DataProvider as IDataProvider;
        private readonly int gridSize;
        public HarnessWiringDiagramObstacle(int gridSize, IDataProvider dataProvider) : base(dataProvider) { this.gridSize = gridSize; }
        public override void Add(ILayer2PlaceableObject l2PlaceableObject)
        {
            // The Action is set before Accept, so every cell the visitor reports goes into
            // Obstacles.
            l2PlaceableObject.Accept(new HarnessWiringDiagramObstacleBuilderVisitor(gridSize, DataProvider) { Action = GetAddAction(l2PlaceableObject, Obstacles) });
        }
        protected override Action<int, int, int> GetAddAction(ILayer2PlaceableObject l2PlaceableObject, ObstacleCollection obstacle)
        {
            return l2PlaceableObject is HarnessWire ? new Action<int, int, int>(obstacle.AddConnection) : new Action<int, int, int>(obstacle.Add);
        }

        public override void Remove(ILayer2PlaceableObject l2PlaceableObject)
        {
            l2PlaceableObject.Accept(new HarnessWiringDiagramObstacleBuilderVisitor(gridSize, DataProvider) { Action = GetRemoveAction(l2PlaceableObject, Obstacles) });
        }

        protected override Action<int, int, int> GetRemoveAction(ILayer2PlaceableObject l2PlaceableObject, ObstacleCollection obstacle)
        {
            return l2PlaceableObject is HarnessWire ? new Action<int, int, int>(obstacle.RemoveConnection) : new Action<int, int, int>(obstacle.Remove);
        }
    }
}
