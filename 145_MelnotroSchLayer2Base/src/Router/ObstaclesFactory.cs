using Melnotro.Sch.Layer2Base.Design.Interfaces;
using System;

namespace Melnotro.Sch.Layer2Base.Router
{
    /// <summary>
    /// Factory creating representation of whole schematic document obstacles.
    /// </summary>
    /// <remarks>
    /// Instance of all necessary obstacles are based on specific factory.
    /// </remarks>
    public abstract class ObstaclesFactory
    {
        protected int GridSize { get; }
        protected IDataProviderBase DataProvider { get; }

        /// <summary>
        /// The grid size is stored for subclasses to use.
        /// </summary>
        protected ObstaclesFactory(int gridSize, IDataProviderBase dataProvider)
        {
            GridSize = gridSize;
            DataProvider = dataProvider;
        }

        public abstract Obstacle CreateObstacle();

        /// <summary>
        /// Create a visitor that passes the obstacles of visited objects to the given action
        /// </summary>
        public abstract ObstacleBuilderVisitor CreateObstacleBuilderVisitor(Action<int, int, int> action);
    }
}
