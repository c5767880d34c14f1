/*
 * Creates the harness versions of the obstacle map and of the builder visitor, both using the
 * factory's grid size and data provider. A visitor made here reports its cells through the action
 * passed in by the caller.
 */
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Router;

namespace Melnotro.Har.WiringDiagram.Router
{
    class HarnessWiringDiagramObstaclesFactory : ObstaclesFactory
    {
        /// <summary>
        /// An as cast, so the obstacles and visitors receive null when the base holds a provider
        /// that is not the harness IDataProvider.
        /// </summary>
        private new IDataProvider DataProvider => base.DataProvider as IDataProvider;
        public HarnessWiringDiagramObstaclesFactory(int gridSize, IDataProvider dataProvider) : base(gridSize, dataProvider) { }
        public override Obstacle CreateObstacle() => new HarnessWiringDiagramObstacle(GridSize, DataProvider);
        public override ObstacleBuilderVisitor CreateObstacleBuilderVisitor(System.Action<int, int, int> action) => new HarnessWiringDiagramObstacleBuilderVisitor(GridSize, DataProvider) { Action = action };
    }
}
