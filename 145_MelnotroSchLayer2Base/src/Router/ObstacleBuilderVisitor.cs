using Melnotro.Sch.Layer2Base.Design.Interfaces;
using System;

namespace Melnotro.Sch.Layer2Base.Router
{
    /// <summary>
    /// ObstacleBuilderVisitor visits layer2 objects. Actions for adding/removing obstacles are delegated to actions.
    /// </summary>
    public abstract class ObstacleBuilderVisitor : IObjectVisitor
    {
        protected IDataProviderBase DataProvider { get; }

        /// <summary>
        /// Action receives an x, a y and a count, and it is replaced for each object so the same
        /// visitor type can either add or remove obstacles.
        /// </summary>
        public Action<int, int, int> Action { get; set; }

        protected ObstacleBuilderVisitor(IDataProviderBase dataProvider)
        {
            DataProvider = dataProvider;
        }
    }
}
