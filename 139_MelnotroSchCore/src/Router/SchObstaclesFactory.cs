/*
 * Gives the base routing factory its schematic-specific obstacle types. Both factory methods pass
 * the grid size and the recast data provider into new SchObstacle and SchObstacleBuilderVisitor
 * instances.
 */
using System;

using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Router;

namespace Melnotro.Sch.Core.Router
{
    public sealed class SchObstaclesFactory : ObstaclesFactory
    {
        private IDataProvider DataProvider
        {
            // Because of the as cast, a provider that does not implement this IDataProvider
            // becomes null, and that null is passed on to every obstacle and visitor.
            get { return base.DataProvider as IDataProvider; }
        }

        public SchObstaclesFactory(int gridSize, IDataProvider dataProvider) : base(gridSize, dataProvider)
        {
        }

        public override Obstacle CreateObstacle()
        {
            return new SchObstacle(GridSize, DataProvider);
        }

        public override ObstacleBuilderVisitor CreateObstacleBuilderVisitor(Action<int, int, int> action)
        {
            // The three-int callback is assigned in the initializer, so it is already set when the
            // visitor is returned.
            ObstacleBuilderVisitor obstacleBuilderVisitor = new SchObstacleBuilderVisitor(GridSize, DataProvider)
            {
                Action = action
            };

            return obstacleBuilderVisitor;
        }
    }
}
