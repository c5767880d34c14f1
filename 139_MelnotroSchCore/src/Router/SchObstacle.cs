/*
 * Turns a placeable schematic object into router obstacle updates. Add and Remove each visit the
 * object with a SchObstacleBuilderVisitor, built from the grid size and data provider, and give it
 * an action taking three integers from the shared ObstacleCollection. Connections get the
 * collection's connection methods and every other object gets the plain Add or Remove.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Router;

namespace Melnotro.Sch.Core.Router
{
    public sealed class SchObstacle : Obstacle
    {
        private readonly int gridSize;

        /// <summary>
        /// An as cast re-types the base provider, so this is null when the stored provider does not
        /// implement this IDataProvider.
        /// </summary>
        private IDataProvider DataProvider => base.DataProvider as IDataProvider;

        public SchObstacle(int gridSize, IDataProvider dataProvider) : base(dataProvider)
        {
            this.gridSize = gridSize;
        }

        public override void Add(ILayer2PlaceableObject l2PlaceableObject)
        {
            l2PlaceableObject.Accept(new SchObstacleBuilderVisitor(gridSize, DataProvider)
            {
                Action = GetAddAction(l2PlaceableObject, base.Obstacles)
            });
        }

        protected override System.Action<int, int, int> GetAddAction(ILayer2PlaceableObject l2PlaceableObject, ObstacleCollection obstacle)
        {
            if (l2PlaceableObject is Connection)
            {
                return obstacle.AddConnection;
            }
            return obstacle.Add;
        }

        public override void Remove(ILayer2PlaceableObject l2PlaceableObject)
        {
            l2PlaceableObject.Accept(new SchObstacleBuilderVisitor(gridSize, DataProvider)
            {
                Action = GetRemoveAction(l2PlaceableObject, base.Obstacles)
            });
        }

        protected override System.Action<int, int, int> GetRemoveAction(ILayer2PlaceableObject l2PlaceableObject, ObstacleCollection obstacle)
        {
            // Uses the same type test as GetAddAction, so each object is removed through the
            // method kind that added it.
            if (l2PlaceableObject is Connection)
            {
                return obstacle.RemoveConnection;
            }
            return obstacle.Remove;
        }
    }
}
