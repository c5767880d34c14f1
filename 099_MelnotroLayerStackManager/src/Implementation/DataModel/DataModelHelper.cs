using System.Collections.Generic;
using System.Linq;
using Melnotro.LayerStackManager.Abstractions.DataModel;

namespace Melnotro.LayerStackManager.Implementation.DataModel
{
    public static class DataModelHelper
    {
        /// <summary>
        /// Returns default (not user) created layer stack.
        /// </summary>
        /// <typeparam name="TLayerStack">Layer stack type.</typeparam>
        /// <param name="layerStacks">Collection of layer stacks</param>
        /// <returns>Default layer stack.</returns>
        public static TLayerStack? GetDefaultStack<TLayerStack>(IEnumerable<TLayerStack> layerStacks)
            where TLayerStack : ILayerStackData
        {
            // OrderBy is a stable sort, so non-user stacks keep their input order and come before
            // user-created ones; the first system stack in the input wins.
            var sortedStacks = layerStacks.OrderBy(s => s.Type == LayerStackType.BoardRegionLayerStack ? 1 : 0);

            // Yields null or default when the collection is empty; if every stack is user-created,
            // the first user stack is returned.
            var defaultLayerStack = sortedStacks.FirstOrDefault();


            return defaultLayerStack;
        }
    }
}
